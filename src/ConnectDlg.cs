using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    /// <summary>
    /// The Setup > Comm Port dialog. DataSrc keeps one instance and shows it again, so closing
    /// it only hides it. The port, baud rate and module start from the last ones connected.
    /// </summary>
    public class ConnectDlg : Form
    {
        private DataSrc theData;
        private ComboBox cbCOMPort;
        private ComboBox cbBaudRate;
        private TextBox tbModuleType;
        private Button btnChangeProd;
        private Button btnConnect;
        private Button btnCancel;

        public ConnectDlg(DataSrc data)
        {
            theData = data;
            Text = "Connect to Receiver";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(330, 150);

            cbCOMPort = new ComboBox();
            cbCOMPort.SetBounds(120, 12, 150, 24);
            cbBaudRate = new ComboBox();
            cbBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbBaudRate.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200", "230400" });
            cbBaudRate.SetBounds(120, 42, 150, 24);
            tbModuleType = new TextBox();
            tbModuleType.ReadOnly = true;
            tbModuleType.SetBounds(120, 72, 150, 24);
            btnChangeProd = new Button();
            btnChangeProd.Text = "...";
            btnChangeProd.SetBounds(276, 71, 40, 24);
            btnChangeProd.Click += new EventHandler(btnChangeProd_Click);
            btnConnect = new Button();
            btnConnect.Text = "Connect";
            btnConnect.SetBounds(120, 112, 90, 26);
            btnConnect.Click += new EventHandler(btnConnect_Click);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(226, 112, 90, 26);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            AcceptButton = btnConnect;
            CancelButton = btnCancel;

            Controls.Add(NewLabel("COM port", 15));
            Controls.Add(NewLabel("Baud rate", 45));
            Controls.Add(NewLabel("Jalvemex Module", 75));
            Controls.AddRange(new Control[] { cbCOMPort, cbBaudRate, tbModuleType, btnChangeProd, btnConnect, btnCancel });
            FormClosing += new FormClosingEventHandler(ConnectDlg_FormClosing);

            string fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
            XmlDocument doc = SettingConfig.GetXMLDocument(fileName);
            string lastBaud = "9600";
            if (doc != null)
            {
                doc.Load(fileName);
                cbCOMPort.Text = XMLConfig.ReadFromConfigFile(doc, "Last Comm Port", "");
                lastBaud = XMLConfig.ReadFromConfigFile(doc, "Last Baud", lastBaud);
                tbModuleType.Text = XMLConfig.ReadFromConfigFile(doc, "Last JalvemexModule", "NON-SPECIFIC");
                SettingConfig.CloseXMLDocument(doc);
            }
            int n = cbBaudRate.FindStringExact(lastBaud);
            cbBaudRate.SelectedIndex = (n < 0) ? 1 : n;
            LoadComPortList();
        }

        private static Label NewLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, y, 105, 20);
            return label;
        }

        /// <summary>
        /// Lists the ports the system has now. The port shown stays when it is still there;
        /// otherwise the first port is shown. A name can also be typed.
        /// </summary>
        public void LoadComPortList()
        {
            string current = cbCOMPort.Text;
            string[] ports = SerialPort.GetPortNames();
            Array.Sort(ports);
            cbCOMPort.Items.Clear();
            cbCOMPort.Items.AddRange(ports);
            if (Array.IndexOf(ports, current) < 0 && ports.Length > 0)
                cbCOMPort.SelectedIndex = 0;
            else
                cbCOMPort.Text = current;
        }

        public void SetNewProductSel(string product)
        {
            // An empty selection leaves the current module type unchanged.
            if (product != "")
                tbModuleType.Text = product;
        }

        private void btnChangeProd_Click(object sender, EventArgs e)
        {
            theData.SelProduct();
        }

        /// <summary>
        /// Opens the port as 8 data bits, no parity, one stop bit. On success the choice is saved
        /// as the last one connected and the dialog hides; otherwise the user is told and the
        /// dialog stays.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            string port = cbCOMPort.Text.Trim();
            string baud = cbBaudRate.Text;
            string module = tbModuleType.Text;

            theData.SetDataSrcInitBaud(baud);
            if (theData.OpenCommPort(port, baud, module, Parity.None, 8, StopBits.One))
            {
                string fileName = SettingConfig.GetConfigFileNameWithPath(XMLFileType.Settings);
                XmlDocument doc = SettingConfig.GetXMLDocument(fileName);
                if (doc != null)
                {
                    doc.Load(fileName);
                    XMLConfig.WriteToConfigFile(doc, "Last Comm Port", port);
                    XMLConfig.WriteToConfigFile(doc, "Last Baud", baud);
                    XMLConfig.WriteToConfigFile(doc, "Last JalvemexModule", module);
                    doc.Save(fileName);
                    SettingConfig.CloseXMLDocument(doc);
                }
                Hide();
            }
            else
            {
                MessageBox.Show("Unable to open the port \"" + port + "\".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Mono shows a hidden child again where it stood among the others, and neither Activate
        /// nor BringToFront raises it, as it is already first in their order: moving it back and
        /// then to the front does.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value && IsHandleCreated)
            {
                SendToBack();
                BringToFront();
            }
        }

        private void ConnectDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DataSrc shows this instance again, so the user's close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
