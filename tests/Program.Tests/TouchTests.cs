/*
 * Checks that testTouch, fed by DDTouchSingle, writes each touch phase, the position measured from
 * the screen centre in reference units, and a running count into a Text.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TouchTests : GameTest
{
    [Fact]
    public void Job22_TouchPanelShowsEachPhaseCentredInReferenceUnits()
    {
        SceneManager.LoadScene("main");
        var go = new GameObject("touch");
        // Both components are added while the object is inactive, so each exists before either one
        // runs its start-up code.
        go.SetActive(false);
        go.AddComponent<DDTouchSingle>();
        var shown = new GameObject("text").AddComponent<Text>();
        go.AddComponent<testTouch>().mMyText = shown;
        go.SetActive(true);
        Player.Frame();
        EventSystem.current.pointerHits.Add(go);

        // On the default screen, (465, 440) is 105 to the right of and 200 below the centre at
        // (360, 640).
        Input.mousePosition = new Vector3(360 + 105, 640 - 200, 0);
        Input.SetMouseButton(0, true);
        Player.Frame();
        Assert.Equal("Began, (105.00, -200.00), count=1", shown.text);
        Player.Frame();
        Assert.Equal("Moved, (105.00, -200.00), count=2", shown.text);
        Input.SetMouseButton(0, false);
        Player.Frame();
        Assert.Equal("Ended, (105.00, -200.00), count=3", shown.text);
        Player.Frame();
        // Once the touch has ended, the next frame adds no new phase.
        Assert.EndsWith("count=3", shown.text);

        // A screen taller than 16:9 keeps 720 across: 540 pixels from the centre is 360 units.
        Screen.SetResolution(1080, 2340, true);
        Input.mousePosition = new Vector3(0, 1170, 0);
        Input.SetMouseButton(0, true);
        Player.Frame();
        Assert.Equal("Began, (-360.00, 0.00), count=4", shown.text);
    }
}
