// Stand-in for the vendor's native EPO module (Module1.EPOMod_*), which cannot be had here. It is
// written from its callers (FileDLCtrl, DllIOHandler, MainForm.DllOutputDbg), not from the
// vendor's code. FileDLCtrl registers three callbacks as function pointers, as it would with the
// native module: ASCII commands go out through the first, binary packets through the second and
// the module's step messages through the third.
//
// An EPO file is taken as records of 60 bytes; bytes 0-2 of a record are its GPS hour (little
// endian), and 32 records make one 6-hour segment. Binary packets are
//   0x04 0x24, length (2, LE, whole packet), command (2, LE), payload, XOR checksum of the bytes
//   from length to payload end, 0x0D 0x0A.
// EPO data goes out as command 722 (0x02D2), payload = sequence (2, LE) + 3 records. The update
// ends with command 0xFD (set NMEA): payload = 0 (NMEA) + baud (4, LE), on which DllIOHandler
// switches the port back. $PMTK253,1,<baud> switches the receiver to binary.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PriraLor
{
    public static partial class Module1
    {
        private const int EPO_RECORD_SIZE = 60;
        private const int EPO_RECORDS_PER_PACKET = 3;
        private const int EPO_RECORDS_PER_SEGMENT = 32;
        private const int EPO_HOST_PACKET_PAUSE = 50;

        private static unsafe delegate* unmanaged[Cdecl]<sbyte*, void> m_AsciiFn;
        private static unsafe delegate* unmanaged[Cdecl]<byte*, int, void> m_BinFn;
        private static unsafe delegate* unmanaged[Cdecl]<sbyte*, void> m_DbgFn;
        private static volatile bool m_Abort;
        private static Thread m_UpdateThread;

        /// <summary>
        /// Takes the three callbacks; returns 0 when one is missing.
        /// </summary>
        public static unsafe int EPOMod_Init(sbyte* portName, IntPtr fpAscii, IntPtr fpBin, IntPtr fpDbg)
        {
            if (fpAscii == IntPtr.Zero || fpBin == IntPtr.Zero || fpDbg == IntPtr.Zero)
                return 0;
            m_AsciiFn = (delegate* unmanaged[Cdecl]<sbyte*, void>)fpAscii;
            m_BinFn = (delegate* unmanaged[Cdecl]<byte*, int, void>)fpBin;
            m_DbgFn = (delegate* unmanaged[Cdecl]<sbyte*, void>)fpDbg;
            EPODbg("EPO module started on " + new string(portName) + "\n");
            return 1;
        }

        public static void EPOMod_AbortUpdate()
        {
            if (m_UpdateThread != null && m_UpdateThread.IsAlive)
            {
                m_Abort = true;
                EPODbg("Abort requested\n");
            }
        }

        public static unsafe void EPOMod_ToolUpdateEPO(sbyte* fileName, int nmeaBaud, int pauseMs, bool switchBack)
        {
            EPOStartUpdate(new string(fileName), nmeaBaud, pauseMs, 0, switchBack);
        }

        /// <summary>
        /// Sends only the first segment of the file, the one the receiver needs now.
        /// </summary>
        public static unsafe void EPOMod_HostUpdateEPO(sbyte* fileName, int nmeaBaud)
        {
            EPOStartUpdate(new string(fileName), nmeaBaud, EPO_HOST_PACKET_PAUSE, 1, true);
        }

        public static void EPOMod_TimeAiding()
        {
            DateTime utc = DateTime.UtcNow;
            string cmd = EPOAddChecksum(string.Format("PMTK740,{0:yyyy,MM,dd,HH,mm,ss}", utc));
            if (EPOAscii(cmd))
                EPODbg("SysTime aiding sent: " + cmd);
        }

        /// <summary>
        /// refPos is "lat,lon,alt" in degrees and metres.
        /// </summary>
        public static unsafe void EPOMod_RefPosAiding(sbyte* refPos)
        {
            string pos = new string(refPos);
            string[] items = pos.Split(',');
            double lat, lon, alt;
            if (items.Length != 3 ||
                !double.TryParse(items[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lat) ||
                !double.TryParse(items[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lon) ||
                !double.TryParse(items[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out alt))
            {
                EPODbg("RefPos aiding: bad position \"" + pos + "\"\n");
                return;
            }
            string cmd = EPOAddChecksum(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "PMTK741,{0:0.000000},{1:0.000000},{2:0.0},{3:yyyy,MM,dd,HH,mm,ss}", lat, lon, alt, DateTime.UtcNow));
            if (EPOAscii(cmd))
                EPODbg("RefPos aiding sent: " + cmd);
        }

        /// <summary>
        /// Sends $PMTK253,1,baud. Returns 0 when the module is not started or the rate is not one
        /// the receiver takes.
        /// </summary>
        public static uint EPOMod_SetProtoBinary(uint baud)
        {
            if (!EPOBaudOk(baud))
            {
                EPODbg("Set binary protocol failed: baud " + baud + "\n");
                return 0;
            }
            EPOAscii(EPOAddChecksum("PMTK253,1," + baud));
            return 1;
        }

        /// <summary>
        /// Sends the binary set-NMEA packet. Returns 0 when the module is not started or the rate is
        /// not one the receiver takes.
        /// </summary>
        public static uint EPOMod_SetProtoAscii(uint baud)
        {
            if (!EPOBaudOk(baud))
            {
                EPODbg("Set NMEA protocol failed: baud " + baud + "\n");
                return 0;
            }
            EPOSendPacket(0xFD, EPOSetNmeaPayload((int)baud));
            return 1;
        }

        private static unsafe bool EPOBaudOk(uint baud)
        {
            return m_BinFn != null && (baud == 4800 || baud == 9600 || baud == 19200 || baud == 38400 ||
                baud == 57600 || baud == 115200 || baud == 230400);
        }

        private static unsafe void EPOStartUpdate(string fileName, int nmeaBaud, int pauseMs, int segments, bool switchBack)
        {
            if (m_BinFn == null || (m_UpdateThread != null && m_UpdateThread.IsAlive))
            {
                EPODbg("EPO update not started: module not ready or busy\n");
                return;
            }
            m_Abort = false;
            m_UpdateThread = new Thread(delegate () { EPOUpdate(fileName, nmeaBaud, pauseMs, segments, switchBack); });
            m_UpdateThread.IsBackground = true;
            m_UpdateThread.Start();
        }

        /// <summary>
        /// Also when the file cannot be read or the update is aborted, the receiver is switched
        /// back to NMEA.
        /// </summary>
        private static void EPOUpdate(string fileName, int nmeaBaud, int pauseMs, int segments, bool switchBack)
        {
            byte[] epo = null;
            try
            {
                epo = File.ReadAllBytes(fileName);
                EPODbg("Open EPO file: " + fileName + " (" + epo.Length + " bytes)");
            }
            catch (Exception ex)
            {
                EPODbg("Open EPO file: " + fileName + " failed: " + ex.Message);
            }

            if (epo != null)
            {
                int records = (epo.Length + EPO_RECORD_SIZE - 1) / EPO_RECORD_SIZE;
                if (segments > 0)
                    records = Math.Min(records, segments * EPO_RECORDS_PER_SEGMENT);
                int packets = (records + EPO_RECORDS_PER_PACKET - 1) / EPO_RECORDS_PER_PACKET;
                int seq;
                for (seq = 0; seq < packets && !m_Abort; seq++)
                {
                    byte[] payload = new byte[2 + EPO_RECORDS_PER_PACKET * EPO_RECORD_SIZE];
                    payload[0] = (byte)seq;
                    payload[1] = (byte)(seq >> 8);
                    int offset = seq * EPO_RECORDS_PER_PACKET * EPO_RECORD_SIZE;
                    int count = Math.Min(Math.Min(epo.Length, records * EPO_RECORD_SIZE) - offset, payload.Length - 2);
                    Array.Copy(epo, offset, payload, 2, count);
                    EPODbg("Send the current packet " + seq + " of " + packets + "\n");
                    EPOSendPacket(0x02D2, payload);
                    Thread.Sleep(pauseMs);
                }
                if (m_Abort)
                    EPODbg("EPO update aborted after " + seq + " of " + packets + " packets\n");
                else
                    EPODbg("All " + packets + " EPO packets have been sent!");
            }
            if (switchBack)
                EPOSendPacket(0xFD, EPOSetNmeaPayload(nmeaBaud));
        }

        private static byte[] EPOSetNmeaPayload(int baud)
        {
            return new byte[] { 0, (byte)baud, (byte)(baud >> 8), (byte)(baud >> 16), (byte)(baud >> 24) };
        }

        private static unsafe void EPOSendPacket(int cmd, byte[] payload)
        {
            int size = payload.Length + 9;
            byte[] pkt = new byte[size];
            pkt[0] = 0x04;
            pkt[1] = 0x24;
            pkt[2] = (byte)size;
            pkt[3] = (byte)(size >> 8);
            pkt[4] = (byte)cmd;
            pkt[5] = (byte)(cmd >> 8);
            Array.Copy(payload, 0, pkt, 6, payload.Length);
            byte cs = 0;
            for (int i = 2; i < size - 3; i++)
                cs ^= pkt[i];
            pkt[size - 3] = cs;
            pkt[size - 2] = 0x0D;
            pkt[size - 1] = 0x0A;
            fixed (byte* p = pkt)
            {
                m_BinFn(p, size);
            }
        }

        private static string EPOAddChecksum(string body)
        {
            byte cs = 0;
            foreach (char c in body)
                cs ^= (byte)c;
            return "$" + body + "*" + cs.ToString("X2") + "\r\n";
        }

        private static unsafe bool EPOAscii(string str)
        {
            if (m_AsciiFn == null)
                return false;
            byte[] bytes = Encoding.ASCII.GetBytes(str + "\0");
            fixed (byte* p = bytes)
            {
                m_AsciiFn((sbyte*)p);
            }
            return true;
        }

        private static unsafe void EPODbg(string str)
        {
            if (m_DbgFn == null)
                return;
            byte[] bytes = Encoding.ASCII.GetBytes(str + "\0");
            fixed (byte* p = bytes)
            {
                m_DbgFn((sbyte*)p);
            }
        }
    }
}
