/*
 * Loads a product-to-chipset table from ProductsDef.txt beside the running assembly and answers
 * lookups over it. When no file exists there, it first copies one out of the embedded resource.
 * The constructor fills prodChsInfoList in file order, and every query scans that list. The
 * queries list modules or distinct chipsets, find a module's chipset, list modules sharing a
 * chipset, and sort a module's chipset into a vendor enum or key string by case-insensitive name
 * prefix. Module and chipset names are matched exactly and case-sensitively. Where a module
 * appears more than once, most queries use its first entry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PriraLor
{
    /// <summary>
    /// One kept line of the table: a trimmed product name and its trimmed chipset name.
    /// </summary>
    public class prodChsInfo
    {
        public string prodType;
        public string chsType;
    }

    public class ProductCtrl
    {

        /// <summary>
        /// Selects which set of chipset name prefixes IsChipFamilyModule tests.
        /// </summary>
        private enum  CHIPSET_VENDOR
        {
            CHS_NONE = 0,
            CHS_SIRF,
            CHS_STM,
            CHS_MTK
        }

        // Key: Module name, Value: Chipset
        private List<prodChsInfo> prodChsInfoList;
        private List<string> prodChsNameList;
        private string[] chipSetTypes;

        public ProductCtrl()
        {
            prodChsInfoList = new List<prodChsInfo>();
            prodChsNameList = new List<string>();

            // Extraction runs first, so on a first run the existence check below finds the copied
            // file. If the copy fails, the error box is shown instead.
            ExtractFile();
            string curPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string combined = Path.Combine(curPath, "ProductsDef.txt");

            if (File.Exists(combined) == true)
            {
                // Lines are kept in file order and duplicates are not merged. The list is never
                // sorted, and the chipset order and GetAllModulesPerChipset depend on this order.
                StreamReader sr = new StreamReader(combined);
                string line = sr.ReadLine();
                while (line != null)
                {
                    string[] split = line.Split(',');
                    // Only lines with exactly two comma-separated fields, both non-empty before
                    // trimming, are kept. 'ABC, MT3333' is stored as ABC and MT3333, while a blank
                    // line, 'ABC' or 'ABC,MT3333,x' is skipped. A field of only spaces passes this
                    // check and is stored as an empty string after Trim.
                    if (split.Length == 2 && !string.IsNullOrEmpty(split[0]) && !string.IsNullOrEmpty(split[1]))
                    {
                        prodChsInfo info = new prodChsInfo();
                        info.prodType = split[0].Trim();
                        info.chsType = split[1].Trim();
                        prodChsInfoList.Add(info);
                    }
                    line = sr.ReadLine();
                }
                sr.Close();
            }
            else
            {
                MessageBox.Show("Product crosss reference file is missing", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitChipsetList() 
        {
        }

        /// <summary>
        /// Returns the product names sorted by Array.Sort's default string order, duplicates
        /// included, or null (not an empty array) when the table is empty.
        /// </summary>
        public string[] GetModuleList()
        {
            string[] retval = null;
            if (prodChsInfoList.Count > 0)
            {
                retval = new string[prodChsInfoList.Count];
                for (int i = 0; i < prodChsInfoList.Count; i++)
                {
                   retval[i] = prodChsInfoList[i].prodType;
                }

                // Sort prodChsInfoList per Module Name
                Array.Sort(retval);
            }

            return retval;
        }

        /// <summary>
        /// Returns each chipset once, in order of first appearance, or null for an empty table.
        /// Example: chipsets A, B, A, C give A, B, C. The working array is sized to the entry
        /// count, the most distinct values there can be. It is seeded with entry 0, so the loop
        /// finds that name already present.
        /// </summary>
        public string[] GetChipsetList()
        {
            string[] sList = null;
            int cnt = 0;
            string[] chsArray = null;

            if (prodChsInfoList.Count > 0)
            {
                chsArray = new string[prodChsInfoList.Count];
                for (int i = 0; i < prodChsInfoList.Count; i++)
                {
                    chsArray[i] = "";
                }

                chsArray[0] = prodChsInfoList[0].chsType;
                cnt = 1;

                for (int i = 0; i < prodChsInfoList.Count; i++)
                {
                    // compare to the list items and add if not matched
                    string chsType = prodChsInfoList[i].chsType;

                    int n;
                    // Linear search over the names collected so far; n reaching cnt means the name
                    // is new.
                    for (n = 0; n < cnt; n++)
                    {
                        if (chsType == chsArray[n])
                        {
                            break;
                        }
                    }

                    if (n >= cnt)
                    {
                        // Add this name to names array
                        chsArray[cnt] = chsType;
                        cnt++;
                    }
                }

                // Create string array of valid names
                sList = new string[cnt];

                for (int n = 0; n < cnt; n++)
                {
                    sList[n] = chsArray[n];
                }
            }

            return sList;
        }

        /// <summary>
        /// Returns the chipset of the first entry whose product name equals modType exactly, or
        /// null when none does.
        /// </summary>
        public string GetChsNamePerModType(string modType)
        {
            string results = null;

            if (prodChsInfoList.Count > 0)
            {
                for (int n = 0; n < prodChsInfoList.Count; n++)
                {
                    if (modType == prodChsInfoList[n].prodType)
                    {
                        // Add next name to the names array
                        results = prodChsInfoList[n].chsType;
                        break;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// A null chipset gives null, while any other unmatched chipset gives an empty list.
        /// Matches keep file order.
        /// </summary>
        public List<string> GetModulesPerChipset(string sChs)
        {
            List<string> modList = null;

            if (sChs != null)
            {
                modList = new List<string>();

                if (prodChsInfoList.Count > 0)
                {
                    for (int n = 0; n < prodChsInfoList.Count; n++ )
                    {
                        if (sChs == prodChsInfoList[n].chsType)
                        {
                            // Add next name to the names array
                            modList.Add(prodChsInfoList[n].prodType);
                        }
                    }
                }
            }

            return modList;
        }

        /// <summary>
        /// Maps a module to a key by its chipset's leading characters, ignoring case. SiRFstar 4e,
        /// 5e B01 or 5e B02 give JF2, Teseo 2 or 3 give SL869, and MT3333 or MT3337 give SL869-V2.
        /// Unlike GetChipsetVendor, an entry whose chipset matches none of these does not end the
        /// search, so a later entry for the same module can still set the key. With no match the
        /// result stays NON-SPECIFIC.
        /// </summary>
        public string GetPrimaryModuleName(string modu)
        {
            string retval = "NON-SPECIFIC";
            string stChip;
            bool isValid = false;

            // Look for modu in the prodChsInfoList to find chipset type
            if (prodChsInfoList.Count > 0)
            {
                int n = 0;
                // The loop ends at the first classified entry or after the last entry, whichever
                // comes first.
                while (!isValid)
                {
                    if (modu == prodChsInfoList[n].prodType)
                    {
                        // Located the chipset type
                        stChip = prodChsInfoList[n].chsType;

                        // Compare the selected product name and the SiRF variation type
                        if (stChip != null)
                        {
                            if (IsChipFamilyModule(CHIPSET_VENDOR.CHS_SIRF, stChip) == true)
                            {
                                retval = "JF2";
                                isValid = true;
                            }
                            else
                            {
                                string stTestLhs = "Teseo 2";
                                string stTestRhs = "Teseo 3";

                                // String.Compare over the test string's length works as a
                                // case-insensitive prefix test. 'teseo 3 xyz' matches, while a
                                // chipset shorter than 'Teseo 2' differs and does not.
                                if ((String.Compare(stTestLhs, 0, stChip, 0, stTestLhs.Length, true) == 0) ||
                                    (String.Compare(stTestRhs, 0, stChip, 0, stTestRhs.Length, true) == 0))
                                {
                                    retval = "SL869";
                                    isValid = true;
                                }
                                else
                                {
                                    // Call function get IsChipFamily_MTK function
                                    string stTestLhsMtk = "MT3333";
                                    string stTestRhsMtk = "MT3337";

                                    if ((String.Compare(stTestLhsMtk, 0, stChip, 0, stTestLhsMtk.Length, true) == 0) ||
                                        (String.Compare(stTestRhsMtk, 0, stChip, 0, stTestRhsMtk.Length, true) == 0))
                                    {
                                        retval = "SL869-V2";
                                        isValid = true;
                                    }
                                }
                            }
                        }
                    }

                    n++;
                    if (n >= prodChsInfoList.Count)
                    {
                        break;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Joins the module with every later entry sharing its chipset, separated by '/'. With
        /// entries (X,A), (Y,A), (Z,A), asking for Y gives 'Y/Z', since only entries after the
        /// first match for sMod are scanned. Returns null when sMod is not in the table.
        /// </summary>
        public string GetAllModulesPerChipset(string sMod)
        {
            string result = null;
            string sChs = null;
            string strVal;
            int n;

            for (n = 0; n < prodChsInfoList.Count; n++)
            {
                if (sMod == prodChsInfoList[n].prodType)
                {
                    // Add next name to the names array
                    sChs = prodChsInfoList[n].chsType;
                    break;
                }
            }

            if (sChs != null)
            {
                strVal = sMod;
                for (int i = n + 1; i < prodChsInfoList.Count; i++ )
                {
                    if (sChs == prodChsInfoList[i].chsType)
                    {
                        // Add next name to the names array
                        string mod = prodChsInfoList[i].prodType;
                        strVal += "/" + mod;
                    }
                }
                
                // strVal starts as sMod. It is empty only when sMod matched a product stored as an
                // empty string and no later entry was added.
                if (strVal.Length > 0)
                {
                    result = strVal;
                }
            }

            return result;
        }

        /// <summary>
        /// Gives JF2, SL869 or SL869-V2 for the three chipset vendors and null for every other
        /// vendor value, so TYPE_NONE and TYPE_TP1 both give null.
        /// </summary>
        public string GetChipsetVendorFileKey(string sMod)
        {
            string key = null;

            switch (this.GetChipsetVendor(sMod))
            {
                case MODULE_SEL_TYPE.TYPE_SIRF:
                    key = "JF2";
                    break;

                case MODULE_SEL_TYPE.TYPE_STM:
                    key = "SL869";
                    break;

                case MODULE_SEL_TYPE.TYPE_MTK:
                    key = "SL869-V2";
                    break;
            }

            return key;
        }

        /// <summary>
        /// The two reserved names are checked before the table, so they are classified even when
        /// absent from it. Otherwise only the first entry for sMod is used, and the checks run
        /// SiRF, then Teseo, then MT3333/MT3337. A chipset matching none of them, or a module not
        /// in the table, gives TYPE_NONE.
        /// </summary>
        public MODULE_SEL_TYPE GetChipsetVendor(string sMod)
        {
            MODULE_SEL_TYPE retval = MODULE_SEL_TYPE.TYPE_NONE;
            string stChip = null;
            
            if (sMod == "NON-SPECIFIC")
            {
                return MODULE_SEL_TYPE.TYPE_NONE;
            }

            if (sMod == "TYPE1")
            {
                return MODULE_SEL_TYPE.TYPE_TP1;
            }

            // Look for prodType sMod in the prodChsInfoList until find chipset type
            for (int n = 0; n < prodChsInfoList.Count; n++)
            {
                if (sMod == prodChsInfoList[n].prodType)
                {
                    // Located the chipset type
                    stChip = prodChsInfoList[n].chsType;
                    break;
                }
            }

            if (stChip != null)
            {
                if (IsChipFamilyModule(CHIPSET_VENDOR.CHS_SIRF, stChip) == true)
                {
                    retval = MODULE_SEL_TYPE.TYPE_SIRF;
                }
                else
                {
                    string stTestLhs = "Teseo 2";
                    string stTestRhs = "Teseo 3";

                    if ((String.Compare(stTestLhs, 0, stChip, 0, stTestLhs.Length, true) == 0) ||
                        (String.Compare(stTestRhs, 0, stChip, 0, stTestRhs.Length, true) == 0))
                    {
                        retval = MODULE_SEL_TYPE.TYPE_STM;
                    }
                    else
                    {
                        // Call function get IsChipFamily_MTK function
                        string stTestLhsMtk = "MT3333";
                        string stTestRhsMtk = "MT3337";

                        if ((String.Compare(stTestLhsMtk, 0, stChip, 0, stTestLhsMtk.Length, true) == 0) ||
                            (String.Compare(stTestRhsMtk, 0, stChip, 0, stTestRhsMtk.Length, true) == 0))
                        {
                            retval = MODULE_SEL_TYPE.TYPE_MTK;
                        }
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns true when sChip starts with one of the vendor's names, ignoring case; a vendor
        /// value with no case returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsChipFamilyModule(CHIPSET_VENDOR ven, string sChip)
        {
            bool retval = false;

            switch (ven)
            {
                case CHIPSET_VENDOR.CHS_SIRF:
                    string stTestLhs = "SiRFstar 4e";
                    string stTestMidB01 = "SiRFstar 5e B01";
                    string stTestMidB02 = "SiRFstar 5e B02";
                    if ((String.Compare(stTestLhs,    0, sChip, 0, stTestLhs.Length,    true) == 0) ||
                        (String.Compare(stTestMidB01, 0, sChip, 0, stTestMidB01.Length, true) == 0) ||
                        (String.Compare(stTestMidB02, 0, sChip, 0, stTestMidB02.Length, true) == 0))
                    {
                        retval = true;
                    }
                    break;

                case CHIPSET_VENDOR.CHS_STM:
                    string stTestLhsStm = "Teseo 2";
                    string stTestRhsStm = "Teseo 3";
                    if ((String.Compare(stTestLhsStm, 0, sChip, 0, stTestLhsStm.Length, true) == 0) ||
                        (String.Compare(stTestRhsStm, 0, sChip, 0, stTestRhsStm.Length, true) == 0))
                    {
                        retval = true;
                    }
                    break;

                case CHIPSET_VENDOR.CHS_MTK:
                    string stTestLhsMtk = "MT3333";
                    string stTestRhsMtk  = "MT3337";
                    if ((String.Compare(stTestLhsMtk, 0, sChip, 0, stTestLhsMtk.Length, true) == 0) ||
                        (String.Compare(stTestRhsMtk, 0, sChip, 0, stTestRhsMtk.Length, true) == 0))
                    {
                        retval = true;
                    }
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Writes the embedded ProductsDef.txt resource next to the assembly only when no file
        /// exists there. An existing file is never overwritten, so its contents win over the
        /// embedded copy. With no resource of that name nothing is written. Any exception is
        /// swallowed, and the constructor then reports the file as missing if it still is.
        /// </summary>
        private void ExtractFile()
        {
            Stream resFilestream = null;
            FileStream fs = null;
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                string curPath = Path.GetDirectoryName(assembly.Location);
                string destPath = Path.Combine(curPath, "ProductsDef.txt");

                resFilestream = assembly.GetManifestResourceStream("ProductsDef.txt");
                if ( resFilestream != null )
                {
                    if (File.Exists(destPath) == false)
                    {
                        // CreateNew throws if the file appears between the check and this call;
                        // the catch absorbs that.
                        fs = new FileStream(destPath, FileMode.CreateNew);
                        if (fs != null)
                        {
                            resFilestream.CopyTo(fs);
                            fs.Close();
                        }
                    }
                    resFilestream.Close();
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Close is repeated in finally to cover the exception paths; closing a stream that
                // is already closed has no effect.
                if (fs != null)
                    fs.Close();
                if (resFilestream != null)
                    resFilestream.Close();
            }
        }
    }

    /// <summary>
    /// Vendor classes returned by GetChipsetVendor and mapped to keys by GetChipsetVendorFileKey.
    /// </summary>
    public enum MODULE_SEL_TYPE
    {
        TYPE_NONE = 0,
        TYPE_SiRF,
        TYPE_STM,
        TYPE_MTK,
        TYPE_SiRFStar5HS,
        TYPE_TP1,

        /// <summary>
        /// Alias with the same value as TYPE_SiRF (1). Both names compare equal, and a switch may
        /// list only one of them.
        /// </summary>
        TYPE_SIRF = TYPE_SiRF
    }
}
