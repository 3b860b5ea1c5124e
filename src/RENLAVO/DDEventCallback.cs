/*
 * Delegate type for event handlers receiving one untyped object payload.
 */
namespace RENLAVO
{
    public delegate void DDEventCallback(object data);
}
