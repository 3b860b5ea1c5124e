/*
 * Lets a MonoBehaviour act as a state machine by forwarding every call to an inner DDFsm. The
 * inner machine's __pRealFsm is this component, so states added through it get the component as
 * their parent. Unlike DDFsm, reading pKey enters the default state on demand.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    public class DDMonoBehaviourFsm<STATE, MONOFSM> : MonoBehaviour, IDDFsm<STATE, MONOFSM>
        where STATE : struct, IComparable
        where MONOFSM : MonoBehaviour, IDDFsm<STATE, MONOFSM>
    {
        /// <summary>
        /// The inner machine itself is not of type MONOFSM, so its AddState uses __pRealFsm as the
        /// parent.
        /// </summary>
        DDFsm<STATE, MONOFSM> mFsm = new DDFsm<STATE, MONOFSM>();

        public MONOFSM __pRealFsm { get; set; }

        public DDMonoBehaviourFsm()
        {
            // The `as` cast gives null when the component is not a MONOFSM, and states would then
            // get a null parent.
            mFsm.__pRealFsm = this as MONOFSM;
        }

        public DDState<STATE, MONOFSM> pCurrentState
        {
            get { return mFsm.pCurrentState; }
        }

        public STATE pKey
        {
            get
            {
                if (pCurrentState == null)
                {
                    // Enters the default state on first read; the default key must be registered,
                    // or pCurrentState stays null here.
                    this.SetNextState(this.pDefaultKey);
                }
                return pCurrentState.pStateKey;
            }
            set { this.SetNextState(value); }
        }

        public DDState<STATE, MONOFSM> GetState(STATE aState)
        {
            return mFsm.GetState(aState);
        }
        public STATE pDefaultKey
        {
            get { return mFsm.pDefaultKey; }
            set
            {
                // The inner setter already enters the default when no state is current, so the
                // check below only sees null when that key is not registered.
                mFsm.pDefaultKey = value;
                if (pCurrentState == null)
                {
                    SetNextState(value);
                }
            }
        }

        public void SetNextState(STATE aKey, params object[] aData)
        {
            mFsm.SetNextState(aKey, aData);
        }

        public void AddState(DDState<STATE, MONOFSM> aState)
        {
            mFsm.AddState(aState);
        }

        public bool UpdateFsm()
        {
            return mFsm.UpdateFsm();
        }

        public void AddEmptyState(STATE aState)
        {
            mFsm.AddEmptyState(aState);
        }
    }
}
