using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace PriraLor
{
    /// <summary>
    /// One session: its number and its registry flag, 1 while the session is in use.
    /// </summary>
    public class SessionInfo
    {
        public int sessIDNum;
        public int inUse;
    }

    /// <summary>
    /// The list of sessions that the registry's Settings key holds as Session_&lt;id&gt; values.
    /// </summary>
    public class SessionControl
    {
        public List<SessionInfo> m_SessInfoList;

        public SessionControl()
        {
            m_SessInfoList = new List<SessionInfo>();
            PopulateSessList();
        }

        /// <summary>
        /// Rebuilds the list from the registry, in the order of the session numbers.
        /// </summary>
        public void PopulateSessList()
        {
            m_SessInfoList.Clear();
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegiControl.RegAppKey + "Settings");
            if (key == null)
                return;
            foreach (string name in key.GetValueNames())
            {
                int id;
                if (name.StartsWith("Session_") && int.TryParse(name.Substring(8), out id))
                {
                    SessionInfo info = new SessionInfo();
                    info.sessIDNum = id;
                    info.inUse = (Convert.ToString(key.GetValue(name)) == "1") ? 1 : 0;
                    m_SessInfoList.Add(info);
                }
            }
            key.Close();
            m_SessInfoList.Sort(new Comparison<SessionInfo>(CompareSessIDs));
        }

        private static int CompareSessIDs(SessionInfo a, SessionInfo b)
        {
            return a.sessIDNum.CompareTo(b.sessIDNum);
        }
    }
}
