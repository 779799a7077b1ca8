using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
            return During(step, null);
        }

        /// <summary>
        /// As During(step); each file dialog (Open or Save) the step shows is answered with
        /// fileName, as a user typing that path and pressing the dialog's Open or Save button would.
        /// </summary>
        public static List<string> During(Action step, string fileName)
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
                if (fileName == null)
                    return;
                // Mono shows a file dialog as a form of its own, whose owner field is the dialog.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToArray())
                {
                    FileDialog dialog = TestEnv.Field<CommonDialog>(form, "owner") as FileDialog;
                    if (dialog == null)
                        continue;
                    // The controls are FileDialog's own fields, not those of its Save or Open subclass.
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = fileName;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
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
