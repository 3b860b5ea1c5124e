/*
 * Plays the bonus stage jobs end to end on top of a GameScene level. EnterBonusStage takes the
 * snake through the lightning door; then taps, trigger contacts and key presses drive
 * ThroughSceneAI while the tests check GamePref state, the scene stack and the objects left
 * behind. The constructor hooks sceneLoaded so each load of ThroughScene or ThroughTipeScene is
 * built as it arrives, and Stage and BonusHead find the stage by path on every use. Builders that
 * add components to objects from Resources first check whether they were already added, so nothing
 * is added twice.
 */
using System.Linq;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The bonus stage, "ThroughScene", entered from GameScene through the lightning door, with its
/// objects built as it loads: ThroughSceneCanvas with ThroughSceneAI (and its touch area), the
/// walls, ThroughParent with the snake's parent and its ten segments, RewardProp and
/// ObstacleParent, the second canvas with the coin counter, and the prefabs they instantiate.
/// </summary>
public class BonusJobsTests : GameSceneTest
{
    public BonusJobsTests()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "ThroughScene")
            {
                BuildThroughScene();
            }
            else if (scene.name == "ThroughTipeScene")
            {
                Build<ThroughTipeSceneAI>("ThroughTipeSceneCanvas", "ThroughTipeSceneAI");
            }
        };
    }

    static ThroughSceneAI Stage => GameObject.Find("ThroughSceneCanvas/ThroughSceneAI").GetComponent<ThroughSceneAI>();
    static SnakeController BonusHead => GameObject.Find("ThroughSceneCanvas/ThroughParent/SnakeParent/Snake").GetComponent<SnakeController>();

    static void BuildThroughScene()
    {
        Build<ThroughSceneAI>("ThroughSceneCanvas", "ThroughSceneAI", ai =>
        {
            ai.gameObject.AddComponent<DDTouchSingle>();
            Transform canvas = ai.transform.parent;
            // Scale 0.01 makes world distances a hundredth of canvas units, so the later 0.5
            // movement check means 50 units.
            canvas.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            Make("ThroughSceneCoin", Make("ThroughSceneCanvas (1)").transform);
            GameObject top = Make("WallTop", canvas);
            top.transform.localPosition = new Vector3(0, 640, 0);
            // Fill gave 16 walls. The fourth moves under WallTop at y 640 and only the first four
            // stay in the field, while all 16 get a collider.
            GameObject[] walls = Get<GameObject[]>(ai, "mWallGameObjects");
            walls[3].transform.SetParent(top.transform, false);
            Set(ai, "mWallGameObjects", walls.Take(4).ToArray());
            foreach (GameObject wall in walls)
            {
                wall.AddComponent<BoxCollider>();
            }

            Transform stage = Make("ThroughParent", canvas).transform;
            Set(ai, "mRewardPropParent", Make("RewardProp", stage));
            // Built inactive so SnakeParent wakes only once mSnakeBody holds every segment.
            GameObject snakeParent = Make("SnakeParent", stage, false);
            SnakeData lane = snakeParent.AddComponent<SnakeData>();
            Set(snakeParent.AddComponent<SnakeParent>(), "mSnakeBody", Enumerable.Range(0, Segments)
                .Select(i => BonusSegment(i, snakeParent.transform, ai.gameObject)).ToArray());
            snakeParent.SetActive(true);
            Set(ai, "mSnakeParent", snakeParent);
            Set(ai, "mSnake", BonusSnake());
            GameObject door = Prefab("ExitDoor", "door", typeof(ThrounghDoorController), typeof(DoorController));
            // The exit door starts with its collider off; the exit door test expects it on only
            // after play has run a while.
            door.GetComponent<Collider>().enabled = false;
            Set(ai, "mDoor", door);
            Set(ai, "mCoin", Prefab("BonusCoin", "Coin", typeof(CoinController)));

            // Fields are set while it is inactive, with the same SnakeData lane the snake's parent
            // carries. The Coin prop is the bonus coin with CoinController.
            GameObject obstacles = Make("ObstacleParent", stage, false);
            ObstacleParent layout = obstacles.AddComponent<ObstacleParent>();
            Set(layout, "mSnakeData", lane);
            Set(layout, "mSpecialObstacles", Enumerable.Range(0, 15).Select(i => Layout<SpecialObstaclesType>("Preset" + i)).ToArray());
            Set(layout, "mObstacleGroups", new[] { Layout<CreateObstaclesGameObject>("Group") });
            Set(layout, "mProps", new[] { "Coin", "Bomb", "Magnet", "Rocket", "StaticProp", "PressProp" }
                .Select(tag => tag == "Coin" ? Prefab("BonusCoin", "Coin", typeof(CoinController)) : Prefab("Bonus" + tag, tag)).ToArray());
            Set(ai, "mObstacleParent", obstacles);
        });
    }

    static GameObject BonusSegment(int index, Transform parent, GameObject stage)
    {
        GameObject body = Make(index.ToString(), parent, false);
        body.AddComponent<SphereCollider>();
        SnakeBodyController move = body.AddComponent<SnakeBodyController>();
        // Fills the segment's serialized fields with blanks under itself, then points
        // mThroughSceneAI at the stage object.
        Fill(move, body.transform);
        Set(move, "mThroughSceneAI", stage);
        return body;
    }

    static GameObject BonusSnake()
    {
        GameObject head = Resources.Load<GameObject>("Test/BonusSnake");
        // The loaded head may already carry its parts from an earlier build; in that case it is
        // returned as it is, so nothing is added twice.
        if (head.GetComponent<SnakeController>() != null)
        {
            return head;
        }
        head.AddComponent<SphereCollider>();
        SnakeController snake = head.AddComponent<SnakeController>();
        Fill(snake, head.transform);
        Fill(Make("Materials", head.transform).AddComponent<SnakeMaterials>(), head.transform);
        Set(snake, "mFingerImage", Make("FingerImage", Make("Finger", head.transform, false).transform));
        // Four distance markers down the head, at y 0, -30, -60 and -90.
        Set(snake, "mSnakeDistance", Enumerable.Range(0, 4).Select(i =>
        {
            GameObject marker = Make("Distance" + i, head.transform);
            marker.transform.localPosition = new Vector3(0, -30 * i, 0);
            return marker;
        }).ToArray());
        GameObject rocket = Resources.Load<GameObject>("Test/BonusRocket");
        rocket.AddComponent<BoxCollider>();
        rocket.AddComponent<TrailRenderer>();
        rocket.AddComponent<CreateRocket>();
        Set(snake, "mRocketPrefab", rocket);
        return head;
    }

    /// <summary>An obstacle layout: four obstacles, each an Obstacles with the rocket effect.</summary>
    static GameObject Layout<T>(string name) where T : MonoBehaviour
    {
        GameObject layout = Resources.Load<GameObject>("Test/" + name);
        // Same guard as the head: a layout that already holds T is returned untouched.
        if (layout.GetComponent<T>() == null)
        {
            layout.AddComponent<T>();
            for (int i = 0; i < 4; i++)
            {
                GameObject obstacle = Make("Obstacle" + i, layout.transform);
                // Four obstacles at x -150, -50, 50 and 150, each tagged Obstacle and given a
                // RocketEffect filled with blanks.
                obstacle.transform.localPosition = new Vector3(100 * i - 150, 0, 0);
                obstacle.tag = "Obstacle";
                obstacle.AddComponent<SphereCollider>();
                obstacle.AddComponent<Obstacles>();
                Fill(obstacle.AddComponent<RocketEffect>(), obstacle.transform);
            }
        }
        return layout;
    }

    /// <summary>Plays a level in GameScene until the lightning door has taken the snake in.</summary>
    static void EnterBonusStage()
    {
        StartLevel();
        // A touch down and up at x 360 starts the level, then the pass-through prop is picked up.
        // 1.1 s later the head meets the controller's lightning door, and 0.6 s is allowed for the
        // stage to load.
        Touch(true, 360);
        Touch(false, 360);
        Collider head = Head.GetComponent<Collider>();
        GameObject prop = Object.Instantiate(Resources.Load<GameObject>("Test/PassThrounghProp"));
        Player.TriggerEnter(head, prop.GetComponent<Collider>());
        Run(1.1f);
        Player.TriggerEnter(head, Get<GameObject>(Controller, "mThrounghdoor").GetComponent<Collider>());
        Run(0.6f);
    }

    static void Tap(float x, float y)
    {
        // Reports the stage as the only thing under the pointer, then holds the button for one
        // frame and releases it on the next.
        EventSystem.current.pointerHits.Clear();
        EventSystem.current.pointerHits.Add(GameObject.Find("ThroughSceneCanvas/ThroughSceneAI"));
        Input.mousePosition = new Vector3(x, y, 0);
        Input.SetMouseButton(0, true);
        Player.Frame();
        Input.SetMouseButton(0, false);
        Player.Frame();
    }

    static Collider Pickup(string prefab)
    {
        // Placed under the current stage's ObstacleParent; the collider is what TriggerEnter
        // needs.
        GameObject go = Object.Instantiate(Resources.Load<GameObject>("Test/" + prefab));
        go.transform.SetParent(Get<GameObject>(Stage, "mObstacleParent").transform, false);
        return go.GetComponent<Collider>();
    }

    [Fact]
    public void Job16_BonusStageLaysOutTeachesSteersAndPaysOut()
    {
        EnterBonusStage();
        // ThroughScene sits above GameScene at index 1. It is laid out with its door and at least
        // one preset or group, and has as many segments as mSnakeBodyCount.
        Assert.Equal("ThroughScene", SceneManager.GetSceneAt(1).name);
        Transform layout = GameObject.Find("ThroughSceneCanvas/ThroughParent/ObstacleParent").transform;
        Assert.NotNull(layout.Find("Throughdoor"));
        Assert.Contains(layout.Cast<Transform>(), t => t.GetComponent<SpecialObstaclesType>() != null || t.GetComponent<CreateObstaclesGameObject>() != null);
        Assert.Equal(GamePref.sInstance.mSnakeBodyCount, BonusHead.transform.parent.GetComponentsInChildren<SnakeBodyController>().Length);

        // ShowInit pushes the tip scene and counts its showing. Closing it pops back to two
        // scenes, and 1.1 s later touching is allowed.
        Stage.ShowInit();
        Assert.Equal("ThroughTipeScene", SceneManager.GetSceneAt(2).name);
        Assert.Equal(1, GamePref.sInstance.mThroughTipeSceneShow);
        ThroughTipeSceneAI tip = GameObject.Find("ThroughTipeSceneCanvas/ThroughTipeSceneAI").GetComponent<ThroughTipeSceneAI>();
        Click(tip.gameObject, tip.GetComponent<ButtonController>().OnThroughTipeSceneCloseButtonClick);
        Assert.Equal(2, SceneManager.sceneCount);
        Run(1.1f);
        Assert.True(GamePref.sInstance.mIsStartTouch);

        Vector3 start = BonusHead.transform.position;
        // A tap starts play and tags the walls, and half a second then moves the head more than
        // 0.5 world units.
        Tap(700, 1200);
        Assert.Equal(GamePref.GameState.PlayThrough, GamePref.sInstance.mGameState);
        Assert.All(Stage.GetWall(), wall => Assert.Equal("Wall", wall.tag));
        Run(0.5f);
        Assert.True((BonusHead.transform.position - start).magnitude > 0.5f);

        int coins = GamePref.sInstance.mCoin;
        Collider head = BonusHead.GetComponent<Collider>();
        // Coin, freeze and rocket are taken together. After 0.6 s the coin count and its label are
        // up by one, the freeze is on, and a rocket exists under RewardProp.
        Player.TriggerEnter(head, Pickup("BonusCoin"));
        Player.TriggerEnter(head, Pickup("BonusStaticProp"));
        Player.TriggerEnter(head, Pickup("BonusRocket"));
        Run(0.6f);
        Assert.Equal(coins + 1, GamePref.sInstance.mCoin);
        Assert.Equal((coins + 1).ToString(), Get<UnityEngine.UI.Text>(Stage, "mCoinCount").text);
        Assert.True(GamePref.sInstance.mIsHaveStatic);
        Assert.NotNull(GameObject.Find("ThroughSceneCanvas/ThroughParent/RewardProp/CreateRocket"));

        // A freeze taken again while its bar is shown lasts from then on, and the bar leaves after.
        Transform bar = Get<GameObject[]>(Stage, "mSliderGameObjects")[0].transform;
        Vector3 shown = bar.localPosition;
        Run(2);
        // Taken 2.6 s after the first freeze: it is still on at 6.6 s and off at 8.6 s, and by
        // then the bar has slid left of where it was shown.
        Player.TriggerEnter(head, Pickup("BonusStaticProp"));
        Run(4);
        Assert.True(GamePref.sInstance.mIsHaveStatic);
        Run(2);
        Assert.False(GamePref.sInstance.mIsHaveStatic);
        Assert.True(bar.localPosition.x < shown.x);

        // Two walls at once: the stage returns once.
        Player.TriggerEnter(head, Stage.GetWall()[0].GetComponent<Collider>());
        Player.TriggerEnter(head, Stage.GetWall()[1].GetComponent<Collider>());
        // The state is already EndThrough after these contacts. After 1.1 s only GameScene is
        // left, with a single mEffect clone, play resumed and AI enabled.
        Assert.Equal(GamePref.GameState.EndThrough, GamePref.sInstance.mGameState);
        Run(1.1f);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Single(GameObject.Find("GameSceneCanvas").transform.Cast<Transform>(), t => t.name == "mEffect(Clone)");
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        Assert.True(AI.enabled);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job16_RocketsBlastEachNearObstacleOnceAndDestroyOnesWithoutAnEffect()
    {
        EnterBonusStage();
        Transform layout = GameObject.Find("ThroughSceneCanvas/ThroughParent/ObstacleParent").transform;
        Obstacles template = layout.GetComponentInChildren<Obstacles>();
        // Clones a layout obstacle at world (x, 100). Without an effect, its mRocketEffect is
        // cleared.
        Obstacles Place(float x, bool effect)
        {
            Obstacles obstacle = Object.Instantiate(template, template.transform.parent);
            obstacle.transform.position = new Vector3(x, 100, 0);
            if (!effect)
            {
                Set(obstacle.GetComponent<RocketEffect>(), "mRocketEffect", null);
            }
            return obstacle;
        }
        // Picks up a rocket and lets a frame create it, then puts it on the target and lets their
        // contact play out for one frame. The rocket is returned for the null check.
        GameObject Fire(GameObject target)
        {
            Player.TriggerEnter(BonusHead.GetComponent<Collider>(), Pickup("BonusRocket"));
            Player.Frame();
            GameObject rocket = GameObject.Find("ThroughSceneCanvas/ThroughParent/RewardProp/CreateRocket");
            rocket.transform.position = target.transform.position;
            Player.TriggerEnter(rocket.GetComponent<Collider>(), target.GetComponent<Collider>());
            Player.Frame();
            return rocket;
        }

        Obstacles hit = Place(100, true), near = Place(101, true);
        // Compared with == rather than Assert.Null, so the engine Object's equality decides
        // whether a destroyed object counts as null. One rocket on hit also destroys near, 1 unit
        // away, and leaves one effect for each.
        Assert.True(Fire(hit.gameObject) == null);
        Assert.True(hit == null && near == null);
        Assert.Equal(2, layout.Cast<Transform>().Count(t => t.name == "mRocketEffect(Clone)"));

        // Without an effect, the obstacle is still destroyed and no effect is added.
        Obstacles bare = Place(200, false);
        Assert.True(Fire(bare.gameObject) == null);
        Assert.True(bare == null);

        bare = Place(300, false);
        // Hitting a tagged child destroys its parent obstacle, and the effect count stays at 2.
        GameObject part = Make("Part", bare.transform);
        part.tag = "Obstacle";
        part.AddComponent<SphereCollider>();
        Assert.True(Fire(part) == null);
        Assert.True(bare == null);
        Assert.Equal(2, layout.Cast<Transform>().Count(t => t.name == "mRocketEffect(Clone)"));
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job16_ExitDoorOpensBehindTheWholeSnakeAndLeadsBackToTheLevel()
    {
        EnterBonusStage();
        Stage.ShowInit();
        ThroughTipeSceneAI tip = GameObject.Find("ThroughTipeSceneCanvas/ThroughTipeSceneAI").GetComponent<ThroughTipeSceneAI>();
        Click(tip.gameObject, tip.GetComponent<ButtonController>().OnThroughTipeSceneCloseButtonClick);
        Run(1.1f);
        Collider door = Stage.GetShowDoor().GetComponent<Collider>();
        // Play starts; the door's collider is still off after 0.5 s and on 1 s later.
        Tap(360, 1280);
        Run(0.5f);
        Assert.False(door.enabled);
        Run(1);
        Assert.True(door.enabled);

        int body = GamePref.sInstance.mSnakeBodyCount;
        Player.TriggerEnter(BonusHead.GetComponent<Collider>(), door);
        Assert.Equal(GamePref.GameState.ThroughAnimation, GamePref.sInstance.mGameState);
        // Entering the door starts ThroughAnimation and tags the last segment EndSnakeBody.
        Assert.Equal("EndSnakeBody", BonusHead.transform.parent.GetComponent<SnakeParent>().GetSnakeBody()[body - 1].tag);
        // The wait is 0.17 s per segment plus 0.1 s, so 10 segments give 1.8 s, or 108 frames.
        // After it GameScene is alone, play has resumed, the head is at scale one and AI is
        // enabled.
        Run(0.17f * body + 0.1f);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        Assert.Equal(Vector3.one, Head.transform.localScale);
        Assert.True(AI.enabled);
        Assert.Empty(Exceptions);
    }

    [Fact]
    public void Job22_SpaceKeyLeavesTheBonusStage()
    {
        EnterBonusStage();
        Assert.Equal(2, SceneManager.sceneCount);
        // One frame after Space, the stage is gone and the level plays on.
        Input.PressKey(KeyCode.Space);
        Player.Frame();
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.True(AI.enabled);
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        Assert.Empty(Exceptions);
    }
}
