/*
 * Defines the EventArgs payloads passed between parts of the program: serial settings, text,
 * integers, reference positions, test commands, loop progress, navigation states, session choices,
 * per-constellation tracking, raw bytes and command codes. Each class copies its constructor
 * arguments into private fields and exposes them through get-only properties, so a payload cannot
 * change after it is built. No validation or parsing happens here; the only conversion is
 * LoopItReportEventArgs.Completion, which turns its bool into 1 or 0. Bool parameters and getters
 * marked MarshalAs U1 are marshaled as one-byte values when they cross to native code.
 */
using System;

namespace PriraLor
{
    /// <summary>
    /// This class is a handler of serial port event.
    /// </summary>
    public class SerialPortEventArgs : EventArgs
    {
        //members
        private string portName, baudRate, moduleType;

        /// <summary>
        /// Unlike the three text settings above, parity, data bits and stop bits keep their
        /// System.IO.Ports types.
        /// </summary>
        private System.IO.Ports.Parity parity;  /* Parity */
        private int dataBits;    /* DataBits */
        private System.IO.Ports.StopBits stopBits;  /* StopBits */

        //constructor
        public SerialPortEventArgs(string portname, string baudrate, string modT,
                                    System.IO.Ports.Parity par,
                                    int databits,
                                    System.IO.Ports.StopBits stopbits)
        {
            // Port name, baud rate and module type are stored as the strings given, so a baud rate
            // is never parsed or checked here.
            portName = portname;
            baudRate = baudrate;
            moduleType = modT;
            parity = par;
            dataBits = databits;
            stopBits = stopbits;
        }

        /// <summary>
        /// Port name of the Serial.
        /// </summary>
        public string PortName
        {
            get
            {
                return this.portName;
            }
        }

        /// <summary>
        /// Baud rate of the Serial.
        /// </summary>
        public string BaudRate
        {
            get
            {
                return this.baudRate;
            }
        }

        /// <summary>
        /// Module type.
        /// </summary>
        public string ModuleType
        {
            get
            {
                return this.moduleType;
            }
        }

        public System.IO.Ports.Parity Par
        {
            get
            {
                return this.parity;
            }
        }
        public int DataBits
        {
            get
            {
                return this.dataBits;
            }
        }
        public System.IO.Ports.StopBits StpBits
        {
            get
            {
                return this.stopBits;
            }
        }

    }

    /// <summary>
    /// This class is a handler of String Type.
    /// </summary>
    public class StringTypeEventArgs : EventArgs
    {
        //members
        private string text;
        /// <summary>
        /// Stored as passed and never compared with the text, so StrLen can differ from
        /// StrStr.Length.
        /// </summary>
        private int strLen;

        //constructor
        public StringTypeEventArgs(string str, int len)
        {
            text = str;
            strLen = len;
        }

        public string StrStr
        {
            get
            {
                return this.text;
            }
        }
        public int StrLen
        {
            get
            {
                return this.strLen;
            }
        }
    }

    /// <summary>
    /// This class is a handler of Dialog box value
    /// </summary>
    public class DialogBoxEventArgs : EventArgs
    {
        //members
        private string text;
        /// <summary>
        /// A label and an integer stored as given; nothing ties Val to the text.
        /// </summary>
        private int val;

        //constructor
        public DialogBoxEventArgs(string _str, int _val)
        {
            text = _str;
            val = _val;
        }

        public string StrStr
        {
            get
            {
                return this.text;
            }
        }
        public int Val
        {
            get
            {
                return this.val;
            }
        }
    }

    /// <summary>
    /// This class is a handler of Int Type.
    /// </summary>
    public class IntTypeEventArgs : EventArgs
    {
        //members
        private int param1;
        /// <summary>
        /// Two plain integers whose meaning is set by whoever raises the event.
        /// </summary>
        private int param2;

        //constructor
        public IntTypeEventArgs(int val1, int val2)
        {
            param1 = val1;
            param2 = val2;
        }

        public int Param1
        {
            get
            {
                return this.param1;
            }
        }
        public int Param2
        {
            get
            {
                return this.param2;
            }
        }
    }
    /// <summary>
    /// This class is a handler of Reference positions.
    /// </summary>
    public class ReferencePosEventArgs : EventArgs
    {
        //members
        private string lat;
        /// <summary>
        /// Latitude and longitude are carried as text, with no parsing or range check.
        /// </summary>
        private string lon;
        private bool def;
        private bool enb;

        //constructor
        public ReferencePosEventArgs(string _lat, string _lon, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool _enb, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool _def)
        {
            // The constructor takes _enb before _def, the reverse of the field order, so callers
            // must pass the Enb value first.
            lat = _lat;
            lon = _lon;
            enb = _enb;
            def = _def;
        }

        public string Lat
        {
            get
            {
                return this.lat;
            }
        }
        public string Lon
        {
            get
            {
                return this.lon;
            }
        }
        public bool Enb
        {
            // The U1 attribute makes this getter return a one-byte bool to native callers.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.enb;
            }
        }

        public bool Def
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.def;
            }
        }
    }

    /// <summary>
    /// This class is a handler of Updating Gui.
    /// </summary>
    public class SendTestCmdEventArgs : EventArgs
    {
        //members
        private int testType;
        private bool updateHist;
        private bool armTime;

        //constructor
        public SendTestCmdEventArgs(int _startType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
                                                    bool _updateHist, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
                                                    bool _armTime)
        {
            // The first argument is named _startType but is stored in testType and exposed as
            // TestType.
            testType = _startType;
            updateHist = _updateHist;
            armTime = _armTime;
        }

        public int TestType
        {
            get
            {
                return this.testType;
            }
        }
        public bool UpdateHist
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.updateHist;
            }
        }
        public bool ArmTime
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.armTime;
            }
        }

    }

    public class LoopItReportEventArgs : EventArgs
    {
        //members
        private int loopCount;
        private int currCount;
        private int fixStatus;
        private int completeSec;
        private bool completion;

        //constructor
        public LoopItReportEventArgs(int _count, int _currCount, int _status, int _completeSec, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
                                                         bool _completion)
        {
            // _count becomes LoopCount and _currCount becomes CurrCount; _status and _completeSec
            // are kept as given.
            loopCount = _count;
            currCount = _currCount;
            fixStatus = _status;
            completeSec = _completeSec;
            completion = _completion;
        }

        public int LoopCount
        {
            get
            {
                return this.loopCount;
            }
        }
        public int CurrCount
        {
            get
            {
                return this.currCount;
            }
        }
        public int FixStatus
        {
            get
            {
                return this.fixStatus;
            }
        }
        public int CompleteSec
        {
            get
            {
                return this.completeSec;
            }
        }

        /// <summary>
        /// Exposed as int although the field is bool: true gives 1 and false gives 0.
        /// </summary>
        public int Completion
        {
            get
            {
                return this.completion ? 1 : 0;
            }
        }
    }

    public class PostNavStatesEventArgs : EventArgs
    {
        //members
        private int seqNum;
        /// <summary>
        /// PC time, UTC time, tag, latitude and longitude are all kept as text, so no format or
        /// range is enforced here.
        /// </summary>
        private string pcTime;
        private int trigger;
        private string nmeaTag;
        private string utcTime;
        private string lat;
        private string lon;
        private int fixStatus;
        //constructor
        public PostNavStatesEventArgs(int _seqNum, string _pcTime, int _trigger,
                                              string _nmeaTag, string _utcTime, string _lat, string _lon,
                                              int _fixStatus)
        {
            // SeqNum, Trigger and FixStatus are plain ints, stored without any check.
            seqNum = _seqNum;
            pcTime = _pcTime;
            trigger = _trigger;
            nmeaTag = _nmeaTag;
            utcTime = _utcTime;
            lat = _lat;
            lon = _lon;
            fixStatus = _fixStatus;
        }
        public int SeqNum
        {
            get
            {
                return this.seqNum;
            }
        }
        public string PcTime
        {
            get
            {
                return this.pcTime;
            }
        }
        public int Trigger
        {
            get
            {
                return this.trigger;
            }
        }
        public string NmeaTag
        {
            get
            {
                return this.nmeaTag;
            }
        }
        public string UtcTime
        {
            get
            {
                return this.utcTime;
            }
        }
        public string Lat
        {
            get
            {
                return this.lat;
            }
        }
        public string Lon
        {
            get
            {
                return this.lon;
            }
        }
        public int FixStatus
        {
            get
            {
                return this.fixStatus;
            }
        }
    }

    /// <summary>
    /// The session chosen in the session selection window. SelOption 1 creates a new session.
    /// </summary>
    public class SessionSelRunEventArgs : EventArgs
    {
        //members
        private int sessionID;
        private string sessionDesc;
        private string portName;
        private string baudRate;
        private string moduleType;
        private int selOption;

        //constructor
        public SessionSelRunEventArgs(int _sessionID, string _sessionDesc, string _portName,
                                      string _baudRate, string _moduleType, int _selOption)
        {
            // All six values are stored exactly as passed. SessionID and SelOption are not checked
            // against each other.
            sessionID = _sessionID;
            sessionDesc = _sessionDesc;
            portName = _portName;
            baudRate = _baudRate;
            moduleType = _moduleType;
            selOption = _selOption;
        }
        public int SessionID
        {
            get
            {
                return this.sessionID;
            }
        }
        public string SessionDesc
        {
            get
            {
                return this.sessionDesc;
            }
        }
        public string PortName
        {
            get
            {
                return this.portName;
            }
        }
        public string BaudRate
        {
            get
            {
                return this.baudRate;
            }
        }
        public string ModuleType
        {
            get
            {
                return this.moduleType;
            }
        }
        public int SelOption
        {
            get
            {
                return this.selOption;
            }
        }
    }

    /// <summary>
    /// The tracking count and C/N0 range of one constellation.
    /// </summary>
    public class SatTrkInfoEventArgs : EventArgs
    {
        //members
        private int satSrc;
        /// <summary>
        /// Kept as int rather than SAT_SRC_TYPE, so any value is accepted.
        /// </summary>
        private int satTrkCount;
        private int cnoMin;
        private int cnoMax;

        //constructor
        public SatTrkInfoEventArgs(int _satSrc, int _satTrkCount, int _cnoMin, int _cnoMax)
        {
            // Count and C/N0 limits are stored as given; nothing enforces CnoMin <= CnoMax.
            satSrc = _satSrc;
            satTrkCount = _satTrkCount;
            cnoMin = _cnoMin;
            cnoMax = _cnoMax;
        }
        public int SatSrc
        {
            get
            {
                return this.satSrc;
            }
        }
        public int SatTrkCount
        {
            get
            {
                return this.satTrkCount;
            }
        }
        public int CnoMin
        {
            get
            {
                return this.cnoMin;
            }
        }
        public int CnoMax
        {
            get
            {
                return this.cnoMax;
            }
        }
    }

    /// <summary>
    /// This class is a handler of Byte Type.
    /// </summary>
    public class ByteTypeEventArgs : EventArgs
    {
        //members
        private byte[] data;
        private int size;

        //constructor
        public ByteTypeEventArgs(byte[] _data, int _size)
        {
            // The array reference is stored, not copied, so later changes to the caller's array
            // show through Data. Size is kept separately and not checked against Data.Length.
            data = _data;
            size = _size;
        }
        public byte[] Data
        {
            get
            {
                return this.data;
            }
        }
        public int Size
        {
            get
            {
                return this.size;
            }
        }
    }

    /// <summary>
    /// A command for FileDLCtrl.FileDLCtrlCmdFeature: the command code and its parameters.
    /// </summary>
    public class SysAidCmdArgs : EventArgs
    {
        //members
        private int cmd;
        private string strParam;
        private int param1;
        private int param2;

        //constructor
        public SysAidCmdArgs(int _cmd, string _strParam, int _param1, int _param2)
        {
            // The four values are stored exactly as passed; no check links the parameters to Cmd.
            cmd = _cmd;
            strParam = _strParam;
            param1 = _param1;
            param2 = _param2;
        }
        public int Cmd
        {
            get
            {
                return this.cmd;
            }
        }
        public string StrParam
        {
            get
            {
                return this.strParam;
            }
        }
        public int Param1
        {
            get
            {
                return this.param1;
            }
        }
        public int Param2
        {
            get
            {
                return this.param2;
            }
        }
    }
}
