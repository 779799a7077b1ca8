/*
 * Drives the test-mode state machine of a LoopIt test. A BackgroundWorker loops, pausing and then
 * reporting progress, and each report makes ProgressChanged call ServiceTestModeFSM on the current
 * ITestHandle. A Windows Forms timer supplies timeouts by moving the shared TestHandleCtrl from a
 * waiting state to its timeout state. Callers set the handles with SetNewTestHandle and build the
 * worker with InitializeTModeFSMWorker before calling StartTModeService. The loop is stopped with
 * StopTModeService or Dispose.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

namespace PriraLor
{
    public class TestModeCtrl : IDisposable
    {
        private System.ComponentModel.BackgroundWorker m_TModeFSMBW;

        // Declare an instance of the Timer class.
        private System.Windows.Forms.Timer TID_TMD_TIMER;

        private int armStateCount;

        protected LoopItWnd theLoopIt;
        /// <summary>
        /// Serviced on every worker progress report; when null, reports do nothing.
        /// </summary>
        protected ITestHandle theTestIntHandle;
        /// <summary>
        /// Target of timeouts and of SetFSMState, GetFSMState and SetTestModeType; these need
        /// SetNewTestHandle to have set it first.
        /// </summary>
        protected TestHandleCtrl theTestModeHandle;
        private TEST_MODE_TYPE m_nTestModeType;

       
        public void StartTMDTimerInSec(uint sec)
        {
            // The cast comes before the multiply, so 30 gives 30000 ms. The Timer rejects an
            // Interval below 1, so sec must be 1..2147483. 0 throws, and larger values wrap
            // negative and throw.
            // Stopped first, so a new wait counts from now even when the interval is unchanged.
            this.TID_TMD_TIMER.Stop();
            this.TID_TMD_TIMER.Interval = (int)sec * 1000;
            this.TID_TMD_TIMER.Start();
        }

        /// <summary>
        /// Acts as a one-shot timeout. In READ_MEASPOS_RESP, GNSS_ARMED or CHECK_SATCNOLTC_LOOP it
        /// switches to the matching timeout state, so GNSS_ARMED becomes GNSS_ARMED_TIMEOUT. In any
        /// other state it only stops the timer, so a late tick after the machine has moved on
        /// changes no state.
        /// </summary>
        private void TMDTimeout()
        {
            TestHandleCtrl handle = this.theTestModeHandle;

            if( handle.GetFSMState() == (int)TMODE_FSM_STATE.READ_MEASPOS_RESP)
            {
                handle.SetFSMState((int)TMODE_FSM_STATE.READ_MEASPOS_TIMEOUT);
            }else if( handle.GetFSMState() == (int)TMODE_FSM_STATE.GNSS_ARMED)
            {
                handle.SetFSMState((int)TMODE_FSM_STATE.GNSS_ARMED_TIMEOUT);
            }else if( handle.GetFSMState() == (int)TMODE_FSM_STATE.CHECK_SATCNOLTC_LOOP)
            {
                handle.SetFSMState((int)TMODE_FSM_STATE.CHECK_SATCNOLTC_TIMEOUT);
            }
            TID_TMD_TIMER.Stop();
        }
        private void OnTimer(Object myObject, EventArgs myEventArgs)
        {
            if (myObject == TID_TMD_TIMER)
            {
                TMDTimeout();
            }
        }



        public void SetTestModeType(TEST_MODE_TYPE testModeType)
        {
            this.theTestModeHandle.TestModeType = testModeType;
        }

        public void SetFSMState(int state)
        {
            this.theTestModeHandle.SetFSMState(state);
        }

        public int GetFSMState()
        {
            return this.theTestModeHandle.GetFSMState();
        }

        public TestModeCtrl(LoopItWnd _loopIt) 
        {
            theLoopIt = _loopIt;

            TID_TMD_TIMER = new System.Windows.Forms.Timer();
            TID_TMD_TIMER.Tick += new System.EventHandler(OnTimer);

            armStateCount = 0;

            m_nTestModeType = theLoopIt.nTestModeType;
        }


        /// <summary>
        /// Only requests cancellation and drops the reference; the running loop can still see the
        /// request because it reads the flag from the worker passed as sender.
        /// </summary>
        private void CleanUpTModeFSM()
        {
            if (m_TModeFSMBW != null)
            {
                this.m_TModeFSMBW.CancelAsync();
                this.m_TModeFSMBW = null;
            }//end of if
        }



        public void SetNewTestHandle(ITestHandle tstIntHdle, TestHandleCtrl tstHdle)
        {
            this.theTestIntHandle = tstIntHdle;
            this.theTestModeHandle = tstHdle;
            // Each new handle starts at INIT_TEST_STATE, whatever state it was left in.
            tstHdle.SetFSMState((int)TMODE_FSM_STATE.INIT_TEST_STATE);
        }
        



        public void InitializeTModeFSMWorker()
        {
            try
            {
                // A previous worker is told to cancel and is disposed before being replaced, so
                // the new worker is the only one this class keeps.
                if (m_TModeFSMBW != null)
                {
                    m_TModeFSMBW.CancelAsync();
                    m_TModeFSMBW.Dispose(); 
                    this.m_TModeFSMBW = null;
                }//end of if
 
                m_TModeFSMBW = new BackgroundWorker();
                // Both flags are required, because ReportProgress and CancelAsync throw
                // InvalidOperationException on a worker without them.
                this.m_TModeFSMBW.WorkerReportsProgress = true;
                this.m_TModeFSMBW.WorkerSupportsCancellation = true;

                m_TModeFSMBW.DoWork += new DoWorkEventHandler(tModeBW_DoWork);
                m_TModeFSMBW.ProgressChanged += new ProgressChangedEventHandler(tModeBW_ProgressChanged);
            }
            catch (Exception ex)
            {
                MessageBox.Show("InitializeTModeFSMWorker Error: \r\n" + this.GetType().FullName + " " + ex.Message);
            }

        }//end of InitializeTModeFSMWorker

        private void tModeBW_DoWork(Object sender, DoWorkEventArgs e)
        {
            // The worker running this loop, which the field may no longer hold once it is cancelled.
            BackgroundWorker worker = (BackgroundWorker)sender;

            while (true)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }

                try
                {
                    Module1.Sleep(100);
                    // The percentage is unused; each report only leads to one ProgressChanged call
                    // and so one ServiceTestModeFSM call.
                    worker.ReportProgress(0);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ConnectDlg DoWork Error: \r\n" + this.GetType().FullName + " " + ex.Message);
                }

            }//end of while

        }
        private void tModeBW_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            if (theTestIntHandle != null)
                theTestIntHandle.ServiceTestModeFSM();
        }

        public bool StartTModeService()
        {
            if (m_TModeFSMBW != null)
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is still busy, for
                // example when it is started twice without a stop.
                m_TModeFSMBW.RunWorkerAsync();
                
                return true;
            }
            return false;
        }

        public void  StopTModeService()
        {
            if (m_TModeFSMBW != null)
            {
                m_TModeFSMBW.CancelAsync();
                // The worker is kept after cancelling, so its loop gets a pause to notice the
                // flag, and the same instance is what StartTModeService would run next.
                Module1.Sleep(200);
            }
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if ( disposing == true )
            {
                if (m_TModeFSMBW != null)
                {
                    m_TModeFSMBW.CancelAsync();
                    this.m_TModeFSMBW = null;
                }//end of if
                this.TID_TMD_TIMER.Dispose();
            }//end of if disposing == true
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// The LoopIt test modes, numbered as DataSrc.LogTestModeData writes their headers.
    /// </summary>
    public enum TEST_MODE_TYPE
    {
        /// <summary>
        /// Values start at 0 and rise by one, so TMODE_NAVTRK_MONITOR is 8.
        /// </summary>
        TMODE_COLD_START = 0,
        TMODE_WARM_START,
        TMODE_HOT_START,
        TMODE_FACTORY_START,
        TMODE_SIGSTEP_COLD_START,
        TMODE_NAV_LOSS,
        TMODE_TRK_LOSS,
        TMODE_REACQ,
        TMODE_NAVTRK_MONITOR
    }

    /// <summary>
    /// Each waiting state is followed by its timeout state, forming the pairs TMDTimeout switches
    /// between. States pass through SetFSMState and GetFSMState as ints, so reordering changes
    /// those numbers.
    /// </summary>
    public enum TMODE_FSM_STATE
    {
        INIT_TEST_STATE = 0,
        GNSS_ARMED,
        GNSS_ARMED_TIMEOUT,
        READ_MEASPOS_RESP,
        READ_MEASPOS_TIMEOUT,
        CHECK_SATCNOLTC_LOOP,
        CHECK_SATCNOLTC_TIMEOUT,
        TEST_DELAY,
        TEST_DONE
    }
}
