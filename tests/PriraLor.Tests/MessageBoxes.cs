using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PriraLor.Tests
{
    /// <summary>
    /// Runs a step of the program and answers every message box it shows, as a user pressing its
    /// default button would; returns the texts of the boxes in the order they came.
    /// </summary>
    public static class MessageBoxes
    {
        public static List<string> During(Action step)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add(TestEnv.Field<string>(box, "msgbox_text"));
                    int button = (int)TestEnv.Field<MessageBoxDefaultButton>(box, "msgbox_default") >> 8;
                    TestEnv.Field<Button[]>(box, "buttons")[button].PerformClick();
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
