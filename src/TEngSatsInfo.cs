/*
 * Builds one CSV row of satellite data at a time and writes rows through a TEngDataCtrl. A row
 * holds eight fixed position columns followed by up to four satellite blocks, each a type field
 * and up to 14 id and CNo pairs. Satellite lists may arrive in several fragments, which append
 * calls join onto their slot, capped at 14 pairs. When the next constellation's list starts, the
 * previous list is padded out to its full block. A non-append call writes the current row, or the
 * first time the header, and then stores its value; the time column clears the row first.
 */
using System;
using System.Runtime.InteropServices;

namespace PriraLor
{
    public class TEngSatsInfo
    {
        /// <summary>
        /// False until the header has been written; the call that writes the header writes no data
        /// row.
        /// </summary>
        private bool m_EngSatsInfoStart;
        public bool EngSatsInfoStart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_EngSatsInfoStart;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_EngSatsInfoStart = value;
            }
        }

        private TEngDataCtrl m_EngDataCtrl;

        /// <summary>
        /// Twelve slots in ENG_SATSINFO_TYPE order. Slots 8 to 11 each hold a whole comma-separated
        /// satellite list for one block rather than a single value.
        /// </summary>
        private string[] engSatsInfoData;

        public void AttachToEngSatsInfo(string message, ENG_SATSINFO_TYPE type,
                                [MarshalAs(UnmanagedType.U1)] bool append)
        {
            // Starts null; string concatenation treats null as empty, so the first ',' added gives
            // ','.
            string adder = null;

            if (message != null && m_EngDataCtrl != null)
            {
                string out_str = "";
                if (message.Length != 0)
                {
                    if (append == false)
                    {
                        if (m_EngDataCtrl.IsEngSatsInfoFileOpened())
                        {
                            if (m_EngSatsInfoStart == false)
                            {
                                // Write Header
                                string strItem = "SatType,SVId_1,CNo_1,SVId_2,CNo_2,SVId_3,CNo_3,SVId_4,CNo_4," +
                                                "SVId_5,CNo_5,SVId_6,CNo_6,SVId_7,CNo_7,SVId_8,CNo_8,SVId_9,CNo_9," +
                                                "SVId_10,CNo_10,SVId_11,CNo_11,SVId_12,CNo_12,SVId_13,CNo_13,SVId_14,CNo_14,";
                                // The header has 8 fixed columns plus four blocks of 29 (a type
                                // and 14 id/CNo pairs), 124 in all. The last block's trailing
                                // comma is trimmed.
                                string strHeader = "UTCTime,RMCValFlag,Latitude,Longtitude,Speed,Course,GNSSQual,Altitude(HAE)," +
                                                   strItem + strItem + strItem + strItem.TrimEnd(',');
                                strHeader += "\n";
                                m_EngDataCtrl.WriteEngSatsInfoFile(strHeader);
                                m_EngSatsInfoStart = true;
                            }
                            else
                            {
                                // A row is written only if at least one satellite slot holds data;
                                // otherwise the previous row is dropped without output.
                                if ((engSatsInfoData[8].Length > 0) ||
                                    (engSatsInfoData[9].Length > 0) ||
                                    (engSatsInfoData[10].Length > 0) ||
                                    (engSatsInfoData[11].Length > 0))
                                {
                                    out_str += engSatsInfoData[0];
                                    // last is the highest non-empty satellite slot, and the check
                                    // above makes it stop at 8 or above. Blocks after it are left
                                    // off the row rather than written as empty columns.
                                    int last = 11;
                                    while (engSatsInfoData[last].Length == 0)
                                        last--;
                                    for (int i = 1; i <= last; i++)
                                    {
                                        // Empty fields are kept, so each value stays under its
                                        // header column; a satellite list before the last one
                                        // filled is padded to its block of 29 columns.
                                        out_str += "," + engSatsInfoData[i];
                                        // Example: 'GPS,3,40,7,38' splits into 5 fields and gets
                                        // 24 more commas, making 29. An empty slot splits into one
                                        // field and gets 28. The last block is not padded.
                                        if (i >= 8 && i < last)
                                            out_str += new string(',', Math.Max(0, 29 - engSatsInfoData[i].Split(',').Length));
                                    }

                                    m_EngDataCtrl.WriteEngSatsInfoFile(out_str + "\r\n");
                                }
                            }
                        }

                        string[] data = this.engSatsInfoData;
                        // A column index of 12 or above is ignored rather than stored.
                        if (data != null && data.Length == 12 && (int)type < 12)
                        {
                            // Column 0 clears every slot before taking its value, so the time
                            // value begins a new row.
                            if ((int)type == 0)
                            {
                                for (int i = 0; i < 12; i++)
                                {
                                    engSatsInfoData[i] = "";
                                }
                            }

                            engSatsInfoData[(int)type] = message;
                        }
                    }
                    else
                    {
                        string[] data = this.engSatsInfoData;
                        if (data != null && data.Length == 12 && (int)type < 12)
                        {
                            switch (type)
                            {
                                // A GLONASS, Galileo or BeiDou fragment whose text begins with
                                // GLO, GAL or BDS starts a new list. Before it is stored, the
                                // nearest earlier satellite slot holding more than two fields is
                                // padded to 29 fields. Index limits the look-back to the satellite
                                // slots below this one: Galileo (10) checks slot 9, then slot 8.
                                case ENG_SATSINFO_TYPE.ESI_SATS_GLONASS:
                                case ENG_SATSINFO_TYPE.ESI_SATS_GALILEO:
                                case ENG_SATSINFO_TYPE.ESI_SATS_BEIDOU:
                                {
                                    if (message.Length >= 3)
                                    {
                                        String satType = message.Substring(0, 3);
                                        if (satType == "GLO" || satType == "GAL" || satType == "BDS")
                                        {
                                            int Index = (int)type - 8;
                                            int tempidx = (int)type;
                                            
                                            String[] ResultCols = null;
                                            bool found = false;
                                            int i = 0;
                                            while (i < Index)
                                            {
                                                if (tempidx > 0)
                                                {
                                                    tempidx--;
                                                    if (engSatsInfoData[tempidx] != null)
                                                    {
                                                        ResultCols = engSatsInfoData[tempidx].Split(',');
                                                        // More than two fields means the slot holds a type
                                                        // and at least one id; an empty slot splits into one
                                                        // field and is passed over.
                                                        if (ResultCols.Length > 2)
                                                        {
                                                            found = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                    break;

                                                i++;
                                            }
                                            if (found)
                                            {
                                                // Example: 'GPS,3,40,7,38' has 5 fields, so 24
                                                // commas are added; a slot already at 29 or more
                                                // fields gets none.
                                                int Cnt = 29 - ResultCols.Length;
                                                if (Cnt > 0)
                                                {
                                                    for (; Cnt > 0; Cnt--)
                                                        adder += ",";
                                                    engSatsInfoData[tempidx] = engSatsInfoData[tempidx] + adder;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }

                            if (engSatsInfoData[(int)type] != null)
                            {
                                String strOld = engSatsInfoData[(int)type];
                                // An empty slot simply takes the message; this is how the first
                                // fragment, with its type field, is stored.
                                if (strOld.Length == 0)
                                {
                                    engSatsInfoData[(int)type] = message;
                                }
                                else if (message.Length > 0)
                                {
                                    // cntOld counts the id/CNo pairs after the type field:
                                    // 'GPS,3,40,7,38' has 5 fields, so (5 - 1) / 2 = 2. cntNew
                                    // expects a continuation fragment that begins with a comma:
                                    // ',12,40,15,35' splits into 5 fields, the first empty, and 5
                                    // / 2 = 2.
                                    int cntOld = strOld.Split(',').Length;
                                    cntOld = (cntOld - 1) / 2;

                                    String[] newSV_CNO = message.Split(',');
                                    int cntNew = newSV_CNO.Length;
                                    cntNew /= 2;

                                    if ((cntNew + cntOld) <= 14)
                                    {
                                        // The fragment is appended unchanged, so it must start
                                        // with a comma to keep its first field separate.
                                        engSatsInfoData[(int)type] += message;
                                    }
                                    else if ((cntOld < 14) && (cntNew > 0))
                                    {
                                        // When room remains, only the non-empty fields that fit
                                        // are copied, up to 14 pairs in all. Example: with 13
                                        // pairs stored and ',5,30,6,31' arriving, cnt is 2, the
                                        // empty first field is skipped, and ',5,30' is appended. A
                                        // slot already at 14 pairs ignores further fragments.
                                        int i, j, cnt;

                                        String strParam = ""; 
                                        cnt = (14 - cntOld) * 2;

                                        i = 0; j = 0;
                                        while (j < (cntNew << 1))
                                        {
                                            if (newSV_CNO[j] != "")
                                            {
                                                strParam += "," + newSV_CNO[j];
                                                i++;
                                            }

                                            if (i >= cnt)
                                            {
                                                break;
                                            }
                                            j++;
                                        }

                                        engSatsInfoData[(int)type] += strParam;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public unsafe void AttachToEngSatsInfo(sbyte* pData, [MarshalAs(UnmanagedType.U1)] bool append)
        {
        }
      
        public TEngSatsInfo(TEngDataCtrl ctrl)
        {
            // Slots start as empty strings, which the Length checks in the row writer depend on.
            m_EngDataCtrl = ctrl;
            engSatsInfoData = new string[12];
            for (int num = 0; num < 12; num++)
            {
                engSatsInfoData[num] = "";
            }
            m_EngSatsInfoStart = false;
        }

        /// <summary>
        /// Leaves the controller and the array null, so the message overload returns without
        /// effect.
        /// </summary>
        public TEngSatsInfo()
        {
        }
    }

    /// <summary>
    /// Column of the _SatsInfo.csv row, in the order of its header.
    /// </summary>
    public enum ENG_SATSINFO_TYPE
    {
        ESI_UTC = 0,
        ESI_RMCVAL,
        ESI_RMCLAT,
        ESI_RMCLON,
        ESI_SPEED,
        ESI_COURSE,
        ESI_GGAGPSQUAL,
        ESI_ALT_HAE,
        ESI_SATS_GPS,
        /// <summary>
        /// Slots 8 to 11 each fill a block of 29 columns rather than one column. The append path
        /// depends on their order: a list starting in a later slot pads the nearest filled earlier
        /// one.
        /// </summary>
        ESI_SATS_GLONASS,
        ESI_SATS_GALILEO,
        ESI_SATS_BEIDOU
    }
}
