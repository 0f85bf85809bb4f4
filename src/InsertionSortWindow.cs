/*
 * Animates insertion sort by moving labels on screen. The label being inserted rises one row,
 * larger labels to its left slide right one slot each, and it then drops into the gap. Labels keep
 * their texts and change position, so the nums list is reordered to match the screen. The base
 * getNums still returns labels in name order and is fit only for clearing colours.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    class InsertionSortWindow : SortWindow
    {
        private int currentPosition = 0;
        private int newIndex;
        private Label moving = null;
        private Label shifting = null;
        private bool colouring = true;
        private InsertionSortAction nextAction;
        private List<Label> nums;
        public InsertionSortWindow(ControlWindow c) : base(c, "Insertion Sort Window") {
            // Makes the window 50 pixels tall and pushes the row down 20 pixels to y 30, leaving
            // the row above free for the raised label.
            ClientSize = new Size(ClientSize.Width, VEDGE * 5);
            nums = getNums();
            foreach(Label label in nums) {
                label.Top += NUM_HEIGHT;
            }
        }

        public override Result performIteration()
        {
            switch (nextAction)
            {
                case InsertionSortAction.Colour:
                    moving = nums[0];
                    recolour();
                    nextAction = InsertionSortAction.Move;
                    break;
                case InsertionSortAction.Move:
                    currentPosition++;
                    moving = nums[currentPosition];
                    recolour();
                    // A label smaller than its left neighbour needs inserting; otherwise the run
                    // ends once the last position is already in order.
                    if(int.Parse(nums[currentPosition].Text) < int.Parse(nums[currentPosition - 1].Text)) {
                        nextAction = InsertionSortAction.Rise;
                    } else if(currentPosition == nums.Count - 1) {
                        resetLabelColours();
                        return Result.Done;
                    }
                    break;
                case InsertionSortAction.Rise:
                    moving.Top -= NUM_HEIGHT;
                    // newIndex tracks the gap's slot, starting at the raised label's own slot.
                    newIndex = currentPosition;
                    nextAction = InsertionSortAction.Shift;
                    recolour();
                    break;
                case InsertionSortAction.Shift:
                    // Shifting takes two ticks per label: one colours the next label to the left,
                    // the next moves it right.
                    if(colouring) {
                        newIndex--;
                    }
                    shifting = nums[newIndex];
                    if(colouring) {
                        colouring = false;
                        recolour();
                    } else {
                        colouring = true;
                        shifting.Left += NUM_WIDTH;
                        // The raised label's old entry is overwritten here; it survives only in
                        // the moving field until Place puts it back.
                        nums[newIndex + 1] = shifting;

                        // At the front of the row, or at a label no larger than the raised one,
                        // the gap is found.
                        if(newIndex != 0 && int.Parse(moving.Text) < int.Parse(nums[newIndex - 1].Text)) {
                            recolour();
                        } else {
                            recolour();
                            nextAction = InsertionSortAction.Place;
                        }
                    }
                    break;
                case InsertionSortAction.Place:
                    shifting = null;
                    // Example: for the row 5 1, the 1 rises, the 5 slides to slot 1, newIndex
                    // reaches 0, and the 1 lands at x 10, y 30.
                    moving.Location = new Point(HEDGE + NUM_WIDTH * newIndex, VEDGE + NUM_HEIGHT);
                    nums[newIndex] = moving;
                    recolour();
                    if(currentPosition == nums.Count - 1) {
                        resetLabelColours();
                        return Result.Done;
                    }
                    nextAction = InsertionSortAction.Move;
                    break;
            }
            return Result.KeepGoing;
        }

        public void recolour()
        {
            resetLabelColours();
            if (moving != null)
            {
                moving.BackColor = Color.Lime;
            }
            if (shifting != null)
            {
                shifting.BackColor = Color.OrangeRed;
            }
        }
    }
}
