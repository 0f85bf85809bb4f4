/*
 * Provides the base form for the sort windows. It positions the window, copies the control
 * window's ten numbers into bold labels named num0 to num9, and shows itself as owned by the
 * control window. Subclasses implement performIteration, one animation step per timer tick, and
 * use getNums and resetLabelColours to reach their labels. Closing the form hands it to
 * stopSimulation so the timer stops driving it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    public abstract class SortWindow : Form
    {
        public const int COUNT = 10;
        public const int NUM_WIDTH = 20;
        public const int NUM_HEIGHT = 20;
        public const int HEDGE = 10;
        public const int VEDGE = 10;
        protected readonly ControlWindow control;

        /// <summary>
        /// Counts every window created and never decreases, so each new window opens 20 pixels
        /// further right and down than the last.
        /// </summary>
        private static int windowCount = 0;

        /// <returns>
        /// Done if the algorithm is done.
        /// KeepGoing otherwise.
        /// </returns>
        public abstract Result performIteration();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        protected SortWindow(ControlWindow c, String title)
        {
            this.control = c;

            // Initialize the window
            // ---------------------
            StartPosition = FormStartPosition.Manual;
            Location = new Point(
                c.Location.X + c.Width + (windowCount * 20),
                c.Location.Y + (windowCount * 20)
                );
            windowCount++;

            // Create designer created controls
            // --------------------------------
            this.InitializeComponent();

            // Add the label controls
            // -----------------------
            int x = HEDGE;
            // Select is lazy, so each label reads x as it is built inside the loop, after the
            // previous increment, and the labels land at x 10, 30, 50 and so on.
            IEnumerable<TextBox> textBoxes = control.getNums();
            foreach (var label in textBoxes.Select(tb => new Label
            {
                Text = tb.Text,
                Location = new Point(x, VEDGE),
                AutoSize = true,
                Name = tb.Name,  // These are the names that will be searchable.
                Font = new Font(this.Font, FontStyle.Bold),
            })) {
                x += NUM_WIDTH;
                Controls.Add(label);
            }

            // Show the window
            // ---------------
            Text = title;
            // Ten labels of 20 pixels plus one 10-pixel margin give 210 by 30, replacing the
            // designer size.
            ClientSize = new Size(COUNT * NUM_WIDTH + HEDGE, NUM_HEIGHT + VEDGE);
            Show(control);
        }

        protected void end(object sender, FormClosingEventArgs e)
        {
            control.stopSimulation(this);
        }

        protected List<Label> getNums()
        {
            // Fetched by name, so the list is in num0 to num9 order wherever the labels have been
            // moved.
            return Enumerable.Range(0, COUNT).Select(i => (Label) this.Controls["num" + i]).ToList();
        }

        protected void resetLabelColours()
        {
            foreach (var num in getNums())
            {
                num.BackColor = Control.DefaultBackColor;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SortWindow
            // 
            this.ClientSize = new System.Drawing.Size(407, 51);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SortWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.end);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
