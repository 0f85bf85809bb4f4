/*
 * Animates bogosort on the window's ten labels as a state machine: each performIteration call does
 * one step and stores the next step in nextAction. A checking pass walks adjacent pairs from the
 * left. At the first pair out of order it marks that pair and drops the shared timer to 50 ms. It
 * then makes 30 random swaps, two ticks each, before restoring the user's interval and checking
 * again. Only label texts move, so the cached label list keeps its order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    class BogosortWindow : SortWindow
    {
        private int checkIndex = 0;
        private readonly List<Label> nums;
        private Label swap1 = new Label();
        private Label swap2 = new Label();
        private int numSwaps = 0;
        private BogosortAction nextAction = BogosortAction.Compare;
        private BogosortAction actionAfterTimerChange;
        public BogosortWindow(ControlWindow c) : base(c, "Bogosort Window")
        {
            nums = getNums();
        }

        public override Result performIteration()
        {
            switch (nextAction)
            {
                case BogosortAction.Compare:
                    resetLabelColours();
                    nums[checkIndex].BackColor = nums[checkIndex + 1].BackColor = Color.Lime;
                    checkIndex++;
                    // Compares the texts as strings; checkIndex has already advanced, so this
                    // tests the pair just highlighted.
                    if (nums[checkIndex].Text.CompareTo(nums[checkIndex -1].Text) < 0)
                    {
                        nextAction = BogosortAction.NotSorted;
                    }
                    else if (checkIndex >= nums.Count - 1)
                    {
                        resetLabelColours();
                        return Result.Done;
                    }
                    break;
                case BogosortAction.NotSorted:
                    nums[checkIndex - 1].BackColor = nums[checkIndex].BackColor = Color.OrangeRed;
                    checkIndex = 0;
                    actionAfterTimerChange = BogosortAction.ChooseTwo;
                    nextAction = BogosortAction.ChangeTimer;
                    break;
                case BogosortAction.ChangeTimer:
                    if (actionAfterTimerChange == BogosortAction.ChooseTwo)
                    {
                        // The timer belongs to the control window and ticks every open sort
                        // window, so they all run at this rate until the shuffle ends.
                        control.iterationTimer.Interval = 50;
                        goto case BogosortAction.ChooseTwo;
                    }
                    control.iterationTimer.Interval = control.getTimerInterval();
                    goto case BogosortAction.Compare;
                case BogosortAction.ChooseTwo:
                    resetLabelColours();
                    var r = new Random();
                    swap1 = nums[r.Next(0, nums.Count)];
                    // The indices are drawn independently, so both may pick the same label and
                    // that swap then changes nothing.
                    swap2 = nums[r.Next(0, nums.Count)];
                    swap1.BackColor = swap2.BackColor = Color.Lime;
                    nextAction = BogosortAction.Swap;
                    break;
                case BogosortAction.Swap:
                    Utils.SwapText(swap1, swap2);
                    numSwaps++;
                    // On the 30th swap the next tick restores the user's interval and, in that
                    // same tick, starts a new check from index 0.
                    if (numSwaps >= 30)
                    {
                        numSwaps = 0;
                        resetLabelColours();
                        actionAfterTimerChange = BogosortAction.Compare;
                        nextAction = BogosortAction.ChangeTimer;
                        break;
                    }
                    nextAction = BogosortAction.ChooseTwo;
                    break;
            }
            return Result.KeepGoing;
        }
    }
}
