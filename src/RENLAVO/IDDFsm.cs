/*
 * Generic finite state machine contract keyed by a STATE value type that must be IComparable, such
 * as an enum. FSM is the implementing class itself, so each DDState is typed against the concrete
 * machine, and UpdateFsm performs the switch from one state to the next.
 */
using System;

namespace RENLAVO
{
    public interface IDDFsm<STATE, FSM>
        where STATE : struct, IComparable
        where FSM : class, IDDFsm<STATE, FSM>
    {
        //获取当前状态
        DDState<STATE, FSM> pCurrentState { get; }

        //key的属性
        STATE pKey { get; set; }

        //根据key获取Fsm中的State
        DDState<STATE, FSM> GetState(STATE aState);

        //默认KEY的属性
        STATE pDefaultKey { get; set; }

        //设置下一个key
        void SetNextState(STATE aKey, params object[] aData);

        //添加一个状态
        void AddState(DDState<STATE, FSM> aState);

        // 刷新状态机
        // 就是判断，从一个状态切换到另一个状态～
        bool UpdateFsm();

        void AddEmptyState(STATE aState);

        //设置Fsm属性
        FSM __pRealFsm { get; set; }
    }
}
