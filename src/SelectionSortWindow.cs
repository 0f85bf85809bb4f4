/*
 * Runs selection sort over the window's number labels, one visible step per performIteration call,
 * keeping progress in three index fields and a next-action value between calls. Each call reads
 * label texts, scans or swaps them, and recolours labels to mark the slot being filled, the
 * current minimum and the scan position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    public class SelectionSortWindow : SortWindow
    {
        private int positionInArray = 0;
        private int positionOfSearch = 1;
        private int positionOfMin = 0;

        private SelectionSortAction nextAction = SelectionSortAction.Colour;

        public SelectionSortWindow(ControlWindow c)
            : base(c, "Selection Sort Window") { }

        public override Result performIteration()
        {
            List<Label> nums = getNums();

            switch (nextAction)
            {
                case SelectionSortAction.Colour:
                    recolour(nums);
                    nextAction = SelectionSortAction.CompareAndMove;
                    break;

                case SelectionSortAction.CompareAndMove:
                    int newNum = int.Parse(nums[positionOfSearch].Text);
                    int minNum = int.Parse(nums[positionOfMin].Text);

                    // Strict less-than keeps the earliest of equal values as the minimum.
                    if (newNum < minNum)
                        positionOfMin = positionOfSearch;

                    positionOfSearch++;

                    if (positionOfSearch < nums.Count)
                        recolour(nums);

                    else
                        goto case SelectionSortAction.Swap;

                    break;

                case SelectionSortAction.Swap:
                    Utils.SwapText(nums[positionInArray], nums[positionOfMin]);

                    // Ends after the swap into index 8, whatever nums.Count is.
                    if (positionInArray >= 8)
                    {
                        resetLabelColours();

                        return Result.Done;
                    }

                    if (positionOfMin == positionInArray)
                    {
                        positionInArray++;
                        positionOfMin = positionInArray;
                        // The search starts on the slot itself, so the jump compares it with
                        // itself, finds nothing smaller and moves on, all within this call.
                        positionOfSearch = positionInArray;

                        goto case SelectionSortAction.CompareAndMove;
                    }

                    // Swapping the index fields lets recolour mark the two labels just exchanged.
                    // For example, slot 2, min 5 and Count 10 colour label 2 light blue, label 5
                    // lime and label 9 orange-red, then move on to slot 3 with search 4.
                    Utils.Swap(ref positionInArray, ref positionOfMin);

                    // Search equals nums.Count here, and stepping back keeps recolour in range.
                    positionOfSearch--;
                    recolour(nums);
                    positionOfMin++;

                    positionInArray = positionOfMin;
                    positionOfSearch = positionInArray + 1;

                    nextAction = SelectionSortAction.Colour;

                    break;
            }

            return Result.KeepGoing;
        }

        private void recolour(List<Label> nums)
        {
            resetLabelColours();

            nums[positionOfMin].BackColor = Color.LightBlue;
            nums[positionInArray].BackColor = (positionInArray == positionOfMin) ? Color.LightSeaGreen : Color.Lime;
            nums[positionOfSearch].BackColor = Color.OrangeRed;
        }
    }
}
