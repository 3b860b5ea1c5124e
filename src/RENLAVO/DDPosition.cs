using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// The object's position in the centred reference frame of its canvas, the root of its
    /// hierarchy.
    /// </summary>
    public class DDPosition : MonoBehaviour
    {
        /// <summary>
        /// That position divided by 100, so x * 100 = -360 is the left edge of a 720-wide layout.
        /// </summary>
        public Vector2 GetComputePositionDivice100()
        {
            return transform.root.InverseTransformPoint(transform.position) / 100f;
        }
    }
}
