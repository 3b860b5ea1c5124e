using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// Turns the single pointer into touches each frame: Began when it goes down, Moved while it
    /// stays down, Ended when it comes up. Every callback gets each touch.
    /// </summary>
    public class DDTouchSingle : MonoBehaviour
    {
        List<DDTouchCallback> mCallbacks = new List<DDTouchCallback>();

        public void AddCallback(DDTouchCallback aCallback)
        {
            mCallbacks.Add(aCallback);
        }

        void Update()
        {
            TouchPhase sPhase;
            if (Input.GetMouseButtonDown(0))
            {
                sPhase = TouchPhase.Began;
            }
            else if (Input.GetMouseButton(0))
            {
                sPhase = TouchPhase.Moved;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                sPhase = TouchPhase.Ended;
            }
            else
            {
                return;
            }

            var sTouch = new DDTouch(sPhase, ToReference(Input.mousePosition));
            foreach (var item in mCallbacks.ToArray())
            {
                item(sTouch);
            }
        }

        /// <summary>
        /// Pixels to reference units from the screen centre, with the same fixed axis as
        /// DDPositionCenter.
        /// </summary>
        static Vector2 ToReference(Vector3 aPixel)
        {
            float sScale = DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd ? 720f / Screen.width : 1280f / Screen.height;
            return new Vector2(aPixel.x - Screen.width / 2f, aPixel.y - Screen.height / 2f) * sScale;
        }
    }
}
