using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class UserCommandsWnd : Form
    {
        public delegate void UserCommandsClosingEvHandler(object sender, FormClosingEventArgs e);
        public event UserCommandsClosingEvHandler UserCommandsClosingEvent;

        public UserCommandsWnd()
        {
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (UserCommandsClosingEvent != null)
                    UserCommandsClosingEvent(this, e);
            };
        }
    }
}
