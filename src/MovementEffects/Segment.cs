/*
 * The update phases a piece of movement work can be assigned to.
 */
namespace MovementEffects {
	public enum Segment {
		Update,
		FixedUpdate,
		LateUpdate,
		SlowUpdate
	}
}
