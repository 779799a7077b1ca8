/*
 * Reads and writes string values under fixed subkeys of the application's key in HKCU, deletes
 * values and subtrees there, tracks the current session number, and marks sessions busy in the
 * Settings subkey. It also checks a PowerShell install flag in HKLM and adds or removes a
 * per-executable browser emulation value in HKLM. GetRegSettingKey maps a known subkey name to a
 * writable key; the read, write and value-delete helpers go through it and react to a null result
 * with an error box and an exit. Session names and the session file name come from SettingConfig.
 * Every member used here is static; the instance exists only for IDisposable, with an empty
 * Dispose.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;



namespace PriraLor
{
    class RegiControl : IDisposable
    {
        /// <summary>
        /// Root of the HKCU paths used here; subkey names are appended straight after it, so the
        /// trailing backslash is what separates them.
        /// </summary>
        public const string RegAppKey = "Software\\Jalvemex\\PriraLor 2.1.4\\";
                                                          
        /// <summary>
        /// Current session number, starting at 0; SetSessionIDCurrent reads it as the old session
        /// before replacing it.
        /// </summary>
        static public int m_SessionID=0;

        /// <summary>
        /// GetSettingFullPath joins m_SettingsPath and m_Key with no separator between them, and
        /// both stay null until their setters run.
        /// </summary>
        static string m_Key;
        static string m_SettingsPath;


        public RegiControl()
        {
    	    return;
        }



        /// <summary>
        /// Puts a backslash between path and session, e.g. "C:\A" with "3" gives "C:\A\3".
        /// </summary>
        public static void SetSettingPath(string newPath, string sessID)
        {
            m_SettingsPath = newPath + "\\" + sessID;
        }

        public static void SetSettingPath(string newPath)
        {
            m_SettingsPath = newPath;
        }

        public static void SetRegistryKey(string newKey)
        {
             m_Key = newKey;
        }

        public static string GetSettingFullPath()
        {	
            return m_SettingsPath + m_Key; 
        }
   

        /// <summary>
        /// Only six names are recognised; any other name, or a subkey that does not exist, yields
        /// null, and a null keyName throws from Equals. Keys come back writable, and each caller
        /// closes what it receives.
        /// </summary>
        private static RegistryKey GetRegSettingKey(string keyName)
        {
            RegistryKey retVal = null;
            RegistryKey topSubKeyCU = Registry.CurrentUser;
            string myKey;

            if (keyName.Equals("DefaultWindowStates"))
            {
                myKey = RegAppKey + "DefaultWindowStates";
                retVal = topSubKeyCU.OpenSubKey(myKey, true);
            }
            else if (keyName.Equals("Settings"))
            {
                myKey = RegAppKey + "Settings";
                retVal = topSubKeyCU.OpenSubKey(myKey, true);
            }
            else if (keyName.Equals("WindowStates"))
            {
                myKey = RegAppKey + "WindowStates";               
                retVal = topSubKeyCU.OpenSubKey(myKey, true);               
            }
            else if (keyName.Equals("User Commands"))
            {
                myKey = RegAppKey + "User Commands"; 
                retVal = topSubKeyCU.OpenSubKey(myKey, true);
            }
            else if (keyName.Equals("TL1Monitor History"))
            {
                myKey = RegAppKey + "TL1Monitor History"; 
                retVal = topSubKeyCU.OpenSubKey(myKey, true);
            }
            else if (keyName.Equals("CustomMsg Filter"))
            {
                myKey = RegAppKey + "CustomMsg Filter"; 
                retVal = topSubKeyCU.OpenSubKey(myKey, true);
            }

            return retVal;
        }

        /// <summary>
        /// Writes to DefaultWindowStates are refused with an error box and false. A missing subkey
        /// shows an error, requests application exit and also returns false; otherwise var is
        /// stored as REG_SZ and true is returned.
        /// </summary>
        public static bool SetRegValueStr(string keyName, string varName, string var)
        {
            RegistryKey regKey;
            bool retVal = false;

            if (keyName.Equals("DefaultWindowStates"))
            {
                MessageBox.Show("Attempted to overwrite the defaults ...\nWrite skipped.", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                regKey = GetRegSettingKey(keyName);
                if (regKey == null)
                {
                    MessageBox.Show("This version of application is not installed, or registry corrupted.\r\nPlease install or reinstall!", "Application Launch Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Application.Exit returns to this method, so the caller still receives false
                    // and keeps running until the message loop ends.
                    Application.Exit();
                }
                else
                {
                    regKey.SetValue(varName, var, RegistryValueKind.String);
                    regKey.Close();
                    retVal = true;
                }
            }
            return retVal;
        }

        public static string GetRegValueStr(string keyName, string varName, string defVal)
        {
            RegistryKey regKey;
            // Fifty NUL characters as a placeholder; one branch reassigns it and the other ends
            // the process, so it is not what gets returned.
            string retVal = new string('\0', 50);

 
            regKey = GetRegSettingKey(keyName);
            if (regKey == null)
            {
                MessageBox.Show("This version of application is not installed, or registry corrupted.\r\nPlease install or reinstall!", "Application Launch Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unlike SetRegValueStr, this ends the process at once with exit code 0.
                Environment.Exit(0);
            }
            else
            {
                // A missing value yields defVal; a value of another type, e.g. a DWORD, makes the
                // string cast throw InvalidCastException.
                retVal = (string)regKey.GetValue(varName, defVal);
                regKey.Close();

                // Reached when the value is missing and defVal itself is null; callers then get an
                // empty string instead.
                if (retVal == null)
                    retVal = "";
            }
            return retVal;
        }

        /// <summary>
        /// Removes a single named value from the subkey. DeleteValue throws when that value is
        /// absent, and the finally closes the key before the exception reaches the caller.
        /// </summary>
        public static void DeleteKey(string keyName, string varName)
        {
            RegistryKey regKey;

            regKey = GetRegSettingKey(keyName);
            if (regKey == null)
            {
                MessageBox.Show("This version of application is not installed, or registry corrupted.\r\nPlease install or reinstall!", "Application Launch Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            else
            {
                try
                {
                    regKey.DeleteValue(varName);
                }
                finally
                {
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Opens the application root directly instead of through GetRegSettingKey, so any child
        /// name is accepted; DeleteSubKeyTree throws when that child does not exist.
        /// </summary>
        public static void DeleteKeyTree(string keyName)
        {
            RegistryKey regKey;
            string myKey;

            myKey = RegAppKey;
            regKey = Registry.CurrentUser.OpenSubKey(myKey, true);
            if (regKey == null)
            {
                MessageBox.Show("This version of application is not installed, or registry corrupted.\r\nPlease install or reinstall!", "Application Launch Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            else
            {
                regKey.DeleteSubKeyTree(keyName);
                regKey.Close();
            }
        }

        /// <summary>
        /// Writes "1" or "0" under the session's name in Settings, then StartupSessID: "0" while
        /// busy, the session number when released. E.g. SetSessionIDBusy(2, false) writes
        /// Session_2="0" and StartupSessID="2".
        /// </summary>
        public static void SetSessionIDBusy(int sessId, bool busy)
        {
            string strKey;
            string val, val2;

            strKey = SettingConfig.GetSessionName(sessId);
            if (busy)
                val = "1";
            else
                val = "0";
                
      
            SetRegValueStr("Settings", strKey, val);

            if (busy)
                val2 = "0";
            else
                val2 = sessId.ToString();

            SetRegValueStr("Settings", "StartupSessID", val2);
        }

        /// <summary>
        /// Order matters: the old session is released and recorded as the startup session before
        /// m_SessionID changes, then the new one is marked busy and StartupSessID is set back to
        /// "0". E.g. moving from 1 to 4 writes Session_1="0", StartupSessID="1", Session_4="1",
        /// StartupSessID="0".
        /// </summary>
        public static void SetSessionIDCurrent(int newSessID)
        {
            int oldSessID = m_SessionID;
            string strKey;
            strKey = SettingConfig.GetSessionName(oldSessID);
            SetRegValueStr("Settings", strKey, "0");
            SetRegValueStr("Settings", "StartupSessID", oldSessID.ToString());

            m_SessionID = newSessID;
            // Keeps SettingConfig's session directory in step with the new number, so later XML
            // paths point at the new session.
            SettingConfig.SetSessionIDFileName(m_SessionID);

            strKey = SettingConfig.GetSessionName(m_SessionID);
            SetRegValueStr("Settings", strKey, "1");
			
            SetRegValueStr("Settings", "StartupSessID", "0");
        }
        /// <summary>
        /// True only when the Install value under the PowerShell 1 key in HKLM equals 1. When that
        /// key is missing, psKey is null and GetValue throws, so the catch shows a message and the
        /// result stays false.
        /// </summary>
        public static bool IsPSInstalled()
        {
            bool retVal;

            bool hklmResult=false;
            RegistryKey psKey = null;            

            retVal = false;
            
                // Check in HKLM: -

            try
            {
                RegistryKey r = Registry.LocalMachine;
                psKey = r.OpenSubKey("SOFTWARE\\Microsoft\\PowerShell\\1");

                // The default 0 covers a missing value; a value that is not a DWORD fails the int
                // cast and lands in the catch.
                if ((int)psKey.GetValue("Install", 0) == 1)
                hklmResult = true;
                
            }
            catch( Exception e )
            { 
                MessageBox.Show("Check PowerShell installation status Error: \r\n" + e.Message);
            }            
            finally
            {
                if (psKey != null)
                    psKey.Close();
            }
            
            if( hklmResult )
            {
            	 retVal = true;
            }
    
            return retVal;
        }

        /// <summary>
/// Sets a value in the IE emulation subkey. The actual value will be named for the .exe
/// file name passed in and will be given a DWORD value of 9999.
/// </summary>
/// <param name="subKeyName">Name of the emulation subkey under HKLM.</param>
/// <param name="exeName">The name of the executable including the .exe extension.</param>
        public static bool SetIEEmuSubkey(string subKeyName, string exeName)
        {
            bool retVal;

            retVal = false;
            RegistryKey emuSubkey = null;

            try
            {
                // Blank arguments return false before any registry access; the finally still runs
                // with emuSubkey null.
                if (string.IsNullOrWhiteSpace(subKeyName) || string.IsNullOrWhiteSpace(exeName))
                {
                    return (retVal);
                }

                RegistryKey r = Registry.LocalMachine;
                emuSubkey = r.OpenSubKey(subKeyName,
                true);

                // A subkey that cannot be opened leaves retVal false, which is what makes
                // SetIEEmulation try its second path.
                if (emuSubkey != null)
                {
                    String[] vName = emuSubkey.GetValueNames();
                    bool found = false;

                    if( vName.Length > 0 )
                    {
                        // Exact, case-sensitive comparison; an existing entry is left untouched
                        // and true is returned either way.
                        for(int i = 0; i < vName.Length; i++ )
                        {
                            if( vName[i] == exeName )
                            {
                                   found = true;
                                   break;
                            }
                        }
                    }
                	
                    if( found == false )
                        emuSubkey.SetValue(exeName, "9999", RegistryValueKind.DWord);
                    retVal = true;                       
                }
            }
            catch( Exception e)
            { 
                    MessageBox.Show("SetIEEmulation Error: \r\n" + e.Message);
            }
            finally
            {
                if (emuSubkey != null)
                    emuSubkey.Close();
            }

            return (retVal);
        }

        public static void SetIEEmulation(string exeName)
        {
        	bool tVal;

            // The Wow6432Node path is tried first and the native path only when that call returns
            // false, so one call writes at most one of them.
            tVal = SetIEEmuSubkey("SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", exeName);

            if( tVal == false )
                SetIEEmuSubkey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", exeName);	
        }

/// <summary>
/// Resets the IE emulation.
/// </summary>
/// <param name="exeName">Name of the exe.</param>
        public static void ResetIEEmulation(string exeName)
        {
            string subKeyName1, subKeyName2;

            subKeyName1 = "SOFTWARE\\Wow6432Node\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";
            subKeyName2 = "SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";

            if (string.IsNullOrWhiteSpace(exeName))
            {
            	return;
            }

            // Both paths are cleared unconditionally, because either of them may hold the value.
            ResetIEEmuSubkey(subKeyName1, exeName);
            ResetIEEmuSubkey(subKeyName2, exeName);
        }

        /// <summary>
/// Resets the IE emu subkey.
/// </summary>
/// <param name="subKeyName">Name of the sub key.</param>
/// <param name="exeName">Name of the exe.</param>
        public static void ResetIEEmuSubkey(string subKeyName, string exeName)
        {

           
            // No return value: any failure, including from DeleteValue, is shown in a message box
            // and not passed to the caller.
            try
            {
                if (string.IsNullOrWhiteSpace(subKeyName) || string.IsNullOrWhiteSpace(exeName))
                {
                    return;
                }

                RegistryKey r = Registry.LocalMachine;
                RegistryKey emuSubkey = r.OpenSubKey(subKeyName, true);

                if (emuSubkey != null)
                {
                    String[] vName = emuSubkey.GetValueNames();
                    if( vName.Length > 0 )
                    {
                        for(int i = 0; i < vName.Length; i++ )
                        {
                            if( vName[i] == exeName )
                            {
                                   emuSubkey.DeleteValue(exeName);
                                   break;
                            }
                        }
                    }
                    emuSubkey.Close();
                }
            }
            catch( Exception e)
            { 
                    MessageBox.Show("ResetIEEmulation Error: \r\n" + e.Message);
            }

        }



        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Nothing to release; Dispose(bool) is empty and finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
