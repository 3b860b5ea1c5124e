/*
 * Bridges the game to a Java ad class over JNI. The constructor loads the class, attaches a
 * persistent notice component that routes Java results back to this instance, and passes the ad
 * and analytics IDs once. Page and reward shows store a one-shot result callback, then pass a
 * shared one-second throttle plus showing and ready checks. A failed check reports false at once,
 * while a started show reports later through OnPageAdShowDone or OnRewardAdShowDone.
 */
namespace RENLAVO {
    using UnityEngine;
    using System;

    public class DDNorriniaAD : IDDAD, IDDAdBanner, IDDAdReward, IDDAdPage {
        AndroidJavaClass clz;
        public DDNorriniaAD() {
            clz = new UnityEngine.AndroidJavaClass("com.dd.DDNorriNiaAD");
            UnityEngine.Debug.Log("clz=" + clz);

            // The done results come back through the DDNorriniaADNotice on this persistent object,
            // which passes them to this instance.
            GameObject obj = DDDontDestroy.NewDontDestroyGO("__DDNorriniaAD");
            DDNorriniaADNotice notice = obj.AddComponent<DDNorriniaADNotice>();
            notice._DDNorriniaAD = this;

            // The IDs are positional, so this order must match the Java method's parameter list.
            clz.CallStatic("CreateAdFromJava",
                        DDGlobalData.HX_XD_SPLASH_AD_ID,
                        DDGlobalData.HX_XD_BANNER_AD_ID,
                        DDGlobalData.HX_XD_PAGE_AD_ID,
                        DDGlobalData.HX_XD_VIDEO_AD_ID,
                        DDGlobalData.XQ_YOUMENG_ID,
                        DDGlobalData.XQ_BAIDU_MTJ_ID);
        }

        public void BannerAdDestroy() {
            clz.CallStatic("BannerAdDestroy");
        }

        public void BannerAdShow(bool bottom) {
            clz.CallStatic("BannerAdShow");
        }

        public bool PageAdIsReady() {
            return clz.CallStatic<bool>("PageAdIsReady");
        }

        public bool PageAdIsShowing() {
            return clz.CallStatic<bool>("PageAdIsShowing");
        }

        /// <summary>
        /// Gate shared by page and reward shows, using game time (Time.time). It returns true and
        /// restarts the window only when more than one second has passed since the last accepted
        /// call; e.g. after an accepted call at 1.2, a call at 2.0 is refused (0.8 s) and one at
        /// 2.3 is accepted.
        /// </summary>
        float mLastCallShowTime;
        public bool IsTimeCanShow() {
            if ((Time.time - mLastCallShowTime) > 1f) {
                mLastCallShowTime = Time.time;
                return true;
            }
            return false;
        }

        public void PageAdShowNow立刻无条件显示(System.Action<bool> aBonusAction = null) {
            // Wraps the caller's callback so it runs at most once: the closure clears its captured
            // copy after the first call, so a second done notice does nothing. Each new request
            // replaces the stored wrapper.
            myPageAction = (bool b) => {
                if (aBonusAction != null) {
                    aBonusAction(b);
                }
                aBonusAction = null;
            };

            // Any refusal reports false right away. The throttle window is consumed here even when
            // a later check fails.
            if (!IsTimeCanShow()) {
                UnityEngine.Debug.Log("为何调用PageAdShow这么频繁");
                myPageAction(false);
                return;
            }

            if (PageAdIsShowing()) {
                myPageAction(false);  //这种应该不算BONUS广告
                return;
            }

            if (!PageAdIsReady()) {
                myPageAction(false);
                return;
            }

            DDInterface.sInstance.log.LogEvent("PageAdShow");
            clz.CallStatic("PageAdShow");
        }

        public bool RewardAdIsReady() {
            return clz.CallStatic<bool>("RewardAdIsReady");
        }

        public bool RewardAdIsShowing() {
            return clz.CallStatic<bool>("RewardAdIsShowing");
        }

        public void RewardAdShow(Action<bool> aBonusAction = null) {
            // Same one-shot wrapper and checks as the page path, with its own stored callback.
            // Because the throttle is shared, a reward request within a second of a page request
            // is refused.
            myRewardAction = (bool b) => {
                if (aBonusAction != null) {
                    aBonusAction(b);
                }
                aBonusAction = null;
            };

            if (!IsTimeCanShow()) {
                UnityEngine.Debug.Log("为何调用PageAdShow这么频繁");
                myRewardAction(false);
                return;
            }

            if (RewardAdIsShowing()) {
                myRewardAction(false);
                return;
            }

            if (!RewardAdIsReady()) {
                myRewardAction(false);
                return;
            }

            DDInterface.sInstance.log.LogEvent("RewardAdShow");
            clz.CallStatic("RewardAdShow");
        }

        Action<bool> myRewardAction;
        /// <summary>
        /// Called from the notice component; ignored if no show has been requested yet.
        /// </summary>
        public void OnRewardAdShowDone(bool isBonus) {
            if (myRewardAction != null) {
                myRewardAction(isBonus);
            }
        }

        private Action<bool> myPageAction;
        public void OnPageAdShowDone(bool isBonus) {
            if (myPageAction != null) {
                myPageAction(isBonus);
            }
        }
    }
}
