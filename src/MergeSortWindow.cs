using System.Drawing;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    /// <summary>
    /// Merge sort drawn as a tree: the row is split level by level down to single labels, then
    /// each pair of children is merged back into its parent one label at a time.
    /// </summary>
    class MergeSortWindow : SortWindow
    {
        // A child stands TREE_WIDTH / WidthStep to either side of its parent, so the deepest
        // leaves stand TREE_WIDTH / 16 apart, which leaves room for a boxed label.
        private const int TREE_WIDTH = 16 * (NUM_WIDTH + HEDGE);
        // Ten labels split into at most five levels.
        private const int LEVELS = 5;
        private readonly MergeSortTree root = new MergeSortTree(null);
        private MergeSortTree tree;
        private bool merging = false;
        private MergeSide side;
        private MergeSortAction nextAction = MergeSortAction.MoveDown;

        public MergeSortWindow(ControlWindow c) : base(c, "Merge Sort Window")
        {
            ClientSize = new Size(TREE_WIDTH + 2 * HEDGE, LEVELS * (NUM_HEIGHT + VEDGE) + VEDGE);
            root.Labels = getNums();
            root.Location = new Point(HEDGE + TREE_WIDTH / 2, VEDGE);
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
                case MergeSortAction.ChooseMove:
                    if (!merging)
                    {
                        if (MergeTreeUtils.ChooseNextSplit(ref tree) == MergeTreeUtilResult.Done)
                        {
                            goto case MergeSortAction.MoveDown;
                        }
                        MergeTreeUtils.ClearVisited(ref tree);
                        merging = true;
                    }
                    MergeTreeUtils.GetRoot(ref tree);
                    if (MergeTreeUtils.ChooseNextMergeSpot(ref tree) == MergeTreeUtilResult.NoMoreOptions)
                    {
                        resetLabelColours();
                        return Result.Done;
                    }
                    // The spot's Left child is a leaf; a Right child with children of its own is
                    // merged first.
                    while (!tree.Right.IsEnd())
                    {
                        tree = tree.Right;
                        MergeTreeUtils.ChooseNextMergeSpot(ref tree);
                    }
                    goto case MergeSortAction.Select;
                case MergeSortAction.MoveDown:
                    tree.Left = new MergeSortTree(tree);
                    tree.Right = new MergeSortTree(tree);
                    int half = tree.Labels.Count / 2;
                    tree.Left.Labels = tree.Labels.GetRange(0, half);
                    tree.Right.Labels = tree.Labels.GetRange(half, tree.Labels.Count - half);
                    tree.Labels.Clear();
                    int offset = TREE_WIDTH / tree.WidthStep;
                    int y = tree.Location.Y + NUM_HEIGHT + VEDGE;
                    tree.Left.Location = new Point(tree.Location.X - offset, y);
                    tree.Right.Location = new Point(tree.Location.X + offset, y);
                    tree.Left.Update(this);
                    tree.Right.Update(this);
                    nextAction = MergeSortAction.ChooseMove;
                    break;
                case MergeSortAction.Select:
                    resetLabelColours();
                    var left = tree.Left.Labels;
                    var right = tree.Right.Labels;
                    side = right.Count == 0 || (left.Count > 0 && int.Parse(left[0].Text) <= int.Parse(right[0].Text))
                        ? MergeSide.Left
                        : MergeSide.Right;
                    (side == MergeSide.Left ? left : right)[0].BackColor = Color.Lime;
                    nextAction = MergeSortAction.MoveUp;
                    break;
                case MergeSortAction.MoveUp:
                    var child = side == MergeSide.Left ? tree.Left : tree.Right;
                    tree.Labels.Add(child.Labels.RemoveIndex(0));
                    tree.Update(this);
                    child.Update(this);
                    nextAction = MergeSortAction.Select;
                    if (tree.Left.Labels.Count == 0 && tree.Right.Labels.Count == 0)
                    {
                        tree.Left = tree.Right = null;
                        nextAction = MergeSortAction.ChooseMove;
                    }
                    break;
            }
            // Repaints the window, which clears the last step's boxes and draws them again.
            Invalidate();
            return Result.KeepGoing;
        }
    }
}
