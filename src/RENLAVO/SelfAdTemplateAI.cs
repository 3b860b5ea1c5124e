/*
 * Shows a full-screen self-promotion ad from a prefab, with a background image loaded from the
 * save directory. Show records whether the promoted app is installed, loads the image, then
 * instantiates one persistent ad. Static fields carry its state to the spawned component and keep
 * one ad loading or shown at a time. The component fades in a close button after 3.5 seconds,
 * flips a two-frame animation every half second, and on a download tap opens the app or the target
 * URL. The callback gets false on a load failure, and OnClose calls it once with true only if
 * download was tapped.
 */
namespace RENLAVO {
    using UnityEngine;
    using System;
    using System.IO;
    using RENLAVO;
    using UnityEngine.UI;

    public class SelfAdTemplateAI : MonoBehaviour {
        public Sprite[] mSprites;
        public Image mBgImage;
        public Button mXButton;
        public Image mXBlack;
        public Image mXWhite;
        private static Action<bool> sBonusAction;
        private static string sNumID;
        private static bool sNumIDDownloaded;
        private static string sTargetUrl;
        private static GameObject sGameObjectInstance;
        private static bool sLoadingJpg;
        private static Sprite sSpriteBG;

        bool mNeedCheckRealtimeSinceStartup = true;
        float mRealtimeSinceStartup; //开始显示X的时间, 3.5秒后倒计时显示

        private float GetNowTime() {
            return Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Takes the sprite Show prepared and clears the static so no later instance reuses it; the
        /// close button stays hidden until Update reveals it.
        /// </summary>
        public void Start() {
            mRealtimeSinceStartup = GetNowTime();
            mXButton.gameObject.SetActive(false);

            if (mBgImage && sSpriteBG) {
                mBgImage.sprite = sSpriteBG;
            }
            sSpriteBG = null;

            GetComponent<Image>().sprite = GetSprite(0);
        }

        public static bool sIsForPage = true;
        /// <summary>
        /// Reports true only if download was tapped. Exceptions from the callback are swallowed so
        /// the ad is still destroyed, and the callback is cleared so it fires once.
        /// </summary>
        public void OnClose() {
            DDLog.Log("OnClose()");
            if (sBonusAction != null) {
                try {
                    sBonusAction(mDownloadClick != 0);
                } catch (Exception) {

                }
                sBonusAction = null;
            }
            Close();
        }

        int mDownloadClick; //0:不点击, 1:已点击等下弹出网页, 2:已点击弹出网页了
        float mDownloadClickTime;
        public void OnDownload() {
            DDLog.Log("OnDownload()");
            if (sBonusAction != null) {
                try {
                    // Marked only when a callback is waiting; Update then closes the ad on a later
                    // frame, reporting true.
                    mDownloadClick = 1;
                    mDownloadClickTime = GetNowTime();
                } catch (Exception) {

                }
            }
            // Moves the start back four seconds, past the 3.5 s wait and the 0.5 s fade, so the
            // next Update shows the close button fully opaque.
            mRealtimeSinceStartup = GetNowTime() - 4;

            // If the promoted app is installed it is launched (Android by package, iOS by URL
            // scheme, both built from sNumID); otherwise the target URL opens.
            if (sNumIDDownloaded) {
                DDAnalytics.LogEvent("Open " + sNumID + " APP");
                if (Application.platform == RuntimePlatform.Android) {
                    string pkg = "com.welvetia.g" + sNumID;
                    bool r = DDPlatformUtil.StartPackage(pkg, "com.unity3d.player.UnityPlayerActivity");
                    DDLog.Log("StartPackage成功?", r);
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                    string sch = "welvetia" + sNumID;
                    bool r = DDPlatformUtil.OpenSchema(sch);
                    DDLog.Log("OpenSchema成功?", r);
                }
            } else {
                DDAnalytics.LogEvent("Open " + sNumID + " URL");
                Application.OpenURL(sTargetUrl);
            }

            DDAd.sInstance.SkipNextBGSelfAd();
        }

        //----------------------静态函数
        public static void Close() {
            DDLog.Log("Close()=");
            if (sGameObjectInstance) {
                UnityEngine.Object.Destroy(sGameObjectInstance);
                sGameObjectInstance = null;
            }
        }

        public static void Show(string numid, string aJpgFileInSaveDir, string aTargetUrl,
                        Action<bool> aBonusAction) {
            // Ignored while an ad exists or an image is loading. The loading flag is set before
            // the asynchronous load, so a second Show during the load is also ignored.
            if (sGameObjectInstance || sLoadingJpg) {
                return;
            }
            sLoadingJpg = true;

            sNumID = numid;
            // Installation is checked once here and reused by GetSprite and OnDownload.
            sNumIDDownloaded = false;
            if (Application.platform == RuntimePlatform.Android) {
                string pkg = "com.welvetia.g" + sNumID;
                if (DDPlatformUtil.HasPackage(pkg)) {
                    sNumIDDownloaded = true;
                }
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                string sch = "welvetia" + sNumID;
                if (DDPlatformUtil.HasSchema(sch)) {
                    sNumIDDownloaded = true;
                }
            }

            sTargetUrl = aTargetUrl;
            sBonusAction = aBonusAction;
            string fulleJpgPath = "file://" + DDFile.getWritablePath(aJpgFileInSaveDir);
            DDWWW.StartWWW(fulleJpgPath, (WWW www, object aUserObject) => {
                sLoadingJpg = false;
                // A load error reports false and clears the stored URL and callback, so no ad
                // object is created.
                if (!string.IsNullOrEmpty(www.error)) {
                    aBonusAction(false);
                    sTargetUrl = null;
                    sBonusAction = null;
                    return;
                }

                Texture2D tex2d = www.texture;
                if (!tex2d) {
                    DDLog.Log("图片错误", fulleJpgPath);
                    aBonusAction(false);
                    return;
                }

                sSpriteBG = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height),
                    new Vector2(tex2d.width * 0.5f, tex2d.height * 0.5f));

                GameObject prefab = DDResourcesDD.Load("SelfAdTemplate") as GameObject;
                GameObject go = UnityEngine.Object.Instantiate(prefab);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                // Survives scene loads until Close destroys it.
                UnityEngine.Object.DontDestroyOnLoad(go);
                sGameObjectInstance = go;
            }, null);
        }

        public void OnDestroy() {
            // Resets the static flag so the next ad starts in page mode.
            sIsForPage = true;
        }
        
        private void Update() {
            float wait_x_time = SelfAdTemplateAI.sIsForPage ? 3.5f : 3.5f;
            // Timeline from Start: for 3.5 s the white ring fills from 0 to 1. During the next 0.5
            // s the button shows with alpha equal to twice the extra time, e.g. 0.25 s past gives
            // 0.5. After that the rings hide, the button is opaque and this block stops.
            if (mNeedCheckRealtimeSinceStartup) {
                if (GetNowTime() > mRealtimeSinceStartup + wait_x_time) {
                    if (!mXButton.gameObject.activeSelf) {
                        mXButton.gameObject.SetActive(true);
                    }

                    if (GetNowTime() > mRealtimeSinceStartup + wait_x_time + 0.5f) {
                        mXWhite.gameObject.SetActive(false);
                        mXBlack.gameObject.SetActive(false);

                        mNeedCheckRealtimeSinceStartup = false;
                        mXButton.image.color = Color.white;
                    }
                    else {
                        float al = GetNowTime() - mRealtimeSinceStartup - wait_x_time;
                        mXButton.image.color = new Color(1f, 1f, 1f, al * 2);
                    }
                } else {
                    mXWhite.fillAmount = (GetNowTime() - mRealtimeSinceStartup) / wait_x_time;
                }
            }

            // The first frame seeds the timer from 0; afterwards the image flips between its two
            // frames every half second.
            if (mLastTimeDelta == 0) {
                mLastTimeDelta = GetNowTime();
            }

            if (GetNowTime() >= mLastTimeDelta + 0.5f) {
                mLastTimeDelta = GetNowTime();
                Sprite sprite = GetComponent<Image>().sprite;
                if (sprite == this.GetSprite(0)) {
                    GetComponent<Image>().sprite = this.GetSprite(1);
                } else {
                    GetComponent<Image>().sprite = this.GetSprite(0);
                }
            }

            if (mDownloadClick != 0) {
                // Moving to state 2 makes the close happen only once.
                if (mDownloadClick == 1 && mDownloadClickTime < GetNowTime()) {
                    mDownloadClick = 2;
                    this.OnClose();
                }
                return;
            }
        }

        /// <summary>
        /// Frames 2 and 3 are used when the promoted app is installed, 0 and 1 otherwise, so
        /// mSprites needs four entries.
        /// </summary>
        private Sprite GetSprite(int index_0_1) {
            if (sNumIDDownloaded) {
                if (index_0_1 == 0) {
                    return mSprites[2];
                } else {
                    return mSprites[3];
                }
            }
            if (index_0_1 == 0) {
                return mSprites[0];
            } else {
                return mSprites[1];
            }
        }

        float mLastTimeDelta;
    }
}
