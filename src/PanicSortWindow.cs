/*
 * Steps a check-and-swap sort one state per performIteration call, with nextAction choosing the
 * state and checkIndex and pivot carrying data between calls. Compare walks the pairs forward
 * until one is out of order. NotSorted and Pause keep that pair red for two ticks, ChoosePivot
 * picks the label to swap with, and Swap exchanges their texts and restarts the walk at index 0.
 * Labels never move; only their Text changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    /// <summary>
    /// Checks adjacent pairs for order as Bogosort does, but on the first pair out of order swaps
    /// its right-hand label with a random larger label to its left, then checks again from the
    /// start.
    /// </summary>
    class PanicSortWindow : SortWindow
    {
        /// <summary>
        /// Index of the right-hand label of the pair last compared; Compare raises it by one before
        /// comparing.
        /// </summary>
        private int checkIndex = 0;
        private readonly List<Label> nums;
        private readonly Random random = new Random();
        /// <summary>
        /// Set by ChoosePivot and read by Swap, which always comes right after it.
        /// </summary>
        private Label pivot;
        private PanicSortAction nextAction = PanicSortAction.Compare;

        public PanicSortWindow(ControlWindow c) : base(c, "Panic Sort Window")
        {
            nums = getNums();
        }

        public override Result performIteration()
        {
            switch (nextAction)
            {
                case PanicSortAction.Compare:
                    resetLabelColours();
                    nums[checkIndex].BackColor = nums[checkIndex + 1].BackColor = Color.Lime;
                    checkIndex++;
                    // A pair in order at the last index ends the sort; on a sorted row of ten, the
                    // ninth call reaches checkIndex 9 and returns Done.
                    if (nums[checkIndex].Text.CompareTo(nums[checkIndex - 1].Text) < 0)
                    {
                        nextAction = PanicSortAction.NotSorted;
                    }
                    else if (checkIndex >= nums.Count - 1)
                    {
                        resetLabelColours();
                        return Result.Done;
                    }
                    break;
                case PanicSortAction.NotSorted:
                    nums[checkIndex - 1].BackColor = nums[checkIndex].BackColor = Color.OrangeRed;
                    nextAction = PanicSortAction.Pause;
                    break;
                case PanicSortAction.Pause:
                    nextAction = PanicSortAction.ChoosePivot;
                    break;
                case PanicSortAction.ChoosePivot:
                    resetLabelColours();
                    // The pair's left label is always among the larger ones.
                    var larger = nums.Take(checkIndex).Where(l => l.Text.CompareTo(nums[checkIndex].Text) > 0).ToList();
                    pivot = larger[random.Next(larger.Count)];
                    pivot.BackColor = nums[checkIndex].BackColor = Color.Lime;
                    nextAction = PanicSortAction.Swap;
                    break;
                case PanicSortAction.Swap:
                    Utils.SwapText(pivot, nums[checkIndex]);
                    // Back to the first pair, since the smaller text now at the pivot's place can
                    // be out of order with pairs already checked.
                    checkIndex = 0;
                    nextAction = PanicSortAction.Compare;
                    break;
            }
            return Result.KeepGoing;
        }
    }
}
