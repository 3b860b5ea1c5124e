using UnityEngine;
using UnityEngine.UI;
public class SpeedTest : MonoBehaviour
{


    [SerializeField]
    Text[] testTexts;

    [SerializeField]
    Slider[] testSliders;

    void Start()
    {
        Show();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            // A value above 0.1 drops by 0.1, so 0.15 becomes 0.05. A value at or below 0.1 is set
            // to 0.1.
            if (GamePref.sInstance.mMoveSpeedTest > 0.1f)
            {
                GamePref.sInstance.mMoveSpeedTest -= 0.1f;
            }
            else
            {
                GamePref.sInstance.mMoveSpeedTest = 0.1f;
            }
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            // Below 5 the value rises by 0.1, so 4.95 becomes 5.05. At 5 or more it is set to 5.
            if (GamePref.sInstance.mMoveSpeedTest >= 5)
            {
                GamePref.sInstance.mMoveSpeedTest = 5;
            }
            else
            {
                GamePref.sInstance.mMoveSpeedTest += 0.1f;
            }

        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            if (GamePref.sInstance.mRotateSpeedTest > 0.1f)
            {
                GamePref.sInstance.mRotateSpeedTest -= 0.1f;
            }
            else
            {
                GamePref.sInstance.mRotateSpeedTest = 0.1f;
            }
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            if (GamePref.sInstance.mRotateSpeedTest >= 5)
            {
                GamePref.sInstance.mRotateSpeedTest = 5;
            }
            else
            {
                GamePref.sInstance.mRotateSpeedTest += 0.1f;
            }
        }



        Show();
    }


    public void Show() {

        testTexts[0].text = GamePref.sInstance.mMoveSpeedTest.ToString();
        // Labels 1 and 3 show the upper limit of 5 used by the key checks and the sliders.
        testTexts[1].text = 5.ToString();
        testTexts[2].text = GamePref.sInstance.mRotateSpeedTest.ToString();
        testTexts[3].text = 5.ToString();


        // Sliders show each speed as a fraction of 5. For example, 2.5 shows as 0.5.
        testSliders[1].value = GamePref.sInstance.mRotateSpeedTest / 5;
        testSliders[0].value = GamePref.sInstance.mMoveSpeedTest / 5;
    }
}
