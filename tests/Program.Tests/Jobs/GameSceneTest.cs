/*
 * Supplies the scene under test for the game jobs. A hook registered for each test instance builds
 * GameScene's objects every time a scene of that name loads, wiring GameAI to a GameType prefab
 * assembled from Test resources, with its controller, snake head, body segments and pickup prefabs
 * set by name through Set. The lookups for GameAI, the controller and the head search the live
 * hierarchy on each access, so they follow reloads. Prefabs are prepared on first use and reused
 * after that. Touch drives the single pointer over the touch area, and StartLevel loads GameScene
 * and waits for it to lay out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds "GameScene" as it loads, the way the scene file would hold it: GameSceneCanvas with
/// GameAI, GameSceneParent (the touch area, a world of 1/100 scale) and the candy counter, the
/// second canvas "GameSceneCanvas (1)", and the GameType prefab that GameAI instantiates: the
/// sphere with GameController, the snake head with Snake, and ten body segments. The snake hangs
/// on an anchor under a pivot at the sphere's centre: Snake circles the anchor about the axis to
/// its SnakeDir marker, and steering turns the pivot about the axis through the anchor.
/// </summary>
public abstract class GameSceneTest : GameTest
{
    /// <summary>
    /// Number of body segments built for the snake; mSnakeBody is created with this many entries,
    /// shown or not.
    /// </summary>
    protected const int Segments = 10;

    protected GameSceneTest()
    {
        // The handler stays registered for the test's lifetime, so GameScene is built the same way
        // whether it is loaded by StartLevel or by a tap on the menu.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "GameScene")
            {
                BuildGameScene();
            }
        };
    }

    /// <summary>
    /// These properties find their objects afresh on each access, so after GameScene reloads they
    /// point at the new level's objects.
    /// </summary>
    protected static GameAI AI => GameObject.Find("GameSceneCanvas/GameAI").GetComponent<GameAI>();
    protected static GameController Controller =>
        GameObject.Find("GameSceneCanvas/GameSceneParent").GetComponentInChildren<GameController>();
    protected static Snake Head => Controller.GetComponentInChildren<Snake>();

    /// <summary>A prefab with the tag the snake reacts to and a trigger, plus the given scripts.</summary>
    protected static GameObject Prefab(string name, string tag, params System.Type[] scripts)
    {
        GameObject prefab = Resources.Load<GameObject>("Test/" + name);
        // A prefab that already has a SphereCollider is returned as it is, so the tag and scripts
        // passed in later calls for the same name are ignored.
        if (prefab.GetComponent<SphereCollider>() == null)
        {
            prefab.tag = tag;
            prefab.AddComponent<SphereCollider>();
            prefab.AddComponent<Animator>().enabled = false;
            foreach (System.Type script in scripts)
            {
                // Each script is filled against the prefab's own transform.
                Fill((MonoBehaviour)prefab.AddComponent(script), prefab.transform);
            }
        }
        return prefab;
    }

    static GameObject Part(string name, Transform parent, Vector3 localPosition)
    {
        GameObject go = Make(name, parent);
        go.transform.localPosition = localPosition;
        return go;
    }

    void BuildGameScene()
    {
        Build<GameAI>("GameSceneCanvas", "GameAI", ai =>
        {
            Transform canvas = ai.transform.parent;
            GameObject touch = Make("GameSceneParent", canvas, true, typeof(RectTransform));
            touch.AddComponent<RENLAVO.DDTouchSingle>();
            touch.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            // The counter's Text sits on a child with the same name as its parent, giving the path
            // CandySubCount/CandySubCount.
            Make("CandySubCount", Make("CandySubCount", canvas).transform, true, typeof(Text));
            Make("GameSceneCoinIcon", canvas);
            // The second canvas has no parent, so Job10 can find the candy effect under it by a
            // root path.
            Make("GameSceneCanvas (1)");
            GameObject rocket = Get<GameObject>(ai, "mRocket");
            rocket.AddComponent<TrailRenderer>();
            rocket.AddComponent<RocketController>();
            GameObject type = GameTypePrefab();
            // The same prefab fills all three slots, so whichever entry GameAI picks, the level
            // has the same layout.
            Set(ai, "mGameTypePrefab", new[] { type, type, type });
        });
    }

    static GameObject GameTypePrefab()
    {
        GameObject type = Resources.Load<GameObject>("Test/GameType");
        // A GameController already on the loaded prefab means an earlier call built it, and it is
        // reused.
        if (type.GetComponent<GameController>() != null)
        {
            return type;
        }
        Transform world = type.transform;
        GameController controller = type.AddComponent<GameController>();
        Fill(controller, world);
        GameObject center = Part("PointCenter", world, Vector3.zero);
        GameObject candyParent = Part("CandyParent", Part("CandyRoot", world, Vector3.zero).transform, Vector3.zero);
        GameObject snakeParent = Part("SnakeParent", world, Vector3.zero);
        // The anchor sits 170 units from the pivot; ReferenceBall is placed at the same offset
        // from the world.
        GameObject anchor = Part("SnakeAnchor", snakeParent.transform, new Vector3(0, 0, -170));
        GameObject head = Part("Snake", anchor.transform, Vector3.zero);
        head.AddComponent<SphereCollider>();
        Snake snake = head.AddComponent<Snake>();
        Fill(snake, head.transform);
        GameObject materials = Make("Materials", head.transform);
        Fill(materials.AddComponent<SnakeMaterials>(), materials.transform);

        Set(controller, "mPointCenter", center);
        Set(controller, "mCandyParent", candyParent);
        Set(controller, "mTempBall", Part("TempBall", candyParent.transform, Vector3.zero));
        Set(controller, "mReferenceBall", Part("ReferenceBall", world, new Vector3(0, 0, -170)));
        Set(controller, "mSnakeParent", snakeParent);
        Set(controller, "mRotatePointLeft", new[] { Part("RotateLeft", anchor.transform, Vector3.zero) });
        Set(controller, "mRotatePointRight", new[] { Part("RotateRight", anchor.transform, Vector3.zero) });
        // The controller's mSnake is the anchor, which is also the snake's mSnakeParent set below,
        // not the head.
        Set(controller, "mSnake", anchor);
        Set(controller, "mSnakeScript", snake);
        Set(controller, "mCandyPrefab", Prefab("Candy", "Candy", typeof(CandyController)));
        Set(controller, "mCoinPrefab", Prefab("Coin", "Coin", typeof(ShowCoinController)));
        Set(controller, "mRocketPrefab", Prefab("Rocket", "Rocket"));
        Set(controller, "mBombPrefasb", Prefab("Bomb", "Bomb"));
        Set(controller, "mMagnetPrefab", Prefab("Magnet", "Magnet"));
        Set(controller, "mPassThrounghProp", Prefab("PassThrounghProp", "PassThrounghProp"));
        Set(controller, "mPassThrounghdoor", Prefab("Door", "door", typeof(PassThrounghController), typeof(DoorController)));
        Set(controller, "mObstaclePrefab", new[] { Prefab("Obstacle", "Obstacle", typeof(RocketEffect)) });

        Set(snake, "mSnakeParent", anchor);
        Set(snake, "mPointCenter", center);
        Set(snake, "mController", controller);
        Set(snake, "mSnakeDir", Part("SnakeDir", anchor.transform, new Vector3(100, 0, 170)));
        // Four distance markers hang under the anchor, at 25, 50, 75 and 100 units below it.
        Set(snake, "mSnakeDistance", Enumerable.Range(1, 4)
            .Select(i => Part("Distance" + i, anchor.transform, new Vector3(0, -25 * i, 0))).ToArray());
        // Segments are parented to the world, not to the anchor, and each is wired to the head and
        // to the centre.
        Set(snake, "mSnakeBody", Enumerable.Range(0, Segments).Select(i => Segment(i, world, snake, center)).ToArray());
        return type;
    }

    static GameObject Segment(int index, Transform parent, Snake snake, GameObject center)
    {
        GameObject body = Make(index.ToString(), parent, false);
        body.AddComponent<SphereCollider>();
        body.AddComponent<Animator>();
        SnakeBodyMoveController move = body.AddComponent<SnakeBodyMoveController>();
        Fill(move, body.transform);
        Set(move, "mSnake", snake);
        Set(move, "mPointCenter", center);
        Set(move, "mRotateGameObject", snake.gameObject);
        // The SnakeBodyTrigger child is the segment's own contact point; Job12 hits it with an
        // obstacle to cut a segment.
        GameObject trigger = Make("SnakeBodyTrigger", body.transform);
        trigger.AddComponent<SphereCollider>();
        SnakeBodyDestory destroy = trigger.AddComponent<SnakeBodyDestory>();
        Fill(destroy, trigger.transform);
        // The trigger's script points at the head object, not at its own segment.
        Set(destroy, "mSnakeParent", snake.gameObject);
        return body;
    }

    /// <summary>
    /// A touch of the single pointer at a point in pixels, on the touch area GameSceneParent, with
    /// the given objects below it.
    /// </summary>
    protected static void Touch(bool down, float x, float y = 640, params GameObject[] below)
    {
        // The hits are rebuilt on every call with the touch area first, so hits set by an earlier
        // step, such as a button, do not linger.
        UnityEngine.EventSystems.EventSystem.current.pointerHits.Clear();
        UnityEngine.EventSystems.EventSystem.current.pointerHits.Add(GameObject.Find("GameSceneCanvas/GameSceneParent"));
        UnityEngine.EventSystems.EventSystem.current.pointerHits.AddRange(below);
        Input.mousePosition = new Vector3(x, y, 0);
        Input.SetMouseButton(0, down);
        // Only one frame runs per call, so a press and its release take two calls, one frame each.
        Player.Frame();
    }

    /// <summary>Loads GameScene and runs until the level is laid out.</summary>
    protected static void StartLevel()
    {
        RENLAVO.DDLoadLevel.LoadRoot("GameScene");
        // The 0.1 s run gives the level time to lay out, the state Job09 checks before any touch.
        Run(0.1f);
    }
}
