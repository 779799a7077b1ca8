/*
 * Shows STM DR state, step and calibration values in three groups of read-only text boxes, with
 * buttons for a gyro view and for clearing calibration. The buttons only raise STMDRGyroViewEvent
 * and STMDRClearCalCmdEvent, so their effect is up to the subscriber. Each Update method fills one
 * group from an NMEASTM object, and closing is passed on through STMDRControlWndClosingEvent.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PriraLor
{
    public class STMDRControlWnd : Form
    {
        public delegate void STMDRControlWndClosingEvHandler(object sender, FormClosingEventArgs e);
        public event STMDRControlWndClosingEvHandler STMDRControlWndClosingEvent;

        public delegate void STMDRGyroViewEventHandler(object sender, DialogBoxEventArgs e);
        public event STMDRGyroViewEventHandler STMDRGyroViewEvent;
        public delegate void STMDRClearCalCmdEventHandler(object sender, EventArgs e);
        public event STMDRClearCalCmdEventHandler STMDRClearCalCmdEvent;

        private TextBox[] m_StateBoxes;
        private TextBox[] m_StepBoxes;
        private TextBox[] m_CalBoxes;

        public STMDRControlWnd()
        {
            Text = "STM DR Control Panel";
            ClientSize = new Size(300, 420);
            // Group tops are set by hand. A group is 28 px plus 24 per row high, so the six-row
            // state group spans 8 to 180 and the next group starts at 188.
            m_StateBoxes = AddGroup("DR State", 8, new string[] { "Time", "Latitude", "Longitude", "Height", "Heading", "Speed" });
            m_StepBoxes = AddGroup("DR Step", 188, new string[] { "Time", "Distance", "Heading change" });
            m_CalBoxes = AddGroup("DR Calibration", 288, new string[] { "Odometer", "Gyro gain", "Gyro offset" });

            Button btnGyroView = new Button();
            btnGyroView.Text = "Gyro View";
            btnGyroView.Name = "btnGyroView";
            btnGyroView.SetBounds(8, 386, 130, 26);
            btnGyroView.Click += new EventHandler(btnGyroView_Click);
            Controls.Add(btnGyroView);

            Button btnClearCal = new Button();
            btnClearCal.Text = "Clear Calibration";
            btnClearCal.Name = "btnClearCal";
            btnClearCal.SetBounds(162, 386, 130, 26);
            btnClearCal.Click += new EventHandler(btnClearCal_Click);
            Controls.Add(btnClearCal);

            FormClosing += new FormClosingEventHandler(STMDRControlWnd_FormClosing);
        }

        private void btnGyroView_Click(object sender, EventArgs e)
        {
            // The args carry only an empty text and 0; the request sends no other data.
            if (STMDRGyroViewEvent != null)
                STMDRGyroViewEvent(this, new DialogBoxEventArgs("", 0));
        }

        private void btnClearCal_Click(object sender, EventArgs e)
        {
            if (STMDRClearCalCmdEvent != null)
                STMDRClearCalCmdEvent(this, e);
        }

        private void STMDRControlWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The same args are passed on, so a handler can cancel the close.
            if (STMDRControlWndClosingEvent != null)
                STMDRControlWndClosingEvent(this, e);
        }

        /// <summary>
        /// Adds a group box at the given top with one caption and one read-only box per name.
        /// </summary>
        private TextBox[] AddGroup(string title, int top, string[] names)
        {
            GroupBox group = new GroupBox();
            group.Text = title;
            // Height is 28 px plus 24 px per name; for example, three names give 100 px.
            group.SetBounds(8, top, 284, 28 + names.Length * 24);
            TextBox[] boxes = new TextBox[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                Label label = new Label();
                label.Text = names[i];
                label.SetBounds(8, 22 + i * 24, 110, 20);
                group.Controls.Add(label);
                boxes[i] = new TextBox();
                boxes[i].ReadOnly = true;
                boxes[i].SetBounds(124, 20 + i * 24, 150, 20);
                group.Controls.Add(boxes[i]);
            }
            // The caller keeps the returned boxes, in name order, to write values into later.
            Controls.Add(group);
            return boxes;
        }

        private static void ShowValues(TextBox[] boxes, params double[] values)
        {
            // The loop runs over the boxes, so each call must pass at least as many values as the
            // group has boxes, in the order of its names. Values are written with '.' as the
            // decimal point in any locale.
            for (int i = 0; i < boxes.Length; i++)
                boxes[i].Text = values[i].ToString(CultureInfo.InvariantCulture);
        }

        public void UpdateSTMDRState(NMEASTM stm)
        {
            // Argument order must match the names given to AddGroup: Time, Latitude, Longitude,
            // Height, Heading, Speed.
            ShowValues(m_StateBoxes, stm.StateTime, stm.StateLat, stm.StateLon, stm.StateHeight, stm.StateHeading, stm.StateSpeed);
        }

        public void UpdateSTMDRStep(NMEASTM stm)
        {
            ShowValues(m_StepBoxes, stm.StepTime, stm.StepDistance, stm.StepHeadingChange);
        }

        public void UpdateSTMDRCal(NMEASTM stm)
        {
            ShowValues(m_CalBoxes, stm.CalOdo, stm.CalGyroGain, stm.CalGyroOffset);
        }
    }
}
