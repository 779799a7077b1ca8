/*
 * Builds the per-session settings directory and file paths, tracks the current session name, and
 * reads named string settings from a session's Settings.xml. The directory is the
 * PRIRALOR_SETTINGS_DIR environment variable, or a fixed default, followed by the name set through
 * SetSessionIDFileName, so that call has to come before any path for the current session is built.
 * UseRegistry is a shared switch that other classes check to choose between the registry and these
 * XML files. GetXMLDocument only hands out an empty document for an existing file; callers load
 * and save it themselves.
 */
using System;
using System.Xml;
using System.IO;




namespace PriraLor
{
    class SettingConfig : IDisposable
    {
        /// <summary>
        /// Defaults to true; WindowPlacement checks it on every form load and close.
        /// </summary>
        public static bool UseRegistry = true;
        /// <summary>
        /// Null until SetSessionIDFileName runs; a null name concatenates as empty, so the
        /// parameterless path method then returns the base directory with a trailing backslash.
        /// </summary>
        static private string m_SessionName;
        
        public SettingConfig()
        {
    	    return;
        }

        /// <summary>
        /// Any value outside the seven cases falls to default and returns null, e.g.
        /// (XMLFileType)9.
        /// </summary>
        public static string GetConfigFileNameWithPath(XMLFileType fileType)
        {
            string fileName = null;

            switch (fileType)
            {
                case XMLFileType.Settings:
                    fileName = GetSessionDirNameWithPath() + "\\" + "Settings.xml";
                    break;
                case XMLFileType.Window_States:
                    fileName = GetSessionDirNameWithPath() + "\\" + "WindowStates.xml";
                    break;
                case XMLFileType.TL1_History:
                    fileName = GetSessionDirNameWithPath() + "\\" + "TL1Monitor_History.xml";
                    break;
                case XMLFileType.Cst_Msg_Filter:
                    fileName = GetSessionDirNameWithPath() + "\\" + "CustomMsg_Filter.xml";
                    break;
                case XMLFileType.User_Cmd:
                    fileName = GetSessionDirNameWithPath() + "\\" + "User_Commands.xml";
                    break;
                case XMLFileType.MTKConfig:
                    fileName = GetSessionDirNameWithPath() + "\\" + "MTKConfig.xml";
                    break;
                case XMLFileType.SigGen:
                    fileName = GetSessionDirNameWithPath() + "\\" + "SigGenConfig.xml";
                    break;          
                default:
                    break;
            }

            return fileName;
        }

        /// <summary>
        /// Returns null for a null, empty or nonexistent name; otherwise a new, empty document with
        /// external resolution switched off, which the caller must Load.
        /// </summary>
        public static XmlDocument GetXMLDocument(string fileName)
        {
            XmlDocument xmlDoc = null;
            if( string.IsNullOrEmpty(fileName) == false && File.Exists(fileName)==true )
            {
                xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
            }

            return xmlDoc;
        }

        /// <summary>
        /// The argument is not used; the only effect is a forced garbage collection.
        /// </summary>
        public static void CloseXMLDocument(XmlDocument xmlDoc)
        {
            GC.Collect();
        }

        static public void SetSessionIDFileName(int id)
        {
           m_SessionName = "Session_" + id.ToString();
        }

        /// <summary>
        /// Formats without storing anything, e.g. 3 gives "Session_3"; SetSessionIDFileName builds
        /// the same text and keeps it.
        /// </summary>
        static public string GetSessionName(int id)
        {
           return "Session_" + id.ToString();
        }

        static public string GetSessionName()
        {
            return m_SessionName;
        }
        
        public static string GetSessionDirNameWithPath(string sessName)
        {
            // Only an unset variable falls back to the default; a variable set to an empty string
            // is used as is, giving a path that starts with a backslash.
            string appName = Environment.GetEnvironmentVariable("PRIRALOR_SETTINGS_DIR") ?? "C:\\PriraLor Settings";
            return appName + "\\" + sessName;
        }

        public static string GetSessionDirNameWithPath()
        {
            string appName = Environment.GetEnvironmentVariable("PRIRALOR_SETTINGS_DIR") ?? "C:\\PriraLor Settings";
            return appName + "\\" + m_SessionName;
        }

        /// <summary>
        /// Only type 0 is handled; any other type, or a missing Settings.xml, returns false without
        /// reading. The finally closes the reader even when parsing throws, and the exception still
        /// propagates.
        /// </summary>
        public static bool ReadStrFromConfiguration(int type, ref string[] paramData, string[] paramName, int numParams)
        {
            XmlTextReader rdrxml = null;
            string fileName;
            bool retVal = false;

            try
            {
                if (type == 0)
                {
                    fileName = GetSessionDirNameWithPath() + "\\" + "Settings.xml";

                    if (File.Exists(fileName))
                    {
                        rdrxml = new XmlTextReader(fileName);
                        rdrxml.XmlResolver = null;
                        retVal = ReadValueFromSetting(rdrxml, ref paramData, paramName, numParams);
                    }
                }
            }
            finally
            {
                if (rdrxml != null)
                    rdrxml.Close();
            }

            return retVal;

        }
 
        /// <summary>
        /// Expects Key elements in paramName order: each Key's text is compared only with
        /// paramName[j], the next name still wanted, and the following Value's text goes into
        /// paramData[j] before j moves on. A non-matching Key is skipped with its Value. E.g. names
        /// {"A","B"} against A/1, C/9, B/2 gives {"1","2"} and true; with B before A only "1" is
        /// found and false returned. numb larger than paramName.Length throws once j passes the
        /// end.
        /// </summary>
        public static bool ReadValueFromSetting(XmlTextReader rdrxml, ref string[] paramData,  
                                                string[] paramName, int numb)
        {
            int j;
            bool bVal, bSkip, bInValue;
            bool bRet = false;
            int index;

            bSkip = false;
            bInValue = false;            
            index = 0;
            bVal = false;            
            j = 0;
            while (rdrxml.Read())
            {
                switch (rdrxml.NodeType)
                {
                    case XmlNodeType.Element:
                        if (rdrxml.Name == "Key")
                        {
                            bSkip = true;
                            bVal = false;
                        }
                        else if (rdrxml.Name == "Value" && bVal)
                        {
                            bInValue = true;
                        }
                        break;

                    case XmlNodeType.Text:
                        if (bSkip)  // Get the value of Key
                        {
                            bSkip = false;

                            if (rdrxml.Value == (paramName[j]))
                            {
                                bVal = true;
                                index = j;
                            }
                        }
                        else if (bInValue)  // Get the value of Value
                        {                            
                            paramData[index] = rdrxml.Value;

                            bVal = false;
                            bInValue = false;
                            j = j + 1;
                        }
                        break;
                }

                // Stops reading as soon as the last wanted value is stored.
                if (j >= numb)
                {
                    bRet = true;
                    break;
                }
            }

            if (j >= numb)
                bRet = true;

            return bRet;
        }



        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// The seven files of a session, as GetConfigFileNameWithPath names them.
    /// </summary>
    public enum XMLFileType
    {
        Settings = 0,
        Window_States,
        TL1_History,
        Cst_Msg_Filter,
        User_Cmd,
        MTKConfig,
        SigGen
    }
}
