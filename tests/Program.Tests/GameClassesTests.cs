/*
 * Exercises game classes on their own in ThroughScene: AutoFunction's skin offer, ObstacleParent's
 * random and preset layouts, and ThroughSceneAI's freeze and press props acting on those layouts.
 * The constructor loads Test prefabs from Resources and equips them: 15 presets of 14 obstacles
 * each, one group of 2, and six props. NewObstacleParent and NewBonusStage set serialized fields
 * by reflection on inactive objects and wake them afterwards. The tests move time with Run.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameClassesTests : GameTest
{
    readonly GameObject[] mPresets, mGroups, mProps;

    public GameClassesTests()
    {
        SceneManager.LoadScene("ThroughScene");
        mPresets = Enumerable.Range(0, 15).Select(i => Prefab<SpecialObstaclesType>("Preset" + i, 14)).ToArray();
        mGroups = new[] { Prefab<CreateObstaclesGameObject>("Group", 2) };
        mProps = new[] { "Coin", "Bomb", "Magnet", "Rocket", "StaticProp", "PressProp" }
            .Select(tag => Resources.Load<GameObject>("Test/" + tag)).ToArray();
    }

    [Fact]
    public void AutoFunctionOffersTheLowestAffordableSkinAtTheShopPrice()
    {
        GamePref pref = GamePref.sInstance;
        pref.mIsShowChinese = false;
        pref.mCoin = 99;
        // With 99 coins the expected answers are 1 and a price of 0.
        Assert.Equal(1, AutoFunction.Instance.IsCanBuySkin());
        Assert.Equal(0, AutoFunction.Instance.ShowCoinNumber());

        pref.mCoin = 600;
        pref.mIsHaveSkinIndex2 = true;
        // With 600 coins and skin 2 owned, skin 3 is offered at 500.
        Assert.Equal(3, AutoFunction.Instance.IsCanBuySkin());
        Assert.Equal(500, AutoFunction.Instance.ShowCoinNumber());
        pref.mIsHaveSkinIndex3 = true;
        // Asked before IsCanBuySkin runs again, ShowCoinNumber still gives 500.
        Assert.Equal(500, AutoFunction.Instance.ShowCoinNumber());
        Assert.Equal(1, AutoFunction.Instance.IsCanBuySkin());

        pref.mCoin = 700;
        for (int i = 4; i <= 9; i++)
        {
            // Ownership flags are properties named mIsHaveSkinIndex plus the number; this loop
            // sets 4 to 9.
            typeof(GamePref).GetProperty("mIsHaveSkinIndex" + i).SetValue(pref, true);
        }
        Assert.Equal(1, AutoFunction.Instance.IsCanBuySkin());
        pref.mIsShowChinese = true;
        // Skin 10 is offered, at 666, only while mIsShowChinese is on.
        Assert.Equal(10, AutoFunction.Instance.IsCanBuySkin());
        Assert.Equal(666, AutoFunction.Instance.ShowCoinNumber());
    }

    static GameObject Prefab<T>(string name, int obstacles) where T : Component
    {
        GameObject prefab = Resources.Load<GameObject>("Test/" + name);
        // Adds T, and the given number of Obstacles children, to the loaded prefab object itself.
        prefab.AddComponent<T>();
        for (int i = 0; i < obstacles; i++)
        {
            var child = new GameObject("Obstacle" + i);
            child.transform.SetParent(prefab.transform, false);
            child.AddComponent<Obstacles>();
        }
        return prefab;
    }

    ObstacleParent NewObstacleParent()
    {
        // Kept inactive so ObstacleParent does not wake before its fields are set.
        GameObject go = Make("ObstacleParent", null, false);
        var parent = go.AddComponent<ObstacleParent>();
        var snake = new GameObject("SnakeParent").AddComponent<SnakeData>();
        // The snake's lane runs from x 57 to 143 and from y -875.5 to -124.5.
        snake.mMoveCurrLeftDownPosition = new Vector3(57, -875.5f);
        snake.mMoveCurrRightUpPosition = new Vector3(143, -124.5f);
        Set(parent, "mSnakeData", snake);
        Set(parent, "mSpecialObstacles", mPresets);
        Set(parent, "mObstacleGroups", mGroups);
        Set(parent, "mProps", mProps);
        go.SetActive(true);
        parent.SetData(-325, 605, 720, 1300);
        return parent;
    }

    [Fact]
    public void RandomLayoutFillsTheAreaButTheSnakeLaneAndAPresetIsUsedWhenChosen()
    {
        // A fixed seed keeps the random layout the same on every run.
        Random.InitState(3);
        ObstacleParent parent = NewObstacleParent();
        GamePref.sInstance.mCreateSpecialObstacles = false;
        parent.InitScene();

        Transform[] placed = parent.transform.Cast<Transform>().ToArray();
        Assert.True(placed.Length > 20);
        Assert.Contains(placed, t => t.GetComponent<CreateObstaclesGameObject>() != null);
        Assert.Contains(placed, t => t.name == "Rocket(Clone)" || t.name == "Coin(Clone)");
        foreach (Transform t in placed)
        {
            Vector3 p = t.localPosition;
            // Every child must sit at least 35 inside the area: x from -325 to 325 and y from -625
            // to 605.
            Assert.InRange(p.x, -360 + 35, 360 - 35);
            Assert.InRange(p.y, 640 - 1300 + 35, 640 - 35);
            // A cell overlaps the lane when its 35 margin crosses x 57..143 and its lower edge is
            // below -124.5. For example, (100, -200) gives 135 > 57, 65 < 143 and -235 < -124.5,
            // so it fails.
            Assert.False(p.x + 35 > 57 && p.x - 35 < 143 && p.y - 35 < -124.5f, "a cell of the snake's lane is used: " + p);
        }

        ObstacleParent special = NewObstacleParent();
        GamePref.sInstance.mCreateSpecialObstacles = true;
        GamePref.sInstance.mSpecialObstaclesType = 6;
        special.InitScene();
        // With special obstacles on, type 6 places only Preset6, and getchildObstacles returns its
        // 14 obstacles.
        Transform preset = Assert.Single(special.transform.Cast<Transform>());
        Assert.Equal("Preset6(Clone)", preset.name);
        Assert.Equal(14, preset.GetComponent<SpecialObstaclesType>().getchildObstacles().Length);
    }

    ThroughSceneAI NewBonusStage(ObstacleParent parent)
    {
        GameObject go = Make("ThroughSceneAI", null, false);
        var ai = go.AddComponent<ThroughSceneAI>();
        // Disabled so its Update does not run in these tests; the three sliders and their fills
        // sit under one bar.
        ai.enabled = false;
        Transform bar = Make("Bar", null, true, typeof(RectTransform)).transform;
        Set(ai, "mSliderGameObjects", Enumerable.Range(0, 3).Select(i => Make("Slider" + i, bar)).ToArray());
        Set(ai, "mSliderChildGameObjects", Enumerable.Range(0, 3).Select(i => Make("Fill" + i, bar, true, typeof(Image))).ToArray());
        Set(ai, "mObstacleParent", parent.gameObject);
        go.SetActive(true);
        return ai;
    }

    [Fact]
    public void FreezeAndPressReachTheLayoutAndItsObstacles()
    {
        ObstacleParent parent = NewObstacleParent();
        GamePref.sInstance.mCreateSpecialObstacles = true;
        GamePref.sInstance.mSpecialObstaclesType = 0;
        parent.InitScene();
        ThroughSceneAI ai = NewBonusStage(parent);
        // After 0.5 s the preset has turned away from zero about z.
        Run(0.5f);
        Transform layout = parent.transform.GetChild(0);
        Transform obstacle = layout.GetChild(0);
        Assert.NotEqual(0f, layout.localEulerAngles.z);

        ai.ShowStaticPropEnergy();
        // Freeze: it is on after 0.6 s, and rotation and obstacle height hold for 2 s more. After
        // 3 s more, 5.6 s from the call, it is off and turning resumes.
        Run(0.6f);
        Assert.True(GamePref.sInstance.mIsHaveStatic);
        Quaternion frozen = layout.localRotation;
        float height = obstacle.localScale.z;
        Run(2);
        Assert.Equal(frozen, layout.localRotation);
        Assert.Equal(height, obstacle.localScale.z);
        Run(3);
        Assert.False(GamePref.sInstance.mIsHaveStatic);
        Assert.NotEqual(frozen, layout.localRotation);

        ai.ShowPressPropEnergy();
        // Press: obstacles are at z scale 0.1 after 1.1 s and still at 5.4 s. Half a second later
        // they are growing back, between 0.5 and 1.
        Run(1.1f);
        Assert.Equal(0.1f, obstacle.localScale.z, 3);
        Run(4.3f);
        Assert.Equal(0.1f, obstacle.localScale.z, 3);
        Run(0.5f);
        Assert.InRange(obstacle.localScale.z, 0.5f, 1f);
        Assert.True(obstacle.localScale.z > 0.1f);

        GamePref.sInstance.mCreateSpecialObstacles = false;
        // Once the preset is gone, a group placed straight under the parent is pressed too. The
        // 0.2 s run lets the destroy finish first.
        Object.Destroy(layout.gameObject);
        var group = Object.Instantiate(mGroups[0], parent.transform);
        Run(0.2f);
        ai.ShowPressPropEnergy();
        Run(1.1f);
        Assert.All(group.GetComponentsInChildren<Obstacles>(), o => Assert.Equal(0.1f, o.transform.localScale.z, 3));
        Assert.Empty(Exceptions);
    }
}
