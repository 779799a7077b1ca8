/*
 * Remembers a form's normal-state position and size and its window state, restoring them when the
 * form loads and saving them when it closes. They go to HKCU under SettingPath or to the session's
 * WindowStates.xml, depending on SettingConfig.UseRegistry, each value named with ParentName as a
 * prefix. Setting Parent hooks the form's Closing, Resize, Move and Load events, so SettingPath,
 * ParentName and AllowSaveMinimized need to be set before the form loads. Resize and Move record
 * bounds only while the form is in normal state, and Move also records the current state.
 * LoadStateEvent and SaveStateEvent let subscribers store extra values, on the XML path through an
 * HKCU subkey named Dummy.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;




namespace PriraLor
{
    /********************************************************************
        WindowPlacement holds registry settings relating to the placement
        of top level windows.
    ********************************************************************/
    class WindowPlacement : Component
    {
        /********************************************************************
            Registry Entries (prefixed with the parent name):
                WplLeft             REG_DWORD   0x00000000
                WplTop              REG_DWORD   0x00000000
                WplWidth            REG_DWORD   0x00000000
                WplHeight           REG_DWORD   0x00000000
                WindowState         REG_DWORD   0x00000000
        ********************************************************************/

        public WindowPlacement()
        {
        }

        protected void raise_LoadStateEvent(object value0, RegistryKey value1)
        {
          // The delegate is copied first, so a handler removed by another thread between the null
          // test and the call cannot leave it null.
          WindowStateDelegate loadStateEvent = this.m_loadStateEvent;
          if (loadStateEvent != null)
          {
            loadStateEvent(value0, value1);
          }
        }

        public event WindowStateDelegate LoadStateEvent
        {
          // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
          // do not lose a handler.
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add
          {
            m_loadStateEvent = (WindowStateDelegate)Delegate.Combine(m_loadStateEvent, value);
          }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove
          {
            m_loadStateEvent = (WindowStateDelegate)Delegate.Remove(m_loadStateEvent, value);
          }
        }
        private WindowStateDelegate m_loadStateEvent;        
        
        protected void raise_SaveStateEvent(object value0, RegistryKey value1)
        {
          WindowStateDelegate saveStateEvent = this.m_saveStateEvent;
          if (saveStateEvent != null)
          {
            saveStateEvent(value0, value1);
          }
        }
        
        public event WindowStateDelegate SaveStateEvent
        {
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add
          {
            m_saveStateEvent = (WindowStateDelegate)Delegate.Combine(m_saveStateEvent, value);
          }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove
          {
            m_saveStateEvent = (WindowStateDelegate)Delegate.Remove(m_saveStateEvent, value);
          }
        }
        
        private WindowStateDelegate m_saveStateEvent;
        
        private Form m_parent;
        private string m_setPath;
        /// <summary>
        /// Bounds in normal state only; minimized or maximized positions never overwrite them, so a
        /// form closed while maximized saves the size it would restore to.
        /// </summary>
        private int m_normalLeft;
        private int m_normalTop;
        private int m_normalWidth;
        private int m_normalHeight;
        /// <summary>
        /// Starts as Normal (0) and is updated only in OnMove.
        /// </summary>
        private FormWindowState m_windowState;

        /// <summary>
        /// False by default, so a minimized state is saved as Normal.
        /// </summary>
        private bool m_allowSaveMinimized;
        private string m_ParentName;
        
        public delegate void WindowStateDelegate(object sender, RegistryKey key);      
        
     
        /// <summary>
        /// Handlers are added, not replaced, on each assignment, and a null value throws. Width and
        /// height are taken now so a form that is never resized still saves its size, while left
        /// and top stay 0 until the first Move.
        /// </summary>
        public Form Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
                
                m_parent.Closing += new System.ComponentModel.CancelEventHandler(OnClosing);
                m_parent.Resize += new System.EventHandler(OnResize);
                m_parent.Move += new System.EventHandler(OnMove);
                m_parent.Load += new System.EventHandler(OnLoad);

                m_normalWidth = m_parent.Width;
                m_normalHeight = m_parent.Height;
            }
        }


        public string SettingPath
        {
            get
            {
                return m_setPath;
            }
            set
            {
                m_setPath = value;
            }
        }

        /// <summary>
        /// Prefix for every stored value name, e.g. "Main" gives "MainWplLeft"; with a null or
        /// empty prefix, all forms share the same names.
        /// </summary>
        public string ParentName
        {
            set
            {
                m_ParentName = value;
            }
        }


        public bool AllowSaveMinimized
        {
            set
            {
                m_allowSaveMinimized = value;
            }
        }


        public void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (SettingConfig.UseRegistry)
            {
                // CreateSubKey opens the key writable and creates it when absent, so the first
                // close needs no prior setup; m_setPath is relative to HKCU.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(m_setPath);
                key.SetValue(m_ParentName + "WplLeft", m_normalLeft);
                key.SetValue(m_ParentName + "WplTop", m_normalTop);
                key.SetValue(m_ParentName + "WplWidth", m_normalWidth);
                key.SetValue(m_ParentName + "WplHeight", m_normalHeight);

                // Stops a form closed while minimized from reopening minimized, unless that is
                // allowed. The XML path below does the same.
                if (!m_allowSaveMinimized && m_windowState == FormWindowState.Minimized)
                    m_windowState = FormWindowState.Normal;

                // Stored as the enum's integer, e.g. Maximized as 2.
                key.SetValue(m_ParentName + "WindowState", (int)m_windowState);

                // Subscribers add their own values while the key is still open; it is closed right
                // after.
                raise_SaveStateEvent(this, key);        
                key.Close();
            }
            else
            {
                XmlDocument xmlDoc;
                string path;

                // Nothing is saved when WindowStates.xml does not exist, because this path never
                // creates the file.
                path = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States);
                xmlDoc = SettingConfig.GetXMLDocument(path);
                if (xmlDoc != null)
                {
                    xmlDoc.Load(path);
					// Each write updates a matching Parameter or appends a new one in memory; only
					// the Save below persists them.
					XMLConfig.WriteToConfigFile(xmlDoc, m_ParentName + "WplLeft", m_normalLeft.ToString());
                    XMLConfig.WriteToConfigFile(xmlDoc, m_ParentName + "WplTop", m_normalTop.ToString());
                    XMLConfig.WriteToConfigFile(xmlDoc, m_ParentName + "WplWidth", m_normalWidth.ToString());
                    XMLConfig.WriteToConfigFile(xmlDoc, m_ParentName + "WplHeight", m_normalHeight.ToString());

                    if (!m_allowSaveMinimized && m_windowState == FormWindowState.Minimized)
                        m_windowState = FormWindowState.Normal;

                   XMLConfig.WriteToConfigFile(xmlDoc, m_ParentName + "WindowState", ((int)m_windowState).ToString());

                    xmlDoc.Save(path);
                	
                    
                    // Handlers expect a RegistryKey, so the XML path hands them a writable
                    // HKCU\Dummy key, and whatever they write goes there, not into the XML file.
                    RegistryKey key = Registry.CurrentUser.CreateSubKey("Dummy");
                    raise_SaveStateEvent(this, key);
                    key.Close();
               

                    SettingConfig.CloseXMLDocument(xmlDoc);
                }
            }
        }

        public void OnResize(object sender, EventArgs e)
        {
            // Size changes while minimized or maximized are ignored, keeping the last normal size.
            if (m_parent.WindowState == FormWindowState.Normal)
            {
                m_normalWidth = m_parent.Width;
                m_normalHeight = m_parent.Height;
            }
        }

        public void OnMove(object sender, EventArgs e)
        {
            if (m_parent.WindowState == FormWindowState.Normal)
            {
                m_normalLeft = m_parent.Left;
                m_normalTop = m_parent.Top;
            }
            // Recorded on every move, whatever the state, and this is the only place m_windowState
            // changes, so the saved state is the one seen at the last Move.
            m_windowState = m_parent.WindowState;
        }

        public void OnLoad(object sender, EventArgs e)
        {
            XmlDocument xmlDoc;

            if (SettingConfig.UseRegistry)
            {
                // CreateSubKey is used even for reading, so the first load creates an empty key
                // and every value falls back to the form's current bounds and state.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(m_setPath);
                if (key != null)
                {
                    // The int casts require DWORD values; a value stored under these names as a
                    // string throws InvalidCastException.
                    m_parent.Left = (int)key.GetValue(m_ParentName + "WplLeft", m_parent.Left);
                    m_parent.Top = (int)key.GetValue(m_ParentName + "WplTop", m_parent.Top);
                    m_parent.Width = (int)key.GetValue(m_ParentName + "WplWidth", m_parent.Width);
                    m_parent.Height = (int)key.GetValue(m_ParentName + "WplHeight", m_parent.Height);
                    // The state is applied after the bounds, so the saved normal bounds are in
                    // place before a form is maximized or minimized.
                    m_parent.WindowState = (FormWindowState)key.GetValue(m_ParentName + "WindowState", (int)m_parent.WindowState);
                    
                    raise_LoadStateEvent(this, key);
                    key.Close();
                }
            }
            else
            {
                string path;

                path = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Window_States);
                xmlDoc = SettingConfig.GetXMLDocument(path);
                if (xmlDoc != null)
                {
                    xmlDoc.Load(path);
                    RegistryKey key;

                    // The current bounds and state are the defaults, so a missing or blank entry
                    // leaves that part of the form unchanged.
                    string left = XMLConfig.ReadFromConfigFile(xmlDoc, m_ParentName + "WplLeft", m_parent.Left.ToString());
					
                    string top = XMLConfig.ReadFromConfigFile(xmlDoc, m_ParentName + "WplTop", m_parent.Top.ToString());

                    string width = XMLConfig.ReadFromConfigFile(xmlDoc, m_ParentName + "WplWidth", m_parent.Width.ToString());

                    string height = XMLConfig.ReadFromConfigFile(xmlDoc, m_ParentName + "WplHeight", m_parent.Height.ToString());

                    string wndState = XMLConfig.ReadFromConfigFile(xmlDoc, m_ParentName + "WindowState", ((int)m_parent.WindowState).ToString());


                    SettingConfig.CloseXMLDocument(xmlDoc);
                    FormWindowState formState;

                    // Non-numeric text in the file makes Convert.ToInt32 throw FormatException,
                    // and nothing here catches it.
                    formState = (FormWindowState)Convert.ToInt32(wndState);
                    
                    m_parent.Left = Convert.ToInt32(left);
                    m_parent.Top = Convert.ToInt32(top);
                    m_parent.Width = Convert.ToInt32(width);
                    m_parent.Height = Convert.ToInt32(height);
                    m_parent.WindowState = formState;

                    key = Registry.CurrentUser.CreateSubKey("Dummy");
                    raise_LoadStateEvent(this, key);
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Both branches call base.Dispose with the same flag; the handlers added to the parent
        /// stay attached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(disposing);
            }
            else
                base.Dispose(false);
        }
    }
}
