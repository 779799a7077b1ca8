using System;

namespace PriraLor
{
    public partial class DataSrc
    {
        /// <summary>
        /// Takes the next sequence number and the last GGA fields from the nav-state controller,
        /// writes them as a row of the nav-state CSV (its header before row 1) and posts them to
        /// the form. The trigger is the NavStateType, or 3 from MsgContTimeout.
        /// </summary>
        public unsafe void PostAndLogNavStateTestData(int trigger)
        {
            NavStateTestControl ctrl = this.navStateTestCtrl;
            if (ctrl == null)
                return;
            string msgTag, utcTime, lat, lon;
            int fixStatus = 0;
            ctrl.UpdateSeqNum();
            ctrl.ExtractFromMessage(out msgTag, out utcTime, out lat, out lon, &fixStatus);
            string pcTime = PriraLorFuncs.GetSystemTimeStr();
            if (this.fileIo != null && this.fileIo.IsNavStateRecordFileOpened())
            {
                if (ctrl.SeqNum == 1)
                    this.fileIo.WriteNavStateRecordLog("Seq#, PC Time, Trigger, NMEA Tag, UTC Time, Latitude, Longitude, Fix Status\n");
                this.fileIo.WriteNavStateRecordLog(ctrl.SeqNum + "," + pcTime + "," + trigger + "," + msgTag + ","
                                                   + utcTime + "," + lat + "," + lon + "," + fixStatus + "\n");
            }
            PostNavStatesEventArgs args = new PostNavStatesEventArgs(ctrl.SeqNum, pcTime, trigger, msgTag, utcTime, lat, lon, fixStatus);
            MainForm mainForm = (MainForm)this.theForm;
            mainForm.Invoke(mainForm.PostNavStatesEvent, new object[] { args });
        }
    }
}
