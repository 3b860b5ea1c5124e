/*
 * Adds to DDFsm a pStateFsm slot that holds another state machine, stored and returned as given
 * with no checks; CFSM must itself be a DDChildFsm type.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RENLAVO
{
    public class DDChildFsm<STATEFSM, CSTATE, CFSM> : DDFsm<CSTATE, CFSM>
        where STATEFSM : class, IDDFsm<CSTATE, CFSM>
        where CSTATE : struct, IComparable
        where CFSM : DDChildFsm<STATEFSM, CSTATE, CFSM>
    {
        STATEFSM mStateFsm;

        public STATEFSM pStateFsm
        {
            get { return mStateFsm; }
            set
            {
                mStateFsm = value;
            }
        }
    }
} // namespace RENLAVO
