/*
 * Animates bubble sort one step per timer tick, alternating between highlighting the pair at
 * positionInArray and comparing it, and swaps only the label texts. The run ends after a full pass
 * with no swaps.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sorting_Visualizer {
    public class BubbleSortWindow : SortWindow {
        private int positionInArray = 0;
        private BubbleSortAction nextAction = BubbleSortAction.Colour;
        private bool anythingSwapped = false;

        public BubbleSortWindow(ControlWindow c) : base(c, "Bubble Sort Window") { }

        public override Result performIteration() {
            var nums = getNums();
            switch(nextAction) {
                case BubbleSortAction.Colour:
                    recolour(nums);
                    nextAction = BubbleSortAction.Swap;
                    break;
                case BubbleSortAction.Swap:
                    // The list is fetched anew each tick in name order, which stays valid because
                    // only the texts move.
                    var leftValue = int.Parse(nums[positionInArray].Text);
                    var rightValue = int.Parse(nums[positionInArray + 1].Text);
                    if(rightValue < leftValue) {
                        Utils.SwapText(nums[positionInArray], nums[positionInArray + 1]);
                        anythingSwapped = true;
                    }
                    positionInArray++;
                    // At the end of a pass another pass starts only if something moved; a pass
                    // with no swap means the row is sorted.
                    if(positionInArray >= nums.Count - 1) {
                        if(anythingSwapped) {
                            positionInArray = 0;
                            anythingSwapped = false;
                        } else {
                            resetLabelColours();
                            return Result.Done;
                        }
                    }
                    nextAction = BubbleSortAction.Colour;
                    // When no swap happened, the next pair is highlighted in this same tick, so
                    // only a swapped pair stays lit for an extra tick.
                    if(rightValue >= leftValue) {
                        goto case BubbleSortAction.Colour;
                    }
                    break;
            }

            return Result.KeepGoing;
        }

        private void recolour(List<Label> nums) {
            resetLabelColours();
            nums[positionInArray].BackColor = nums[positionInArray + 1].BackColor = System.Drawing.Color.Lime;
        }
    }
}
