/*
 * Holds an empty nested state type inside an otherwise empty public class.
 */
namespace JalroDex.Shared.Helpers {
	public class Animator {
		internal class AnimationState {

		}
	}
}
