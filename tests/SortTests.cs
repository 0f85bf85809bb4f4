using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sorting_Visualizer.Tests
{
    public class SortTests
    {
        /// <summary>
        /// Sets the boxes, clicks the sort's button and returns the window it opened, if any.
        /// The tests hold the control window's timer in a using block, since disposing the window
        /// leaves it running, and a later modal loop would tick it.
        /// </summary>
        internal static SortWindow open(ControlWindow control, string button, string digits)
        {
            control.Show();
            for (int i = 0; i < digits.Length; i++)
            {
                control.getNums().ElementAt(i).Text = digits[i].ToString();
            }
            ((Button) control.Controls[button]).PerformClick();
            return (SortWindow) control.OwnedForms.LastOrDefault();
        }

        /// <summary>
        /// Runs the window to Done and returns how many steps that took.
        /// </summary>
        internal static int runToDone(SortWindow window)
        {
            int steps = 1;
            for (; window.performIteration() != Result.Done; steps++)
            {
                Assert.True(steps < 100000, window.Text + " did not end");
            }
            return steps;
        }

        /// <summary>
        /// The digits left to right on screen, since some windows move labels rather than swap
        /// their text.
        /// </summary>
        internal static string shown(SortWindow window)
        {
            return string.Concat(window.Controls.OfType<Label>().OrderBy(l => l.Left).Select(l => l.Text));
        }

        [Theory]
        [InlineData("BubbleSortWindow", "5109362847")]
        [InlineData("SelectionSortWindow", "5109362847")]
        [InlineData("InsertionSortWindow", "5109362847")]
        [InlineData("BogosortWindow", "1100000000")]
        [InlineData("MergeSortWindow", "5519362847")]
        [InlineData("QuicksortWindow", "5519362847")]
        [InlineData("PanicSortWindow", "9876543210")]
        public void TheWindowEndsWithTheRowAscending(string button, string digits)
        {
            using (var control = new ControlWindow())
            using (control.iterationTimer)
            {
                var window = open(control, button, digits);
                runToDone(window);
                Assert.Equal(string.Concat(digits.OrderBy(d => d)), shown(window));
            }
        }

        [Fact]
        public void PanicSortEndsAfterOnePassOnASortedRow()
        {
            using (var control = new ControlWindow())
            using (control.iterationTimer)
            {
                var window = open(control, "PanicSortWindow", "0123456789");
                Assert.Equal(SortWindow.COUNT - 1, runToDone(window));
                Assert.Equal("0123456789", shown(window));
            }
        }
    }
}
