/*
 * Shows navigation state changes in a read-only grid, one row per change, with sequence number, PC
 * and UTC time, trigger, NMEA tag, position and fix status. Rows come in through PostNavStates,
 * and closing is passed on to the subscriber of NavStatesMonitorClosingEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriraLor
{
    public class NavStatesMonitorWnd : Form
    {
        public delegate void NavStatesMonitorClosingEvHandler(object sender, FormClosingEventArgs e);
        public event NavStatesMonitorClosingEvHandler NavStatesMonitorClosingEvent;

        private DataGridView dgNavStates;

        public NavStatesMonitorWnd()
        {
            Text = "Nav States and Data Monitoring";
            ClientSize = new Size(640, 260);
            dgNavStates = new DataGridView();
            dgNavStates.Dock = DockStyle.Fill;
            dgNavStates.AllowUserToAddRows = false;
            dgNavStates.AllowUserToDeleteRows = false;
            dgNavStates.ReadOnly = true;
            dgNavStates.RowHeadersVisible = false;
            dgNavStates.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string name in new string[] { "Seq#", "PC Time", "Trigger", "NMEA Tag", "UTC Time", "Latitude", "Longitude", "Fix Status" })
                dgNavStates.Columns.Add(name, name);
            Controls.Add(dgNavStates);
            FormClosing += new FormClosingEventHandler(NavStatesMonitorWnd_FormClosing);
        }

        private void NavStatesMonitorWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The same FormClosingEventArgs is passed on, so a handler that sets Cancel keeps the
            // window open.
            if (NavStatesMonitorClosingEvent != null)
                NavStatesMonitorClosingEvent(this, e);
        }

        /// <summary>
        /// Adds one row per posted state change and scrolls to it.
        /// </summary>
        public void PostNavStates(PostNavStatesEventArgs e)
        {
            // Values fill the columns in the order the columns were added, so this argument list
            // must follow that order. Rows are never removed here, so the grid grows with each
            // call.
            int index = dgNavStates.Rows.Add(e.SeqNum, e.PcTime, e.Trigger, e.NmeaTag, e.UtcTime, e.Lat, e.Lon, e.FixStatus);
            dgNavStates.FirstDisplayedScrollingRowIndex = index;
        }
    }
}
