using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// Owns the serial port to the receiver. A timer on the UI thread reads what has arrived and
    /// hands it to the parser through DataSrc, and to the raw-data log when one is open.
    /// </summary>
    public class SerialIO : IDisposable
    {
        private DataSrc theData;
        private SerialPort m_Port;
        private Timer TID_SERIAL_READ;

        public SerialIO(DataSrc data)
        {
            theData = data;
        }

        /// <summary>
        /// Returns false when the port cannot be opened; the caller tells the user (ConnectDlg,
        /// SessionSelWnd), so the auto-baud thread and tests are not stopped by a message box.
        /// </summary>
        public bool OpenComPort(string portName, string baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {
                CloseComPort();
                m_Port = new SerialPort(portName, Convert.ToInt32(baudRate), parity, dataBits, stopBits);
                m_Port.Handshake = Handshake.None;
                m_Port.ReadTimeout = 500;
                m_Port.WriteTimeout = 500;
                m_Port.Open();
                return true;
            }
            catch (Exception)
            {
                m_Port = null;
                return false;
            }
        }

        /// <summary>
        /// The timer is made on the form's thread, whose message loop runs it, also when a worker
        /// thread (auto-baud, EPO transfer) reopens the port.
        /// </summary>
        public bool StartSerialTimer()
        {
            if (m_Port == null)
                return false;
            Form form = theData.theForm;
            if (form != null && form.InvokeRequired)
                return (bool)form.Invoke(new Func<bool>(StartSerialTimer));
            if (TID_SERIAL_READ == null)
            {
                TID_SERIAL_READ = new Timer();
                TID_SERIAL_READ.Interval = 50;
                TID_SERIAL_READ.Tick += new EventHandler(OnTimer);
            }
            TID_SERIAL_READ.Start();
            return true;
        }

        private void OnTimer(object sender, EventArgs e)
        {
            try
            {
                if (!IsSerialPortOpen())
                    return;
                int count = m_Port.BytesToRead;
                if (count <= 0)
                    return;
                byte[] data = new byte[count];
                int len = m_Port.Read(data, 0, count);
                if (len <= 0)
                    return;
                Fio fio = theData.fileIo;
                if (fio != null && fio.IsRawDataRecordFileOpened())
                {
                    fio.WriteRawDataRecordLog(Encoding.ASCII.GetString(data, 0, len));
                }
                theData.ReadNMEA(data, (uint)len);
            }
            catch (Exception ex)
            {
                TID_SERIAL_READ.Stop();
                MessageBox.Show("Serial read error:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void CloseComPort()
        {
            if (TID_SERIAL_READ != null)
                TID_SERIAL_READ.Stop();
            if (m_Port != null)
            {
                if (m_Port.IsOpen)
                    m_Port.Close();
                m_Port.Dispose();
                m_Port = null;
            }
        }

        public bool IsSerialPortOpen()
        {
            return m_Port != null && m_Port.IsOpen;
        }

        public void Write(string str)
        {
            if (IsSerialPortOpen())
                m_Port.Write(str);
        }

        public void Write(byte[] data, int size)
        {
            if (IsSerialPortOpen())
                m_Port.Write(data, 0, size);
        }

        public void Dispose()
        {
            CloseComPort();
            if (TID_SERIAL_READ != null)
            {
                TID_SERIAL_READ.Dispose();
                TID_SERIAL_READ = null;
            }
        }
    }
}
