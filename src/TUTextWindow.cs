/*
 * A window that draws a list of text lines after its base drawing, 8 units from the left, starting
 * 8 down and spaced 20 apart.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUTextWindow:TUWindow {
		private List<String> m_vs;
		public TUTextWindow(float x, float y, float width, float height, int argb) : base(x, y, width, height, argb) { m_vs = new List<String>(); }
		public TUTextWindow(float x, float y, float width, float height, uint argb) : base(x, y, width, height, argb) { m_vs = new List<String>(); }
		public override void draw() {
			base.draw();
			// E.g. the third line sits at y 48.
			for (int a = 8, b = 0; b < m_vs.Count; b++, a += 20) draw(m_vs[b], 8, a);
		}
		/// <summary>
		/// Null entries are skipped.
		/// </summary>
		public TUTextWindow add(params String[] args) {
			for (int a = 0; a < args.Length; a++) if (args[a] != null) m_vs.Add(args[a]);
			return this;
		}
		public TUTextWindow clear() {
			m_vs.Clear();
			return this;
		}
		/// <summary>
		/// Clears first, so calling set with no arguments empties the window.
		/// </summary>
		public TUTextWindow set(params String[] args) {
			clear();
			return add(args);
		}
	}
}
