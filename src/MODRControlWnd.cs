/*
 * Shows the six latest IMU1T values in a fixed-size window and reports two things to its owner: a
 * click on the view button, raised as MODRImuGyroViewEvent, and the form's closing, forwarded as
 * MODRControlClosingEvent. The owner pushes data in by calling UpdateMOImu1T, which fills the
 * value panes in the order of m_Imu1TNames unless the Pause toggle is down. ClearIMU1TPanes and
 * ReleaseViewPause let the owner reset the shown values and the pause state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    public class MODRControlWnd : Form
    {
        public delegate void MODRControlClosingEvHandler(object sender, FormClosingEventArgs e);
        /// <summary>
        /// Receives the same FormClosingEventArgs the form got, so a subscriber sees the real close
        /// reason and the same Cancel flag.
        /// </summary>
        public event MODRControlClosingEvHandler MODRControlClosingEvent;

        public delegate void MODRImuGyroViewEventHandler(object sender, EventArgs e);
        public event MODRImuGyroViewEventHandler MODRImuGyroViewEvent;

        private static readonly string[] m_Imu1TNames = { "UTC", "Latitude", "Longitude", "Altitude (m)", "Speed", "Heading (deg)" };
        /// <summary>
        /// One value pane per entry of m_Imu1TNames; UpdateMOImu1T writes them by fixed index, so
        /// the two arrays must keep the same order.
        /// </summary>
        private Label[] m_Imu1TPanes = new Label[m_Imu1TNames.Length];
        /// <summary>
        /// A button-styled toggle; while it is down, UpdateMOImu1T leaves the panes unchanged.
        /// </summary>
        private CheckBox m_PauseBox;

        public MODRControlWnd()
        {
            Text = "MO-DR Control Panel";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            ClientSize = new Size(300, 250);

            GroupBox imu1TGroup = new GroupBox();
            imu1TGroup.Text = "IMU1T";
            // The height grows with the row count: 30 + 26 * 6 = 186 pixels for the six names,
            // which leaves room below the last row at 22 + 26 * 5 = 152.
            imu1TGroup.SetBounds(8, 8, 284, 30 + 26 * m_Imu1TNames.Length);
            for (int i = 0; i < m_Imu1TNames.Length; i++)
            {
                Label name = new Label();
                name.Text = m_Imu1TNames[i];
                name.SetBounds(10, 22 + 26 * i, 100, 20);
                name.TextAlign = ContentAlignment.MiddleLeft;
                Label pane = new Label();
                pane.BorderStyle = BorderStyle.Fixed3D;
                pane.BackColor = Color.White;
                pane.SetBounds(115, 22 + 26 * i, 155, 20);
                pane.TextAlign = ContentAlignment.MiddleRight;
                m_Imu1TPanes[i] = pane;
                imu1TGroup.Controls.Add(name);
                imu1TGroup.Controls.Add(pane);
            }

            Button viewButton = new Button();
            viewButton.Text = "IMU/Gyro Data View";
            // Placed from the group's Bottom, so it moves if rows are added; with six rows it sits
            // at 8 + 186 + 10 = 204, inside the 250-pixel client height.
            viewButton.SetBounds(8, imu1TGroup.Bottom + 10, 150, 26);
            viewButton.Click += new EventHandler(viewButton_Click);

            m_PauseBox = new CheckBox();
            m_PauseBox.Appearance = Appearance.Button;
            m_PauseBox.Text = "Pause";
            m_PauseBox.TextAlign = ContentAlignment.MiddleCenter;
            m_PauseBox.SetBounds(202, imu1TGroup.Bottom + 10, 90, 26);

            Controls.Add(imu1TGroup);
            Controls.Add(viewButton);
            Controls.Add(m_PauseBox);

            FormClosing += new FormClosingEventHandler(MODRControlWnd_FormClosing);
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (MODRImuGyroViewEvent != null)
                MODRImuGyroViewEvent(this, e);
        }

        private void MODRControlWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MODRControlClosingEvent != null)
                MODRControlClosingEvent(this, e);
        }

        /// <summary>
        /// Shows the last IMU1T values; does nothing while paused.
        /// </summary>
        public void UpdateMOImu1T(NMEATELIT telit)
        {
            // Returning here keeps the last shown values frozen; the NMEATELIT data is not even
            // read while paused.
            if (m_PauseBox.Checked)
                return;
            DATA_MODRIMU1T imu = telit.GetMODRImu1TData();
            // The format gives fixed decimals per field, for example a latitude of 25.5 shows as
            // 25.500000.
            m_Imu1TPanes[0].Text = imu.dUTC.ToString("F2");
            m_Imu1TPanes[1].Text = imu.dLatitude.ToString("F6");
            m_Imu1TPanes[2].Text = imu.dLongitude.ToString("F6");
            m_Imu1TPanes[3].Text = imu.dAltitude.ToString("F1");
            m_Imu1TPanes[4].Text = imu.dSpeed.ToString("F2");
            m_Imu1TPanes[5].Text = imu.dHeading.ToString("F1");
        }

        public void ClearIMU1TPanes()
        {
            foreach (Label pane in m_Imu1TPanes)
                pane.Text = "";
        }

        public void ReleaseViewPause()
        {
            // Setting Checked from code pops the toggle back up, so the next UpdateMOImu1T call
            // refreshes the panes again.
            m_PauseBox.Checked = false;
        }
    }
}
