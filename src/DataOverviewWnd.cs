/*
 * Keeps a rolling table of receiver readings taken from an NMEA parser object, one row per
 * distinct date and UTC time. The table always ends in a blank row: the parser constructor adds
 * it, each update fills it and appends a new one, and Clear empties the grid and adds it back.
 * UpdateDataOverview needs at least one row to exist, because it writes into the last row. Closing
 * the form is passed on to subscribers through DataOverviewClosingEvent.
 */
using System;
using System.Windows.Forms;

namespace PriraLor
{
    public partial class DataOverviewWnd : Form
    {
        /// <summary>
        /// The date and time strings of the last row written. An update whose date and time both
        /// match these is skipped, so polling faster than the receiver reports adds no duplicate
        /// rows.
        /// </summary>
        protected string previousDate;
        protected string previousUTCTime;

        /// <summary>
        /// Raised from FormClosing with the same FormClosingEventArgs, so a subscriber that sets
        /// Cancel stops the form from closing.
        /// </summary>
        public delegate void DataOverviewClosingEvHandler(object sender, FormClosingEventArgs e);
        public event DataOverviewClosingEvHandler DataOverviewClosingEvent;

        /// <summary>
        /// The parser argument is not read here. The blank row added below is the row the first
        /// update fills, and the empty previous values make sure that first update is written.
        /// </summary>
        public DataOverviewWnd(CNMEAParserWin32 nmeaparser)
        {
            InitializeComponent();
            dgDataOverview.AllowUserToResizeColumns = true;
            dgDataOverview.Rows.Add();
            previousUTCTime = "";
            previousDate = "";
            // Window placement is set up with the name "DataOverview", this form and the settings
            // path from RegiControl. Both constructors do the same setup.
            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "DataOverview";
            m_RestoreWindow.Parent = this;
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
          
        }

        public DataOverviewWnd()
        {
            InitializeComponent();
            m_RestoreWindow = new WindowPlacement();
            m_RestoreWindow.ParentName = "DataOverview";
            m_RestoreWindow.Parent = this;
            m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();
        }

        private void DataOverviewWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DataOverviewClosingEvent != null)
                DataOverviewClosingEvent(this, e);
        }

        /// <summary>
        /// Reads the GGA, RMC and GSA records and the GSV records for four constellations from the
        /// parser, formats them as strings, and writes them into the grid's last row only when the
        /// date or time has changed.
        /// </summary>
        public void UpdateDataOverview(ref CNMEAParserWin32 nmeaparser)
        {
            NP_DATA_GGA objgga;
            NP_DATA_RMC objrmc;
            NP_DATA_GSA objgsa;
            NP_DATA_GSV objgps;
            NP_DATA_GSV objglonass;
            NP_DATA_GSV objgalileo;
            NP_DATA_GSV objbeidou;
            NP_SAT_INFO sSat;

            string strDate, strUTCTime, strAltitude, strGeoidSep, strCourse, strSpeed, strPDOP, strHDOP, strVDOP,
                   strFixMode, strDataValid, strLatitude, strLongitude, strSVInUse, strSVInView;
            int nPosition, nTotalUsed, nGPSUsed=0, nGalileoUsed=0, nGlonassUsed=0, nBeidouUsed=0, nRow;
            try
            {
                nmeaparser.GetGGAData(out objgga);
                nmeaparser.GetGPRMCData(out objrmc);
                nmeaparser.GetGSAData(out objgsa);
                nmeaparser.GetGPGSVData(out objgps);
                nmeaparser.GetGLGSVData(out objglonass);
                nmeaparser.GetGAGSVData(out objgalileo);
                nmeaparser.GetBDGSVData(out objbeidou);


                // The date comes from RMC as month/day/year, and the time comes from GGA as
                // zero-padded fields. For example, hour 9, minute 5 and second 3 give "09:05:03".
                // The numeric formats use the current culture, so the decimal separator can differ
                // between machines.
                strDate = objrmc.nMonth.ToString("D2") + "/" + objrmc.nDay.ToString("D2") + "/" + objrmc.nYear.ToString("D4");
                strUTCTime = objgga.nHour.ToString("D2") + ":" + objgga.nMinute.ToString("D2") + ":" + objgga.nSecond.ToString("D2");
                strAltitude = objgga.dAltitudeEllipsoid.ToString("F3");
                strGeoidSep = objgga.dAltitudeGeoid.ToString("F3");
                strSpeed = objrmc.dGroundSpeed.ToString("F1");
                strCourse = objrmc.dCourse.ToString("F1");
                strPDOP = objgsa.dPDOP.ToString("F1");
                strHDOP = objgsa.dHDOP.ToString("F1");
                strVDOP = objgsa.dVDOP.ToString("F1");

                // A non-zero fixCheck leaves every in-use count at zero. Otherwise each
                // constellation counts only satellites flagged as used that also have a non-zero
                // PRN. For example, 8 GPS satellites in view with 5 flagged as used, one of them
                // with PRN 0, give 4.
                if (objrmc.fixCheck != 0)
                {
                    nGPSUsed = 0;
                    nGlonassUsed = 0;
                    nGalileoUsed = 0;
                    nBeidouUsed = 0;
                }
                else
                {
                    for (nPosition = 0; nPosition < objgps.nTotalNumSatsInView; nPosition++)
                    {
                        sSat = objgps.SatInfo[nPosition];
                        if ((sSat.bUsedInSolution == 1) && (sSat.nPRN != 0))
                        {
                            nGPSUsed = nGPSUsed + 1;
                        }
                    }

                    for (nPosition = 0; nPosition < objglonass.nTotalNumSatsInView; nPosition++)
                    {
                        sSat = objglonass.SatInfo[nPosition];
                        if ((sSat.bUsedInSolution == 1) && (sSat.nPRN != 0))
                        {
                            nGlonassUsed = nGlonassUsed + 1;
                        }
                    }

                    for (nPosition = 0; nPosition < objgalileo.nTotalNumSatsInView; nPosition++)
                    {
                        sSat = objgalileo.SatInfo[nPosition];
                        if ((sSat.bUsedInSolution == 1) && (sSat.nPRN != 0))
                        {
                            nGalileoUsed = nGalileoUsed + 1;
                        }
                    }

                    for (nPosition = 0; nPosition < objbeidou.nTotalNumSatsInView; nPosition++)
                    {
                        sSat = objbeidou.SatInfo[nPosition];
                        if ((sSat.bUsedInSolution == 1) && (sSat.nPRN != 0))
                        {
                            nBeidouUsed = nBeidouUsed + 1;
                        }
                    }
                }
                // The in-use total is summed across GPS, GLONASS, Galileo and BeiDou; it goes to
                // the SVInUse column. nTotalUsed is then reused to hold the in-view total, which
                // goes to the SVInView column.
                nTotalUsed = nBeidouUsed + nGalileoUsed + nGlonassUsed + nGPSUsed;
                strSVInUse = nTotalUsed.ToString("D");

                // The in-view total adds the four nTotalNumSatsInView values. For example, GPS 10,
                // Galileo 4, GLONASS 6 and BeiDou 0 give "20".
                nTotalUsed = objgps.nTotalNumSatsInView + objgalileo.nTotalNumSatsInView + objglonass.nTotalNumSatsInView + objbeidou.nTotalNumSatsInView;
                strSVInView = nTotalUsed.ToString();

                strLatitude = objgga.dLatitude.ToString("F7");
                strLongitude = objgga.dLongitude.ToString("F7");

                // GSA mode 1 and any value other than 2 or 3 are both shown as "No Fix".
                switch (objgsa.nFixMode)
                {
                    case 1:
                        strFixMode = "No Fix";
                        break;
                    case 2:
                        strFixMode = "2D";
                        break;
                    case 3:
                        strFixMode = "3D";
                        break;
                    default:
                        strFixMode = "No Fix";
                        break;
                }

                strDataValid = "Unknown";
                // Only 'A' and 'V' are recognised; any other character is shown as "Unknown".
                switch (objrmc.nDataValid)
                {
                    case 'A':
                        strDataValid = "Valid";
                        break;
                    case 'V':
                        strDataValid = "Not Valid";
                        break;
                    default:
                        strDataValid = "Unknown";
                        break;
                }

                // Row nRow - 1 is the trailing blank row. After it is filled, the view scrolls to
                // it, the oldest row is dropped once the count passes 30, and a new blank row is
                // added. The grid therefore settles at 31 rows: 30 filled and 1 blank.
                nRow = dgDataOverview.Rows.Count;
                if (strUTCTime != previousUTCTime || strDate != previousDate)
                {
                    this.dgDataOverview.Rows[nRow - 1].Cells[DateColumn.Index].Value = strDate;
                    this.dgDataOverview.Rows[nRow - 1].Cells[TimeColumn.Index].Value = strUTCTime;
                    this.dgDataOverview.Rows[nRow - 1].Cells[AltitudeColumn.Index].Value = strAltitude;
                    this.dgDataOverview.Rows[nRow - 1].Cells[GeoidSepColumn.Index].Value = strGeoidSep;
                    this.dgDataOverview.Rows[nRow - 1].Cells[LatitudeColumn.Index].Value = strLatitude;
                    this.dgDataOverview.Rows[nRow - 1].Cells[LongitudeColumn.Index].Value = strLongitude;
                    this.dgDataOverview.Rows[nRow - 1].Cells[PDOPColumn.Index].Value = strPDOP;
                    this.dgDataOverview.Rows[nRow - 1].Cells[HDOPColumn.Index].Value = strHDOP;
                    this.dgDataOverview.Rows[nRow - 1].Cells[VDOPColumn.Index].Value = strVDOP;
                    this.dgDataOverview.Rows[nRow - 1].Cells[SVSInViewColumn.Index].Value = strSVInView;
                    this.dgDataOverview.Rows[nRow - 1].Cells[SVSInUseColumn.Index].Value = strSVInUse;
                    this.dgDataOverview.Rows[nRow - 1].Cells[CourseColumn.Index].Value = strCourse;
                    this.dgDataOverview.Rows[nRow - 1].Cells[SpeedColumn.Index].Value = strSpeed;
                    this.dgDataOverview.Rows[nRow - 1].Cells[ModeColumn.Index].Value = strFixMode;
                    this.dgDataOverview.Rows[nRow - 1].Cells[StatusColumn.Index].Value = strDataValid;

                    dgDataOverview.FirstDisplayedScrollingRowIndex = nRow - 1;
                    if (dgDataOverview.Rows.Count > 30)
                        dgDataOverview.Rows.RemoveAt(0);
                    dgDataOverview.Rows.Add();
                    // The previous values are stored only after a full write. If an update throws,
                    // these values stay unchanged and the next call with the same time tries
                    // again.
                    previousDate = strDate;
                    previousUTCTime = strUTCTime;
                }

            }
            catch (System.Exception ex)
            {
                // Any exception from the parser calls or the grid is shown in a message box
                // instead of being passed to the caller.
                MessageBox.Show("{0}\r\n" + GetType().FullName + " " + " object: " + ex.Message);
            }
        }

        /// <summary>
        /// The blank row is added back so that UpdateDataOverview still has a last row to fill.
        /// previousDate and previousUTCTime are not reset, so a reading with the same time is not
        /// written again after clearing.
        /// </summary>
        private void toolStripMenuItemClearDataPlots_Click(object sender, EventArgs e)
        {
            try
            {
                this.dgDataOverview.Rows.Clear();
                this.dgDataOverview.Rows.Add();
            }
            catch (Exception ex )
            {
                MessageBox.Show("{0}\r\n" + GetType().FullName + " " + " object: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies only the selected cells and does nothing when no cell is selected. The grid's
        /// ClipboardCopyMode leaves the header text out of the copied content.
        /// </summary>
        private void toolStripMenuItemCopyDataPlotsPlot_Click(object sender, EventArgs e)
        {
            if (dgDataOverview.SelectedCells.Count > 0)
            {
                Clipboard.SetDataObject(
                    this.dgDataOverview.GetClipboardContent());
            }
        }
    } 
}
