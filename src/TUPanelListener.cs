/*
 * Callbacks a TUPanel makes for load, key down, key up and paint.
 */
using System.Windows.Forms;

namespace jp.sytelio.free.tugame {
	/// <summary>
	/// メインループのこと
	/// </summary>
	public interface TUPanelListener {
		void wmLoad();
		void wmKeyDown(Keys code);
		void wmKeyUp(Keys code);
		void wmPaint();
	}
}
