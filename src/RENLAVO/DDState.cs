using System;

namespace RENLAVO
{
    /// <summary>
    /// One state of a DDFsm, keyed by STATE. The FSM resets the frame count and time before
    /// EnterState and advances them before each UpdateState. A true result from EnterState or
    /// UpdateState means the state has finished; the base state never finishes, so an empty state
    /// idles.
    /// </summary>
    public class DDState<STATE, FSM>
        where STATE : struct, IComparable
        where FSM : class, IDDFsm<STATE, FSM>
    {
        public DDState(STATE aStateKey)
        {
            pStateKey = aStateKey;
        }

        public STATE pStateKey { get; private set; }

        public FSM pParentFsm { get; set; }

        public int pStateFrameCount { get; set; }

        public float pStateTime { get; set; }

        /// <summary>
        /// aLastState is null on the first entry.
        /// </summary>
        public virtual bool EnterState(DDState<STATE, FSM> aLastState, params object[] aData)
        {
            return false;
        }

        public virtual bool UpdateState()
        {
            return false;
        }

        public virtual void ExitState(DDState<STATE, FSM> aNextState)
        {
        }
    }
}
