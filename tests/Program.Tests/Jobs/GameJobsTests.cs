/*
 * Exercises the snake game end to end through the scenes the base class builds. Each test loads a
 * scene and feeds taps and touches through the event system's pointer hits and the mouse state. It
 * fires trigger contacts between the snake's head or body and candies or props, advances frames or
 * seconds, and then checks the shared GamePref singleton, the loaded scenes and the ad counters.
 * The helpers here are Pickup, which spawns a prop under the controller; EatCandies and EatAll,
 * which feed shown candies to the head; Fail, which hits obstacles until the game is over; and
 * TurnInOneFrame, which measures steering. Each test ends by asserting that no exception was
 * recorded.
 */
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test relies on GameSceneTest's scene-loaded hook to build GameScene whenever it loads, so a
/// level started by a tap on the menu gets the same layout as one started by LoadRoot.
/// </summary>
public class GameJobsTests : GameSceneTest
{
    [Fact]
    public void Job08_TapOnTheMenuStartsALevelAndATouchAfterSuccessTheNext()
    {
        Host.LoadMain();
        Player.Frame();
        GameObject background = GameObject.Find("MainSceneCanvas");
        GameObject setting = GameObject.Find("MainSceneCanvas/MainSceneSettingButton");
        // The label is listed before its button, the way a hit test reports a child drawn over its
        // parent; the scene check below shows that a tap on the setting button does not start a
        // level.
        EventSystem.current.pointerHits.Add(Make("Label", setting.transform));
        EventSystem.current.pointerHits.Add(setting);
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Player.Frame();
        Assert.Equal("main", SceneManager.GetSceneAt(0).name);

        // Clearing the hits leaves only the canvas, so the second tap lands on empty menu area.
        // The release after it needs no frame of its own, since Run(0.1f) covers both it and the
        // scene load.
        EventSystem.current.pointerHits.Clear();
        EventSystem.current.pointerHits.Add(background);
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Run(0.1f);
        // A scene count of 1 means GameScene replaced main instead of loading beside it.
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("GameScene", SceneManager.GetSceneAt(0).name);
        Assert.StartsWith("GameType", Controller.name);
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        // A fresh level starts with two or three segments and 10 to 30 candies, with one created
        // object for each counted candy.
        Assert.InRange(GamePref.sInstance.mSnakeBodyCount, 2, 3);
        Assert.InRange(GamePref.sInstance.mSubCandyNumber, 10, 30);
        Assert.Equal(GamePref.sInstance.mSubCandyNumber, GamePref.sInstance.mCreateSnakeGameObjects.Count);

        // Setting the success state directly skips eating the candies; a touch in that state is
        // expected to raise MaxOpenedLevel by one and put the game back in play.
        GamePref.sInstance.mGameState = GamePref.GameState.GameSuccseeed;
        int level = GamePref.sInstance.MaxOpenedLevel;
        Touch(true, 500);
        Run(0.1f);
        Assert.Equal(level + 1, GamePref.sInstance.MaxOpenedLevel);
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        Assert.Empty(Exceptions);
    }

    /// <summary>
    /// The steering turn of the snake's pivot over one frame, in degrees, positive when it turns
    /// about the axis from the snake to the centre (a left turn).
    /// </summary>
    static float TurnInOneFrame()
    {
        Transform pivot = Get<GameObject>(Controller, "mSnakeParent").transform;
        Quaternion before = pivot.rotation;
        Player.Frame();
        // delta is the rotation applied during this frame, in world axes. Its x, y, z part is the
        // turn axis scaled by the sine of half the angle, so its direction gives the sense of the
        // turn.
        Quaternion delta = pivot.rotation * Quaternion.Inverse(before);
        // Quaternion.Angle is never negative, so the sign comes only from the dot product below.
        float angle = Quaternion.Angle(before, pivot.rotation);
        // The negated head position serves as the snake-to-centre axis, which takes the sphere's
        // centre to be at the world origin. Example: a left turn of 1.05 degrees has its axis
        // along that direction, gives a positive dot product, and returns 1.05.
        return Vector3.Dot(new Vector3(delta.x, delta.y, delta.z), -Head.transform.position) < 0 ? -angle : angle;
    }

    [Fact]
    public void Job09_FirstTouchRevealsFoodAndTouchesSteerBySideAndDistance()
    {
        // Right after the level is laid out, no food has been created and every candy object is
        // inactive, so the first touch is what reveals them.
        StartLevel();
        Assert.False(GamePref.sInstance.mIsCreateSnakeFood);
        Assert.DoesNotContain(GamePref.sInstance.mCreateSnakeGameObjects, c => c.activeSelf);

        // x = 255 is 105 pixels left of the centre line at x = 360, at the default y of 640.
        Touch(true, 360 - 105);
        Assert.True(GamePref.sInstance.mIsCreateSnakeFood);
        // The first touch shows exactly mCanCreateSnakeFoodCount candies, which is one wave and
        // not all of mSubCandyNumber.
        int shown = GamePref.sInstance.mCreateSnakeGameObjects.FindAll(c => c.activeSelf).Count;
        Assert.Equal(GamePref.sInstance.mCanCreateSnakeFoodCount, shown);
        Assert.True(shown > 0);

        // 126 degrees a second, scaled by distance from the centre: 105 units is half speed.
        Assert.Equal(126f / 60 / 2, TurnInOneFrame(), 2);
        // Releasing the pointer brings the turn to zero in the very next frame.
        Touch(false, 360 - 105);
        Assert.Equal(0, TurnInOneFrame(), 2);
        // x = 660 is 300 pixels right of centre. The expected -2.1 degrees (126 / 60) is the full
        // rate, with the negative sign of a right turn.
        Touch(true, 360 + 300);
        Assert.Equal(-126f / 60, TurnInOneFrame(), 2);

        // A level resumed before its food was shown: the first tap, over two objects, shows one wave.
        Touch(false, 360 + 300);
        StartLevel();
        GamePref.sInstance.mGameState = GamePref.GameState.StartGame;
        // GameSceneCanvas is listed under the touch area, so this is a tap over two objects; one
        // wave of candies must appear, not one wave per object.
        Touch(true, 360, 640, GameObject.Find("GameSceneCanvas"));
        Touch(false, 360, 640, GameObject.Find("GameSceneCanvas"));
        Assert.Equal(GamePref.sInstance.mCanCreateSnakeFoodCount, GamePref.sInstance.mCreateSnakeGameObjects.FindAll(c => c.activeSelf).Count);
        // mHistoryGameState is expected to keep StartGame, the state the level was in when it was
        // tapped.
        Assert.Equal(GamePref.GameState.StartGame, GamePref.sInstance.mHistoryGameState);
        Assert.Empty(Exceptions);
    }

    /// <summary>
    /// Loads the prop from Resources under Test/ and parents it to the controller's prop parent
    /// with worldPositionStays false, so the prop keeps its local placement. It expects GameScene
    /// to have been built already, because that is when GameSceneTest.Prefab adds the collider
    /// returned here.
    /// </summary>
    static Collider Pickup(string prefab)
    {
        GameObject go = Object.Instantiate(Resources.Load<GameObject>("Test/" + prefab));
        go.transform.SetParent(Controller.GetPropParent().transform, false);
        return go.GetComponent<Collider>();
    }

    /// <summary>Eats shown candies, one a frame, leaving kept alone.</summary>
    static void EatCandies(Collider head, GameObject kept, int count)
    {
        // Each pass takes the first active candy other than kept, and the frame after each contact
        // lets the eating take effect before the next Find. count must not exceed the number of
        // shown candies other than kept, or Find returns null and GetComponent throws.
        for (int i = 0; i < count; i++)
        {
            GameObject candy = GamePref.sInstance.mCreateSnakeGameObjects.Find(c => c.activeSelf && c != kept);
            Player.TriggerEnter(head, candy.GetComponent<Collider>());
            Player.Frame();
        }
    }

    /// <summary>
    /// Counts the active body segments, the ones the snake shows, for comparison with
    /// mSnakeBodyCount.
    /// </summary>
    static int ShownSegments => System.Array.FindAll(Get<GameObject[]>(Head, "mSnakeBody"), s => s.activeSelf).Length;

    [Fact]
    public void Job10_PickupsGrowCutAndPowerTheSnake()
    {
        StartLevel();
        Collider head = Head.GetComponent<Collider>();
        Touch(true, 360);
        Touch(false, 360);
        // eaten and kept are the first and last shown candies. EatCandies goes in list order and
        // skips kept, so eaten is the first candy consumed.
        GameObject eaten = GamePref.sInstance.mCreateSnakeGameObjects.Find(c => c.activeSelf);
        GameObject kept = GamePref.sInstance.mCreateSnakeGameObjects.FindLast(c => c.activeSelf);
        int body = GamePref.sInstance.mSnakeBodyCount;
        EatCandies(head, kept, 3);
        Assert.Equal(3, GamePref.sInstance.mCandyNumber);
        // Each candy adds one segment: with a body of 2, three candies give 5 segments counted and
        // 5 shown.
        Assert.Equal(body + 3, GamePref.sInstance.mSnakeBodyCount);
        Assert.Equal(body + 3, ShownSegments);
        // Unity's overloaded == makes a destroyed object compare equal to null, so this checks
        // that the eaten candy was destroyed and not just hidden.
        Assert.True(eaten == null);
        // Eating spawns the candy's effect under the second canvas. The effect's name is read from
        // kept because the eaten candies are gone, and Instantiate appends (Clone) to the name of
        // a copy.
        Assert.NotNull(GameObject.Find("GameSceneCanvas (1)/" + Get<GameObject>(kept.GetComponent<CandyController>(), "mCandyEffect").name + "(Clone)"));

        Player.TriggerEnter(head, Pickup("Coin"));
        Player.Frame();
        // One coin adds one to mCoin, and GameAI's counter text follows it within the same frame.
        Assert.Equal(1, GamePref.sInstance.mCoin);
        Assert.Equal("1", Get<UnityEngine.UI.Text>(AI, "mCoinCount").text);

        float radius = kept.GetComponent<SphereCollider>().radius;
        SphereCollider hidden = GamePref.sInstance.mCreateSnakeFood[0].GetComponent<SphereCollider>();
        float hiddenRadius = hidden.radius;
        Player.TriggerEnter(head, Pickup("Magnet"));
        // The magnet is active at 0.6 s and over by 5.6 s. While it lasts, the shown candy's
        // trigger radius is seven times its normal value, and mCreateSnakeFood[0] keeps its radius
        // throughout.
        Run(0.6f);
        Assert.True(GamePref.sInstance.mIsHaveMagnetic);
        Assert.Equal(radius * 7, kept.GetComponent<SphereCollider>().radius, 3);
        Run(5);
        Assert.False(GamePref.sInstance.mIsHaveMagnetic);
        Assert.Equal(radius, kept.GetComponent<SphereCollider>().radius, 3);
        Assert.Equal(hiddenRadius, hidden.radius, 3);

        GameObject rocket = Get<GameObject>(AI, "mRocket");
        // The rocket object is already active before the pickup, so the check below is that the
        // pickup moves it, not that it appears.
        Assert.True(rocket.activeSelf);
        Player.TriggerEnter(head, Pickup("Rocket"));
        Vector3 start = rocket.transform.position;
        Run(0.2f);
        Assert.True(rocket.activeSelf);
        Assert.NotEqual(start, rocket.transform.position);

        // Three more candies, taken from any shown ones, bring the body to body + 6, which is 8 or
        // 9 segments.
        EatCandies(head, null, 3);
        Assert.Equal(body + 6, GamePref.sInstance.mSnakeBodyCount);
        Player.TriggerEnter(head, Pickup("Bomb"));
        Run(1.2f);
        // The bomb's result is checked against a range rather than one count; whatever it leaves,
        // the shown segments must match the count.
        Assert.InRange(GamePref.sInstance.mSnakeBodyCount, body + 1, body + 3);
        Assert.Equal(GamePref.sInstance.mSnakeBodyCount, ShownSegments);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job10_ABombEndsEvenIfAnObstacleCutsTheBodyAndCountsCandiesEatenMeanwhileOnce()
    {
        StartLevel();
        Collider head = Head.GetComponent<Collider>();
        Touch(true, 360);
        Touch(false, 360);
        // The bomb is picked up before the candy, so the candy is eaten while the bomb is still
        // working.
        Player.TriggerEnter(head, Pickup("Bomb"));
        EatCandies(head, null, 1);
        Run(0.1f);
        Player.TriggerEnter(head, Pickup("Obstacle"));
        // The candy eaten under the bomb has not yet grown the body, so the count is still two or
        // three, and the cut leaves one, as in Job12.
        Assert.Equal(1, GamePref.sInstance.mSnakeBodyCount);
        Run(0.5f);
        // The bomb leaves two segments, and the candy's growth comes after it.
        Assert.Equal(1, GamePref.sInstance.mCandyNumber);
        Assert.Equal(3, GamePref.sInstance.mSnakeBodyCount);
        EatCandies(head, null, 1);
        // One more candy gives 4: the earlier candy's growth is not applied a second time once the
        // bomb is over.
        Assert.Equal(4, GamePref.sInstance.mSnakeBodyCount);
        Assert.Empty(Exceptions);
    }

    /// <summary>
    /// Counts the loaded scenes named FailedScene, so a second copy loaded by a repeated game over
    /// would show as 2.
    /// </summary>
    static int FailedScenes()
    {
        int count = 0;
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            count += SceneManager.GetSceneAt(i).name == "FailedScene" ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void Job12_ObstaclesCutTheBodyAndEndTheGameOnce()
    {
        StartLevel();
        Collider head = Head.GetComponent<Collider>();
        // The array holds every segment, shown or not, so single entries can be checked after
        // cuts.
        GameObject[] body = Get<GameObject[]>(Head, "mSnakeBody");
        Assert.InRange(GamePref.sInstance.mSnakeBodyCount, 2, 3);
        Touch(true, 360);
        Touch(false, 360);
        SphereCollider candy = GamePref.sInstance.mCreateSnakeGameObjects.Find(c => c.activeSelf).GetComponent<SphereCollider>();
        float radius = candy.radius;

        // Two or three segments lose the largest n with n(n+1)/2 <= count, leaving one.
        Collider obstacle = Pickup("Obstacle");
        Player.TriggerEnter(head, obstacle);
        Run(0.1f);
        // With 2 segments the rule gives n = 1 (1 <= 2 but 3 > 2); with 3 it gives n = 2 (3 <= 3).
        // Either way one segment remains.
        Assert.Equal(1, GamePref.sInstance.mSnakeBodyCount);
        Assert.False(obstacle.gameObject.activeSelf);
        Assert.True(body[0].activeSelf);
        Assert.False(body[1].activeSelf);

        // An obstacle on the last segment's own trigger child removes that segment and leaves
        // none, yet no failed scene starts: a hit on the body does not end the game.
        Player.TriggerEnter(body[0].transform.Find("SnakeBodyTrigger").GetComponent<Collider>(), Pickup("Obstacle"));
        Assert.Equal(0, GamePref.sInstance.mSnakeBodyCount);
        Assert.False(body[0].activeSelf);
        Assert.Equal(0, FailedScenes());

        // Two head hits with no segments left end the game, and FailedScenes() returning 1 after
        // both shows the failed scene is loaded only once.
        Player.TriggerEnter(head, Pickup("Obstacle"));
        Player.TriggerEnter(head, Pickup("Obstacle"));
        Assert.Equal(GamePref.GameState.GameOver, GamePref.sInstance.mGameState);
        Assert.Equal(1, FailedScenes());
        // Game over narrows the candies' triggers only where a magnet had enlarged them.
        Assert.Equal(radius, candy.radius);
        Assert.Empty(Exceptions);
    }

    /// <summary>Hits obstacles until the game is over.</summary>
    static void Fail()
    {
        // Each pass spawns a fresh obstacle against the head; the loop ends only once a hit has
        // set GameOver.
        while (GamePref.sInstance.mGameState != GamePref.GameState.GameOver)
        {
            Player.TriggerEnter(Head.GetComponent<Collider>(), Pickup("Obstacle"));
        }
        // One more frame runs after game over, before the tests look for FailedScene's objects.
        Player.Frame();
    }

    [Fact]
    public void Job13_FailedSceneRevivesAfterAnAdOrGoesHome()
    {
        // Builds the failed screen's canvas and FailedAI each time FailedScene loads, so every
        // game over below has one to find.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "FailedScene")
            {
                Build<FailedAI>("FailedSceneCanvas", "FailedAI");
            }
        };
        Host.LoadMain();
        Player.Frame();
        DDLoadLevel.LoadRoot("GameScene");
        // 1.2 s gives the level time to lay out before the obstacles hit.
        Run(1.2f);
        Fail();
        // Two scenes: FailedScene is loaded beside GameScene, not in its place.
        Assert.Equal(2, SceneManager.sceneCount);
        FailedAI failed = GameObject.Find("FailedSceneCanvas/FailedAI").GetComponent<FailedAI>();
        Click(Get<GameObject[]>(failed, "mButtonGameObjects")[0], failed.GetComponent<ButtonController>().OnFailedSceneContinueButtonClick);
        // The continue click has no effect until a frame runs; after that frame the reward ad has
        // been shown once and the failed scene is gone.
        Assert.Equal(2, SceneManager.sceneCount);
        Player.Frame();
        Assert.Equal(1, com.dd.DDNorriNiaAD.rewardAdsShown);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        // Reviving resumes play with two segments shown, whatever the body was when the game
        // ended.
        Assert.Equal(2, GamePref.sInstance.mSnakeBodyCount);
        Assert.True(Get<GameObject[]>(Head, "mSnakeBody")[1].activeSelf);

        Fail();
        failed = GameObject.Find("FailedSceneCanvas/FailedAI").GetComponent<FailedAI>();
        EventSystem.current.pointerHits.Add(failed.transform.parent.gameObject);
        Input.SetMouseButton(0, true);
        Run(1);
        Input.SetMouseButton(0, false);
        Run(1.1f);
        Assert.Equal("GameScene", SceneManager.GetSceneAt(0).name);
        // A tap on a button's label is the button's, not the screen's.
        GameObject close = Make("FailedSceneCloseButton", failed.transform.parent);
        // The label and the close button go in front of the canvas, label first, like a child
        // drawn over its button; the tap must then leave both scenes loaded.
        EventSystem.current.pointerHits.InsertRange(0, new[] { Make("Label", close.transform), close });
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Player.Frame();
        Assert.Equal(2, SceneManager.sceneCount);
        // Removing those two leaves the canvas as the top hit, so this tap is on the screen
        // itself. No frame runs between the release and the asserts, so the move to main comes
        // from the press frame alone.
        EventSystem.current.pointerHits.RemoveRange(0, 2);
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal("main", SceneManager.GetSceneAt(0).name);

        DDLoadLevel.LoadRoot("GameScene");
        Run(0.1f);
        Fail();
        failed = GameObject.Find("FailedSceneCanvas/FailedAI").GetComponent<FailedAI>();
        // The close button, the second entry of mButtonGameObjects, takes the game straight to
        // main.
        Click(Get<GameObject[]>(failed, "mButtonGameObjects")[1], failed.GetComponent<ButtonController>().OnFailedSceneCloseButtonClick);
        Assert.Equal("main", SceneManager.GetSceneAt(0).name);
        Assert.Empty(Exceptions);
    }

    /// <summary>Eats every candy of the level, the waves included.</summary>
    static void EatAll()
    {
        Touch(true, 360);
        Touch(false, 360);
        while (GamePref.sInstance.mCandyNumber < GamePref.sInstance.mSubCandyNumber)
        {
            EatCandies(Head.GetComponent<Collider>(), null, 1);
        }
    }

    [Fact]
    public void Job14_LevelSuccessOffersAnAffordableSkinOnceAndSellsItAtItsPrice()
    {
        // tip is filled by the scene-loaded handler, so it stays null until ShowSkinTipeScene
        // loads.
        ShowSkinTipeSceneAI tip = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "ShowSkinTipeScene")
            {
                tip = Build<ShowSkinTipeSceneAI>("ShowSkinTipeSceneCanvas", "ShowSkinTipeSceneAI", ai =>
                {
                    // Every skin starts inactive, so any skin found active later was switched on
                    // by the scene's own code.
                    foreach (GameObject skin in Get<GameObject[]>(ai, "mSkinGameObjects"))
                    {
                        skin.SetActive(false);
                    }
                });
            }
        };
        // 150 coins covers the 100 shown as the offer's price and leaves 50 after buying.
        GamePref.sInstance.mCoin = 150;
        StartLevel();
        EatAll();
        // Eating the last candy sets StartSuccseeed; GameSuccseeed and the offer scene follow
        // within 1.6 s.
        Assert.Equal(GamePref.GameState.StartSuccseeed, GamePref.sInstance.mGameState);
        Run(1.6f);
        Assert.Equal(GamePref.GameState.GameSuccseeed, GamePref.sInstance.mGameState);
        Assert.Equal("ShowSkinTipeScene", SceneManager.GetSceneAt(1).name);
        Player.Frame();
        Assert.Equal("100", Get<UnityEngine.UI.Text>(tip, "mCoinNumber").text);
        // Entry 1 of mSkinGameObjects is the skin on offer, which the purchase below records as
        // mSkinIndex 2.
        Assert.True(Get<GameObject[]>(tip, "mSkinGameObjects")[1].activeSelf);

        // A press on the offer's Buy button, the game's touch area below it, is not the game's.
        GameObject buy = Make("ShowSkinTipeSceneBuyButton", tip.transform.parent);
        EventSystem.current.pointerHits.Clear();
        EventSystem.current.pointerHits.Add(buy);
        // The Buy button is listed above GameSceneParent, so the touch area is hit only from
        // below; the success state and the offer must both stay as they are.
        EventSystem.current.pointerHits.Add(GameObject.Find("GameSceneCanvas/GameSceneParent"));
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Player.Frame();
        Assert.Equal(GamePref.GameState.GameSuccseeed, GamePref.sInstance.mGameState);
        Assert.Equal("ShowSkinTipeScene", SceneManager.GetSceneAt(1).name);

        // 150 - 100 = 50: buying charges the shown price, gives the skin, selects it and closes
        // the offer scene.
        Click(buy, tip.GetComponent<ButtonController>().OnShowSkinTipeSceneBuyButtonClick);
        Assert.Equal(50, GamePref.sInstance.mCoin);
        Assert.True(GamePref.sInstance.mIsHaveSkinIndex2);
        Assert.Equal(2, GamePref.sInstance.mSkinIndex);
        Assert.Equal(1, SceneManager.sceneCount);

        // The next level: the offer is not made again in this run.
        GamePref.sInstance.mCoin = 600;
        // This touch in the success state starts the next level, as in Job08.
        Touch(true, 360);
        Touch(false, 360);
        Run(0.1f);
        EatAll();
        Run(1.6f);
        Assert.Equal(GamePref.GameState.GameSuccseeed, GamePref.sInstance.mGameState);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job15_LightningShowsTheDoorThatTakesTheSnakeIntoTheBonusStage()
    {
        StartLevel();
        Touch(true, 360);
        Touch(false, 360);
        Player.TriggerEnter(Head.GetComponent<Collider>(), Pickup("PassThrounghProp"));
        GameObject door = Get<GameObject>(Controller, "mThrounghdoor");
        Assert.True(door.activeSelf);
        Assert.Equal(new Vector3(2, 2, 2), door.transform.localScale);
        // The collider is switched off by hand; the door is expected to enable it again, and show
        // its first child, within 1.1 s.
        door.GetComponent<Collider>().enabled = false;
        Run(1.1f);
        Assert.True(door.GetComponent<Collider>().enabled);
        Assert.True(Get<GameObject[]>(door.GetComponent<PassThrounghController>(), "mChilderGameObject")[0].activeSelf);

        int body = GamePref.sInstance.mSnakeBodyCount;
        // Entering the door sets Throughing at once: the head shrinks to zero scale and GameAI is
        // disabled, while ThroughScene is not loaded yet.
        Player.TriggerEnter(Head.GetComponent<Collider>(), door.GetComponent<Collider>());
        Assert.Equal(GamePref.GameState.Throughing, GamePref.sInstance.mGameState);
        Assert.Equal(Vector3.zero, Head.transform.localScale);
        Assert.False(AI.enabled);
        Assert.Equal(1, SceneManager.sceneCount);
        // The run is 0.15 s per segment plus 0.1 s, so 0.55 s with three segments. By then the
        // last segment, index body - 1, has shrunk to zero, ThroughScene is loaded beside
        // GameScene, and the door is destroyed.
        Run(0.15f * body + 0.1f);
        Assert.Equal(Vector3.zero, Get<GameObject[]>(Head, "mSnakeBody")[body - 1].transform.localScale);
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.Equal("ThroughScene", SceneManager.GetSceneAt(1).name);
        Assert.True(door == null);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job18_BannerOnTheMenuPageAdsPacedAndNoneOnceRemoved()
    {
        // The Java class name is mapped to PaidStore before the main scene loads, so the mapping
        // is in place for the cut-ads click below.
        AndroidJavaObject.Register("com.dd.DDNorriNiaIAP", typeof(PaidStore));
        Host.LoadMain();
        Run(0.5f);
        Assert.True(com.dd.DDNorriNiaAD.bannerShown);
        // Within the first second the service refuses the page ad, and the 40 s wait does not start.
        DDLoadLevel.LoadRoot("GameScene");
        Run(0.1f);
        Assert.Equal(0, com.dd.DDNorriNiaAD.pageAdsShown);

        // The debug key V starts the next level: within 40 s of the last page ad shown none is.
        void NextLevelAfter(float seconds, int shown)
        {
            Run(seconds);
            Input.PressKey(KeyCode.V);
            Run(0.1f);
            Assert.Equal(shown, com.dd.DDNorriNiaAD.pageAdsShown);
        }
        NextLevelAfter(1, 1);
        NextLevelAfter(20, 1);
        NextLevelAfter(20, 2);

        DDLoadLevel.LoadRoot("main");
        Player.Frame();
        MainAI main = GameObject.Find("MainSceneCanvas/MainAI").GetComponent<MainAI>();
        // The second entry of mButtonGameObjects is the cut-ads button; after its click and one
        // frame the banner is hidden.
        Click(Get<GameObject[]>(main, "mButtonGameObjects")[1], main.GetComponent<ButtonController>().OnMainSceneCutAdsButtonClick);
        Player.Frame();
        Assert.False(com.dd.DDNorriNiaAD.bannerShown);
        DDLoadLevel.LoadRoot("main");
        // 41 s outlasts the 40 s wait, so pacing alone cannot be what keeps the banner and the
        // next page ad away.
        Run(41);
        Assert.False(com.dd.DDNorriNiaAD.bannerShown);
        DDLoadLevel.LoadRoot("GameScene");
        Run(0.1f);
        // pageAdsShown stays at 2 on the next level: once ads are removed, no page ad is shown.
        Assert.Equal(2, com.dd.DDNorriNiaAD.pageAdsShown);
        Assert.Empty(Exceptions);
    }
}
