/*
 * Simulates banner, rewarded and full-page ads with prefabs loaded by name, random readiness and
 * on-screen buttons. It finds canvases by fixed names to tell whether an ad is up and to remove
 * it. A rewarded ad picks either a self ad or a video ad, keeps that choice until it is shown or
 * found not ready, sets Time.timeScale to 0 while its canvas is open, and restores the scale when
 * a button is pressed. Any rewarded result, even a failure, makes the next page ad request skip
 * once. Each readiness flag becomes true with 66% chance per check and stays true until an ad of
 * that kind is shown.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using RENLAVO;

namespace RENLAVO
{
    public class DDStandaloneAD : IDDAD, IDDAdBanner, IDDAdReward, IDDAdPage
    {
        /// <summary>
        /// None means the next readiness check picks a new kind.
        /// </summary>
        RewardAdType _mRewardAdType = RewardAdType.None;
        /// <summary>
        /// Time of the last RewardAdShow that got past the one-second throttle.
        /// </summary>
        float _mLastClickShowAd;

        // RewardAdType
        enum RewardAdType
        {
            /// <summary>
            /// None, Self and Video are 0, 1 and 2; RewardAdIsReady casts a random int to this
            /// enum, so the order matters.
            /// </summary>
            None, Self, Video,
        }

        // PageAdType
        enum PageAdType
        {
            None, Page,
        }

        #region Banner
        public void BannerAdShow(bool aBottom = true)
        {
            // Removes any banner in either position first, so at most one banner is up.
            this.BannerAdDestroy();

            string sName = null;
            if (aBottom)
            {
                sName = "StandAloneBannerBottomCanvas";
            }
            else
            {
                sName = "StandAloneBannerTopCanvas";
            }
            GameObject sPrefab;
            sPrefab = DDResourcesDD.Load(sName) as GameObject;

            GameObject sCanvas = GameObject.Instantiate(sPrefab);
            // Instantiate appends "(Clone)" to the name, so the name is reset to the one
            // BannerAdDestroy searches for.
            sCanvas.name = sName;
            // Keeps the banner through scene loads until it is closed or destroyed.
            GameObject.DontDestroyOnLoad(sCanvas);

            // The prefab needs a child named "Button"; pressing it removes both banner positions.
            var sButtonClose = sCanvas.transform.Find("Button").GetComponent<Button>();
            sButtonClose.onClick.AddListener(
                () =>
                {
                    this.BannerAdDestroy();
                });
        }

        public void BannerAdDestroy()
        {
            // GameObject.Find returns only active objects, so an inactive banner canvas is not
            // removed.
            if (GameObject.Find("StandAloneBannerTopCanvas"))
            {
                GameObject.Destroy(GameObject.Find("StandAloneBannerTopCanvas"));
            }
            if (GameObject.Find("StandAloneBannerBottomCanvas"))
            {
                GameObject.Destroy(GameObject.Find("StandAloneBannerBottomCanvas"));
            }
        }
        #endregion

        #region Reward
        public bool RewardAdIsReady()
        {
            if (this._mRewardAdType == RewardAdType.None)
            {
                // A result of 1 or 2 becomes Self or Video; any other value matches neither branch
                // below and ends in false.
                var sIndex = DDRandom.RangeInt(this, 1, 3);
                this._mRewardAdType = (RewardAdType)sIndex;
            }

            if (this._mRewardAdType == RewardAdType.Self)
            {
                if (this._mySelfIsAdReady())
                {
                    return true;
                }
            }
            else if (this._mRewardAdType == RewardAdType.Video)
            {
                if (this._myVideoIsAdReady())
                {
                    return true;
                }
            }

            // Reached when the chosen kind is not ready; resetting it lets the next check pick
            // again.
            this._mRewardAdType = RewardAdType.None;
            return false;
        }

        public bool RewardAdIsShowing()
        {
            // Looks only for the video canvas; an open self ad does not count.
            return this._myVideoIsAdShowing();
        }

        /// <summary>
        /// Set by every rewarded result and cleared by the next PageAdShowNow, which then shows
        /// nothing.
        /// </summary>
        bool _mSkipNextPageAdShow;

        public void RewardAdShow(Action<bool> aBonusAction = null)
        {
            Action<bool> callBonusAction = (bool aIsSuccess) =>
            {
                this._mSkipNextPageAdShow = true;
                if (aBonusAction != null)
                {
                    aBonusAction(aIsSuccess);
                }
            };

            var sImpressionTime = Time.realtimeSinceStartup;
            // Example: accepted at 10.0s, a call at 10.6s has a gap of 0.6 and fails at once; a
            // call at 11.2s is accepted. Only accepted calls move the timestamp.
            if (sImpressionTime - this._mLastClickShowAd > 1f)
            {
                this._mLastClickShowAd = sImpressionTime;
            }
            else
            {
                callBonusAction(false);
                return;
            }

            DDLog.LogMethod();

            if (this.RewardAdIsReady() == false)
            {
                DDLog.Log("广告还没有准备好");
                DDMsg.msgBox("No Ad Fill");
                callBonusAction(false);
                return;
            }

            DDLog.Log(this._mRewardAdType);

            // The old scale is saved so the button callback can restore it after the pause below.
            var lastTimeScale = Time.timeScale;
            Time.timeScale = 0;

            if (this._mRewardAdType == RewardAdType.Self)
            {
                this._mySelfShowAd((bool aSuccess) =>
                {
                    // When the saved scale was 0 the current 0 is kept.
                    if (lastTimeScale != 0)
                    {
                        Time.timeScale = lastTimeScale;
                    }
                    this._mRewardAdType = RewardAdType.None;
                    // The ad kind is already reset, so an exception from the caller's handler is
                    // only logged and the ad state stays consistent.
                    try
                    {
                        callBonusAction(aSuccess);
                    }
                    catch (Exception aE)
                    {
                        Debug.LogException(aE);
                    }
                }
                );
            }
            else if (this._mRewardAdType == RewardAdType.Video)
            {
                this._myVideoShowAd((bool aSuccess) =>
                {
                    // The show methods below report false at once if a canvas of that kind is
                    // already open, which also restores the scale here.
                    Time.timeScale = lastTimeScale;
                    this._mRewardAdType = RewardAdType.None;

                    try
                    {
                        callBonusAction(aSuccess);
                    }
                    catch (Exception aE)
                    {
                        Debug.LogException(aE);
                    }
                }
                );
            }
        }
        #endregion

        #region Page
        public bool PageAdIsReady()
        {
            return this._myPageIsAdReady();
        }

        public bool PageAdIsShowing()
        {
            return this._myPageIsAdShowing();
        }
        #endregion

        bool _mSelfIsReady;

        /// <summary>
        /// Range(0, 100) gives 0 to 99, and 66 values are below 66, so there is a 66% chance per
        /// call while not ready.
        /// </summary>
        bool _myPageIsAdReady()
        {
            if (this._mPageIsReady == false && UnityEngine.Random.Range(0, 100) < 66)
            {
                this._mPageIsReady = true;
            }
            return this._mPageIsReady;
        }

        bool _myPageIsAdShowing()
        {
            // GameObject converts to bool as true when the canvas was found.
            return GameObject.Find("StandAlonePageAdCanvas");
        }

        public void PageAdShowNow立刻无条件显示(Action<bool> aBonusAction = null)
        {
            if (_mSkipNextPageAdShow == true)
            {
                // The skip flag is used up, so only one page ad request after a rewarded ad is
                // skipped.
                _mSkipNextPageAdShow = false;

                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }

                return;
            }

            if (this._myPageIsAdShowing())
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            if (this._myPageIsAdReady() == false)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            // Readiness is used up before showing, so the next page ad needs a fresh 66% check.
            this._mPageIsReady = false;

            GameObject sPrefab = DDResourcesDD.Load("StandAlonePageAdCanvas") as GameObject;
            GameObject sCanvas = GameObject.Instantiate(sPrefab);
            sCanvas.name = "StandAlonePageAdCanvas";
            GameObject.DontDestroyOnLoad(sCanvas);

            // Pauses the game while the page ad is open; only ButtonBonus closes it and restores
            // the scale.
            var lastTimeScale = Time.timeScale;
            Time.timeScale = 0;

            var sButton = DDTransform.ddexFindDescendant(sCanvas.transform, "/Panel/ButtonBonus").GetComponent<Button>();
            sButton.onClick.AddListener(
                () =>
                {
                    if (lastTimeScale != 0)
                    {
                        Time.timeScale = lastTimeScale;
                    }
                    try
                    {
                        if (aBonusAction != null)
                        {
                            // Reports success with a 50% chance (0 to 49 out of 0 to 99).
                            aBonusAction(UnityEngine.Random.Range(0,100) < 50);
                        }
                    }
                    catch (Exception aE)
                    {
                        Debug.LogException(aE);
                    }
                    // Runs after the try/catch, so the canvas is destroyed even if the handler
                    // throws.
                    GameObject.Destroy(sCanvas);
                });
        }

        bool mVideoIsReady;

        bool _myVideoIsAdReady()
        {
            if (this.mVideoIsReady == false && UnityEngine.Random.Range(0, 100) < 66)
            {
                this.mVideoIsReady = true;
            }
            return this.mVideoIsReady;
        }

        bool _myVideoIsAdShowing()
        {
            return GameObject.Find("StandAloneVideoAdCanvas");
        }

        void _myVideoShowAd(Action<bool> aBonusAction = null)
        {
            if (this._myVideoIsAdShowing())
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            if (this._myVideoIsAdReady() == false)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            // The ready flag is used up, so the next video needs a fresh readiness check.
            this.mVideoIsReady = false;

            GameObject sPrefab = DDResourcesDD.Load("StandAloneVideoAdCanvas") as GameObject;
            GameObject sCanvas = GameObject.Instantiate(sPrefab);
            sCanvas.name = "StandAloneVideoAdCanvas";
            GameObject.DontDestroyOnLoad(sCanvas);

            // The prefab needs Panel/ButtonBonus and Panel/ButtonNoBonus; they report true and
            // false, and each destroys the canvas.
            var sButtonBonus = DDTransform.ddexFindDescendant(sCanvas.transform, "/Panel/ButtonBonus").GetComponent<Button>();
            sButtonBonus.onClick.AddListener(
                () =>
                {
                    if (aBonusAction != null)
                    {
                        aBonusAction(true);
                    }
                    GameObject.Destroy(sCanvas);
                });

            var sButtonNoBonus = DDTransform.ddexFindDescendant(sCanvas.transform, "/Panel/ButtonNoBonus").GetComponent<Button>();
            sButtonNoBonus.onClick.AddListener(
                () =>
                {
                    if (aBonusAction != null)
                    {
                        aBonusAction(false);
                    }
                    GameObject.Destroy(sCanvas);
                });
        }

        void _mySelfShowAd(Action<bool> aBonusAction = null)
        {
            if (this._mySelfIsAdShowing())
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            if (this._mySelfIsAdReady() == false)
            {
                if (aBonusAction != null)
                {
                    aBonusAction(false);
                }
                return;
            }

            // The ready flag is used up before the self ad canvas is created.
            this._mSelfIsReady = false;

            GameObject sPrefab = DDResourcesDD.Load("StandAloneSelfAdCanvas") as GameObject;
            GameObject sCanvas = GameObject.Instantiate(sPrefab);
            sCanvas.name = "StandAloneSelfAdCanvas";

            // Exceptions from the handler are not caught here; RewardAdShow's wrapper catches
            // them, so Destroy still runs.
            GameObject.DontDestroyOnLoad(sCanvas);

            var sButtonBonus = DDTransform.ddexFindDescendant(sCanvas.transform, "/Panel/ButtonBonus").GetComponent<Button>();
            sButtonBonus.onClick.AddListener(
                () =>
                {
                    if (aBonusAction != null)
                    {
                        aBonusAction(true);
                    }
                    GameObject.Destroy(sCanvas);
                });

            var sButtonNoBonus = DDTransform.ddexFindDescendant(sCanvas.transform, "/Panel/ButtonNoBonus").GetComponent<Button>();
            sButtonNoBonus.onClick.AddListener(
                () =>
                {
                    if (aBonusAction != null)
                    {
                        aBonusAction(false);
                    }
                    GameObject.Destroy(sCanvas);
                });
        }

        bool _mySelfIsAdReady()
        {
            if (this._mSelfIsReady == false)
            {
                // 66% chance per check while not ready; the flag then stays true until a self ad
                // is shown.
                if (UnityEngine.Random.Range(0, 100) < 66)
                {
                    this._mSelfIsReady = true;
                }
            }
            return this._mSelfIsReady;
        }

        bool _mySelfIsAdShowing()
        {
            return GameObject.Find("StandAloneSelfAdCanvas");
        }

        bool _mPageIsReady;
    }
}
