/*
 * Infers the NMEA standard version from the field count of RMC sentences, and maps a module type
 * and constellation to a satellite ID range. GetNMEAVer stores each result in the static
 * m_currNMEAVer. Both range methods read that value for TYPE_STM GLONASS and Galileo, and the
 * display method also reads it for TYPE_STM BeiDou, so their answers depend on the last sentence
 * examined. GetSVIDRangePerModule and GetSVIDRangeForDisplay give the same ranges except for
 * TYPE_STM Galileo, TYPE_STM BeiDou and TYPE_MTK BeiDou.
 */
using System;

namespace PriraLor
{
    public class NMEAVerCompl
    {
        /// <summary>
        /// Shared by every caller of the class; each call to GetNMEAVer(string, string) overwrites
        /// it.
        /// </summary>
        static NMEA_VER_STD m_currNMEAVer = NMEA_VER_STD.VER_NONE;

        public static NMEA_VER_STD GetNMEAVer(string Cmd, string Data)
        {
            NMEA_VER_STD ret = NMEA_VER_STD.VER_NONE;
            int dataCnt;

            // Data must not be null. Split returns one more element than there are commas.
            string[] tag = Data.Split(',');
            // Data holds everything after the first comma; the trailing "*hh" checksum stays on
            // the last field and adds none.
            dataCnt = tag.Length;

            // Contains finds RMC anywhere in Cmd, so any talker prefix qualifies. Other sentences
            // skip this block and still set m_currNMEAVer to VER_NONE below.
            if (Cmd.Contains("RMC"))
            {
                // e.g. 11 comma-separated fields means version 2.00; 12 adds the mode field
                // (2.30); 13 adds the nav status (4.10).
                if (dataCnt == 11)
                    ret = NMEA_VER_STD.VER_2_00;
                else if (dataCnt == 12)
                    ret = NMEA_VER_STD.VER_2_30;
                else if (dataCnt == 13)
                    ret = NMEA_VER_STD.VER_4_10;
                else
                    ret = NMEA_VER_STD.VER_NONE;
            }

            // Written on every call, including VER_NONE results, so an unrecognised sentence
            // clears the version that the TYPE_STM ranges depend on.
            m_currNMEAVer = ret;

            return ret;
        }

        public static NMEA_VER_STD GetNMEAVer(string nmeaMsg)
        {
            int ret = 0;
            int found;
            string cmd;
            string data;

            int len = nmeaMsg.Length;
            // Splits at the first comma: cmd skips character 0 (the leading $) and data takes the
            // rest. Example: "$GPRMC,a,b" gives cmd "GPRMC" and data "a,b". With no comma,
            // VER_NONE is returned and m_currNMEAVer is untouched. A comma at index 0 makes
            // Substring throw ArgumentOutOfRangeException.
            found = nmeaMsg.IndexOf(',');

            if (found > -1)
            {
                cmd = nmeaMsg.Substring(1, found - 1);
                data = nmeaMsg.Substring(found + 1, len - found - 1);

                ret = (int)GetNMEAVer(cmd, data);
            }

            return (NMEA_VER_STD)ret;
        }

        public static unsafe void GetSVIDRangePerModule(int* svnMax, int* svnMin, SAT_SRC_TYPE gnssType, MODULE_SEL_TYPE modType)
        {
            // Results go out through pointers in the order max, then min. Any module or
            // constellation not matched below, GPS included, keeps 1 to 32.
            int svidMin = 1, svidMax = 32;

            switch (modType)
            {
                /*both old parser and new parser uses this spec*/
                case MODULE_SEL_TYPE.TYPE_SiRF:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    { svidMin = 65; svidMax = 88; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 121; svidMax = 157; }
                    break;

                case MODULE_SEL_TYPE.TYPE_SiRFStar5HS:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    { svidMin = 65; svidMax = 96; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_GALILEO)
                    { svidMin = 301; svidMax = 330; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 141; svidMax = 154; }
                    break;

                /*both old parser and new parser uses this spec */
                case MODULE_SEL_TYPE.TYPE_STM:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    {
                        // Only VER_4_10 from the last GetNMEAVer call widens the range; every
                        // other version, including VER_NONE, gets the narrower one.
                        if (m_currNMEAVer == NMEA_VER_STD.VER_4_10)
                        { svidMin = 65; svidMax = 99;}
                        else
                        { svidMin = 65; svidMax = 88; }
                    }
                    else if (gnssType == SAT_SRC_TYPE.SRC_GALILEO)
                    {
                        if (m_currNMEAVer == NMEA_VER_STD.VER_4_10)
                        { svidMin = 1; svidMax = 36; }
                        else
                        { svidMin = 1; svidMax = 30; }
                    }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 1; svidMax = 30; }
                    break;

                case MODULE_SEL_TYPE.TYPE_MTK:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    { svidMin = 65; svidMax = 96; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 401; svidMax = 437; }
                    break;
             }

            *svnMin = svidMin;
            *svnMax = svidMax;
        }

        public static unsafe void GetSVIDRangeForDisplay(int* svnMax, int* svnMin, SAT_SRC_TYPE gnssType, MODULE_SEL_TYPE modType)
        {
            // Same defaults and output order as GetSVIDRangePerModule.
            int svidMin = 1, svidMax = 32;

            switch (modType)
            {
                /*both old parser and new parser uses this spec*/
                case MODULE_SEL_TYPE.TYPE_SiRF:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    { svidMin = 65; svidMax = 88; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 121; svidMax = 157; }
                    break;

                case MODULE_SEL_TYPE.TYPE_SiRFStar5HS:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    { svidMin = 65; svidMax = 96; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_GALILEO)
                    { svidMin = 301; svidMax = 330; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 141; svidMax = 154; }
                    break;

                /*both old parser and new parser uses this spec */
                case MODULE_SEL_TYPE.TYPE_STM:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    {
                        if (m_currNMEAVer == NMEA_VER_STD.VER_4_10)
                        {
                            svidMin = 65; svidMax = 99;
                        }
                        else
                        {
                            svidMin = 65; svidMax = 88;
                        }
                    }
                    else if (gnssType == SAT_SRC_TYPE.SRC_GALILEO)
                    {
                        if (m_currNMEAVer == NMEA_VER_STD.VER_4_10)
                        { svidMin = 91; svidMax = 126;}
                        else
                        { svidMin = 91; svidMax = 120; }
                    }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    {
                        // Starts at 200 to 200 for VER_4_10 and is replaced with 201 to 230 for
                        // any other version, including VER_NONE.
                        svidMin = 200; svidMax = 200;
                        
                        if (m_currNMEAVer != NMEA_VER_STD.VER_4_10)
                        { svidMin = 201; svidMax = 230; }
                    }
                    break;

                case MODULE_SEL_TYPE.TYPE_MTK:
                    if (gnssType == SAT_SRC_TYPE.SRC_GLONASS)
                    { svidMin = 65; svidMax = 96; }
                    else if (gnssType == SAT_SRC_TYPE.SRC_BDS)
                    { svidMin = 201; svidMax = 237; }
                    break;
            }

            *svnMin = svidMin;
            *svnMax = svidMax;
        }
    };

    public enum NMEA_VER_STD
    {
        /// <summary>
        /// Values rise with the standard. VER_NONE, 0, is what GetNMEAVer returns when the field
        /// count or command does not match.
        /// </summary>
        VER_NONE = 0,
        VER_2_00,
        VER_2_30,
        VER_4_10
    }
}
