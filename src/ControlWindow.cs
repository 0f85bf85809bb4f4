/*
 * Runs the main form: it checks the ten number boxes, opens a sort window whose class name equals
 * the clicked button's Name, and drives every open sort window from one shared timer. Each tick
 * calls performIteration on every window. A window that returns Done, or whose form closes, is
 * removed through stopSimulation, and the timer stops once none remain. The speed slider and pause
 * button act only on that timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    public class ControlWindow : Form
    {
        /// <summary>
        /// Windows still being animated; finished or closed ones are taken out by stopSimulation.
        /// </summary>
        private List<SortWindow> sortWindows = new List<SortWindow>();
        private string sortClass = null;
        /// <summary>
        /// Public because sort windows change its interval themselves, as the bogosort shuffle
        /// does, and any such change affects every open window.
        /// </summary>
        public readonly Timer iterationTimer = new Timer();
        private bool paused = false;
        
        public ControlWindow() {
            InitializeComponent();
            iterationTimer.Tick += sortIteration;
        }

        // BUTTONS
        // ----------------------------------------------
        private void buttonClicked(object sender, EventArgs e)
        {
            // Make sure the textboxes are filled with ints.
            // ---------------------------------------------
            foreach (var tb in getNums())
            {
                if (!int.TryParse(tb.Text, out _))
                {
                    MessageBox.Show("The boxes must contain numbers.");
                    return;
                }
            }
            // The button's Name doubles as the class to open; for example, a button named
            // BubbleSortWindow creates a BubbleSortWindow.
            sortClass = ((Control) sender).Name;
            Type type = null;
            // Matches on the bare type name across the assembly, ignoring namespace; if several
            // types match, the last one found wins.
            foreach(var t in Assembly.GetExecutingAssembly().GetTypes().Where(t => t.Name == sortClass)) {
                type = t;
            }

            // Open the window
            // ---------------
            if (type == null)
            {
                Debug.WriteLine("Button name does not match existing class");
                return;
            }
            // Each sort class needs a constructor taking this ControlWindow; the window copies the
            // box values and shows itself during construction.
            sortWindows.Add((SortWindow) Activator.CreateInstance(type, this));
            iterationTimer.Interval = getTimerInterval();
            if (!paused)
            {
                iterationTimer.Start();
            }
            pauseResume.Enabled = true;
        }

        // ITERATION TIMER
        // ======================================================================
        private void sortIteration(object sender, EventArgs eventArgs)
        {
            // Iterates over a copy because stopSimulation removes finished windows from
            // sortWindows, which would break enumeration of the live list.
            var windows = sortWindows.ToList();
            foreach(SortWindow sortWindow in windows) {
                if (sortWindow == null)
                {
                    Debug.WriteLine("Sort window object null");
                    // A null entry ends the tick early, so windows after it are not advanced.
                    return;
                }
                if (sortWindow.performIteration() == Result.Done)
                {
                    stopSimulation(sortWindow);
                }
            }
        }

        /// <summary>
        /// Also reached from a window's FormClosing handler; removing a window that already
        /// finished does nothing.
        /// </summary>
        public void stopSimulation(SortWindow sortWindow) {
            sortWindows.Remove(sortWindow);
            if (sortWindows.Count == 0) {
                iterationTimer.Stop();
                pauseResume.Enabled = false;
            }
        }
        public IEnumerable<TextBox> getNums()
        {
            // Looks up num0 to num9 by control name, so these boxes must keep those names.
            return Enumerable.Range(0, SortWindow.COUNT).Select(i => (TextBox) Controls["num" + i]);
        }

        private void speed_ValueChanged(object sender, EventArgs e)
        {
            // Replaces whatever interval a sort window set, including a bogosort shuffle in
            // progress.
            iterationTimer.Interval = getTimerInterval();
        }

        /// <summary>
        /// Speed 1 gives 2000 ms, speed 50 gives 1020 ms, speed 100 gives 200 ms.
        /// </summary>
        public int getTimerInterval()
        {
            // The minimum is 200 milliseconds.
            var intervalFraction = Math.Max((101 - speed.Value) / 100.0, 0.1);
            // Every speed from 91 to 100 hits the 0.1 floor, so all of them give 200 ms.
            return (int)(2000 * intervalFraction);
        }

        private void pauseResume_Click(object sender, EventArgs e)
        {
            // If any SortWindow is null, return
            // -------------------------------------------
            if (sortWindows.Any(sortWindow => sortWindow == null))
            {
                // A null entry makes the click do nothing, leaving the timer, button text and
                // paused flag unchanged.
                return;
            }

            if(iterationTimer.Enabled) {
                iterationTimer.Stop();
                pauseResume.Text = "Resume";
            } else {
                iterationTimer.Start();
                pauseResume.Text = "Pause";
            }
            paused = !paused;
        }

        // WINFORMS CODE
        // ==========================================================================

        private System.Windows.Forms.Button BubbleSortWindow;
        private TextBox textBox1;
        private System.Windows.Forms.Button SelectionSortWindow;
        private System.Windows.Forms.Button QuicksortWindow;
        private System.Windows.Forms.Button InsertionSortWindow;
        private System.Windows.Forms.Button BogosortWindow;
        private System.Windows.Forms.Button MergeSortWindow;
        private TextBox num0;
        private Label label1;
        private TextBox num1;
        private TextBox num2;
        private TextBox num3;
        private TextBox num4;
        private TextBox num9;
        private TextBox num8;
        private TextBox num7;
        private TextBox num6;
        private TextBox num5;
        private Label label2;
        private TrackBar speed;
        private Button pauseResume;
        private Button PanicSortWindow;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        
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

        // --------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BubbleSortWindow = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SelectionSortWindow = new System.Windows.Forms.Button();
            this.QuicksortWindow = new System.Windows.Forms.Button();
            this.InsertionSortWindow = new System.Windows.Forms.Button();
            this.BogosortWindow = new System.Windows.Forms.Button();
            this.MergeSortWindow = new System.Windows.Forms.Button();
            this.num0 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.num1 = new System.Windows.Forms.TextBox();
            this.num2 = new System.Windows.Forms.TextBox();
            this.num3 = new System.Windows.Forms.TextBox();
            this.num4 = new System.Windows.Forms.TextBox();
            this.num9 = new System.Windows.Forms.TextBox();
            this.num8 = new System.Windows.Forms.TextBox();
            this.num7 = new System.Windows.Forms.TextBox();
            this.num6 = new System.Windows.Forms.TextBox();
            this.num5 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.speed = new System.Windows.Forms.TrackBar();
            this.pauseResume = new System.Windows.Forms.Button();
            this.PanicSortWindow = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.speed)).BeginInit();
            this.SuspendLayout();
            // 
            // BubbleSortWindow
            // 
            this.BubbleSortWindow.Location = new System.Drawing.Point(28, 71);
            this.BubbleSortWindow.Name = "BubbleSortWindow";
            this.BubbleSortWindow.Size = new System.Drawing.Size(81, 23);
            this.BubbleSortWindow.TabIndex = 0;
            this.BubbleSortWindow.Text = "Bubble Sort";
            this.BubbleSortWindow.UseVisualStyleBackColor = true;
            this.BubbleSortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(13, 6);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(246, 50);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "Click on the button for the sort you want to see visualized. Use the controls at " +
                "the bottom to change the numbers being sorted or the speed of the sort.";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SelectionSortWindow
            // 
            this.SelectionSortWindow.Location = new System.Drawing.Point(152, 71);
            this.SelectionSortWindow.Name = "SelectionSortWindow";
            this.SelectionSortWindow.Size = new System.Drawing.Size(88, 23);
            this.SelectionSortWindow.TabIndex = 2;
            this.SelectionSortWindow.Text = "Selection Sort";
            this.SelectionSortWindow.UseVisualStyleBackColor = true;
            this.SelectionSortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // QuicksortWindow
            // 
            this.QuicksortWindow.Location = new System.Drawing.Point(152, 100);
            this.QuicksortWindow.Name = "QuicksortWindow";
            this.QuicksortWindow.Size = new System.Drawing.Size(88, 23);
            this.QuicksortWindow.TabIndex = 4;
            this.QuicksortWindow.Text = "Quicksort";
            this.QuicksortWindow.UseVisualStyleBackColor = true;
            this.QuicksortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // InsertionSortWindow
            // 
            this.InsertionSortWindow.Location = new System.Drawing.Point(28, 100);
            this.InsertionSortWindow.Name = "InsertionSortWindow";
            this.InsertionSortWindow.Size = new System.Drawing.Size(81, 23);
            this.InsertionSortWindow.TabIndex = 3;
            this.InsertionSortWindow.Text = "Insertion Sort";
            this.InsertionSortWindow.UseVisualStyleBackColor = true;
            this.InsertionSortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // BogosortWindow
            // 
            this.BogosortWindow.Location = new System.Drawing.Point(152, 129);
            this.BogosortWindow.Name = "BogosortWindow";
            this.BogosortWindow.Size = new System.Drawing.Size(88, 23);
            this.BogosortWindow.TabIndex = 6;
            this.BogosortWindow.Text = "Bogosort";
            this.BogosortWindow.UseVisualStyleBackColor = true;
            this.BogosortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // MergeSortWindow
            // 
            this.MergeSortWindow.Location = new System.Drawing.Point(28, 129);
            this.MergeSortWindow.Name = "MergeSortWindow";
            this.MergeSortWindow.Size = new System.Drawing.Size(81, 23);
            this.MergeSortWindow.TabIndex = 5;
            this.MergeSortWindow.Text = "Merge Sort";
            this.MergeSortWindow.UseVisualStyleBackColor = true;
            this.MergeSortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // num0
            // 
            this.num0.Location = new System.Drawing.Point(32, 219);
            this.num0.MaxLength = 1;
            this.num0.Name = "num0";
            this.num0.Size = new System.Drawing.Size(15, 20);
            this.num0.TabIndex = 7;
            this.num0.Text = "5";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(87, 201);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Numbers to Sort";
            // 
            // num1
            // 
            this.num1.Location = new System.Drawing.Point(53, 219);
            this.num1.MaxLength = 1;
            this.num1.Name = "num1";
            this.num1.Size = new System.Drawing.Size(15, 20);
            this.num1.TabIndex = 9;
            this.num1.Text = "1";
            // 
            // num2
            // 
            this.num2.Location = new System.Drawing.Point(74, 219);
            this.num2.MaxLength = 1;
            this.num2.Name = "num2";
            this.num2.Size = new System.Drawing.Size(15, 20);
            this.num2.TabIndex = 10;
            this.num2.Text = "0";
            // 
            // num3
            // 
            this.num3.Location = new System.Drawing.Point(95, 219);
            this.num3.MaxLength = 1;
            this.num3.Name = "num3";
            this.num3.Size = new System.Drawing.Size(15, 20);
            this.num3.TabIndex = 11;
            this.num3.Text = "9";
            // 
            // num4
            // 
            this.num4.Location = new System.Drawing.Point(116, 219);
            this.num4.MaxLength = 1;
            this.num4.Name = "num4";
            this.num4.Size = new System.Drawing.Size(15, 20);
            this.num4.TabIndex = 12;
            this.num4.Text = "3";
            // 
            // num9
            // 
            this.num9.Location = new System.Drawing.Point(221, 219);
            this.num9.MaxLength = 1;
            this.num9.Name = "num9";
            this.num9.Size = new System.Drawing.Size(15, 20);
            this.num9.TabIndex = 17;
            this.num9.Text = "7";
            // 
            // num8
            // 
            this.num8.Location = new System.Drawing.Point(200, 219);
            this.num8.MaxLength = 1;
            this.num8.Name = "num8";
            this.num8.Size = new System.Drawing.Size(15, 20);
            this.num8.TabIndex = 16;
            this.num8.Text = "4";
            // 
            // num7
            // 
            this.num7.Location = new System.Drawing.Point(179, 219);
            this.num7.MaxLength = 1;
            this.num7.Name = "num7";
            this.num7.Size = new System.Drawing.Size(15, 20);
            this.num7.TabIndex = 15;
            this.num7.Text = "8";
            // 
            // num6
            // 
            this.num6.Location = new System.Drawing.Point(158, 219);
            this.num6.MaxLength = 1;
            this.num6.Name = "num6";
            this.num6.Size = new System.Drawing.Size(15, 20);
            this.num6.TabIndex = 14;
            this.num6.Text = "2";
            // 
            // num5
            // 
            this.num5.Location = new System.Drawing.Point(137, 219);
            this.num5.MaxLength = 1;
            this.num5.Name = "num5";
            this.num5.Size = new System.Drawing.Size(15, 20);
            this.num5.TabIndex = 13;
            this.num5.Text = "6";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(76, 255);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Speed";
            // 
            // speed
            // 
            this.speed.Location = new System.Drawing.Point(3, 271);
            this.speed.Maximum = 100;
            this.speed.Minimum = 1;
            this.speed.Name = "speed";
            this.speed.Size = new System.Drawing.Size(179, 45);
            this.speed.TabIndex = 20;
            this.speed.TickFrequency = 0;
            this.speed.Value = 50;
            this.speed.ValueChanged += new System.EventHandler(this.speed_ValueChanged);
            // 
            // pauseResume
            // 
            this.pauseResume.Enabled = false;
            this.pauseResume.Location = new System.Drawing.Point(181, 271);
            this.pauseResume.Name = "pauseResume";
            this.pauseResume.Size = new System.Drawing.Size(75, 23);
            this.pauseResume.TabIndex = 21;
            this.pauseResume.Text = "Pause";
            this.pauseResume.UseVisualStyleBackColor = true;
            this.pauseResume.Click += new System.EventHandler(this.pauseResume_Click);
            // 
            // PanicSortWindow
            // 
            this.PanicSortWindow.Location = new System.Drawing.Point(90, 158);
            this.PanicSortWindow.Name = "PanicSortWindow";
            this.PanicSortWindow.Size = new System.Drawing.Size(81, 26);
            this.PanicSortWindow.TabIndex = 22;
            this.PanicSortWindow.Text = "PANIC SORT";
            this.PanicSortWindow.UseVisualStyleBackColor = true;
            this.PanicSortWindow.Click += new System.EventHandler(this.buttonClicked);
            // 
            // ControlWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 300);
            this.Controls.Add(this.PanicSortWindow);
            this.Controls.Add(this.pauseResume);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.num9);
            this.Controls.Add(this.num8);
            this.Controls.Add(this.num7);
            this.Controls.Add(this.num6);
            this.Controls.Add(this.num5);
            this.Controls.Add(this.num4);
            this.Controls.Add(this.num3);
            this.Controls.Add(this.num2);
            this.Controls.Add(this.num1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.num0);
            this.Controls.Add(this.BogosortWindow);
            this.Controls.Add(this.MergeSortWindow);
            this.Controls.Add(this.QuicksortWindow);
            this.Controls.Add(this.InsertionSortWindow);
            this.Controls.Add(this.SelectionSortWindow);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.BubbleSortWindow);
            this.Controls.Add(this.speed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ControlWindow";
            this.Text = "Sorting Visualizer";
            ((System.ComponentModel.ISupportInitialize)(this.speed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
