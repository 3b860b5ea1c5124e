/*
 * Keeps a registry of states keyed by STATE and treats the newest entry of a short history queue
 * as the current state. SetNextState exits the old state, enters the new one and updates it at
 * once. UpdateFsm, meant to be called every frame, advances the current state's frame count and
 * time and updates it until an update returns true. A static switch counter, shared by every
 * instance with the same type arguments, tells whether an enter or update call switched state
 * itself, so that a stale finished result is not stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
    public class DDFsm<STATE, FSM> : IDDFsm<STATE, FSM>
        where STATE : struct, IComparable
        where FSM : class, IDDFsm<STATE, FSM>
    {
        public bool pNeedDebug { get; set; }

        public FSM __pRealFsm { get; set; }

        /// <summary>
        /// Registered states; adding a key that already exists replaces the earlier state.
        /// </summary>
        private Dictionary<STATE, DDState<STATE, FSM>> mStates = new Dictionary<STATE, DDState<STATE, FSM>>();

        //转换过程中对于目标状态的异常检查
        static int sStateSwitchCount状态变更计数 = 0;

        /// <summary>
        /// Once true, UpdateFsm returns true without touching the state; only SetNextState clears
        /// it.
        /// </summary>
        private bool mIsCurrentStateFinished;

        /// <summary>
        /// new STATE() is the type's default value, for an enum its zero member.
        /// </summary>
        private STATE mDefaultKey = new STATE();

        /// <summary>
        /// Holds at most the last 20 entered states; the last element is the current state.
        /// </summary>
        private Queue<DDState<STATE, FSM>> mStateQueue状态执行队列 = new Queue<DDState<STATE, FSM>>();

        public void IsDebugBreak()
        {
            if (pNeedDebug)
            {
                bool isBreak = pNeedDebug;
            }
        }

        public virtual DDState<STATE, FSM> pCurrentState
        {
            // Null until a registered state has been entered.
            get { return mStateQueue状态执行队列.LastOrDefault(); }
        }

        public STATE pKey
        {
            get
            {
                // Needs a state to have been entered first, because pCurrentState is null until
                // then.
                return this.pCurrentState.pStateKey;
            }
            // Setting the key runs a full switch with no data; unregistered keys are ignored.
            set { this.SetNextState(value); }
        }

        public virtual DDState<STATE, FSM> GetState(STATE aState)
        {
            if (mStates.ContainsKey(aState))
            {
                return mStates[aState];
            }

            return null;
        }

        public virtual STATE pDefaultKey
        {
            get { return mDefaultKey; }
            set
            {
                this.mDefaultKey = value;
                // The default is entered at once only if no state is current, and only if its key
                // was already added.
                if (this.pCurrentState == null)
                {
                    this.SetNextState(value);
                }
            }
        }

        /// <summary>
        /// 切换到下一个状态, 切换时立即Update
        /// </summary>
        public virtual void SetNextState(STATE aKey, params object[] aData)
        {
            // An unregistered key does nothing at all: no exit, no queue change, no counter bump.
            if (mStates.ContainsKey(aKey))
            {
                sStateSwitchCount状态变更计数++;

                // Snapshot of the counter; nested switches inside the callbacks raise it and make
                // the later comparisons fail.
                int stateSwitchCount = sStateSwitchCount状态变更计数;
                mIsCurrentStateFinished = false;

                DDState<STATE, FSM> stateNext = this.mStates[aKey];
                var lastState = this.pCurrentState;

                // At 20 entries the oldest is dropped first, so the count never passes 20.
                if (mStateQueue状态执行队列.Count >= 20)
                {
                    mStateQueue状态执行队列.Dequeue();
                }
                // Enqueued before ExitState and EnterState, so pCurrentState already returns the
                // new state inside both callbacks.
                mStateQueue状态执行队列.Enqueue(stateNext);

                // Null only on the first switch; switching to the current key calls ExitState and
                // EnterState on the same object.
                if (lastState != null)
                {
                    lastState.ExitState(stateNext);
                }

                // Reset so the frame count and time measure from this entry.
                stateNext.pStateFrameCount = 0;
                stateNext.pStateTime = 0;
                //在状态初始化中发生切换会导致此状态下的update失效.
                bool isFinished = stateNext.EnterState(lastState, aData);

                // Example: the snapshot is 5 and EnterState switches to B, so the counter becomes
                // 6; 5 != 6, so this call does not overwrite B's flag.
                if (stateSwitchCount == sStateSwitchCount状态变更计数)
                {
                    mIsCurrentStateFinished = isFinished;
                }

                // A state that finishes on entry, or switches to another during it, gets no
                // immediate UpdateState call.
                if (isFinished || stateSwitchCount != sStateSwitchCount状态变更计数)
                {
                    return;
                }

                // The first update runs in the switch call with a frame count of 0; UpdateFsm
                // increments the count before each later update.
                isFinished = stateNext.UpdateState();

                if (stateSwitchCount == sStateSwitchCount状态变更计数)
                {
                    mIsCurrentStateFinished = isFinished;
                }
            }
        }

        // 初始化阶段使用的添加函数, 运行中无需调用, 等效于使用 this.mStates[aState.pStateKey] = aState;
        public virtual void AddState(DDState<STATE, FSM> aState)
        {
            // A subclass that is itself FSM becomes the parent; a wrapped DDFsm uses __pRealFsm,
            // which must be set before states are added.
            if (this is FSM)
            {
                aState.pParentFsm = this as FSM;
            }
            else
            {
                aState.pParentFsm = this.__pRealFsm;
            }

            this.mStates[aState.pStateKey] = aState;
        }

        public virtual bool UpdateFsm()
        {
            if (this.mIsCurrentStateFinished)
            {
                return true;
            }

            var state = this.pCurrentState;
            if (state != null)
            {
                state.pStateFrameCount++;
                // smoothDeltaTime makes pStateTime a smoothed total of scaled time, not an exact
                // one.
                state.pStateTime += Time.smoothDeltaTime;

                // As in SetNextState, the result is kept only if the update did not switch state.
                int stateSwitchCount = sStateSwitchCount状态变更计数;
                bool isFinished = state.UpdateState();
                if (stateSwitchCount == sStateSwitchCount状态变更计数)
                {
                    mIsCurrentStateFinished = isFinished;
                }
                return isFinished;
            }

            // No state has been entered yet.
            return false;
        }

        /// <summary>
        /// 添加一个空的状态
        /// </summary>
        public virtual void AddEmptyState(STATE aState)
        {
            this.AddState(new DDState<STATE, FSM>(aState));
        }
    }
} // namespace RENLAVO
