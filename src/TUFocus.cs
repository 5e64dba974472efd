/*
 * Receives key presses; TUMain stops dispatching once one returns true.
 */
namespace jp.sytelio.free.tugame {
	public interface TUFocus {
		bool wmKeyPress();
	}
}
