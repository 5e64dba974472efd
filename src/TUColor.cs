/*
 * Wraps a packed ARGB value and creates its Color and SolidBrush on first request, then reuses
 * them. The static overload uses a shared opaque white colour when given null.
 */
using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TUColor {

		private int m_argb;
		private Color m_n;
		private SolidBrush m_sb;

		public TUColor(int argb) {
			this.m_argb=argb;
		}
		
		public int getARGB() {
			return this.m_argb;
		}
		
		public TUColor(uint argb) {
			// The uint is reinterpreted bit for bit, so 0xFFFFFFFF becomes -1.
			this.m_argb=(int)argb;
		}
		
		public SolidBrush getSolidBrush() {
			if (m_sb==null) {
				m_sb=new SolidBrush(getNColor());
			}
			return m_sb;
		}

		private static TUColor s_o=new TUColor(0xFFFFFFFF);

		public static SolidBrush getSolidBrush(TUColor tuc) {
			if (tuc == null) {
				return s_o.getSolidBrush();
			}
			return tuc.getSolidBrush();
		}

		public Color getNColor() {
			if (m_n==Color.Empty) {
				this.m_n=Color.FromArgb(this.m_argb);
			}
			return this.m_n;
		}

	}
}
