/*
 * Keeps a focus stack: setFocus moves a receiver to the top, and wmKeyPress offers a press from
 * the top down until one returns true.
 */
namespace jp.sytelio.free.tugame {
	public class TUMain {
		private static TUList<TUFocus> s_focus = new TUList<TUFocus>();
		public static void addFocus(TUFocus tuf) {
			s_focus.add(tuf);
		}
		public static void setFocus(TUFocus tuf) {
			removeFocus(tuf);
			addFocus(tuf);
		}
		public static void removeFocus(TUFocus tuf) {
			s_focus.remove(tuf);
		}
		public static bool wmKeyPress() {
			for (int a = s_focus.Count - 1; a >= 0; a--) {
				if (s_focus[a].wmKeyPress()) return true;
			}
			return false;
		}
	}
}
