/*
 * Carries calls that arrive with raw character or byte pointers over to the WinForms form. Each
 * Output method copies the native data into a managed string or array. It then raises a form event
 * through Invoke, which blocks until the form's thread has run the handler, or through
 * BeginInvoke, which does not wait. Binary blocks also go straight to the serial port through the
 * DataSrc. One block pattern starts a sequence that switches the download protocol, reconnects the
 * port at the configured baud and queries status. Exceptions are shown in a message box and not
 * passed to the caller.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PriraLor
{
    public class DllIOHandler : IDisposable
    {
        /// <summary>
        /// The debug, binary and status paths cast this to MainForm to reach its events, so it must
        /// be a MainForm for them to work.
        /// </summary>
        private Form theForm;
        private DataSrc theData;

        public delegate void DllOutputAsciiEventHandler(object sender, StringTypeEventArgs arg);
        /// <summary>
        /// Raised on the form's thread through Invoke, so handlers may use controls directly.
        /// </summary>
        public event DllOutputAsciiEventHandler DllOutputAsciiEvent;

        public delegate void DllOutputBinEventHandler(object sender, ByteTypeEventArgs arg);
        public event DllOutputBinEventHandler DllOutputBinEvent;

        /// <summary>
        /// Waits until the form has written the command to the port, so commands leave in the
        /// order the module sends them.
        /// </summary>
        public unsafe void OutputAsciiForDll(sbyte* data)
        {
            // The string constructor copies bytes up to the first zero byte, so the native text
            // must be zero-terminated.
            string str = new string(data);
            try
            {
                // With no subscriber the text is dropped without notice.
                if (DllOutputAsciiEvent != null)
                {
                    theForm.Invoke(DllOutputAsciiEvent, new object[] { this, new StringTypeEventArgs(str, str.Length) });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("OutputAsciiForDll Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        public unsafe void OutputDbgForDll(sbyte* data)
        {
            string str = new string(data);
            try
            {
                // Passes only the event args, with no sender, to MainForm's debug handler.
                theForm.Invoke(((MainForm)theForm).DllOutputDbgEvent, new object[] { new StringTypeEventArgs(str, str.Length) });
            }
            catch (Exception ex)
            {
                MessageBox.Show("OutputDbgForDll Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        public unsafe void OutputBinForDll(byte* data, int size)
        {
            byte[] bytes = new byte[size];
            // Copies exactly size bytes into a managed array. Offsets 4 and 5 are read below, so a
            // block shorter than six bytes ends in the catch.
            Marshal.Copy(new IntPtr(data), bytes, 0, size);
            try
            {
                if (theData != null)
                {
                    // The block goes to the port before the progress step and the pattern check.
                    theData.WriteSerialPortBin(bytes, size);
                }

                // BeginInvoke queues the progress-bar step without waiting, so this thread carries
                // on at once.
                theForm.BeginInvoke(((MainForm)theForm).EpoProgBrStepEvent, null);

                // Only a block with 0xFD at offset 4 and 0x00 at offset 5 starts the protocol
                // switch and reconnect sequence. Other blocks only step the progress bar.
                if ((bytes[4] == 0xFD) && (bytes[5] == 0x00))
                {
                    IntTypeEventArgs e = new IntTypeEventArgs(2, 0);
                    // Invoke blocks until the form has handled the protocol change, so that change
                    // is done before the reconnect below.
                    theForm.Invoke(((MainForm)theForm).SetFileDLProtoEvent, new object[] { e });

                    Module1.Sleep(1000);
                    // The reconnect resets the parser that the form's timers read, so it runs on
                    // the form's thread too.
                    if ((bool)theForm.Invoke(new Func<bool>(ReConnectPortNewBaud)))
                    {
                        Module1.Sleep(200);
                        theForm.Invoke(((MainForm)theForm).ClearEpoStatusDispEvent, null);
                        Module1.Sleep(200);
                        // Reached only when the reconnect returned true; after a failed reconnect
                        // the status display is left as it was.
                        QueryEPOStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("OutputBinForDll Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        /// <summary>
        /// Sends the baud-change command for DataSrc.InitBaud at the current rate, pauses, and then
        /// reopens the port at that rate. Returns true only when the reopen succeeds, and false
        /// with no DataSrc or on any exception.
        /// </summary>
        public bool ReConnectPortNewBaud()
        {
            string message = null;
            bool retval = false;

            try
            {
                if (theData != null)
                {
                    // InitBaud is converted to an index for the command lookup, while the
                    // reconnect below is given InitBaud itself.
                    uint baudIndex = Convert.ToUInt32(theData.InitBaud);
                    message = theData.GetMTKBaudString(baudIndex);
                    // With no command string the port is still reopened.
                    if (message != null)
                    {
                        theData.WriteSerialPortText(message, false);
                    }

                    Module1.Sleep(100);
                    if (theData.ReConnectPortNewBaud(theData.InitBaud))
                    {
                        retval = true;
                    }
                }
            }
            catch (Exception ex) 
            {
                MessageBox.Show("ReConnectPortNewBaud Error: \r\n" + GetType().FullName + " " + ex.Message);
            }

            return retval;
        }

        public void QueryEPOStatus()
        {
            try
            {
                // Shows an information box and stops when the port is closed, so the query event
                // is never raised on a closed port.
                if (theData.IsSerialPortOpen() == false)
                {
                    MessageBox.Show("COM port is not open.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Invoke runs the query on the form's thread and waits for it.
                theForm.Invoke(((MainForm)theForm).QueryEPOStatusEvent, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("QueryEPOStatus Error: \r\n" + GetType().FullName + " " + ex.Message);
            }
        }

        public DllIOHandler(Form form, DataSrc src)
        {
            theForm = form;
            theData = src;
        }

        /// <summary>
        /// Releases nothing: the form and DataSrc are only referenced, not owned, so they are not
        /// disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
