/*
 * Feeds NMEA text to a DataSrc, either through a replay file or as raw reads, and checks what the
 * static parser DataSrc.m_NMEAParser32 returns. Each test gets a new DataSrc built with a null
 * argument and set up through InitDataSrc(false). Feed passes every string to ReadNMEA as ASCII
 * bytes along with its length, and GPGSV returns the GPS satellite list.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace PriraLor.Tests
{
    public class ParserTests
    {
        private readonly DataSrc ds;

        public ParserTests()
        {
            TestEnv.Init();
            ds = new DataSrc(null);
            ds.InitDataSrc(false);
        }

        private void Feed(params string[] lines)
        {
            foreach (string line in lines)
            {
                // ASCII gives one byte per character, so Length is the count passed to ReadNMEA.
                byte[] data = Encoding.ASCII.GetBytes(line);
                ds.ReadNMEA(data, (uint)data.Length);
            }
        }

        private static NP_DATA_GSV GPGSV()
        {
            NP_DATA_GSV gsv;
            DataSrc.m_NMEAParser32.GetGPGSVData(out gsv);
            return gsv;
        }

        [Fact]
        public void ReplayedFileReachesTheParserGetters()
        {
            string path = Path.Combine(TestEnv.SettingsDir, "replay.txt");
            // The blank line is in the file but must never reach the message log.
            File.WriteAllLines(path, new[] {
                TestEnv.Nmea("GPGGA,101530.00,4807.0380,N,01131.0000,E,1,08,0.9,545.4,M,46.9,M,,"),
                "",
                TestEnv.Nmea("GPGSA,A,3,04,05,,,,,,,,,,,2.5,1.3,2.1"),
                TestEnv.Nmea("GPGSV,1,1,02,04,40,083,46,05,17,308,41"),
                TestEnv.Nmea("GPRMC,101530.00,A,4807.0380,N,01131.0000,E,022.4,084.4,140326,003.1,W"),
                TestEnv.Nmea("GPGGA,101531.00,4807.0400,S,01131.0100,W,2,08,0.9,546.0,M,46.9,M,,"),
            });
            ds.fileIo.OpenReplayFile(path);
            // The replay timer stays off, so each ReadLog call here acts as one tick.
            Assert.False(ds.fileIo.TID_REPLAY_READ.Enabled);
            string logPath = Path.Combine(TestEnv.SettingsDir, "msglog.txt");
            ds.OpenLogMsgFileRecord(logPath);
            ds.fileIo.ReadLog();
            ds.fileIo.CloseMsgRecordFile();
            // The first tick logs four lines (GGA, GSA, GSV and RMC); the second GGA waits for the
            // next tick.
            Assert.Equal(4, File.ReadAllLines(logPath).Length);
            Assert.StartsWith("$GPGSA,A,3,04,05,", File.ReadAllLines(logPath)[1]);

            // These getters are called once; the checks after the second ReadLog read the same gga
            // without calling GetGGAData again.
            NP_DATA_GGA gga;
            NP_DATA_RMC rmc;
            NP_DATA_GSA gsa;
            DataSrc.m_NMEAParser32.GetGGAData(out gga);
            DataSrc.m_NMEAParser32.GetGPRMCData(out rmc);
            DataSrc.m_NMEAParser32.GetGSAData(out gsa);
            Assert.Equal(new[] { 10, 15, 30 }, new[] { gga.nHour, gga.nMinute, gga.nSecond });
            // Worked example: 4807.0380 N is 48 + 7.0380/60 = 48.117300, 01131.0000 E is 11 +
            // 31/60 = 11.516667, and the ellipsoid height is 545.4 + 46.9 = 592.3.
            Assert.Equal(48.117300, gga.dLatitude, 6);
            Assert.Equal(11.516667, gga.dLongitude, 6);
            Assert.Equal(592.3, gga.dAltitudeEllipsoid, 6);
            Assert.Equal(1, gga.nGPSQuality);
            Assert.Equal(3, gsa.nFixMode);
            Assert.Equal(1.3, gsa.dHDOP);
            Assert.Equal(2u, gsa.GPSSatsCount);
            Assert.Equal('A', rmc.nDataValid);
            Assert.Equal(new[] { 14, 3, 2026 }, new[] { rmc.nDay, rmc.nMonth, rmc.nYear });
            Assert.Equal(22.4, rmc.dGroundSpeed);
            Assert.Equal(1u, rmc.uRxCount);
            // PRN 04 is in the GSA list, so its GSV entry is marked as used; entry 1 is PRN 05
            // with SNR 41.
            Assert.Equal(1, GPGSV().SatInfo[0].bUsedInSolution);
            Assert.Equal(41, GPGSV().SatInfo[1].nSignalQuality);

            // The next tick sends the rest; the end of the file closes it.
            ds.fileIo.ReadLog();
            // 4807.0400 S becomes -(48 + 7.04/60) = -48.117333, and quality 2 replaces 1.
            Assert.Equal(-48.117333, gga.dLatitude, 6);
            Assert.Equal(2, gga.nGPSQuality);
            Assert.False(ds.fileIo.IsReplayFileOpened());
        }

        [Fact]
        public void ReadFileLogGivesEveryLineOfAnRmcOnlyLog()
        {
            string path = Path.Combine(TestEnv.SettingsDir, "rmconly.txt");
            string[] rmc = {
                TestEnv.Nmea("GPRMC,101530.00,A,4807.0380,N,01131.0000,E,0.1,84.4,140326,,"),
                TestEnv.Nmea("GPRMC,101531.00,A,4807.0381,N,01131.0000,E,0.1,84.4,140326,,"),
                TestEnv.Nmea("GPRMC,101532.00,A,4807.0382,N,01131.0000,E,0.1,84.4,140326,,") };
            File.WriteAllLines(path, rmc);
            ds.fileIo.OpenReplayFile(path);
            // The first call gives one line with its CRLF. The second gives the last two lines
            // joined by CRLF, with no line end after the last.
            Assert.Equal(rmc[0] + "\r\n", ds.fileIo.ReadFileLog());
            Assert.Equal(rmc[1] + "\r\n" + rmc[2], ds.fileIo.ReadFileLog());
        }

        [Fact]
        public void SentencesWithABadOrMissingChecksumAreDropped()
        {
            NP_DATA_GGA gga;
            DataSrc.m_NMEAParser32.GetGGAData(out gga);
            string good = TestEnv.Nmea("GPGGA,101530.00,4807.0380,N,01131.0000,E,1,08,0.9,545.4,M,46.9,M,,");
            // Three inputs that must not count: the last checksum character replaced by 0, the
            // last three characters replaced by CRLF, and a bare fragment.
            Feed(good.Substring(0, good.Length - 1) + "0",
                 good.Substring(0, good.Length - 3) + "\r\n",
                 "$GPGGA,1015");
            Assert.Equal(0u, gga.uRxCount);

            // A sentence split over two reads, after garbage, with lower-case hex
            Feed("xx" + good.Substring(0, 20), good.Substring(20, good.Length - 22) + good.Substring(good.Length - 2).ToLower());
            Assert.Equal(1u, gga.uRxCount);
            Assert.Equal(545.4, gga.dAltitudeMSL);
        }

        [Fact]
        public void MultiPartGSVFillsInOrderAndRejectsAnOrphanPart()
        {
            string[] seq = {
                TestEnv.Nmea("GPGSV,3,1,09,01,10,100,30,02,20,110,31,03,30,120,32,04,40,130,33"),
                TestEnv.Nmea("GPGSV,3,2,09,05,50,140,34,06,60,150,,07,70,160,36,08,80,170,37"),
                TestEnv.Nmea("GPGSV,3,3,09,09,85,180,38,1"),
            };
            // Parts 1 and 2 set the total to 9 but carry only 8 satellites, so entry 8 stays empty
            // until part 3 arrives.
            Feed(seq[0], seq[1]);
            Assert.Equal(9, GPGSV().nTotalNumSatsInView);
            Assert.Equal(0, GPGSV().SatInfo[8].nPRN);
            // Part 3 ends with one stray extra field. The GLONASS sentence adds to the merged list
            // and leaves the GPS list alone.
            Feed(seq[2], TestEnv.Nmea("GLGSV,1,1,01,65,10,10,20"));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 0 }, GPGSV().SatInfo.Take(10).Select(s => s.nPRN));
            // PRN 06 has an empty SNR field, which is read as 0.
            Assert.Equal(0, GPGSV().SatInfo[5].nSignalQuality);
            Assert.Equal(38, GPGSV().SatInfo[8].nSignalQuality);
            NP_DATA_GSV all;
            DataSrc.m_NMEAParser32.GetGSVData(out all);
            // The merged list holds the 9 GPS satellites plus GLONASS PRN 65 at the end.
            Assert.Equal(10, all.nTotalNumSatsInView);
            Assert.Equal(65, all.SatInfo[9].nPRN);

            // A part 2 with no part 1 before it changes nothing; a new part 1 starts afresh
            uint rx = GPGSV().uRxCount;
            Feed(seq[1]);
            Assert.Equal(rx, GPGSV().uRxCount);
            // A single-part GPGSV replaces the whole list, so the old second entry is cleared.
            Feed(TestEnv.Nmea("GPGSV,1,1,01,20,10,10,25"));
            Assert.Equal(1, GPGSV().nTotalNumSatsInView);
            Assert.Equal(0, GPGSV().SatInfo[1].nPRN);

            // Clearing GPS empties the GPS list and leaves the GLONASS entry at the front of the
            // merged list.
            DataSrc.m_NMEAParser32.ClearGSVSatInfo(SAT_SRC_TYPE.SRC_GPS);
            DataSrc.m_NMEAParser32.GetGSVData(out all);
            Assert.Equal(0, GPGSV().nTotalNumSatsInView);
            Assert.Equal(65, all.SatInfo[0].nPRN);

            // 28 GPS and 24 GLONASS satellites: more than 48 in the merged list
            System.Func<int, string> sats = p => string.Concat(Enumerable.Range(p, 4).Select(s => "," + s + ",10,10,30"));
            // Worked example: n = 0 to 6 are GPGSV parts 1 to 7 with PRNs 1 to 28, and n = 7 to 12
            // are GLGSV parts 1 to 6 with PRNs starting at 37 + 4n, which covers 65 up to 88. The
            // feed must show no message box.
            Assert.Empty(MessageBoxes.During(() => Feed(Enumerable.Range(0, 13).Select(n => TestEnv.Nmea(n < 7
                ? "GPGSV,7," + (n + 1) + ",28" + sats(1 + n * 4) : "GLGSV,6," + (n - 6) + ",24" + sats(37 + n * 4))).ToArray())));
            DataSrc.m_NMEAParser32.GetGSVData(out all);
            // 28 + 24 = 52 entries, and the last one, at index 51, is PRN 88.
            Assert.Equal(52, all.nTotalNumSatsInView);
            Assert.Equal(88, all.SatInfo[51].nPRN);
        }
    
        [Fact]
        public void MtkBinaryAckBetweenSentencesReachesTheHostManagerData()
        {
            byte[] ack = { 0x04, 0x24, 0x0C, 0x00, 0x02, 0x00, 0x07, 0x01, 0x01, 0, 0x0D, 0x0A };
            // Byte 9 starts at 0, and the loop XORs bytes 2 to 8 into it.
            for (int i = 2; i < 9; i++)
                ack[9] ^= ack[i];
            string gga = TestEnv.Nmea("GPGGA,101530.00,4807.0380,N,01131.0000,E,1,08,0.9,545.4,M,46.9,M,,");
            // The ack is placed inside the GGA, right after its first 30 characters.
            byte[] data = Encoding.ASCII.GetBytes(gga.Substring(0, 30)).Concat(ack).Concat(Encoding.ASCII.GetBytes(gga.Substring(30))).ToArray();
            // The three reads split at 8 and 38. The second carries the last 22 GGA characters
            // before the ack plus the ack's first 8 bytes; the third carries the ack's last 4
            // bytes and the rest of the GGA.
            ds.ReadNMEA(data.Take(8).ToArray(), 8);
            ds.ReadNMEA(data.Skip(8).Take(30).ToArray(), 30);
            ds.ReadNMEA(data.Skip(38).ToArray(), (uint)(data.Length - 38));

            // The ack must reach m_MTKIO, and the GGA around it must still be counted exactly
            // once.
            Assert.Equal(263, DataSrc.m_NMEAParser32.m_MTKIO.EpoAcq.epoSeq);
            Assert.Equal(1, DataSrc.m_NMEAParser32.m_MTKIO.EpoAcq.result);
            NP_DATA_GGA gga1;
            DataSrc.m_NMEAParser32.GetGGAData(out gga1);
            Assert.Equal(1u, gga1.uRxCount);
        }
    }
}
