/*
 * Lists STM DR sensor samples in a read-only grid with time, three gyro axes, odometer count and
 * reverse flag, and three accelerometer axes. A gyro sample opens a new row, and the odometer and
 * accelerometer updates that follow write into that same row, so each row gathers one sample set.
 * The grid keeps the latest 100 rows. The Pause button stops new values from showing until it is
 * pressed again or ReleaseViewPause is called.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PriraLor
{
    public class STMDR3DGyroDataView : Form
    {
        public delegate void STMDRGyroViewClosingEventHandler(object sender, FormClosingEventArgs e);
        public event STMDRGyroViewClosingEventHandler STMDRGyroViewClosingEvent;

        private ToolStripButton toolStripPause;
        private DataGridView dgGyroDataView;
        private bool m_IsPaused;

        public STMDR3DGyroDataView()
        {
            Text = "STM DR 3D Gyro DataView";
            ClientSize = new Size(620, 300);
            ToolStrip toolStrip = new ToolStrip();
            toolStripPause = new ToolStripButton("Pause");
            toolStripPause.Click += new EventHandler(this.toolStripPause_Click);
            toolStrip.Items.Add(toolStripPause);

            dgGyroDataView = new DataGridView();
            dgGyroDataView.Dock = DockStyle.Fill;
            dgGyroDataView.AllowUserToAddRows = false;
            dgGyroDataView.AllowUserToDeleteRows = false;
            dgGyroDataView.ReadOnly = true;
            dgGyroDataView.RowHeadersVisible = false;
            dgGyroDataView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string name in new string[] { "Time", "Gyro_X", "Gyro_Y", "Gyro_Z", "Odo", "Reverse", "Acc_X", "Acc_Y", "Acc_Z" })
                dgGyroDataView.Columns.Add(name, name);
            Controls.Add(dgGyroDataView);
            Controls.Add(toolStrip);
            m_IsPaused = false;

            FormClosing += new FormClosingEventHandler(STMDR3DGyroDataView_FormClosing);
        }

        private void STMDR3DGyroDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (STMDRGyroViewClosingEvent != null)
                STMDRGyroViewClosingEvent(this, e);
        }

        /// <summary>
        /// Writes the values into the last row from the given column on, adding a row when
        /// asked or when there is none. The table keeps the latest 100 rows.
        /// </summary>
        private void ShowValues(bool newRow, int column, params double[] values)
        {
            // While paused, incoming values are dropped rather than queued, so rows shown after
            // resuming skip what arrived in between.
            if (m_IsPaused)
                return;
            // An odometer or accelerometer update that arrives before any gyro sample still gets a
            // row to write into.
            if (newRow || dgGyroDataView.Rows.Count == 0)
            {
                // Removing the oldest row before adding keeps the count at 100 or fewer.
                if (dgGyroDataView.Rows.Count >= 100)
                    dgGyroDataView.Rows.RemoveAt(0);
                dgGyroDataView.Rows.Add();
            }
            int index = dgGyroDataView.Rows.Count - 1;
            // Values fill consecutive cells starting at the given column. For example,
            // acceleration with column 6 fills Acc_X, Acc_Y and Acc_Z in cells 6, 7 and 8.
            for (int i = 0; i < values.Length; i++)
                dgGyroDataView.Rows[index].Cells[column + i].Value = values[i].ToString(CultureInfo.InvariantCulture);
            dgGyroDataView.FirstDisplayedScrollingRowIndex = index;
        }

        /// <summary>
        /// Each $PSTM3DGYRO sample starts a row; the odometer and accelerometer values that follow
        /// fill that row.
        /// </summary>
        public void UpdateSTM3DGyro(NMEASTM stm)
        {
            ShowValues(true, 0, stm.GyroTime, stm.GyroX, stm.GyroY, stm.GyroZ);
        }

        public void UpdateSTM3DAcc(NMEASTM stm)
        {
            ShowValues(false, 6, stm.AccX, stm.AccY, stm.AccZ);
        }

        public void UpdateSTMOdoData(NMEASTM stm)
        {
            ShowValues(false, 4, stm.OdoCount, stm.OdoReverse);
        }

        /// <summary>
        /// Lets other code clear the pause and keep the button's checked state in step with it.
        /// </summary>
        public void ReleaseViewPause()
        {
            m_IsPaused = false;
            toolStripPause.Checked = false;
        }

        private void toolStripPause_Click(object sender, EventArgs e)
        {
            // Each click flips the pause, and the button's checked state shows it.
            m_IsPaused = !m_IsPaused;
            toolStripPause.Checked = m_IsPaused;
        }
    }
}
