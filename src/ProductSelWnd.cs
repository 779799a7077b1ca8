/*
 * Lets the user choose a module, optionally narrowed by chipset, and applies that choice to the
 * connection and the parser. The constructor takes the data source from the owning MainForm and
 * reads a comma-separated cross-reference file. Load fills both combo boxes from the data source,
 * each starting with a NON-SPECIFIC entry, and preselects the module last saved in the settings
 * XML. The module combo, the chipset combo and the module list keep each other in step through
 * their change handlers, which act only after Load sets m_WndOpen. Confirming applies the module,
 * may save it, raises ProductSelOKEvent and closes, and every close raises ProductSelClosingEvent.
 */
namespace PriraLor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;

    public class ProductSelWnd : Form
    {
        /// <summary>
        /// Backing delegates for the two public events; the add and remove accessors below combine
        /// into and remove from these fields.
        /// </summary>
        private ProductSelWnd.ProductSelClosingEventHandler productSelClosingHandler;
        private ProductSelWnd.ProductSelOKEventHandler productSelOKHandler;
        private Form theForm;
        /// <summary>
        /// Decides what a confirmed choice does: 1 enables saving to the settings file, and any
        /// value above 0 raises ProductSelOKEvent.
        /// </summary>
        private int m_CallerId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbChipsetType;
        private System.Windows.Forms.ComboBox comboBox1;
        /// <summary>
        /// Taken from the owning MainForm in the constructor; it supplies the module and chipset
        /// lists and the module-to-chipset mappings.
        /// </summary>
        private DataSrc theData;
        private System.Windows.Forms.ListBox lbChipsetModList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Stays false until Load finishes, so the selection changes that Load makes itself do not
        /// start the cross-updating change handlers.
        /// </summary>
        private bool m_WndOpen;
        private System.Windows.Forms.ComboBox cbModuleType;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lbModuleType;
        private string m_ModuleType;
        /// <summary>
        /// Module read from the settings at Load, and then the last confirmed module;
        /// RunProdSelectionOK compares against it to decide whether to save.
        /// </summary>
        private string m_InitialModule;
        public bool StatusOK;
        /// <summary>
        /// Filled in parallel by the constructor: entry i of prodChsInfoList and entry i of
        /// prodChsNameList come from the same line of the file.
        /// </summary>
        private List<prodChsInfo> prodChsInfoList;
        private List<string> prodChsNameList;
        private string[] chipSetTypes;
        private Container components;

        public event ProductSelClosingEventHandler ProductSelClosingEvent
        {
            // Synchronized accessors lock on this instance, so concurrent subscribes and
            // unsubscribes do not lose updates to the combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.productSelClosingHandler = (ProductSelClosingEventHandler) Delegate.Combine(this.productSelClosingHandler, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.productSelClosingHandler = (ProductSelClosingEventHandler) Delegate.Remove(this.productSelClosingHandler, value);
            }
        }

        public event ProductSelOKEventHandler ProductSelOKEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.productSelOKHandler = (ProductSelOKEventHandler) Delegate.Combine(this.productSelOKHandler, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.productSelOKHandler = (ProductSelOKEventHandler) Delegate.Remove(this.productSelOKHandler, value);
            }
        }

        protected void raise_ProductSelClosingEvent(object value0, FormClosingEventArgs value1)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // value, even if a handler is removed in between.
            ProductSelClosingEventHandler handler = this.productSelClosingHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Raised by RunProdSelectionOK only when the caller id is above 0, and before the form
        /// closes.
        /// </summary>
        protected void raise_ProductSelOKEvent(object value0, DialogBoxEventArgs value1)
        {
            ProductSelOKEventHandler handler = this.productSelOKHandler;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// Index 0 of each combo is NON-SPECIFIC; the change handlers treat index 0 as "clear the
        /// filter", so the data-source entries must be added after it.
        /// </summary>
        private void InitChipsetList()
        {
            cbModuleType.Items.Clear();
            cbModuleType.Items.Add("NON-SPECIFIC");
            cbChipsetType.Items.Clear();
            cbChipsetType.Items.Add("NON-SPECIFIC");
            string[] theModules = theData.GetModuleList();
            cbModuleType.Items.AddRange(theModules);
            cbModuleType.SelectedIndex = 0;
            string[] theChipsets = theData.GetChipsetList();
            cbChipsetType.Items.AddRange(theChipsets);
            cbChipsetType.SelectedIndex = 0;
        }

        private void SetProdInConn(string sModule)
        {
            theData.SetProductInConn(sModule);
        }

        /// <summary>
        /// Sets the chipset vendor on the parser that DataSrc holds statically, so this affects
        /// every user of that parser, not only this window.
        /// </summary>
        private void SetProdInParser(string sModule)
        {
            MODULE_SEL_TYPE theMod = theData.GetChipsetVendor(sModule);
            DataSrc.m_NMEAParser32.SetChipsetVendorInParser(theMod);
        }

        /// <summary>
        /// Looks up the chipset of the module and selects it in cbChipsetType by prefix match. If
        /// that index changes while the window is open, the chipset handler runs first. The call
        /// that follows then refills the list and selects mod. If the lookup gives null, or the
        /// data source has no module list for it, the chipset combo falls back to NON-SPECIFIC.
        /// </summary>
        private void SetChipSetAndModuleType(string mod)
        {
            string theName = theData.GetChsNamePerModType(mod);


            if (string.IsNullOrEmpty(theName) != true)
            {
		        // do the selection here
                int theIndex = cbChipsetType.FindString(theName);
                if (theIndex >= 0)
                {
                    cbChipsetType.SelectedIndex = theIndex;
                }
            }

            if (!this.UpdateModuleListOfChipset(mod, theName))
            {
                cbChipsetType.SelectedIndex = 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool UpdateModuleListOfChipset(string mod, string chs)
        {
            bool theAnsw = false;
            if (chs != null)
            {

                List<string> theMods = theData.GetModulesPerChipset(chs);
            if (theMods != null)
            {
                string[] theModArr = new string[theMods.Count];
                int ind = 0;
                if (0 < theMods.Count)
                {
                    do
                    {
                        theModArr[ind] = theMods.ToArray()[ind];
                        ind++;
                    }
                    while (ind < theMods.Count);
                }

                this.lbChipsetModList.Items.Clear();
                // BeginUpdate and EndUpdate hold back repainting while the items are added one by
                // one.
                this.lbChipsetModList.BeginUpdate();
                int idx = 0;
                if (0 < theMods.Count)
                {
                    do
                    {
                        string item = theModArr[idx];
                        this.lbChipsetModList.Items.Add(item);
                        idx++;
                    }
                    while (idx < theMods.Count);
                }
                this.lbChipsetModList.EndUpdate();
                // An empty chipset leaves nothing selected; otherwise mod is matched by prefix, so
                // mod "" is passed when the caller wants no particular module.
                if (chs == "")
                {
                    lbChipsetModList.SelectedIndex = -1;
                }
                else
                {
                    int tmpInt = lbChipsetModList.FindString(mod);
                    if (tmpInt >= 0)
                    {

                        lbChipsetModList.SelectedIndex = tmpInt;
                    }
                    else
                    {
                        lbChipsetModList.SelectedIndex = -1;
                    }
                }

                theAnsw = true;
            }

            }
            return theAnsw;
        }

        private void ModSelUpdateChipSel(string mod)
        {
            if (string.IsNullOrEmpty(mod) != true)
            {
                SetChipSetAndModuleType(mod);
            }
        }

        private string GetPrimaryModuleName(string mod)
        {
            string sMod = theData.GetPrimaryModuleName(mod);
            return sMod;
        }

        /// <summary>
        /// If anything before constructed is set throws, such as a form that is not a MainForm, the
        /// finally block disposes the half-built form before the exception leaves.
        /// </summary>
        public ProductSelWnd(int callerId, Form form)
        {
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                this.theForm = form;
                this.m_CallerId = callerId;
                this.theData = ((MainForm) form).dataSrc;
                this.m_WndOpen = false;
                this.prodChsInfoList = new List<prodChsInfo>();
                this.prodChsNameList = new List<string>();
                string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ProductsDef.txt");
                if (File.Exists(path))
                {
                    string[] parts;
                    // Each line needs exactly three non-empty comma-separated fields, for example
                    // "A,B,C". Lines with two or four fields, or with an empty field, are skipped
                    // without notice.
                    StreamReader reader = new StreamReader(path);
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        char[] separator = new char[] { ',' };
                        parts = line.Split(separator);
                        if (parts.Length == 3 && !string.IsNullOrEmpty(parts[0]) && !string.IsNullOrEmpty(parts[1]) && !string.IsNullOrEmpty(parts[2]))
                        {
                            prodChsInfo item = new prodChsInfo();
                            item.prodType = parts[0];
                            item.chsType = parts[1];
                            this.prodChsNameList.Add(parts[2].Trim());
                            this.prodChsInfoList.Add(item);
                        }
                    }
                    reader.Close();

                    constructed = true;
                    
                }
                else
                {
                    // A missing file is not fatal: the lists stay empty and construction is still
                    // treated as complete.
                    MessageBox.Show("Product crosss reference file is missing", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates and places the controls, and wires the change, click, double-click, Load and
        /// FormClosing handlers that the rest of the class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbModuleType = new System.Windows.Forms.ComboBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbModuleType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbChipsetType = new System.Windows.Forms.ComboBox();
            this.lbChipsetModList = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbModuleType
            // 
            this.cbModuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModuleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbModuleType.FormattingEnabled = true;
            this.cbModuleType.Location = new System.Drawing.Point(23, 34);
            this.cbModuleType.Name = "cbModuleType";
            this.cbModuleType.Size = new System.Drawing.Size(113, 23);
            this.cbModuleType.TabIndex = 0;
            this.cbModuleType.SelectedIndexChanged += new System.EventHandler(this.cbModuleType_SelectedIndexChanged);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(196, 147);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(63, 28);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);

            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(39, 147);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(63, 28);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);

            // 
            // lbModuleType
            // 
            this.lbModuleType.AutoSize = true;
            this.lbModuleType.Location = new System.Drawing.Point(156, 61);
            this.lbModuleType.Name = "lbModuleType";
            this.lbModuleType.Size = new System.Drawing.Size(73, 13);
            this.lbModuleType.TabIndex = 3;
            this.lbModuleType.Text = "Jalvemex Modules:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(156, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Chipset:";
            // 
            // cbChipsetType
            // 
            this.cbChipsetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChipsetType.FormattingEnabled = true;
            this.cbChipsetType.Location = new System.Drawing.Point(156, 35);
            this.cbChipsetType.Name = "cbChipsetType";
            this.cbChipsetType.Size = new System.Drawing.Size(124, 21);
            this.cbChipsetType.TabIndex = 5;
            this.cbChipsetType.SelectedIndexChanged += new System.EventHandler(this.cbChipsetType_SelectedIndexChanged);
            // 
            // lbChipsetModList
            // 
            this.lbChipsetModList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbChipsetModList.FormattingEnabled = true;
            this.lbChipsetModList.ItemHeight = 15;
            this.lbChipsetModList.Location = new System.Drawing.Point(156, 77);
            this.lbChipsetModList.Name = "lbChipsetModList";
            this.lbChipsetModList.Size = new System.Drawing.Size(124, 64);
            this.lbChipsetModList.TabIndex = 6;
            this.lbChipsetModList.SelectedIndexChanged += new System.EventHandler(this.lbChipsetModList_SelectedIndexChanged);
            this.lbChipsetModList.DoubleClick += new System.EventHandler(this.lbChipsetModList_DoubleClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Module Select:";
            //
            // ProductSelWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 188);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbChipsetModList);
            this.Controls.Add(this.cbChipsetType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbModuleType);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbModuleType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductSelWnd";
            this.Text = "Product Selection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProductSelWnd_FormClosing);
            this.Load += new System.EventHandler(this.ProductSelWnd_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       
        /// <summary>
        /// Nothing is filled when theData is null, but m_WndOpen is still set, so the handlers can
        /// later run against empty combos.
        /// </summary>
        private void ProductSelWnd_Load(object sender, EventArgs e)
        {
            XmlDocument doc = null;
            string jalvemexMod = null;
            if (this.theData != null)
            {
                this.InitChipsetList();

                string fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                doc = SettingConfig.GetXMLDocument(fileName);

                if (doc != null)
                {
                    doc.Load(fileName);
                    // Defaults to "" when the key is absent; SetModuleType then finds no exact
                    // match and selects NON-SPECIFIC.
                    jalvemexMod = XMLConfig.ReadFromConfigFile(doc, "Last JalvemexModule", "");
                    SettingConfig.CloseXMLDocument(doc);
                }
                this.m_InitialModule = jalvemexMod;

                if (this.SetModuleType(jalvemexMod))
                {
                    this.SetChipSetAndModuleType(this.m_InitialModule);
                }
            }
            m_WndOpen = true;
        }

        /// <summary>
        /// The same FormClosingEventArgs is passed on, so a subscriber that sets Cancel keeps the
        /// window open.
        /// </summary>
        private void ProductSelWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.raise_ProductSelClosingEvent(this, e);
       }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool SetModuleType(string mod)
        {

            // check if the module exisits
            bool theAnsw = false;
            if ((mod != null) && (cbModuleType.Items.Count > 0))
            {

                int ind = cbModuleType.FindStringExact(mod);
                if (ind >= 0)
                {
                    cbModuleType.SelectedIndex = ind;
                }
                else
                {
                    cbModuleType.SelectedIndex = 0;
                }
                theAnsw = true;
            }
            return theAnsw;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            RunProdSelectionOK();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Choosing NON-SPECIFIC empties the list and resets the chipset. That reset fires the
        /// chipset handler, which sets the module index to 0 again; since the index does not
        /// change, no further event fires.
        /// </summary>
        private void cbModuleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_WndOpen)
            {
                if (cbModuleType.Items.Count > 0)
                {
                    if (cbModuleType.SelectedIndex == 0)
                    {
                        lbChipsetModList.Items.Clear();
                        cbChipsetType.SelectedIndex = 0;
                    }
                    else
                    {
                        string mod = cbModuleType.Text;
                        this.ModSelUpdateChipSel(mod);
                    }
                }
            }
        }

        /// <summary>
        /// Refills the list for the chosen chipset with no preferred module. With exactly one
        /// module, that module is selected in cbModuleType; otherwise both controls are cleared to
        /// no selection, so the user has to choose before OK is accepted.
        /// </summary>
        private void cbChipsetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_WndOpen)
            {
                if (cbChipsetType.Items.Count > 0)
                {
                    if (cbChipsetType.SelectedIndex == 0)
                    {
                        lbChipsetModList.Items.Clear();
                        cbModuleType.SelectedIndex = 0;
                    }
                    else
                    {
                        string chs = cbChipsetType.Text;

                        if (!this.UpdateModuleListOfChipset("", chs))
                        {
                            cbChipsetType.SelectedIndex = 0;
                        }
                        else
                        {
                            if (lbChipsetModList.Items.Count == 1)
                            {
                                int ind = lbChipsetModList.SelectedIndices[0];
                                string modname = (string)lbChipsetModList.Items[ind];
                                int mod = cbModuleType.FindString(modname);

                                if (mod >= 0)
                                {
                                    cbModuleType.SelectedIndex = mod;
                                }
                            }
                            else
                            {
                                cbModuleType.SelectedIndex = -1;
                                lbChipsetModList.SelectedIndex = -1;
                            }
                        }
                    }
                }
            }
        }

        private void lbChipsetModList_SelectedIndexChanged(object sender, EventArgs e)
        {
                       
            // Keeps cbModuleType in step when the list selection changes, whether the user or the
            // code changes it.
            RunChipModuleSelection();
        }

        /// <summary>
        /// A double-click both syncs the module combo and confirms, just like pressing OK.
        /// </summary>
        private void lbChipsetModList_DoubleClick(object sender, EventArgs e)
        {
            RunChipModuleSelection();
            RunProdSelectionOK();
        }

        
        /// <summary>
        /// Matches the selected list entry against cbModuleType by prefix and selects the first
        /// hit; with no hit the module combo is left unchanged.
        /// </summary>
        private void RunChipModuleSelection()
        {
            if (m_WndOpen)
            {
                if (this.lbChipsetModList.SelectedIndices.Count > 0)
                {
                    int index = this.lbChipsetModList.SelectedIndices[0];
                    string s = (string)lbChipsetModList.Items[index];
                    int modIndex = cbModuleType.FindString(s);
                    if (modIndex >= 0)
                    {
                        cbModuleType.SelectedIndex = modIndex;
                    }
                }
            }

        }
        /// <summary>
        /// With no module selected, an error is shown and the window stays open. NON-SPECIFIC, at
        /// index 0, counts as a valid choice.
        /// </summary>
        private void RunProdSelectionOK()
        {
            if (cbModuleType.SelectedIndex < 0)
            {
                MessageBox.Show("The \"Module select\" cann't be empty.\nMake a selection from the Jalvemex module dropdown list", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (cbModuleType.SelectedIndex >= 0)
                {
                    m_ModuleType = cbModuleType.SelectedItem.ToString();

                    // Only caller id 1 persists the choice, and only when it differs from the
                    // module loaded or last confirmed. "Last JalvemexModule" is always written,
                    // and "JalvemexModule" is written only if the user agrees to update the
                    // session.
                    if (this.m_CallerId == 1 && m_InitialModule != m_ModuleType)
                    {
                        bool updateSession = false;
                        int sessionId = RegiControl.m_SessionID;
                        // The answer only controls whether "JalvemexModule" is written as well;
                        // "Last JalvemexModule" is saved either way.
                        if (MessageBox.Show("You are running Session = " + sessionId.ToString() + ".\n\n" + "You have changed the Module type from the saved value for the Session.\n\nDo you want to update the Session setup?", "Product Selection", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            updateSession = true;
                        }

                        XmlDocument doc = null;

                        string fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);

                        // open the ini file 
                        doc = SettingConfig.GetXMLDocument(fileName);

                        if (doc != null)
                        {

                            // write to the ini file ,  
                            doc.Load(fileName);// provide filename and the module name and flag

                            XMLConfig.WriteToConfigFile(doc, "Last JalvemexModule", this.m_ModuleType);
                            if (updateSession)
                            {
                                XMLConfig.WriteToConfigFile(doc, "JalvemexModule", this.m_ModuleType);
                            }

                            doc.Save(fileName);

                            SettingConfig.CloseXMLDocument(doc);
                        }
                    }

                    // Updated even when nothing is saved, so it always holds the module that was
                    // last confirmed.
                    m_InitialModule = m_ModuleType;

                    // The connection and the parser are set before the OK event, so subscribers
                    // see the new module already applied.
                    SetProdInConn(m_ModuleType);

                    this.SetProdInParser(m_ModuleType);


                    int callerId = this.m_CallerId;
                    if (callerId > 0)
                    {
                        DialogBoxEventArgs args = new DialogBoxEventArgs(this.m_ModuleType, callerId);
                        this.raise_ProductSelOKEvent(this, args);
                    }
                }

                // Close raises FormClosing, so ProductSelClosingEvent follows ProductSelOKEvent;
                // Cancel only closes, so no module is applied and no OK event is raised.
                this.Close();
            }

        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // base.Dispose(true) is in finally, so the form's own resources are released
                    // even if disposing the container throws.
                    Container container = this.components;
                    if (container != null)
                    {
                        container.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
               
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Receives the form's own closing arguments, so a subscriber can read the close reason or
        /// cancel the close.
        /// </summary>
        public delegate void ProductSelClosingEventHandler(object sender, FormClosingEventArgs e);

        /// <summary>
        /// DialogBoxEventArgs carries the chosen module name and the caller id given to the
        /// constructor.
        /// </summary>
        public delegate void ProductSelOKEventHandler(object sender, DialogBoxEventArgs e);
    }
}
