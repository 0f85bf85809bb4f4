/*
 * Drives a ControlWindow through its buttons and speed trackbar and checks the shared iteration
 * timer. The tests check its interval for each speed, that pause and resume stop and start it, and
 * that it stops once the last sort window closes. They also check that a box without a digit shows
 * a message box instead of opening a window. Windows are opened through SortTests.open, which
 * fills the boxes and clicks a sort button.
 */
using System.Windows.Forms;
using Xunit;

namespace Sorting_Visualizer.Tests
{
    public class ControlWindowTests
    {
        [Fact]
        public void SpeedSetsTheTimerInterval()
        {
            using (var control = new ControlWindow())
            using (control.iterationTimer)
            {
                var speed = (TrackBar) control.Controls["speed"];
                // Larger values mean shorter intervals: 1 gives 2000 ms, 100 gives 200 ms and 50
                // gives 1020 ms, so the three points do not lie on one straight line.
                speed.Value = 1;
                Assert.Equal(2000, control.iterationTimer.Interval);
                speed.Value = 100;
                Assert.Equal(200, control.iterationTimer.Interval);
                speed.Value = 50;
                Assert.Equal(1020, control.iterationTimer.Interval);
            }
        }

        [Fact]
        public void PauseStopsTheTimerAndResumeRestartsIt()
        {
            using (var control = new ControlWindow())
            using (control.iterationTimer)
            {
                var pauseResume = (Button) control.Controls["pauseResume"];
                // Opening a sort window while not paused starts the timer.
                SortTests.open(control, "BubbleSortWindow", "5109362847");
                Assert.True(control.iterationTimer.Enabled);

                pauseResume.PerformClick();
                Assert.False(control.iterationTimer.Enabled);
                Assert.Equal("Resume", pauseResume.Text);

                // A window opened while paused waits.
                SortTests.open(control, "SelectionSortWindow", "5109362847");
                Assert.False(control.iterationTimer.Enabled);

                pauseResume.PerformClick();
                Assert.True(control.iterationTimer.Enabled);
                Assert.Equal("Pause", pauseResume.Text);
            }
        }

        [Fact]
        public void ClosingTheLastWindowStopsTheTimer()
        {
            using (var control = new ControlWindow())
            using (control.iterationTimer)
            {
                var first = SortTests.open(control, "BubbleSortWindow", "5109362847");
                var second = SortTests.open(control, "InsertionSortWindow", "5109362847");
                // The timer keeps running while any sort window stays open.
                first.Close();
                Assert.True(control.iterationTimer.Enabled);
                second.Close();
                Assert.False(control.iterationTimer.Enabled);
                // With no window left, the pause button is disabled as well.
                Assert.False(control.Controls["pauseResume"].Enabled);
            }
        }

        [Fact]
        public void ABoxWithoutADigitOpensNoWindow()
        {
            using (var control = new ControlWindow())
            using (control.iterationTimer)
            using (var closer = new Timer { Interval = 200 })
            {
                // MessageBox.Show is modal: this timer ticks inside its loop and closes it.
                bool boxShown = false;
                closer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        // Any open form that is neither the control window nor a sort window is
                        // taken to be the message box.
                        if (!(form is ControlWindow) && !(form is SortWindow))
                        {
                            boxShown = true;
                            form.Close();
                            return;
                        }
                    }
                };
                closer.Start();
                // The x in the sixth box is not a digit; with no owned form,
                // OwnedForms.LastOrDefault gives null.
                Assert.Null(SortTests.open(control, "BubbleSortWindow", "51093x2847"));
                Assert.True(boxShown);
            }
        }
    }
}
