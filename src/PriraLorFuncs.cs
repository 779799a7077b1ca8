/*
 * Static helpers shared across the program: start and host command lists per module type, NMEA tag
 * to numeric ID mapping, conversion between short module tags and combined names, string and time
 * formatting, a running average, byte-order swaps, and probes for a folder and a serial port. The
 * command lists are public static fields that stay null until InitStartCommands or
 * InitToolHostCmdPerModule builds them, and each call replaces the lists it builds. GetAverageVal
 * keeps its result in the static ValAvr, so a call that averages nothing returns the earlier
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PriraLor
{
    public class PriraLorFuncs
    {
        /// <summary>
        /// Created by RandNum on first use and reused afterwards.
        /// </summary>
        private static Random rnd = null;
        public static List<string> SiRFStartCmdList;
        public static List<string> STMStartCmdList;
        public static List<string> MTKStartCmdList;

        public static List<string> SiRFHostCmdList;
        public static List<string> STMHostCmdList;
        public static List<string> MTKHostCmdList;

        /// <summary>
        /// Last result of GetAverageVal, returned again by calls that do not recompute it.
        /// </summary>
        public static float ValAvr = 0;
        public static void InitStartCommands()
        {
            // Each call rebuilds all three lists with four commands apiece, so their order is what
            // an index into them selects.
            SiRFStartCmdList = new List<string>();
            STMStartCmdList = new List<string>();
            MTKStartCmdList = new List<string>();

            SiRFStartCmdList.Add("$PSRF101,0,0,0,0,0,0,12,1");
            SiRFStartCmdList.Add("$PSRF101,0,0,0,0,0,0,12,2");
            SiRFStartCmdList.Add("$PSRF101,0,0,0,0,0,0,12,4");
            SiRFStartCmdList.Add("$PSRF101,0,0,0,0,0,0,12,8");

            STMStartCmdList.Add("$PSTMHOT");
            STMStartCmdList.Add("$PSTMWARM");
            STMStartCmdList.Add("$PSTMCOLD");
            STMStartCmdList.Add("$PSTMSRR");

            MTKStartCmdList.Add("$PMTK101");
            MTKStartCmdList.Add("$PMTK102");
            MTKStartCmdList.Add("$PMTK103");
            MTKStartCmdList.Add("$PMTK104");
        }

        public static void InitToolHostCmdPerModule(MODULE_SEL_TYPE modType)
        {
            // Builds only the list for TYPE_STM or TYPE_MTK; any other module type leaves every
            // host list as it was, possibly null.
            switch (modType)
            {
                case MODULE_SEL_TYPE.TYPE_STM:
                    STMHostCmdList = new List<string>();

                    STMHostCmdList.Add("$PSTMNVMITEMINV,80,1");
                    // The "$Dummy" entries occupy list positions, so removing one shifts the index
                    // of every later command.
                    STMHostCmdList.Add("$Dummy");
                    break;

                case MODULE_SEL_TYPE.TYPE_MTK:
                    MTKHostCmdList = new List<string>();

                    MTKHostCmdList.Add("$PMTK53, 1, 115200");
                    MTKHostCmdList.Add("$Dummy");

                    MTKHostCmdList.Add("$PMTK607");
                    // Unlike the other entries, this one includes a '*' checksum suffix.
                    MTKHostCmdList.Add("$PMTK127*36");

                    MTKHostCmdList.Add("$Dummy");
                    MTKHostCmdList.Add("$Dummy");
                    break;
            }
        }

        public static int GetNMEAID(string nmeaTag)
        {
            int nmeaID = 0;

            // Each test uses Contains, so a "$" prefix or trailing data still matches. The first
            // match wins and an unknown tag gives 0. IDs do not follow check order; GNGGA, for
            // example, is 8. A null tag throws NullReferenceException.
            if (nmeaTag.Contains("GPGGA"))
                nmeaID = 1;

            else if (nmeaTag.Contains("GNGGA"))
                nmeaID = 8;

            else if (nmeaTag.Contains("GPGSA"))
                nmeaID = 2;
            else if (nmeaTag.Contains("GLGSA"))
                nmeaID = 9;
            else if (nmeaTag.Contains("GAGSA"))
                nmeaID = 10;
            else if (nmeaTag.Contains("GNGSA"))
                nmeaID = 11;
            else if (nmeaTag.Contains("BDGSA"))
                nmeaID = 12;
                
            else if (nmeaTag.Contains("GPRMC"))
                nmeaID = 5;
            
            else if (nmeaTag.Contains("GNRMC"))
                nmeaID = 18;
                
            else if (nmeaTag.Contains("GPGSV"))
                nmeaID = 3;
            else if (nmeaTag.Contains("GLGSV"))
                nmeaID = 13;
            else if (nmeaTag.Contains("GAGSV"))
                nmeaID = 14;
            else if (nmeaTag.Contains("BDGSV"))
                nmeaID = 15;
            else if (nmeaTag.Contains("GBGSV"))
                nmeaID = 16;
            else if (nmeaTag.Contains("QZGSV"))
               nmeaID = 4;

            else if (nmeaTag.Contains("GPRMB"))
                nmeaID = 6;

            else if (nmeaTag.Contains("GPZDA"))
                nmeaID = 7;

            else if (nmeaTag.Contains("PSTMDRSTATE"))
                nmeaID = 20;
            else if (nmeaTag.Contains("PSTMDRSTEP"))
                nmeaID = 21;
            else if (nmeaTag.Contains("PSTMDRUPD"))
                nmeaID = 22;
            else if (nmeaTag.Contains("PSTM3DGYRO"))
                nmeaID = 23;
            else if (nmeaTag.Contains("PSTM3DACC"))
                nmeaID = 24;
            else if (nmeaTag.Contains("PSTMDRCAL"))
                nmeaID = 25;

            else if (nmeaTag.Contains("PTWSIMURAW"))
                nmeaID = 100;
            else if (nmeaTag.Contains("IMU1T"))
                nmeaID = 101;

            return nmeaID;
        }

        public static string GetTagFromFullString(string str)
        {
            string strTag= null;

            if (str != null)
            {
                // Exact, case-sensitive matches only; anything else, including a short tag, gives
                // null.
                if (str.Equals("JF2/JN3/SE880/SE868-V2"))
                    strTag = "J-F2";
                else if (str.Equals("SL871/SL869-V2"))
                    strTag = "SL869-V2";
                else if (str.Equals("SL869/SL869-DR"))
                    strTag = "SL869";
            }

            return strTag;
        }

        public static string GetFullStringFromTag(string str)
        {
            string strTag = null;

            if (str != null)
            {
                // Several tags map to each combined name, but GetTagFromFullString maps each
                // combined name back to only one of them, so only that tag survives a round trip.
                if (str.Equals("J-F2") || str.Equals("J-N3"))
                    strTag = "JF2/JN3/SE880/SE868-V2";
                else if (str.Equals("SL871") || str.Equals("SL869-V2"))
                    strTag = "SL871/SL869-V2";
                else if (str.Equals("SL869") || str.Equals("SL869-DR"))
                    strTag = "SL869/SL869-DR";
            }

            return strTag;
        }

        public static int IsDigitOnly(String str)
        {
            bool flag = true;
            int i;
            char ch;

            // Returns 1 or 0 rather than bool. A sign is skipped only at index 0, and a '.' at any
            // later index, with no limit on dots. Examples: "-12.5" gives 1, "1.2.3" gives 1, ".5"
            // gives 0, "+" alone gives 1, and null or "" gives 0.
            if (String.IsNullOrEmpty(str))
            {
                flag = false;
            }
            else
            {
                flag = true;
                int len = str.Length;

                for (i = 0; i < len; i++)
                {
                    ch = str[i];
                    if (i == 0 && (ch == '-' || ch == '+') || i != 0 && ch == '.')
                        continue;
                    // Once a non-digit is seen, flag stays false for the rest of the loop.
                    flag = (ch >= '0') && (ch <= '9') && flag;
                }
              
            }

            return flag ? 1 : 0;
        }
        public static uint RandNum(uint max, uint min)
        {
            if (rnd == null)
                rnd = new Random();

            // Note the parameter order, max before min. Random.Next excludes its upper bound, so
            // RandNum(10, 1) returns 1 to 9. Equal bounds return min, and min greater than max
            // throws ArgumentOutOfRangeException.
            return (uint) rnd.Next((int)min, (int)max);
        }
        public static string GetSystemTimeStr()
        {
            string sect;
            DateTime dtt = DateTime.Now;

            int sec = dtt.Second;
            int min = dtt.Minute;
            int hour = dtt.Hour;

            // Builds 24-hour HH:mm:ss, then two spaces, then the short date in the current
            // culture; 9:05:07 becomes 09:05:07.
            sect = string.Concat(hour.ToString("D2") + ":", min.ToString("D2"));
            sect = string.Concat(sect, ":");
            sect = string.Concat(sect, sec.ToString("D2"));

            sect = string.Concat(sect, "  ");
            sect = string.Concat(sect, dtt.ToShortDateString());


            return sect;
        }

        public static string GetStrFieldByDelimCount(string str, int cnt, string delim)
        {
            string tmpstr;
            string[] parsStr;
            char[] Ch = delim.ToCharArray();

            // Every character of delim is a separator, and cnt is a zero-based field index. An
            // index past the end yields "0", which cannot be told apart from a real "0" field.
            // Example: ("a,b,c", 1, ",") gives "b", and with 5 it gives "0". A negative cnt throws
            // IndexOutOfRangeException.
            parsStr = str.Split(Ch);

            if (cnt < parsStr.Length)
                tmpstr = parsStr[cnt];
            else
                tmpstr = "0";

            return tmpstr;
        }

        // Extract a path from a file fullname
        public static string ExtractPathFromName(string fullName)
        {
            //Declare local variables...
            int pos;                   //...lastBackSlashPosition
            // Returned unchanged when fullName has no backslash.
            string location = @"C:\";

            // A null fullName throws and lands in the catch, which shows a message box and returns
            // C:\. A name starting with a backslash leaves location empty, so location[-1] throws,
            // and an empty string is returned after the message.
            try
            {
                //Split string...
                pos = fullName.LastIndexOf('\\');
                if (pos > -1)
                {
                    // Example: C:\logs\run.txt gives C:\logs. A second backslash just before the
                    // last one is trimmed as well.
                    location = fullName.Substring(0, pos);
                    if (location[location.Length - 1] == '\\')
                        location = location.Substring(0, location.Length - 1);

                   
                }
            }
            catch (Exception ex)
            {
                //... display the directory error details...
                MessageBox.Show("Recording Error:\n" + ex.Message, "Error",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return location;
        }

        // get Time Stamp
        public static string GetPCTimestamp()
        {
            string outstr;
            string ts;
            string hourStr, minStr, secStr, mSecStr;

            // Produces HH:mm:ss:fff with a colon, not a dot, before the milliseconds, for example
            // 14:03:09:045. The string is built from the minutes first, and the hour is prepended
            // afterwards.
            DateTime dtt = DateTime.Now;
            int msec = dtt.Millisecond;
            int sec = dtt.Second;
            int min = dtt.Minute;
            int hour = dtt.Hour;

            mSecStr = msec.ToString("D3");
            secStr = sec.ToString("D2");
            minStr = min.ToString("D2");
            hourStr = hour.ToString("D2");

            ts = string.Concat(minStr, ":");

            ts = string.Concat(hourStr + ":", ts);
            ts = string.Concat(ts, secStr);

            ts = string.Concat(ts, ":");
            outstr = string.Concat(ts, mSecStr);

            return outstr;
        }
        // restart count for hot/warm/cold/factory in index for arrary row
        public static int GetRstIndexPerModule(int modT, int testT)
        {
            int currIndex;

            // both single gnss and multi gnss types have restart types 0,1,2
            if (testT >= 0 && testT <= 2)
                currIndex = testT;
            else
            {
                // Past 0 to 2, the index depends on the module. For testT 4: TYPE_SiRF gives 4,
                // TYPE_SiRFStar5HS gives 3, TYPE_STM gives 2 and any other type gives 0. A
                // negative testT also reaches this switch, so -1 for TYPE_SiRF stays -1.
                switch (modT)
                {
                    case (int)MODULE_SEL_TYPE.TYPE_SiRF:
                        currIndex = testT;
                        break;

                    case (int)MODULE_SEL_TYPE.TYPE_SiRFStar5HS:
                        currIndex = testT - 1;
                        break;

                    case (int)MODULE_SEL_TYPE.TYPE_STM:
                        currIndex = testT - 2;
                        break;
                    
                    default:
                        currIndex = 0;
                        break;
                }
            }
            return currIndex;
        }

        public static float GetAverageVal(float[] valArray, int valCnt)
        {
            int i;

            // A valCnt of 0 resets ValAvr to 0. Averaging needs valCnt strictly below
            // valArray.Length; a count equal to or above the length, or a negative one, returns
            // the previous ValAvr untouched.
            if (valCnt == 0)
                ValAvr = 0;
            else if (valCnt < valArray.Length)
            {
                // Running mean of the first valCnt entries. Example: [2, 4, 9] with valCnt 2 gives
                // 2, then (2 * 1 + 4) / 2 = 3.
                for (i = 0; i < valCnt; ++i)
                {
                    if (i == 0)
                        ValAvr = valArray[0];
                    else
                        ValAvr = (ValAvr * (float)i + valArray[i]) / (float)(i + 1);
                }
            }

            return ValAvr;
        }
       
        public static ushort NTOS(ushort n)
        {
            // Swaps the two bytes, so 0x1234 becomes 0x3412. STON is the same operation, since a
            // swap undoes itself.
            return (ushort)(((n << 8) & 0xff00) | (n >> 8));
        }

        public static ushort STON(ushort n)
        {
            return (ushort)(((n << 8) & 0xff00) | (n >> 8));
        }

        public static uint NTOL(uint n)
        {
            // Reverses all four bytes. For 0x12345678 the left part gives 0x78560000, since bits
            // shifted past 32 drop off, and the right part gives 0x00003412; OR-ing them makes
            // 0x78563412. LTON is identical.
            return (uint)(((n & 0xff00u) | (n << 16)) << 8) | ((n & 0xff0000u) | (n >> 16)) >> 8;
                        
        }

        public static uint LTON(uint n)
        {
            return (uint)(((n & 0xff00u) | (n << 16)) << 8) | ((n & 0xff0000u) | (n >> 16)) >> 8;

        }

        /// <summary>
        /// The folder of that name next to the program (PriraLor.exe, also when another program
        /// such as a test runner hosts it), or null when there is none.
        /// </summary>
        public static string GetDirectoryPath(string dirName)
        {
            // The base is the location of the assembly containing PriraLorFuncs, not the current
            // directory.
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(PriraLorFuncs).Assembly.Location), dirName);
            return System.IO.Directory.Exists(path) ? path : null;
        }

        /// <summary>
        /// True when the port can be opened, that is, it exists and no one else holds it.
        /// </summary>
        public static bool IsPortOpen(string portName)
        {
            try
            {
                using (System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort(portName))
                {
                    // Opening briefly takes the port, and the using block disposes it even when
                    // Close throws. Any exception, from a malformed name to a port already in use,
                    // gives false.
                    port.Open();
                    port.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
