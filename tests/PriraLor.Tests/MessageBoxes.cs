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
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    texts.Add(Field<string>(box, "msgbox_text"));
                    int button = (int)Field<MessageBoxDefaultButton>(box, "msgbox_default") >> 8;
                    Field<Button[]>(box, "buttons")[button].PerformClick();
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

        /// <summary>Calls a private member of the program, as its own event would.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return m.Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }
    }
}
