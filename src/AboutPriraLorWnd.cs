/*
 * Shows a fixed-size dialog with the program's name and version in one label, and an OK button
 * that closes it. OK is also the AcceptButton, so Enter closes the dialog too. However the form
 * closes, its FormClosing is passed on through AboutPriraLorWndClosingEvent with the same
 * arguments, so the window that opened it learns that it is going away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// Help > About: the program's name and version, closed with OK.
    /// </summary>
    public class AboutPriraLorWnd : Form
    {
        public delegate void AboutPriraLorWndClosingEvHandler(object sender, FormClosingEventArgs e);
        /// <summary>
        /// The same FormClosingEventArgs object is handed on, so a subscriber that sets Cancel
        /// keeps the dialog open.
        /// </summary>
        public event AboutPriraLorWndClosingEvHandler AboutPriraLorWndClosingEvent;

        private Label lbName;
        private Button btOK;

        public AboutPriraLorWnd()
        {
            this.lbName = new Label();
            this.btOK = new Button();
            this.lbName.Location = new Point(16, 16);
            this.lbName.Size = new Size(260, 60);
            this.lbName.Text = "PriraLor 2.1.4\nGNSS receiver evaluation\nJalvemex";
            this.btOK.Location = new Point(110, 84);
            this.btOK.Size = new Size(70, 26);
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.ClientSize = new Size(290, 122);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.btOK);
            this.AcceptButton = this.btOK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About PriraLor";
            FormClosing += new FormClosingEventHandler(AboutPriraLorWnd_FormClosing);
        }

        private void AboutPriraLorWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this null check, closing the dialog with no subscriber would throw.
            if (AboutPriraLorWndClosingEvent != null)
                AboutPriraLorWndClosingEvent(this, e);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
