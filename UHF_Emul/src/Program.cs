/*
 * Runs the settings form in a message loop on an STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace UHF_Emul
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form_Main());
        }
    }
}
