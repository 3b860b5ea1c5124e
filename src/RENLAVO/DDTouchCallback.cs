/*
 * Delegate type for touch handlers taking a DDTouch and returning bool.
 */
namespace RENLAVO
{
    public delegate bool DDTouchCallback(DDTouch touch);
}
