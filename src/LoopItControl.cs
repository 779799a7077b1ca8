/*
 * Holds the settings and running results of one loop test. InitializeTest stores the loop count,
 * delay and timeout settings and zeroes the results. Each measured TTFF value is then fed to
 * UpdateMaxTTFF and UpdateAveTTFF, which keep the largest value and the running mean. State lives
 * in public fields that callers read and write directly. The private sample counter behind the
 * mean is reset only by InitializeTest, so that call must come before each new run.
 */
using System;
using System.Windows.Forms;

namespace PriraLor
{
    public class LoopItControl : IDisposable
    {
        public delegate void LoopItTestReportEventHandler(Object sender, LoopItReportEventArgs e);
        public event LoopItTestReportEventHandler LoopItTestReportEvent;


        // value of loop it setting parameter
        public uint m_LoopTestType;
        public uint m_TotalCount;
        public uint m_DelaySec;
        public uint m_TimeoutSec;
        public String m_TestStartTime;
 

        // value of loop count data
        public uint	m_TTFFPosType;
        public double m_TTFFSecond;

        public double m_AveTTFFSecond;
        public double m_MaxTTFFSecond;
        public uint m_TimeoutCounts;

        public uint m_CountNumb;
        public uint m_CurrDelaySec;
        public uint m_DelayMode;
        public uint m_TestInProgressSec;
        public Boolean m_LoopItInProgress;

        private uint m_DataCount;


        public LoopItControl()
        {
            // Starts as 80 NUL characters rather than null; InitializeTest keeps this value when
            // it is passed a null start time.
            m_TestStartTime = new String('\0', 80);
        }


        protected void OnLoopItTestReport(object sender, LoopItReportEventArgs e)
        {
            LoopItControl.LoopItTestReportEventHandler handler;

            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot leave a null to invoke.
            handler = this.LoopItTestReportEvent;
            if (handler != null)
            {
                handler(sender, e); return;
            }
        }

       

        #region "Public Methods of this Class"

        public void SetLoopItInProgress()
        {
            this.m_LoopItInProgress = true;
        }

        public void InitializeTest(String testStartT, uint testType, uint loopCount,
                                    uint delayMode, uint delaySec, uint timeoutSec)
        {
            
            m_LoopTestType = testType;
            m_TotalCount = loopCount;
            m_DelayMode = delayMode;
            m_TimeoutSec = timeoutSec;
            if (testStartT != null)
                m_TestStartTime = testStartT;

            // With delay mode 0 the given delaySec is kept; any other mode stores 0 here, whatever
            // delaySec was.
            if (m_DelayMode == 0)//Program delay
                m_DelaySec = delaySec;
            else	//GNSS Receiver delay
                m_DelaySec = 0;

            m_TTFFPosType = 0;
            m_TTFFSecond = 0;
            m_AveTTFFSecond = 0;
            m_MaxTTFFSecond = 0;
            m_TimeoutCounts = 0;

            m_CountNumb = 1;
            m_CurrDelaySec = 0;
            m_DelayMode = delayMode;
            m_TestInProgressSec = 0;
            m_LoopItInProgress = false;

            m_DataCount = 0;
        }//end of InitializeTest


        /// <summary>
        /// InitializeTest resets the maximum to 0, so only a positive ttff can raise it; for 5,
        /// then 3, then 8 it reads 5, 5, 8.
        /// </summary>
        public void UpdateMaxTTFF(double ttff)
        {
            if (m_MaxTTFFSecond < ttff)
                m_MaxTTFFSecond = ttff;
        }//end of UpdateMaxTTFF

        //@name	    UpdateAveTTFF
        //@brief	update Average ttff
        public void UpdateAveTTFF(double ttff)
        {
            uint cnt;

            cnt = this.m_DataCount;		//Count how many data that we've received.

            if (cnt == 0)
            {
                m_AveTTFFSecond = ttff;
            }
            else
            {
                // Rebuilds the sum from the mean and the number of samples already averaged; a
                // mean of 10 over 2 samples plus 16 gives (20 + 16) / 3 = 12.
                m_AveTTFFSecond = (((m_AveTTFFSecond * cnt) + ttff) / (cnt + 1));
            }
            m_DataCount = m_DataCount + 1;
        }//end of UpdateAveTTFF 
        #endregion


        #region "Destructor and Desctuctor Relates Methods of the class"
        protected virtual void Dispose(Boolean disposing)
        {
        }

        public void  Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        
        #endregion


    }
}
