/*
 * Entry point: runs MainForm as the main window on a single-threaded apartment thread, as Windows
 * Forms requires.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("PriraLor.Tests")]

namespace PriraLor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
