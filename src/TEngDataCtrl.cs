using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PriraLor
{
	/// <summary>
	/// Routes decoded receiver data into the position-statistics and satellite-information builders
	/// and exposes their log files through the shared Fio taken from DataSrc.
	/// </summary>
	public class TEngDataCtrl
	{
		private DataSrc theData;

		private Fio fileIo;

		private TEngPosStats m_TEngPosStats;

		private TEngSatsInfo m_TEngSatsInfo;

		/// <summary>
		/// Requires the DataSrc constructor; after the parameterless one the builders are null and
		/// this throws.
		/// </summary>
		public void SetEngPosStatsStart([MarshalAs(UnmanagedType.U1)] bool set)
		{
			m_TEngPosStats.EngPosStatsStart = set;
		}

		public void SetEngSatsInfoStart([MarshalAs(UnmanagedType.U1)] bool set)
		{
			m_TEngSatsInfo.EngSatsInfoStart = set;
		}

		/// <summary>
		/// Returns false when no Fio is attached, so callers can poll before the data source is
		/// ready.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEngPosStatsFileOpened()
		{
			var fio = default(Fio);
			var result = default(bool);
			result = false;
			fio = fileIo;
			if (fio != null)
			{
				result = fio.IsEngPosStatsFileOpened();
			}

			return result;
		}

		/// <summary>
		/// Silently drops the line when no Fio is attached.
		/// </summary>
		public void WriteEngPosStatsFile(string line)
		{
			var fio = default(Fio);
			fio = fileIo;
			if (fio != null)
			{
				fio.WriteEngPosStatsLog(line);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEngSatsInfoFileOpened()
		{
			var fio = default(Fio);
			var result = default(bool);
			result = false;
			fio = fileIo;
			if (fio != null)
			{
				result = fio.IsEngSatsInfoFileOpened();
			}

			return result;
		}

		public void WriteEngSatsInfoFile(string line)
		{
			var fio = default(Fio);
			fio = fileIo;
			if (fio != null)
			{
				fio.WriteEngSatsInfoLog(line);
			}
		}

		/// <summary>
		/// Dispatches on the integer value of type, so the case numbers must match
		/// ENG_SRCDATA_TYPE. Null pData and unlisted values are ignored. Any cast or parse failure
		/// is caught and shown in a message box rather than thrown to the caller.
		/// </summary>
		public void EngDataProc(object pData, ENG_SRCDATA_TYPE type)
		{
			var sinfo = default(string);
			var dval = 0.0;
			var gstp = 0.0;
			var pts = default(string);
			var inv = 0;

			try
			{
				if (pData != null)
				{
					switch ((int)(type))
					{
					case 1:
						GGAPopulate(pData);
						break;

					case 2:
						RMCPopulate(pData);
						break;

					case 3:
						GSAPopulate(pData);
						break;

					case 4:
						dval = Convert.ToDouble((string)pData);
						pts = dval.ToString("F0");
						// UTC is the only value attached with false, unlike every other field.
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_UTC, false);
						m_TEngSatsInfo.AttachToEngSatsInfo(pts, ENG_SATSINFO_TYPE.ESI_UTC, false);
						break;

					case 5:
						// pData must be a boxed int; a boxed long or short makes this unboxing
						// cast throw.
						gstp = (int)(pData);
						inv = Convert.ToInt32(gstp);
                        pts = inv.ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_UTCSTEP, true);
						break;

					case 6:
						gstp = (int)(pData);
						inv = Convert.ToInt32(gstp);
                        pts = inv.ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_GPINVW, true);
						break;

					case 8:
						gstp = (int)(pData);
						inv = Convert.ToInt32(gstp);
                        pts = inv.ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_GLINVW, true);
						break;

					case 10:
						gstp = (int)(pData);
						inv = Convert.ToInt32(gstp);
                        pts = inv.ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_GAINVW, true);
						break;

					case 12:
						gstp = (int)(pData);
						inv = Convert.ToInt32(gstp);
                        pts = inv.ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_BDINVW, true);
						break;

					// The per-constellation usage codes are passed on with their type, so
					// SatsUsePopulate can tell the systems apart.
					case 7:
					case 9:
					case 11:
					case 13:
						SatsUsePopulate(pData, type);
						break;

					case 14:
						IMU1TPopulate(pData);
						break;

					case 15:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_GPS, true);
						break;

					case 16:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_GLONASS, true);
						break;

					case 17:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_GALILEO, true);
						break;

					case 18:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_BEIDOU, true);
						break;
					}
				}
			}
			catch (Exception exece)
			{
				// Reports through the UI, so this must run where a message box can be shown.
				MessageBox.Show(string.Concat(string.Concat(string.Concat("EngDataProc Error: \r\n", GetType().FullName), " "), exece.Message));
			}
		}

		/// <summary>
		/// The quality value goes to both logs; altitude goes only to the satellite-information
		/// log.
		/// </summary>
		private void GGAPopulate(object pData)
		{
			var tgga = (NP_DATA_GGA)pData;
			var stat = default(string);
			var sinfo = default(string);
			var alt = 0.0;
			int qual = 0;

			if (tgga != null)
			{
				qual = tgga.nGPSQuality;
				stat = qual.ToString();
                
				m_TEngPosStats.AttachToEngPosStats(stat, ENG_POSSTATS_TYPE.EPS_GGAGPSQUAL, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(stat, ENG_SATSINFO_TYPE.ESI_GGAGPSQUAL, true);
				alt = tgga.dAltitudeMSL;
				// One decimal place, so 45.27 is written as "45.3".
				sinfo = alt.ToString("F1");
				m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_ALT_HAE, true);
			}
		}

		private void RMCPopulate(object pData)
		{
			var trmc = (NP_DATA_RMC)pData;
			var lat = default(string);
			var lon = default(string);
			var spd = default(string);
			var crs = default(string);
			var statV = default(string);
			double altl = 0;
			double long1 = 0;
			double grsp = 0;
			double crsf = 0;
			int status = 0;

			if (trmc != null)
			{
				// Only 'A' gives 1; any other status character gives 0.
				if (trmc.nDataValid == 'A')
				    status = 1;

                statV = status.ToString();
				m_TEngPosStats.AttachToEngPosStats(statV, ENG_POSSTATS_TYPE.EPS_RMCVAL, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(statV, ENG_SATSINFO_TYPE.ESI_RMCVAL, true);
				altl = trmc.dLatitude;
				// Eight decimal places keeps the positional detail, e.g. 24.123456789 becomes
				// "24.12345679".
				lat = altl.ToString("F8");
				m_TEngPosStats.AttachToEngPosStats(lat, ENG_POSSTATS_TYPE.EPS_RMCLAT, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(lat, ENG_SATSINFO_TYPE.ESI_RMCLAT, true);
				long1 = trmc.dLongitude;
				lon = long1.ToString("F8");
				m_TEngPosStats.AttachToEngPosStats(lon, ENG_POSSTATS_TYPE.EPS_RMCLON, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(lon, ENG_SATSINFO_TYPE.ESI_RMCLON, true);
				grsp = trmc.dGroundSpeed;
				spd = grsp.ToString("F3");
				m_TEngSatsInfo.AttachToEngSatsInfo(spd, ENG_SATSINFO_TYPE.ESI_SPEED, true);
				crsf = trmc.dCourse;
				crs = crsf.ToString("F3");
				m_TEngSatsInfo.AttachToEngSatsInfo(crs, ENG_SATSINFO_TYPE.ESI_COURSE, true);
			}
		}

		private void GSAPopulate(object pData)
		{
			var tgsa = (NP_DATA_GSA)pData;
			var spod = default(string);
			var shdr = default(string);
			var sver = default(string);

			if (tgsa != null)
			{
				// Unlike the other fields, the DOP values use default formatting, so their decimal
				// places vary with each value.
				spod = string.Format("{0}", tgsa.dPDOP);
				m_TEngPosStats.AttachToEngPosStats(spod, ENG_POSSTATS_TYPE.EPS_PDOP, true);
				shdr = string.Format("{0}", tgsa.dHDOP);
				m_TEngPosStats.AttachToEngPosStats(shdr, ENG_POSSTATS_TYPE.EPS_HDOP, true);
				sver = string.Format("{0}", tgsa.dVDOP);
				m_TEngPosStats.AttachToEngPosStats(sver, ENG_POSSTATS_TYPE.EPS_VDOP, true);
			}
		}

		/// <summary>
		/// The switch uses the same integer codes as EngDataProc. Only 7, 9, 11 and 13 reach here;
		/// the other cases do nothing.
		/// </summary>
		private void SatsUsePopulate(object pData, ENG_SRCDATA_TYPE type)
		{
			var tgs = (SatsUseInfo)pData;
			int used = 0;
			int cnox = 0;
			float cnop = 0;
			int cnon = 0;
			int usedgl = 0;
			var sused = default(string);
			var scnx = default(string);
			var scnp = default(string);
			var scnn = default(string);
			int usedgps = 0;
			int usedga = 0;

			if (tgs != null)
			{
				switch ((int)(type))
				{
				case 7:
					used = tgs.Used;
					sused = Convert.ToString(used);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_GPUSED, true);
					cnox = tgs.CNoMax;
					scnx = Convert.ToString(cnox);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_GPCNMAX, true);
					cnop = tgs.CNoAvr;
					// The average C/N0 is a float shown with one decimal, while max and min are
					// integers.
					scnp = cnop.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_GPCNAVG, true);
					cnon = tgs.CNoMin;
					scnn = Convert.ToString(cnon);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_GPCNMIN, true);
					break;

				case 8:
					break;

				case 9:
					usedgl = tgs.Used;
					sused = Convert.ToString(usedgl);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_GLUSED, true);
					cnox = tgs.CNoMax;
					scnx = Convert.ToString(cnox);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_GLCNMAX, true);
					cnop = tgs.CNoAvr;
					scnp = cnop.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_GLCNAVG, true);
					cnon = tgs.CNoMin;
					scnn = Convert.ToString(cnon);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_GLCNMIN, true);
					break;

				case 10:
					break;

				// Although the local is named usedgps, this code writes the EPS_GA fields.
				case 11:
					usedgps = tgs.Used;
					sused = Convert.ToString(usedgps);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_GAUSED, true);
					cnox = tgs.CNoMax;
					scnx = Convert.ToString(cnox);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_GACNMAX, true);
					cnop = tgs.CNoAvr;
					scnp = cnop.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_GACNAVG, true);
					cnon = tgs.CNoMin;
					scnn = Convert.ToString(cnon);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_GACNMIN, true);
					break;

				case 12:
					break;

				// Although the local is named usedga, this code writes the EPS_BD fields.
				case 13:
					usedga = tgs.Used;
					sused = Convert.ToString(usedga);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_BDUSED, true);
					cnox = tgs.CNoMax;
					scnx = Convert.ToString(cnox);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_BDCNMAX, true);
					cnop = tgs.CNoAvr;
					scnp = cnop.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_BDCNAVG, true);
					cnon = tgs.CNoMin;
					scnn = Convert.ToString(cnon);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_BDCNMIN, true);
					break;
				}
			}
		}

		private void IMU1TPopulate(object pData)
		{
			var tIMU1T = (DATA_MODRIMU1T)pData;
			var lat = default(string);
			var lon = default(string);

			if (tIMU1T != null)
			{
				// Default formatting, so the number of digits is not fixed as it is for the RMC
				// position.
				lat = string.Format("{0}", tIMU1T.dLatitude);
				m_TEngPosStats.AttachToEngPosStats(lat, ENG_POSSTATS_TYPE.EPS_IMULAT, true);
				lon = string.Format("{0}", tIMU1T.dLongitude);
				m_TEngPosStats.AttachToEngPosStats(lon, ENG_POSSTATS_TYPE.EPS_IMULON, true);
			}
		}

		/// <summary>
		/// data must not be null. Both builders receive this instance, presumably so they can reach
		/// the Write and IsOpened members.
		/// </summary>
		public TEngDataCtrl(DataSrc data)
		{
			theData = data;
			fileIo = data.fileIo;
			m_TEngPosStats = new TEngPosStats(this);
			m_TEngSatsInfo = new TEngSatsInfo(this);
		}

		/// <summary>
		/// Leaves every field null, so any processing or start call on such an instance throws.
		/// </summary>
		public TEngDataCtrl()
		{
		}
	}

	/// <summary>
	/// The codes EngDataProc dispatches on.
	/// </summary>
	public enum ENG_SRCDATA_TYPE
	{
		GGA_DATA = 1,
		RMC_DATA = 2,
		GSA_DATA = 3,
		UTC_TIME = 4,
		UTC_STEP = 5,
		SATS_GPSINVW = 6,
		SATS_GPSUSE = 7,
		SATS_GLOINVW = 8,
		SATS_GLOUSE = 9,
		SATS_GALINVW = 10,
		SATS_GALUSE = 11,
		SATS_BDSINVW = 12,
		SATS_BDSUSE = 13,
		IMU1T_DATA = 14,
		SATS_GPSINFO = 15,
		SATS_GLOINFO = 16,
		SATS_GALINFO = 17,
		SATS_BDSINFO = 18
	}
}
