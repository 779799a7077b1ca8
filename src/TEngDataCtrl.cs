/*
 * TEngDataCtrl takes parsed items tagged with an ENG_SRCDATA_TYPE through EngDataProc and turns
 * their fields into formatted strings. Each string goes to a TEngPosStats collector, a
 * TEngSatsInfo collector or both, with a field tag. Both collectors are built in the DataSrc
 * constructor and receive this instance. The public file methods forward to the Fio taken from
 * that DataSrc, and they return false or do nothing when there is none. With the parameterless
 * constructor every field stays null: EngDataProc's calls then throw and end in its message box,
 * and the start setters throw to their caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PriraLor
{
	public class TEngDataCtrl
	{
		private DataSrc theData;

		/// <summary>
		/// Taken from the DataSrc at construction; it is null after the parameterless constructor,
		/// which each file method checks for.
		/// </summary>
		private Fio fileIo;

		/// <summary>
		/// Collector for position statistics; it receives the strings produced by the populate
		/// methods.
		/// </summary>
		private TEngPosStats m_TEngPosStats;

		/// <summary>
		/// Collector for satellite info; several fields go to both collectors with the same string.
		/// </summary>
		private TEngSatsInfo m_TEngSatsInfo;

		/// <summary>
		/// Throws NullReferenceException if the collector was never created, that is, when the
		/// parameterless constructor was used.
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
		/// U1 marshalling exposes the result to unmanaged callers as a one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEngPosStatsFileOpened()
		{
			// The field is read once into a local, so the null check and the call use the same
			// reference.
			Fio fio = fileIo;
			bool result = false;
			if (fio != null)
			{
				result = fio.IsEngPosStatsFileOpened();
			}

			return result;
		}

		/// <summary>
		/// When there is no Fio, the line is dropped without any signal to the caller.
		/// </summary>
		public void WriteEngPosStatsFile(string line)
		{
			Fio fio = fileIo;
			if (fio != null)
			{
				fio.WriteEngPosStatsLog(line);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEngSatsInfoFileOpened()
		{
			Fio fio = fileIo;
			bool result = false;
			if (fio != null)
			{
				result = fio.IsEngSatsInfoFileOpened();
			}

			return result;
		}

		public void WriteEngSatsInfoFile(string line)
		{
			Fio fio = fileIo;
			if (fio != null)
			{
				fio.WriteEngSatsInfoLog(line);
			}
		}

		/// <summary>
		/// Dispatches on type. Null pData and unlisted values are ignored. Any cast or parse failure
		/// is caught and shown in a message box rather than thrown to the caller.
		/// </summary>
		public void EngDataProc(object pData, ENG_SRCDATA_TYPE type)
		{
			string sinfo;
			double dval;
			string pts;

			try
			{
				if (pData != null)
				{
					switch (type)
					{
					case ENG_SRCDATA_TYPE.GGA_DATA:
						GGAPopulate(pData);
						break;

					case ENG_SRCDATA_TYPE.RMC_DATA:
						RMCPopulate(pData);
						break;

					case ENG_SRCDATA_TYPE.GSA_DATA:
						GSAPopulate(pData);
						break;

					case ENG_SRCDATA_TYPE.UTC_TIME:
						dval = Convert.ToDouble((string)pData);
						pts = dval.ToString("F0");
						// These two calls are the only ones that pass false as the last argument;
						// every other attach call passes true.
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_UTC, false);
						m_TEngSatsInfo.AttachToEngSatsInfo(pts, ENG_SATSINFO_TYPE.ESI_UTC, false);
						break;

					case ENG_SRCDATA_TYPE.UTC_STEP:
						// The cast unboxes, so pData must be a boxed int. A boxed long or a string
						// throws InvalidCastException, which lands in the catch.
						pts = ((int)pData).ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_UTCSTEP, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_GPSINVW:
						pts = ((int)pData).ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_GPINVW, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_GLOINVW:
						pts = ((int)pData).ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_GLINVW, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_GALINVW:
						pts = ((int)pData).ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_GAINVW, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_BDSINVW:
						pts = ((int)pData).ToString();
						m_TEngPosStats.AttachToEngPosStats(pts, ENG_POSSTATS_TYPE.EPS_BDINVW, true);
						break;

					// One handler serves all four usage types and picks the field tags from the
					// type.
					case ENG_SRCDATA_TYPE.SATS_GPSUSE:
					case ENG_SRCDATA_TYPE.SATS_GLOUSE:
					case ENG_SRCDATA_TYPE.SATS_GALUSE:
					case ENG_SRCDATA_TYPE.SATS_BDSUSE:
						SatsUsePopulate(pData, type);
						break;

					case ENG_SRCDATA_TYPE.IMU1T_DATA:
						IMU1TPopulate(pData);
						break;

					case ENG_SRCDATA_TYPE.SATS_GPSINFO:
						// Satellite info strings pass through unchanged and go only to the
						// satellite collector.
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_GPS, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_GLOINFO:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_GLONASS, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_GALINFO:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_GALILEO, true);
						break;

					case ENG_SRCDATA_TYPE.SATS_BDSINFO:
						sinfo = (string)pData;
						m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_SATS_BEIDOU, true);
						break;
					}
				}
			}
			catch (Exception exece)
			{
				// The exception is not rethrown, so any attach calls left in this item are
				// skipped. The message is the header, then on a new line this type's full name, a
				// space and the exception text.
				MessageBox.Show(string.Concat(string.Concat(string.Concat("EngDataProc Error: \r\n", GetType().FullName), " "), exece.Message));
			}
		}

		/// <summary>
		/// The cast throws if pData is of another type. GPS quality goes to both collectors, while
		/// the altitude goes only to satellite info, under the ESI_ALT_HAE tag.
		/// </summary>
		private void GGAPopulate(object pData)
		{
			var tgga = (NP_DATA_GGA)pData;
			string stat;
			string sinfo;

			if (tgga != null)
			{
				stat = tgga.nGPSQuality.ToString();
                
				m_TEngPosStats.AttachToEngPosStats(stat, ENG_POSSTATS_TYPE.EPS_GGAGPSQUAL, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(stat, ENG_SATSINFO_TYPE.ESI_GGAGPSQUAL, true);
				// F1 keeps one decimal, e.g. 45.27 becomes "45.3".
				sinfo = tgga.dAltitudeMSL.ToString("F1");
				m_TEngSatsInfo.AttachToEngSatsInfo(sinfo, ENG_SATSINFO_TYPE.ESI_ALT_HAE, true);
			}
		}

		private void RMCPopulate(object pData)
		{
			var trmc = (NP_DATA_RMC)pData;
			string lat;
			string lon;
			string spd;
			string crs;
			string statV;
			int status = 0;

			if (trmc != null)
			{
				// Only the character 'A' gives status 1; any other value leaves 0, so the
				// collectors receive "1" or "0".
				if (trmc.nDataValid == 'A')
				    status = 1;

                statV = status.ToString();
				m_TEngPosStats.AttachToEngPosStats(statV, ENG_POSSTATS_TYPE.EPS_RMCVAL, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(statV, ENG_SATSINFO_TYPE.ESI_RMCVAL, true);
				// F8 pads to eight decimals, e.g. 48.1173 becomes "48.11730000". Speed and course
				// below go only to satellite info, with three decimals.
				lat = trmc.dLatitude.ToString("F8");
				m_TEngPosStats.AttachToEngPosStats(lat, ENG_POSSTATS_TYPE.EPS_RMCLAT, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(lat, ENG_SATSINFO_TYPE.ESI_RMCLAT, true);
				lon = trmc.dLongitude.ToString("F8");
				m_TEngPosStats.AttachToEngPosStats(lon, ENG_POSSTATS_TYPE.EPS_RMCLON, true);
				m_TEngSatsInfo.AttachToEngSatsInfo(lon, ENG_SATSINFO_TYPE.ESI_RMCLON, true);
				spd = trmc.dGroundSpeed.ToString("F3");
				m_TEngSatsInfo.AttachToEngSatsInfo(spd, ENG_SATSINFO_TYPE.ESI_SPEED, true);
				crs = trmc.dCourse.ToString("F3");
				m_TEngSatsInfo.AttachToEngSatsInfo(crs, ENG_SATSINFO_TYPE.ESI_COURSE, true);
			}
		}

		private void GSAPopulate(object pData)
		{
			var tgsa = (NP_DATA_GSA)pData;
			string spod;
			string shdr;
			string sver;

			if (tgsa != null)
			{
				// Format with {0} uses the default double format of the current culture. Unlike
				// the F-formatted fields, the digit count and decimal separator of DOP values are
				// not fixed here.
				spod = string.Format("{0}", tgsa.dPDOP);
				m_TEngPosStats.AttachToEngPosStats(spod, ENG_POSSTATS_TYPE.EPS_PDOP, true);
				shdr = string.Format("{0}", tgsa.dHDOP);
				m_TEngPosStats.AttachToEngPosStats(shdr, ENG_POSSTATS_TYPE.EPS_HDOP, true);
				sver = string.Format("{0}", tgsa.dVDOP);
				m_TEngPosStats.AttachToEngPosStats(sver, ENG_POSSTATS_TYPE.EPS_VDOP, true);
			}
		}

		/// <summary>
		/// Only the four usage types reach here; the in-view cases do nothing.
		/// </summary>
		private void SatsUsePopulate(object pData, ENG_SRCDATA_TYPE type)
		{
			var tgs = (SatsUseInfo)pData;
			string sused;
			string scnx;
			string scnp;
			string scnn;

			if (tgs != null)
			{
				switch (type)
				{
				// Each usage case sends Used, CNoMax, CNoAvr and CNoMin. The cases differ only in
				// the tag prefix, so a new constellation needs all four tags.
				case ENG_SRCDATA_TYPE.SATS_GPSUSE:
					sused = Convert.ToString(tgs.Used);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_GPUSED, true);
					scnx = Convert.ToString(tgs.CNoMax);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_GPCNMAX, true);
					// Only the average is rounded, to one decimal, e.g. 38.46 becomes "38.5". The
					// others use Convert.ToString's default form.
					scnp = tgs.CNoAvr.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_GPCNAVG, true);
					scnn = Convert.ToString(tgs.CNoMin);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_GPCNMIN, true);
					break;

				case ENG_SRCDATA_TYPE.SATS_GLOINVW:
					break;

				case ENG_SRCDATA_TYPE.SATS_GLOUSE:
					sused = Convert.ToString(tgs.Used);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_GLUSED, true);
					scnx = Convert.ToString(tgs.CNoMax);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_GLCNMAX, true);
					scnp = tgs.CNoAvr.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_GLCNAVG, true);
					scnn = Convert.ToString(tgs.CNoMin);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_GLCNMIN, true);
					break;

				case ENG_SRCDATA_TYPE.SATS_GALINVW:
					break;

				case ENG_SRCDATA_TYPE.SATS_GALUSE:
					sused = Convert.ToString(tgs.Used);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_GAUSED, true);
					scnx = Convert.ToString(tgs.CNoMax);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_GACNMAX, true);
					scnp = tgs.CNoAvr.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_GACNAVG, true);
					scnn = Convert.ToString(tgs.CNoMin);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_GACNMIN, true);
					break;

				case ENG_SRCDATA_TYPE.SATS_BDSINVW:
					break;

				case ENG_SRCDATA_TYPE.SATS_BDSUSE:
					sused = Convert.ToString(tgs.Used);
					m_TEngPosStats.AttachToEngPosStats(sused, ENG_POSSTATS_TYPE.EPS_BDUSED, true);
					scnx = Convert.ToString(tgs.CNoMax);
					m_TEngPosStats.AttachToEngPosStats(scnx, ENG_POSSTATS_TYPE.EPS_BDCNMAX, true);
					scnp = tgs.CNoAvr.ToString("F1");
					m_TEngPosStats.AttachToEngPosStats(scnp, ENG_POSSTATS_TYPE.EPS_BDCNAVG, true);
					scnn = Convert.ToString(tgs.CNoMin);
					m_TEngPosStats.AttachToEngPosStats(scnn, ENG_POSSTATS_TYPE.EPS_BDCNMIN, true);
					break;
				}
			}
		}

		private void IMU1TPopulate(object pData)
		{
			// Only latitude and longitude are forwarded, in the default format, and only to the
			// position collector.
			var tIMU1T = (DATA_MODRIMU1T)pData;
			string lat;
			string lon;

			if (tIMU1T != null)
			{
				lat = string.Format("{0}", tIMU1T.dLatitude);
				m_TEngPosStats.AttachToEngPosStats(lat, ENG_POSSTATS_TYPE.EPS_IMULAT, true);
				lon = string.Format("{0}", tIMU1T.dLongitude);
				m_TEngPosStats.AttachToEngPosStats(lon, ENG_POSSTATS_TYPE.EPS_IMULON, true);
			}
		}

		/// <summary>
		/// data must not be null. fileIo is assigned before the collectors are built, so they
		/// receive an instance whose file methods already work.
		/// </summary>
		public TEngDataCtrl(DataSrc data)
		{
			theData = data;
			fileIo = data.fileIo;
			m_TEngPosStats = new TEngPosStats(this);
			m_TEngSatsInfo = new TEngSatsInfo(this);
		}

		/// <summary>
		/// Leaves every field null; see the overview for how each method behaves then.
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
		/// <summary>
		/// Values start at 1, so a default-initialised variable (0) matches no case and EngDataProc
		/// ignores it.
		/// </summary>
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
