/*
 * Starts the message loop with the control window as main form.
 */
using System;
using System.Windows.Forms;

namespace Sorting_Visualizer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ControlWindow());
        }
    }
}
