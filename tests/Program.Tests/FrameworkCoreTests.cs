/*
 * Checks the RENLAVO framework pieces the game is built on: GamePref values saved through a named
 * delay, the DDFsm state machine, DDDelay timed calls, DDEvent listeners and the DDLoadLevel scene
 * stack. Owner components on fresh GameObjects own listeners and delays, so destroying their
 * object shows whether the framework drops them. Time moves through Run, at 60 frames a second, or
 * through single Player.Frame calls. Restart stands for a new process that keeps only saved
 * PlayerPrefs.
 */
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FrameworkCoreTests : GameTest
{
    /// <summary>
    /// Empty component whose only job is to own listeners and delays.
    /// </summary>
    class Owner : MonoBehaviour { }

    static Owner NewOwner(string name) => new GameObject(name).AddComponent<Owner>();

    [Fact]
    public void GamePrefWritesReachThePlayerPrefsFileOnlyAfterTheDelayedSave()
    {
        SceneManager.LoadScene("main");
        var seen = new List<int>();
        // The callback reads JK金块 when the event fires. A single 77 in seen therefore shows two
        // things: the setter stores the value before it sends the message, and the mCoin write
        // sends nothing of this type.
        DDEvent.AddListener(NewOwner("listener"), GameEventType.JK_金块值变更消息, data => seen.Add(GamePref.sInstance.JK金块));

        GamePref.sInstance.JK金块 = 77;
        GamePref.sInstance.mCoin = 5;
        Assert.Equal(new[] { 77 }, seen);
        // A write schedules the save as a named delay instead of saving at once.
        Assert.True(DDDelay.DelayContains("GamePref_Save()"));

        // 0.5 s is 30 frames, which is before the save is due, so the restart loses mCoin and it
        // reads 0.
        Run(0.5f);
        Restart();
        Assert.Equal(0, GamePref.sInstance.mCoin);

        GamePref.sInstance.mCoin = 5;
        // 1.1 s is 66 frames, so the save has run and its delay is gone. After the restart mCoin
        // is 5, while JK金块 shows 100 because its 77 was lost with the first restart.
        Run(1.1f);
        Assert.False(DDDelay.DelayContains("GamePref_Save()"));
        Restart();
        Assert.Equal(5, GamePref.sInstance.mCoin);
        Assert.Equal(100, GamePref.sInstance.JK金块);
    }

    enum Step { Idle, Count, Done, Redirect }

    class Fsm : DDFsm<Step, Fsm> { }

    /// <summary>
    /// State that logs each callback. A finishAfter of 0 makes EnterState report finished at once;
    /// otherwise UpdateState reports finished once pStateFrameCount reaches finishAfter. A switchTo
    /// asks the parent machine for another state from inside EnterState.
    /// </summary>
    class Recorder : DDState<Step, Fsm>
    {
        public readonly List<string> Log;
        readonly int mFinishAfter;
        readonly Step? mSwitchTo;

        public Recorder(Step key, int finishAfter, List<string> log, Step? switchTo = null) : base(key)
        {
            mFinishAfter = finishAfter;
            Log = log;
            mSwitchTo = switchTo;
        }

        public override bool EnterState(DDState<Step, Fsm> last, params object[] data)
        {
            // data.Length shows what SetNextState passed on: 1 for the "go" call, 0 where nothing
            // was passed.
            Log.Add("enter " + pStateKey + " from " + (last == null ? "none" : last.pStateKey.ToString()) + " " + data.Length);
            if (mSwitchTo != null)
            {
                pParentFsm.SetNextState(mSwitchTo.Value);
            }
            return mFinishAfter == 0;
        }

        public override bool UpdateState()
        {
            Log.Add("update " + pStateKey + " " + pStateFrameCount);
            return mFinishAfter > 0 && pStateFrameCount >= mFinishAfter;
        }

        public override void ExitState(DDState<Step, Fsm> next) => Log.Add("exit " + pStateKey + " to " + next.pStateKey);
    }

    [Fact]
    public void FsmEntersUpdatesFinishesAndHandsTheLastStateOn()
    {
        var log = new List<string>();
        var fsm = new Fsm();
        fsm.AddState(new Recorder(Step.Count, 2, log));
        fsm.AddState(new Recorder(Step.Done, 0, log));
        fsm.AddState(new Recorder(Step.Redirect, 1, log, Step.Done));
        fsm.AddEmptyState(Step.Idle);
        Assert.Same(fsm, fsm.GetState(Step.Count).pParentFsm);

        fsm.SetNextState(Step.Count, "go");
        Assert.False(fsm.UpdateFsm());
        Assert.True(fsm.UpdateFsm());
        Assert.True(fsm.UpdateFsm());
        fsm.SetNextState(Step.Done);
        // The log shows Done is entered but never updated. Finishing in EnterState means the
        // following UpdateFsm calls report true without calling UpdateState.
        Assert.True(fsm.UpdateFsm());
        Assert.True(fsm.UpdateFsm());
        fsm.SetNextState(Step.Idle);
        Assert.False(fsm.UpdateFsm());
        // A state that hands on during its entry is not updated after it has been left.
        fsm.SetNextState(Step.Redirect);

        // The last three entries come from SetNextState(Redirect) alone, with no UpdateFsm after
        // it. The switch, Redirect's own hand-on to Done and the entry of Done all happen inside
        // that call.
        Assert.Equal(new[]
        {
            "enter Count from none 1", "update Count 0", "update Count 1", "update Count 2",
            "exit Count to Done", "enter Done from Count 0", "exit Done to Idle",
            "enter Redirect from Idle 0", "exit Redirect to Done", "enter Done from Redirect 0",
        }, log);
        Assert.Equal(Step.Done, fsm.pKey);
    }

    [Fact]
    public void DelaysRunOnLaterFramesInDueOrderAndNamesAreGlobal()
    {
        SceneManager.LoadScene("main");
        Owner a = NewOwner("a"), b = NewOwner("b"), gone = NewOwner("gone");
        var log = new List<string>();
        // Calls are scheduled out of due order: a 0.3 s call, a 0.1 s call with 7 passed as its
        // argument, a zero delay, two calls under the name Magnet1, one whose owner is about to be
        // destroyed, and one on real time.
        a.DelayCall(0.3f, () => log.Add("late"));
        _DDDelayExtention.DelayCall(a, 0.1f, (int n) => log.Add("arg " + n), 7);
        a.DelayCall(0, () => log.Add("zero"));
        a.DelayCall("Magnet1", 0.2f, () => log.Add("named"));
        a.DelayCall<int>("Magnet1", 0.25f, n => log.Add("named again"), 1);
        gone.DelayCall(0.1f, () => log.Add("owner destroyed"));
        DDRealTimeDelayCall.sInstance.DelayCall(1, () => log.Add("real time"));
        // Nothing runs during scheduling, not even the zero delay.
        Assert.Empty(log);

        Object.Destroy(gone.gameObject);
        // One frame runs only the zero delay. The destroyed owner's call never shows up later
        // either.
        Player.Frame();
        Assert.Equal(new[] { "zero" }, log);

        // b never scheduled Magnet1, yet killing that name from b removes both named calls, so
        // names are shared across owners. An unknown name changes nothing.
        b.DelayKill("Magnet1");
        b.DelayKill("unknown");
        // 66 frames pass at timeScale 0: only the real-time call runs and the scaled ones wait.
        Time.timeScale = 0;
        Run(1.1f);
        Assert.Equal(new[] { "zero", "real time" }, log);
        Time.timeScale = 1;
        // 30 more frames at normal speed run "arg 7" and then "late" in due order, even though
        // "late" was scheduled first.
        Run(0.5f);
        Assert.Equal(new[] { "zero", "real time", "arg 7", "late" }, log);
    }

    [Fact]
    public void EventsReachLiveListenersInOrderAndSkipDestroyedOwners()
    {
        SceneManager.LoadScene("main");
        var log = new List<string>();
        Owner first = NewOwner("first"), dead = NewOwner("dead"), last = NewOwner("last");
        DDEvent.AddListener(first, GameEventType.ChangeCoin_修改金币的个数, data => log.Add("first " + data));
        DDEvent.AddListener(dead, GameEventType.ChangeCoin_修改金币的个数, data => log.Add("dead"));
        DDEvent.AddListener(last, GameEventType.ChangeCoin_修改金币的个数, data => log.Add("last"));
        DDEvent.AddListener(last, GameEventType.NarrowTrigger_缩小触发器, data => log.Add("other key"));
        Object.Destroy(dead.gameObject);
        // The frame lets the destruction take effect before anything is sent.
        Player.Frame();

        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, 3);
        // Sent without data, the listener prints nothing after "first ". The log keeps
        // registration order, has no call for the destroyed owner and none for the other key.
        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数);

        Assert.Equal(new[] { "first 3", "last", "first ", "last" }, log);
    }

    [Fact]
    public void SceneStackPushesPopsAndReplacesWithTheScenesBelowFindable()
    {
        // Each loaded scene gets a root named after it plus "Canvas", so Find tells which scenes
        // are loaded.
        SceneManager.sceneLoaded += (scene, mode) => new GameObject(scene.name + "Canvas").AddComponent<Owner>();
        DDLoadLevel.LoadRoot("GameScene");
        DDLoadLevel.PushScene("PauseScene");
        DDLoadLevel.PushScene("SkinScene");
        DDLoadLevel.PushScene("VIPScene");
        Assert.Equal(4, SceneManager.sceneCount);
        Assert.NotNull(GameObject.Find("SkinSceneCanvas"));

        // Popping one removes VIPScene after a frame, while the scenes below stay findable.
        DDLoadLevel.PopScene(1);
        Player.Frame();
        Assert.Null(GameObject.Find("VIPSceneCanvas"));
        Assert.NotNull(GameObject.Find("GameSceneCanvas"));

        // Popping two leaves only the root, and the count updates at once without a frame.
        DDLoadLevel.PopScene(2);
        Assert.Equal(1, SceneManager.sceneCount);
        DDLoadLevel.PushScene("FailedScene");
        // LoadRoot replaces the whole stack, including the just-pushed FailedScene, with main
        // alone.
        DDLoadLevel.LoadRoot("main");
        Player.Frame();
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("main", SceneManager.GetSceneAt(0).name);
        Assert.Null(GameObject.Find("GameSceneCanvas"));
        // With only the root left, PopScene leaves it loaded.
        DDLoadLevel.PopScene();
        Assert.Equal(1, SceneManager.sceneCount);
    }
}
