/*
 * Camera post effect that draws a ripple over the rendered frame. OnRenderImage sends the wave
 * settings to the shared material every frame. The wave distance grows with the time since the
 * last accepted tap. Update listens for a tap in the "main" scene while it is the only loaded
 * scene, and ignores taps that land on any listed menu button. For other taps that hit UI, it
 * moves the ripple origin to the tap, restarts the ripple time and loads GameScene. GetPosition
 * converts the finger image's position from a 720×1280 layout centred on zero into screen pixels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RENLAVO;

public class NewWaterWaveEffect : PostEffectBase {

    [SerializeField]
    GameObject mFingerImage;


    public float distanceFactor=60f;
    public float timeFactor = -30f;
    public float  totalFactor = 1f;
    public float waveWidth = 0.3f;
    private float waveStartTime;
    public float waveSpeed = 0.3f;

    /// <summary>
    /// Ripple origin in 0–1 screen coordinates. The default (0.5, 0.5) is the screen centre.
    /// </summary>
    private Vector4 startPos = new Vector4(0.5f, 0.5f, 0, 0);

   

    void OnRenderImage(RenderTexture source, RenderTexture destination) {

        // Time since the last tap times speed. For example, 2 s after a tap at speed 0.3, the wave
        // has spread to 0.6.
        float curWaveDis = (Time.time - waveStartTime) * waveSpeed;
        _Material.SetFloat("_distanceFactor",distanceFactor);
        _Material.SetFloat("_timeFactor",timeFactor);
        _Material.SetFloat("_totalFactor", totalFactor);
        _Material.SetFloat("_waveWidth", waveWidth);
        _Material.SetFloat("_curWaveDis", curWaveDis);
        _Material.SetVector("_startPos", startPos);

        // The frame is drawn through the ripple material into the destination.
        Graphics.Blit(source, destination, _Material);  
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Taps count only when exactly one scene is loaded, and that scene is "main".
        if (Input.GetMouseButtonDown(0) && UnityEngine.SceneManagement.SceneManager.sceneCount == 1)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name == "main")
            {
                PointerEventData eventData = new PointerEventData(EventSystem.current);
                eventData.position = Input.mousePosition;

                var list = new List<RaycastResult>();
                EventSystem.current.RaycastAll(eventData, list);
                // A tap with no UI raycast hit does nothing. A listed button among the hits
                // returns; otherwise the ripple starts and GameScene is loaded once.
                foreach (var res in list)
                {
                    //如果是这几个UI按钮，不触发波纹特效


                    if (res.gameObject.name.Equals("MainSceneSkinButton") ||
                        res.gameObject.name.Equals("MainSceneCutADSButton") ||
                        res.gameObject.name.Equals("MainSceneAppraiseButton") ||
                        res.gameObject.name.Equals("MainSceneAppStoreButton") ||
                        res.gameObject.name.Equals("MainSceneShareButton") ||
                        res.gameObject.name.Equals("MainScenefaceBookButton") ||
                        res.gameObject.name.Equals("MainSceneTwitterButton") ||
                        res.gameObject.name.Equals("MainSceneAudioButton") ||
                        res.gameObject.name.Equals("MainSceneSettingButton") ||
                        res.gameObject.name.Equals("SkinSceneBackButton") ||
                        res.gameObject.name.Equals("MainSceneChineseAudio"))
                    {

                        return;
                    }
                }
                if (list.Count > 0)
                {
                    Vector2 v = Input.mousePosition;
                    // The tap is normalised by screen size: a tap at (540, 960) on a 1080×1920
                    // screen gives (0.5, 0.5).
                    startPos = new Vector4(v.x / Screen.width, v.y / Screen.height, 0, 0);
                    waveStartTime = Time.time;

                    RENLAVO.DDLoadLevel.LoadRoot("GameScene");
                }

            }
        }

	}

    Vector2 GetPosition() {

        float a = mFingerImage.GetComponent<RENLAVO.DDPosition>().GetComputePositionDivice100().x * 100;
        float b = mFingerImage.GetComponent<RENLAVO.DDPosition>().GetComputePositionDivice100().y * 100;
        // Adding half the layout width and dividing by the full width maps -360…360 onto 0…1. For
        // example, a = 0 gives half the screen width, and b = 640 gives the full screen height.
        float positionX = Screen.width * ((a + 360) / 720);
        float positionY = Screen.height * ((b + 640) / 1280);
        return new Vector2(positionX, positionY);
    }

  

}
