using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RENLAVO
{
    /// <summary>
    /// Turns the single pointer into touches each frame: Began when it goes down, Moved while it
    /// stays down, Ended when it comes up. Like a pointer handler on its object, it takes a touch
    /// only when it begins on that object or inside it (the first UI hit under the pointer), and
    /// follows it to Ended wherever it goes. Every callback gets each touch it takes.
    /// </summary>
    public class DDTouchSingle : MonoBehaviour
    {
        List<DDTouchCallback> mCallbacks = new List<DDTouchCallback>();
        bool mIsTouching;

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
                mIsTouching = IsFirstHitMine();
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
            if (!mIsTouching)
            {
                return;
            }
            mIsTouching = sPhase != TouchPhase.Ended;

            var sTouch = new DDTouch(sPhase, ToReference(Input.mousePosition));
            foreach (var item in mCallbacks.ToArray())
            {
                item(sTouch);
            }
        }

        bool IsFirstHitMine()
        {
            var sEventData = new PointerEventData(EventSystem.current);
            sEventData.position = Input.mousePosition;
            var sResults = new List<RaycastResult>();
            EventSystem.current.RaycastAll(sEventData, sResults);
            return sResults.Count > 0 && sResults[0].gameObject.transform.IsChildOf(transform);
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
