using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    /// <summary>
    /// Quicksort drawn as a tree: each node's labels move one at a time into a Left child (smaller
    /// than the pivot) or a Right child one level lower, then the rows are joined back upward.
    /// </summary>
    class QuicksortWindow : SortWindow
    {
        // A sorted row puts each label one level below the last.
        private const int LEVELS = COUNT;
        private readonly MergeSortTree root = new MergeSortTree(null);
        private MergeSortTree tree;
        private Label pivot;
        private Side side;
        private QuicksortAction nextAction = QuicksortAction.ChoosePivot;

        public QuicksortWindow(ControlWindow c) : base(c, "Quicksort Window")
        {
            ClientSize = new Size(ClientSize.Width, LEVELS * (NUM_HEIGHT + VEDGE) + VEDGE);
            root.Labels = getNums();
            root.Location = new Point(HEDGE + COUNT * NUM_WIDTH / 2, VEDGE);
            root.Update(this);
            tree = root;
            // Boxes drawn with CreateGraphics vanish on a repaint, so every repaint draws them
            // again.
            Paint += (sender, e) => MergeTreeUtils.Update(root, this);
        }

        public override Result performIteration()
        {
            switch (nextAction)
            {
                case QuicksortAction.ChoosePivot:
                    resetLabelColours();
                    pivot = tree.Labels[0];
                    pivot.BackColor = Color.LightBlue;
                    // Each child is centred on the columns its labels take in the sorted row, so
                    // the pivot's column parts it from its sibling and no two groups overlap.
                    int leftCount = tree.Labels.Count(l => int.Parse(l.Text) < int.Parse(pivot.Text));
                    int rightCount = tree.Labels.Count - leftCount - 1;
                    int leftBound = tree.Location.X - tree.Labels.Count * NUM_WIDTH / 2;
                    int y = tree.Location.Y + NUM_HEIGHT + VEDGE;
                    tree.Left = new MergeSortTree(tree)
                    {
                        Location = new Point(leftBound + leftCount * NUM_WIDTH / 2, y)
                    };
                    tree.Right = new MergeSortTree(tree)
                    {
                        Location = new Point(leftBound + (leftCount + 1) * NUM_WIDTH + rightCount * NUM_WIDTH / 2, y)
                    };
                    nextAction = QuicksortAction.ComparePivot;
                    break;
                case QuicksortAction.ComparePivot:
                    resetLabelColours();
                    pivot.BackColor = Color.LightBlue;
                    tree.Labels[1].BackColor = Color.OrangeRed;
                    side = int.Parse(tree.Labels[1].Text) < int.Parse(pivot.Text) ? Side.Left : Side.Right;
                    nextAction = QuicksortAction.MoveDown;
                    break;
                case QuicksortAction.MoveDown:
                    var child = side == Side.Left ? tree.Left : tree.Right;
                    child.Labels.Add(tree.Labels.RemoveIndex(1));
                    child.Update(this);
                    tree.Update(this);
                    nextAction = tree.Labels.Count > 1 ? QuicksortAction.ComparePivot : QuicksortAction.Select;
                    break;
                case QuicksortAction.Select:
                    if (MergeTreeUtils.ChooseNextSplit(ref tree) == MergeTreeUtilResult.Done)
                    {
                        goto case QuicksortAction.ChoosePivot;
                    }
                    nextAction = QuicksortAction.MoveUp;
                    goto case QuicksortAction.MoveUp;
                case QuicksortAction.MoveUp:
                    resetLabelColours();
                    // The deepest node with children, the leftmost of those.
                    tree = nodes(root).Where(n => !n.IsEnd()).OrderByDescending(n => n.Location.Y).FirstOrDefault();
                    if (tree == null)
                    {
                        return Result.Done;
                    }
                    tree.Labels = tree.Left.Labels.Concat(tree.Labels).Concat(tree.Right.Labels).ToList();
                    tree.Left = tree.Right = null;
                    tree.Update(this);
                    break;
            }
            // Repaints the window, which clears the last step's boxes and draws them again.
            Invalidate();
            return Result.KeepGoing;
        }

        private static IEnumerable<MergeSortTree> nodes(MergeSortTree tree)
        {
            if (tree == null)
            {
                return Enumerable.Empty<MergeSortTree>();
            }
            return new[] { tree }.Concat(nodes(tree.Left)).Concat(nodes(tree.Right));
        }
    }
}
