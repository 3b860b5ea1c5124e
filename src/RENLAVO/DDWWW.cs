using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Runs WWW requests and calls back on a later frame once each is done, errors included; the
    /// callback reads www.error. The requests are watched by this component on a persistent object.
    /// </summary>
    public class DDWWW : MonoBehaviour
    {
        class Request
        {
            public WWW mWWW;
            public Action<WWW, object> mCallback;
            public object mUserObject;
        }

        static List<Request> sRequests = new List<Request>();
        static DDWWW sRunner;

        public static void StartWWW(string aUrl, Action<WWW, object> aCallback, object aUserObject)
        {
            if (!sRunner)
            {
                sRunner = DDDontDestroy.NewDontDestroyGO("__DDWWW").AddComponent<DDWWW>();
            }
            sRequests.Add(new Request { mWWW = new WWW(aUrl), mCallback = aCallback, mUserObject = aUserObject });
        }

        void Update()
        {
            foreach (var item in sRequests.ToArray())
            {
                if (item.mWWW.isDone)
                {
                    sRequests.Remove(item);
                    item.mCallback(item.mWWW, item.mUserObject);
                }
            }
        }

        void OnDestroy()
        {
            sRequests.Clear();
        }
    }
}
