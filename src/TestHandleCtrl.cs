using System.Windows.Forms;

namespace PriraLor
{
    /// <summary>
    /// FSM state is kept as TMODE_FSM_STATE but exposed as int, so callers cast in both directions.
    /// </summary>
    public class TestHandleCtrl
    {
        protected LoopItWnd theLoopIt;
        protected TestModeCtrl theTestModeCtrl;
        protected TMODE_FSM_STATE CurrTModeState;
        protected TMODE_FSM_STATE CurrTModeStateLast;
        protected TEST_MODE_TYPE m_TestModeType;

        public TEST_MODE_TYPE TestModeType
        {
            set { m_TestModeType = value; }
        }

        public void SetFSMState(int state)
        {
            this.CurrTModeState = (TMODE_FSM_STATE)state;
        }

        public int GetFSMState()
        {
            return (int)this.CurrTModeState;
        }

        public TestHandleCtrl(LoopItWnd loopIt)
        {
            this.theLoopIt = loopIt;
            // loopIt must be non-null. Its testModeCtrl and nTestModeType are read once here and
            // later changes on the window are not picked up.
            this.theTestModeCtrl = this.theLoopIt.testModeCtrl;
            this.m_TestModeType = this.theLoopIt.nTestModeType;


            this.CurrTModeState = TMODE_FSM_STATE.INIT_TEST_STATE;

        }


    }



}
