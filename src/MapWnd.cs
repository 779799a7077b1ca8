/*
 * Shows a position on a map inside a form that hosts a WebBrowser control. LaunchWebBrowsThread
 * stops any earlier background thread, starts a new one and shows the form. The new thread builds
 * a map query from the position string and posts the navigation back to the UI thread. Closing
 * forwards the event to MapWndClosingEvent subscribers. Dispose stops the thread before releasing
 * the browser. At construction, window placement is linked to the settings path.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.ComponentModel;

namespace PriraLor
{
    public class MapWnd : System.Windows.Forms.Form
    {
        private System.Windows.Forms.WebBrowser wBrowsMap;
        private System.ComponentModel.Container components;

        private Thread m_WebBrowserThrd;
        private WindowPlacement m_RestoreWindow;

        public bool m_MapInitialized;

        public delegate void MapWndClosingEvHandler(object sender, FormClosingEventArgs e);
        public event MapWndClosingEvHandler MapWndClosingEvent;


        public MapWnd()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Registers this form with WindowPlacement under the name "MapWnd", together with the
            // settings path.
            this.m_RestoreWindow = new WindowPlacement();
            this.m_RestoreWindow.ParentName = "MapWnd";
            this.m_RestoreWindow.Parent = this;
            this.m_RestoreWindow.SettingPath = RegiControl.GetSettingFullPath();

            m_MapInitialized = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The thread is stopped before the browser is disposed, because the thread posts
                // work to that browser.
                KillNavMapThread();

                if (wBrowsMap != null)
                {
                    wBrowsMap.Dispose();
                    wBrowsMap = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MapWnd));
            this.wBrowsMap = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            
            this.wBrowsMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wBrowsMap.Location = new Point(0, 0);
            this.wBrowsMap.MinimumSize = new Size(20, 20);
            this.wBrowsMap.Name = "wBrowsMap";
            this.wBrowsMap.Size = new Size(636, 481);
            this.wBrowsMap.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(636, 481);
            this.Controls.Add(this.wBrowsMap);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MapWnd";
            this.Text = "Google Map";
            this.Load += new System.EventHandler(this.MapWnd_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapWnd_FormClosing);
            this.ResumeLayout(false);
        }



        private void MapWnd_Load(object sender, EventArgs e)
        {  
        }
        /// <summary>
        /// A live thread is aborted and then joined, so this method waits until the thread has
        /// ended. The field is cleared whether or not the thread was still running.
        /// </summary>
        private void KillNavMapThread()
        {
            if (m_WebBrowserThrd != null)
            {
                if (m_WebBrowserThrd.IsAlive)
                {
                    m_WebBrowserThrd.Abort();
                    m_WebBrowserThrd.Join();
                }
                m_WebBrowserThrd = null;
            }
        }

        /// <summary>
        /// posLLA is appended to the query unchanged, so it must already be in the form the map
        /// service accepts. A second call replaces the previous thread instead of running two at
        /// once.
        /// </summary>
        public void LaunchWebBrowsThread(string posLLA)
        {
            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(this.NavigateMapThread);

            KillNavMapThread();

            m_WebBrowserThrd = new Thread(threadStart);
            m_WebBrowserThrd.IsBackground = true; 

            m_WebBrowserThrd.Start(posLLA);

            Show();
        }

        public void NavigateMapThread(Object obj)
        {
            string posLLA = (string)obj;

            string browMapURL = "http://maps.google.com/maps?q=" + posLLA;
            // The browser control belongs to the UI thread, so the navigation is handed to it.
            wBrowsMap.BeginInvoke(new Action<string>(wBrowsMap.Navigate), browMapURL); 
        }

        /// <summary>
        /// The closing arguments are passed on unchanged, so a subscriber that sets e.Cancel keeps
        /// the window open.
        /// </summary>
        private void MapWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MapWndClosingEvent != null)
                MapWndClosingEvent(this, e);
        }


    }
}
