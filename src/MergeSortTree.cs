/*
 * Provides a binary tree of label groups for a merge sort display, plus walkers that move a node
 * reference through it one step at a time. Each node centres its labels on Location and can
 * outline them with a rectangle drawn on a window. ChooseNextBranch and ChooseNextSplit give a
 * pre-order walk that marks edges with the visited flags, and ClearVisited resets those flags.
 * ChooseNextMergeSpot descends to a leaf and returns its parent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sorting_Visualizer {
    internal class MergeSortTree {
        public readonly MergeSortTree Parent;
        public readonly int WidthStep;
        public MergeSortTree Left, Right;
        public List<Label> Labels;
        public bool LeftVisited, RightVisited;
        public Point Location; // Should be the center of the current level
        public MergeSortTree(MergeSortTree par) {
            Left = Right = null;
            Parent = par;
            // 4 at the root and doubled at each level below, so 16 two levels down.
            WidthStep = par == null ? 4 : par.WidthStep * 2;
            Labels = new List<Label>();
            Location = default(Point);
            LeftVisited = RightVisited = false;
        }

        public bool IsLeft() {
            return Parent != null && this == Parent.Left;
        }

        public bool IsRight() {
            return Parent != null && this == Parent.Right;
        }

        public bool IsEnd() {
            return Left == null && Right == null;
        }

        public void UpdateLabels() {
            // Integer division centres the row: 4 labels at X 100 start at 60 and occupy 60, 80,
            // 100 and 120.
            int leftBound = Location.X - (Labels.Count * SortWindow.NUM_WIDTH / 2);
            for (int i = 0; i < Labels.Count; i++) {
                Labels[i].Location = new Point(leftBound + (i * SortWindow.NUM_WIDTH), Location.Y);
            }
        }

        public void UpdateRects(SortWindow s) {
            if(Labels.Count == 0) {
                return;
            }
            int leftBound = Location.X - (Labels.Count * SortWindow.NUM_WIDTH / 2);
            // The outline is drawn straight onto the window's surface and is not kept by the form,
            // so it is lost when that area repaints.
            using (var g = s.CreateGraphics()) {
                g.DrawRectangle(Pens.Black, new Rectangle(
                    new Point(leftBound - 5, Location.Y - 3),
                    new Size(Labels.Count * SortWindow.NUM_WIDTH + 3, 16)
                ));
            }
        }

        public void Update(SortWindow s) {
            UpdateLabels();
            UpdateRects(s);
        }
    }

    internal static class MergeTreeUtils {
        public static void GetRoot(ref MergeSortTree tree) {
            while(tree.Parent != null) tree = tree.Parent;
        }

        public static MergeSortTree GetRoot(MergeSortTree tree) {
            // Recursive counterpart of the ref overload: climbs parent links and returns the node
            // with no parent.
            return tree.Parent == null ? tree : GetRoot(tree.Parent);
        }

        private static MergeTreeUtilResult ChooseNextBranchImpl(ref MergeSortTree tree) {
            // A side counts only if its child exists, so a visited flag is never set toward a null
            // child.
            if(!tree.LeftVisited && tree.Left != null) {
                tree.LeftVisited = true;
                tree = tree.Left;
            } else if(!tree.RightVisited && tree.Right != null) {
                tree.RightVisited = true;
                tree = tree.Right;
            } else if(tree.Parent == null) {
                return MergeTreeUtilResult.NoMoreOptions;
            } else {
                tree = tree.Parent;
                return MergeTreeUtilResult.KeepGoing;
            }
            // Done here means the reference moved down to a child not yet visited.
            return MergeTreeUtilResult.Done;
        }

        public static MergeTreeUtilResult ChooseNextBranch(ref MergeSortTree tree) {
            MergeTreeUtilResult res = MergeTreeUtilResult.KeepGoing;
            // Climbs on KeepGoing until some ancestor has an unvisited child, giving the next node
            // in pre-order; NoMoreOptions leaves the reference at the root.
            while(res == MergeTreeUtilResult.KeepGoing) {
                res = ChooseNextBranchImpl(ref tree);
            }
            return res;
        }

        /// <summary>
        /// As ChooseNextBranch, but passes over nodes of fewer than two labels, which need no
        /// split.
        /// </summary>
        public static MergeTreeUtilResult ChooseNextSplit(ref MergeSortTree tree) {
            MergeTreeUtilResult res;
            do {
                res = ChooseNextBranch(ref tree);
            } while(res == MergeTreeUtilResult.Done && tree.Labels.Count < 2);
            return res;
        }

        private static MergeTreeUtilResult ChooseNextMergeSpotImpl(ref MergeSortTree tree) {
            // Prefers the left child whenever one exists and ignores the visited flags.
            if(tree.Left != null) {
                tree = tree.Left;
            } else if(tree.Right != null) {
                tree = tree.Right;
            } else if(tree.Parent == null) {
                return MergeTreeUtilResult.NoMoreOptions;
            } else {
                tree = tree.Parent;
                // Reaching a leaf steps back to its parent and reports Done, so
                // ChooseNextMergeSpot returns the parent of the first leaf reached left-first; a
                // lone root gives NoMoreOptions.
                return MergeTreeUtilResult.Done;
            }
            return MergeTreeUtilResult.KeepGoing;
        }

        public static MergeTreeUtilResult ChooseNextMergeSpot(ref MergeSortTree tree) {
            MergeTreeUtilResult res = MergeTreeUtilResult.KeepGoing;
            while(res == MergeTreeUtilResult.KeepGoing) {
                res = ChooseNextMergeSpotImpl(ref tree);
            }
            return res;
        }

        private static MergeTreeUtilResult ClearVisitedImpl(ref MergeSortTree tree) {
            // Flags are cleared on the way down, so on returning to a node the left test fails and
            // the walk tries the right side, then climbs.
            if(tree.LeftVisited) {
                tree.LeftVisited = false;
                tree = tree.Left;
                return MergeTreeUtilResult.KeepGoing;
            }
            if(tree.RightVisited) {
                tree.RightVisited = false;
                tree = tree.Right;
                return MergeTreeUtilResult.KeepGoing;
            }
            // Ends at the root once it has no flags left; each flag is cleared only once, so the
            // walk terminates.
            if(tree.Parent == null) return MergeTreeUtilResult.Done;
            tree = tree.Parent;
            return MergeTreeUtilResult.KeepGoing;
        }

        public static MergeTreeUtilResult ClearVisited(ref MergeSortTree tree) {
            MergeTreeUtilResult res = MergeTreeUtilResult.KeepGoing;
            while(res == MergeTreeUtilResult.KeepGoing) {
                res = ClearVisitedImpl(ref tree);
            }
            return res;
        }

        public static void Update(MergeSortTree tree, SortWindow window) {
            // Redraws only the outlines, for this node and each descendant; labels are not moved.
            tree.UpdateRects(window);
            if(tree.IsEnd()) { return; }
            if(tree.Left != null) {
                Update(tree.Left, window);
            }
            if(tree.Right != null) {
                Update(tree.Right, window);
            }
        }
    }
}
