/*
 * Lets the user type user commands into a grid and save them as an XML file. Save asks for a file
 * name and then writes every complete row; Close closes the window, and the closing is passed on
 * through UserCommandsClosingEvent. The window never reads a file back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PriraLor
{
    /// <summary>
    /// Creates a user command file: one row per command, a description and the NMEA command. The
    /// file is the one Commands > User Commands > Load reads (XMLUserCmdsParserLoadMenu): a root
    /// element whose children each hold the description first and the command last.
    /// </summary>
    public class UserCommandsWnd : Form
    {
        public delegate void UserCommandsClosingEvHandler(object sender, FormClosingEventArgs e);
        /// <summary>
        /// Gets the form's own FormClosingEventArgs, so a subscriber can cancel the close.
        /// </summary>
        public event UserCommandsClosingEvHandler UserCommandsClosingEvent;

        private DataGridView dgvUserCmds;
        private Button btnSave;
        private Button btnClose;
        private SaveFileDialog saveUserCmdsDlg;

        public UserCommandsWnd()
        {
            InitializeComponent();
            FormClosing += new FormClosingEventHandler(UserCommandsWnd_FormClosing);
        }

        private void UserCommandsWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (UserCommandsClosingEvent != null)
                UserCommandsClosingEvent(this, e);
        }

        private void InitializeComponent()
        {
            this.dgvUserCmds = new DataGridView();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.saveUserCmdsDlg = new SaveFileDialog();
            // 
            // dgvUserCmds
            // 
            this.dgvUserCmds.Location = new Point(8, 8);
            this.dgvUserCmds.Size = new Size(464, 290);
            this.dgvUserCmds.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvUserCmds.Columns.Add("colDesc", "Description");
            this.dgvUserCmds.Columns.Add("colNmea", "NMEA Command");
            this.dgvUserCmds.Columns[0].Width = 170;
            this.dgvUserCmds.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(296, 306);
            this.btnSave.Size = new Size(80, 26);
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Text = "Save...";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(392, 306);
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // saveUserCmdsDlg
            // 
            this.saveUserCmdsDlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            this.saveUserCmdsDlg.FileName = "UserCommandsFile";
            this.saveUserCmdsDlg.DefaultExt = "xml";
            // 
            // UserCommandsWnd
            // 
            this.ClientSize = new Size(480, 340);
            this.Controls.Add(this.dgvUserCmds);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Text = "User Commands Manager";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog writes nothing.
            if (saveUserCmdsDlg.ShowDialog() == DialogResult.OK)
            {
                SaveUserCmdsFile(saveUserCmdsDlg.FileName);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the rows that have both a description and a command, in grid order.
        /// </summary>
        private void SaveUserCmdsFile(string fileName)
        {
            // Any failure, such as a path that cannot be written, is reported in a message box and
            // not rethrown. In that case the file may not be written.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement("UserCommands");
                doc.AppendChild(root);
                // Rows includes the grid's empty new-row line. Its null cells become empty strings
                // in Convert.ToString, so the row is skipped below.
                foreach (DataGridViewRow row in dgvUserCmds.Rows)
                {
                    string desc = Convert.ToString(row.Cells[0].Value).Trim();
                    string cmd = Convert.ToString(row.Cells[1].Value).Trim();
                    if (desc.Length == 0 || cmd.Length == 0)
                        continue;
                    XmlElement item = doc.CreateElement("Command");
                    // AppendChild returns the new element, so InnerText is set on it. InnerText
                    // escapes characters such as < in the command.
                    item.AppendChild(doc.CreateElement("Description")).InnerText = desc;
                    item.AppendChild(doc.CreateElement("NMEA")).InnerText = cmd;
                    root.AppendChild(item);
                }
                // Save overwrites an existing file of that name.
                doc.Save(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Save User Commands Error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
