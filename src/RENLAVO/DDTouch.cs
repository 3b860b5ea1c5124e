using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// One touch of the single pointer. Position is relative to the screen centre, in the
    /// reference units of the layout: 720 across when the width is fixed, 1280 high otherwise.
    /// </summary>
    public class DDTouch
    {
        public TouchPhase Phase { get; private set; }
        public Vector2 Position { get; private set; }

        public DDTouch(TouchPhase aPhase, Vector2 aPosition)
        {
            Phase = aPhase;
            Position = aPosition;
        }
    }
}
