/*
 * Reports app and device details to a remote start address at launch, and to a resume address no
 * more than about once an hour, and reads back the page ad interval. Both requests send each field
 * as an escaped query parameter keyed by the ParamName names; the resume query also carries the
 * seconds elapsed. sLastTime links the two: the startup upload sets it and each resume upload
 * advances it.
 */
namespace RENLAVO {
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal class _DDUploadInfo {
        /// <summary>
        /// 上传参数名
        /// </summary>
        public enum ParamName {
            /// <summary>
            /// The member names are written as the query keys, so renaming one changes what the
            /// server receives.
            /// </summary>
            adv, appid, appname, appversion, localtime, timezone, language, platform, unityversion, screen, appnum
            , deviceid, keepsecond
            , cputype, gputype, cpumemorysize, gpumemorysize, deviceinfo, osname, shaderlevel, twocountry, twolanguage
        }

        /// <summary>
        /// Real-time seconds of the last upload, 0 until the startup upload runs.
        /// </summary>
        static float sLastTime;

        static string startup_url = "http://www.welvetia.com/ddad/adv3_20190212/start.php";
        static string resume_url = "http://www.welvetia.com/ddad/adv3_20190212/resume.php";

        /// <summary>
        /// Page ad interval from the server; 30 until a successful reply, and a reply without the
        /// key also yields 30.
        /// </summary>
        static int sPageShowInterval = 30;

        public static string GetAdVerion() {
            // The protocol version sent as adv is the text "2".
            return 2.ToString();
        }

        public static void UploadStartupEvent() {
            // sLastTime is set when the request starts, not when the reply arrives.
            string url = startup_url + "?" + GetUploadUrlParams();
            // The reply handler runs asynchronously and only updates the page interval.
            DDWWW.StartWWW(url, (WWW www, object obj) => {
                receivePageInternal(www, "start");
            }, null);
            sLastTime = Time.realtimeSinceStartup;
        }

        public static void UploadResumeEvent内部时间限制了频率() {
            float nowTime = Time.realtimeSinceStartup;
            float dt = nowTime - sLastTime;
            // Returns unless at least an hour has passed, either way, since sLastTime. E.g. last
            // 100, now 3000: dt 2900, skipped; now 3800: dt 3700, uploaded with keepsecond 3700.
            // Without a startup upload sLastTime is 0, so the first resume upload needs an hour of
            // run time.
            if (dt < 3600 && dt > -3600) {
                return;
            }

            string url = resume_url + "?" + GetResumeUrlParams(dt);
            DDWWW.StartWWW(url, (WWW www, object obj) => {
                receivePageInternal(www, "upload");
            }, null);
            // sLastTime plus dt equals nowTime, so the next hour counts from this upload.
            sLastTime += dt;
        }

        static void receivePageInternal(WWW www, string type) {
            string s = type + "() done, " + www.error + ", " + www.url;
            DDLog.Log(s);

            // On error the previous interval stays; a good reply is read as ini text and only
            // PageShowInterval is used.
            if (string.IsNullOrEmpty(www.error)) {
                DDIni ini = new DDIni();
                ini.OpenFromString(www.text);
                sPageShowInterval = ini.GetInt("PageShowInterval", 30);
            }
        }

        /// <summary>
        /// May still return the default if no reply has arrived yet.
        /// </summary>
        public static int GetPageInterval() {
            return sPageShowInterval;
        }

        public static string GetAppID() {
            return Application.identifier;
        }

        public static string GetAppName() {
            return Application.productName;
        }

        public static int GetLocalTimeZoneMinute() {
            // Positive east of UTC: local time minus UTC.
            DateTime l = DateTime.Now;
            DateTime u = DateTime.UtcNow;
            // Adding 0.5 before rounding down absorbs the tiny gap between the two clock reads. For
            // UTC+8, 479.9999 minutes becomes 480, and for UTC-5, -300.0001 becomes -300.
            return (int)Math.Floor((l - u).TotalMinutes + 0.5);
        }

        public static string GetLocalTime() {
            return DDDateTool.ToStringDateTime(DDDateTool.Now);
        }

        public static string GetLanguage() {
            return Application.systemLanguage.ToString();
        }

        public static string GetPlatform() {
            // Fixed value, whatever platform runs the code.
            return "android";
        }

        public static string GetUnityVersion() {
            return Application.unityVersion;
        }

        public static string GetAppVersion() {
            return Application.version;
        }

        public static string GetScreenCurrentResolution() {
            return Screen.currentResolution.ToString();
        }

        /// <summary>
        /// Unity's per-device identifier, sent in both queries.
        /// </summary>
        public static string GetDeviceID() {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static string GetCpuType() {
            // E.g. processor type X with 8 cores gives "X * 8".
            return SystemInfo.processorType + " * " + SystemInfo.processorCount;
        }

        public static string GetCpuSpeedInfo() {
            return SystemInfo.processorFrequency.ToString();
        }

        public static string GetGpuType() {
            // The text reads name, " * ", vendor, " *  * ", then the graphics API type.
            return SystemInfo.graphicsDeviceName + " * "
                + SystemInfo.graphicsDeviceVendor + " * "
                + " * " + SystemInfo.graphicsDeviceType;
        }

        public static string GetGpuMemorySize() {// 显存大小
            // Unity reports this size, and the one below, in megabytes.
            return SystemInfo.graphicsMemorySize.ToString();
        }

        public static string GetCpuMemorySize() {// 内存大小
            return SystemInfo.systemMemorySize.ToString();
        }

        public static string GetDeviceInfo() {
            // Model, device type and device name joined by " * ".
            return SystemInfo.deviceModel + " * " + SystemInfo.deviceType + " * " + SystemInfo.deviceName;
        }

        public static string GetOSName() {
            return SystemInfo.operatingSystem;
        }

        public static string GetShaderLevel() {
            return SystemInfo.graphicsShaderLevel.ToString();
        }

        public static string GetTwoLetterCountry() {
            try {
                // A failure or empty result becomes "n/a", so the parameter is never empty.
                string s = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
                if (string.IsNullOrEmpty(s)) {
                    return "n/a";
                }
                return s;
            }
            catch (Exception) {
                return "n/a";
            }
        }

        public static string GetTwoLetterLanguage() {
            try {
                // Same "n/a" fallback as the country, taken from the current culture.
                string lang = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                if (string.IsNullOrEmpty(lang)) {
                    return "n/a";
                }
                return lang;
            }
            catch (Exception) {
                return "n/a";
            }
        }

        /// <summary>
        /// Each value is URL-escaped and followed by "&amp;", and Remove then drops the final one.
        /// C# evaluates the whole Append chain before Remove's argument, so sb.Length already
        /// includes the trailing "&amp;". Result: "adv=2&amp;appid=...&amp;twolanguage=en".
        /// </summary>
        public static string GetUploadUrlParams() {
            StringBuilder sb = new StringBuilder();
            // appnum reads DDIap.sInstance, so that instance must exist before either upload runs.
            return sb.Append(ParamName.adv).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAdVerion())).Append("&")
            .Append(ParamName.appid).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAppID())).Append("&")
            .Append(ParamName.appname).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAppName())).Append("&")
            .Append(ParamName.appversion).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAppVersion())).Append("&")
            .Append(ParamName.localtime).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetLocalTime())).Append("&")
            .Append(ParamName.timezone).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetLocalTimeZoneMinute().ToString())).Append("&")
            .Append(ParamName.language).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetLanguage())).Append("&")
            .Append(ParamName.platform).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetPlatform())).Append("&")

            .Append(ParamName.unityversion).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetUnityVersion())).Append("&")
            .Append(ParamName.screen).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetScreenCurrentResolution())).Append("&")

            .Append(ParamName.appnum).Append('=').Append(WWW.EscapeURL(DDIap.sInstance.pGlobalAppNum.ToString())).Append("&")

            .Append(ParamName.deviceid).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetDeviceID())).Append("&")
            .Append(ParamName.cputype).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetCpuType())).Append("&")
            .Append(ParamName.gputype).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetGpuType())).Append("&")
            .Append(ParamName.cpumemorysize).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetCpuMemorySize())).Append("&")
            .Append(ParamName.gpumemorysize).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetGpuMemorySize())).Append("&")
            .Append(ParamName.deviceinfo).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetDeviceInfo())).Append("&")
            .Append(ParamName.osname).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetOSName())).Append("&")
            .Append(ParamName.shaderlevel).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetShaderLevel())).Append("&")
            .Append(ParamName.twocountry).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetTwoLetterCountry())).Append("&")
            .Append(ParamName.twolanguage).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetTwoLetterLanguage())).Append("&")
            .Remove(sb.Length - 1, 1).ToString();
        }

        /// <summary>
        /// Same fields and order as the startup query, with keepsecond inserted after deviceid; its
        /// value is the elapsed seconds from the resume check, e.g. 3700.
        /// </summary>
        public static string GetResumeUrlParams(float aKeeepSeconds) {
            StringBuilder sb = new StringBuilder();
            return sb.Append(ParamName.adv).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAdVerion())).Append("&")
            .Append(ParamName.appid).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAppID())).Append("&")
            .Append(ParamName.appname).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAppName())).Append("&")
            .Append(ParamName.appversion).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetAppVersion())).Append("&")
            .Append(ParamName.localtime).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetLocalTime())).Append("&")
            .Append(ParamName.timezone).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetLocalTimeZoneMinute().ToString())).Append("&")
            .Append(ParamName.language).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetLanguage())).Append("&")
            .Append(ParamName.platform).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetPlatform())).Append("&")

            .Append(ParamName.unityversion).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetUnityVersion())).Append("&")
            .Append(ParamName.screen).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetScreenCurrentResolution())).Append("&")
            .Append(ParamName.appnum).Append('=').Append(WWW.EscapeURL(DDIap.sInstance.pGlobalAppNum.ToString())).Append("&")
            .Append(ParamName.deviceid).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetDeviceID())).Append("&")

            .Append(ParamName.keepsecond).Append('=').Append(WWW.EscapeURL(aKeeepSeconds.ToString())).Append("&")

            .Append(ParamName.cputype).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetCpuType())).Append("&")
            .Append(ParamName.gputype).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetGpuType())).Append("&")
            .Append(ParamName.cpumemorysize).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetCpuMemorySize())).Append("&")
            .Append(ParamName.gpumemorysize).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetGpuMemorySize())).Append("&")
            .Append(ParamName.deviceinfo).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetDeviceInfo())).Append("&")
            .Append(ParamName.osname).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetOSName())).Append("&")
            .Append(ParamName.shaderlevel).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetShaderLevel())).Append("&")
            .Append(ParamName.twocountry).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetTwoLetterCountry())).Append("&")
            .Append(ParamName.twolanguage).Append('=').Append(WWW.EscapeURL(_DDUploadInfo.GetTwoLetterLanguage())).Append("&")
            .Remove(sb.Length - 1, 1).ToString();
        }
    }
}
