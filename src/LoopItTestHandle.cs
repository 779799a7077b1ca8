/*
 * Advances a LoopIt run by one state each time ServiceTestModeFSM is called. On each tick it
 * checks the flags and time stamps that LoopItWnd has collected since the last tick, then logs,
 * mutes or moves to the next state. Waiting states are entered through Wait, which stamps the
 * state time and starts the controller's timer. A waiting state leaves either through a condition
 * seen here or through its timeout state, which only the controller sets. All results go through
 * LoopItWnd (CycleTTFF, CycleTimeout, LogCycle), and the cycle count lives in its LoopItControl.
 */
using System;

namespace PriraLor
{
    /// <summary>
    /// Runs one LoopIt test through the TMODE_FSM_STATE machine, one step per TestModeCtrl tick.
    /// A cycle is: arm (send the restart), wait for the fix or the timeout, log the row, delay,
    /// next cycle. Nav loss, tracking loss and re-acquisition then mute the signal and wait for
    /// the receiver to react; the nav/track monitor samples for one timeout period per cycle.
    /// </summary>
    public class LoopItTestHandle : TestHandleCtrl, ITestHandle
    {
        /// <summary>
        /// Set by Wait and EnterDelay. stateSec is measured from it, and in READ_MEASPOS_RESP a nav
        /// or tracking report counts only when it is newer than this time.
        /// </summary>
        private DateTime m_StateTime;
        /// <summary>
        /// The time of the previous monitor tick. The gap up to the current tick is credited to the
        /// nav and tracking totals.
        /// </summary>
        private DateTime m_LastTick;
        /// <summary>
        /// The TTFF of this cycle's fix, kept so the loss rows logged later can repeat it.
        /// </summary>
        private double m_TTFFSec;
        private double m_NavSec;
        private double m_TrkSec;

        public LoopItTestHandle(LoopItWnd loopIt)
            : base(loopIt)
        {
        }

        public void ServiceTestModeFSM()
        {
            LoopItControl ctrl = theLoopIt.loopItCtrl;
            // Taken once before the switch, so any duration logged below is the time from entering
            // the state up to this tick.
            double stateSec = (DateTime.Now - m_StateTime).TotalSeconds;

            switch (CurrTModeState)
            {
                case TMODE_FSM_STATE.INIT_TEST_STATE:
                    // The monitor mode sends no restart. It zeroes its totals and samples until
                    // the controller's timer moves it to CHECK_SATCNOLTC_TIMEOUT.
                    if (m_TestModeType == TEST_MODE_TYPE.TMODE_NAVTRK_MONITOR)
                    {
                        m_NavSec = 0;
                        m_TrkSec = 0;
                        m_LastTick = DateTime.Now;
                        Wait(TMODE_FSM_STATE.CHECK_SATCNOLTC_LOOP);
                    }
                    else
                    {
                        // Re-acquisition starts from the fix the receiver has; the others restart.
                        if (m_TestModeType != TEST_MODE_TYPE.TMODE_REACQ)
                            theLoopIt.ArmRestart();
                        Wait(TMODE_FSM_STATE.GNSS_ARMED);
                    }
                    break;

                case TMODE_FSM_STATE.GNSS_ARMED:
                    // Re-acquisition stays here until nav reports a fix. If none comes within the
                    // timeout, the controller moves it to GNSS_ARMED_TIMEOUT.
                    if (m_TestModeType == TEST_MODE_TYPE.TMODE_REACQ)
                    {
                        if (theLoopIt.NavOn)
                        {
                            theLoopIt.MuteSignal(true);
                            Wait(TMODE_FSM_STATE.READ_MEASPOS_RESP);
                        }
                    }
                    else if (theLoopIt.m_FixArrived)
                    {
                        // ArmRestart cleared m_FixArrived before sending the restart, so only a
                        // fix reported after this cycle's restart reaches this point.
                        m_TTFFSec = theLoopIt.m_FixTTFFSec;
                        theLoopIt.CycleTTFF(m_TTFFSec);
                        // Test types up to Signal Step Cold Start end the cycle at the fix. The
                        // other types that reach this point mute the signal and wait for the
                        // receiver to lose it.
                        if (m_TestModeType <= TEST_MODE_TYPE.TMODE_SIGSTEP_COLD_START)
                        {
                            theLoopIt.LogCycle("FIX," + m_TTFFSec.ToString("F1") + "," + theLoopIt.SimLevelsCsv());
                            EnterDelay();
                        }
                        else
                        {
                            theLoopIt.MuteSignal(true);
                            Wait(TMODE_FSM_STATE.READ_MEASPOS_RESP);
                        }
                    }
                    break;

                case TMODE_FSM_STATE.GNSS_ARMED_TIMEOUT:
                    // The row shape depends on the mode, so the columns line up with that mode's
                    // success rows. Restart tests log the timeout and the levels, re-acquisition
                    // logs a blank value, and the loss tests log two blanks.
                    theLoopIt.CycleTimeout();
                    if (m_TestModeType <= TEST_MODE_TYPE.TMODE_SIGSTEP_COLD_START)
                        theLoopIt.LogCycle("TIMEOUT," + ctrl.m_TimeoutSec + "," + theLoopIt.SimLevelsCsv());
                    else if (m_TestModeType == TEST_MODE_TYPE.TMODE_REACQ)
                        theLoopIt.LogCycle("NO FIX,");
                    else
                        theLoopIt.LogCycle("TIMEOUT," + ctrl.m_TimeoutSec + ",,");
                    EnterDelay();
                    break;

                case TMODE_FSM_STATE.READ_MEASPOS_RESP:
                    // A nav or tracking report counts only when it came after the signal was muted.
                    if (m_TestModeType == TEST_MODE_TYPE.TMODE_NAV_LOSS)
                    {
                        // A nav report newer than the mute, with nav off, means the receiver
                        // dropped nav. stateSec is then the time it took after the mute.
                        if (theLoopIt.m_NavTime > m_StateTime && !theLoopIt.NavOn)
                        {
                            theLoopIt.LogCycle("TTFF," + m_TTFFSec.ToString("F1") + ",NAV LOST," + stateSec.ToString("F1"));
                            theLoopIt.MuteSignal(false);
                            EnterDelay();
                        }
                    }
                    else if (m_TestModeType == TEST_MODE_TYPE.TMODE_TRK_LOSS)
                    {
                        if (theLoopIt.m_TrkTime > m_StateTime && !theLoopIt.TrkOn)
                        {
                            theLoopIt.LogCycle("TTFF," + m_TTFFSec.ToString("F1") + ",TRK LOST," + stateSec.ToString("F1"));
                            theLoopIt.MuteSignal(false);
                            EnterDelay();
                        }
                    }
                    else if (theLoopIt.m_SigMuted)
                    {
                        // Re-acquisition passes through this state twice. While the signal is
                        // muted, a nav-off report restores it and re-enters the state with a fresh
                        // timer. Once the signal is restored, the first nav-on report gives the
                        // re-acquisition time, which is counted like a TTFF.
                        if (theLoopIt.m_NavTime > m_StateTime && !theLoopIt.NavOn)
                        {
                            theLoopIt.MuteSignal(false);
                            Wait(TMODE_FSM_STATE.READ_MEASPOS_RESP);
                        }
                    }
                    else if (theLoopIt.m_NavTime > m_StateTime && theLoopIt.NavOn)
                    {
                        theLoopIt.CycleTTFF(stateSec);
                        theLoopIt.LogCycle("REACQ," + stateSec.ToString("F1"));
                        EnterDelay();
                    }
                    break;

                case TMODE_FSM_STATE.READ_MEASPOS_TIMEOUT:
                    // Both the timeout and the log row come before the unmute, and the signal is
                    // restored before the delay, so the next cycle starts with the signal on.
                    theLoopIt.CycleTimeout();
                    if (m_TestModeType == TEST_MODE_TYPE.TMODE_REACQ)
                        theLoopIt.LogCycle("TIMEOUT," + ctrl.m_TimeoutSec);
                    else
                        theLoopIt.LogCycle("TTFF," + m_TTFFSec.ToString("F1") + ",TIMEOUT," + ctrl.m_TimeoutSec);
                    if (theLoopIt.m_SigMuted)
                        theLoopIt.MuteSignal(false);
                    EnterDelay();
                    break;

                case TMODE_FSM_STATE.CHECK_SATCNOLTC_LOOP:
                    // The time since the last tick is added to each total whose condition holds at
                    // this tick. For example, ticks 0.5 s apart with nav on and nothing tracked
                    // add 0.5 s to the nav total only.
                    double tickSec = (DateTime.Now - m_LastTick).TotalSeconds;
                    m_LastTick = DateTime.Now;
                    if (theLoopIt.NavOn)
                        m_NavSec += tickSec;
                    if (theLoopIt.TrkOn)
                        m_TrkSec += tickSec;
                    break;

                case TMODE_FSM_STATE.CHECK_SATCNOLTC_TIMEOUT:
                    // Logs the totals gathered over one timeout period, followed by the
                    // per-constellation tracking columns.
                    theLoopIt.LogCycle("MONITOR," + m_NavSec.ToString("F1") + "," + m_TrkSec.ToString("F1") + "," + theLoopIt.TrkInfoCsv());
                    EnterDelay();
                    break;

                case TMODE_FSM_STATE.TEST_DELAY:
                    // After the delay, a count that has reached the total ends the run. Otherwise
                    // the count goes up by one, and INIT_TEST_STATE starts the next cycle on the
                    // next tick.
                    if (stateSec >= ctrl.m_DelaySec)
                    {
                        if (ctrl.m_CountNumb >= ctrl.m_TotalCount)
                        {
                            CurrTModeState = TMODE_FSM_STATE.TEST_DONE;
                        }
                        else
                        {
                            ctrl.m_CountNumb++;
                            CurrTModeState = TMODE_FSM_STATE.INIT_TEST_STATE;
                        }
                    }
                    break;

                case TMODE_FSM_STATE.TEST_DONE:
                    theLoopIt.StopTheTest();
                    break;
            }

            // TEST_DONE calls StopTheTest, which writes the final status text, so the state label
            // is not updated on that tick.
            if (CurrTModeState != TMODE_FSM_STATE.TEST_DONE)
                theLoopIt.ShowTestState(CurrTModeState, (DateTime.Now - m_StateTime).TotalSeconds);
        }

        /// <summary>
        /// Enters a waiting state; TestModeCtrl's one-shot timer moves it to its timeout state.
        /// </summary>
        private void Wait(TMODE_FSM_STATE state)
        {
            // The state time and the timer start together, so stateSec and the timeout count from
            // the same moment.
            CurrTModeState = state;
            m_StateTime = DateTime.Now;
            theTestModeCtrl.StartTMDTimerInSec(theLoopIt.loopItCtrl.m_TimeoutSec);
        }

        private void EnterDelay()
        {
            // In Signal Step Cold Start, every cycle except the last lowers the levels by one step
            // before the delay, so the next cycle runs one step weaker.
            if (m_TestModeType == TEST_MODE_TYPE.TMODE_SIGSTEP_COLD_START &&
                theLoopIt.loopItCtrl.m_CountNumb < theLoopIt.loopItCtrl.m_TotalCount)
                theLoopIt.StepDownPwrLevel();
            CurrTModeState = TMODE_FSM_STATE.TEST_DELAY;
            m_StateTime = DateTime.Now;
        }
    }
}
