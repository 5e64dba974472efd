/*
 * Draws a fixed-size character buffer as text, with an optional font and colour, and sizes each
 * character as a full or half cell. When a font is set, widths come from that font's width.
 * Otherwise the base class sizes cells from the panel font size.
 */
namespace jp.sytelio.free.tugame {
	public class TU2DCharArray : TUCharArray, TU2DDraw {

		private TUColor m_color;
		TUFont m_tuf;
		public float m_fNumSize;
		public float m_fNumWidth;

		public TU2DCharArray(int size) : base(size) {			
		}

		public TU2DCharArray(int size, TUFont tuf) : base(size) {
			set(tuf);
		}

		public TU2DCharArray(int size, float font, float numsize, float numwidth) : base(size) {
			set(new TUFont(font));
			m_fNumSize = numsize;
			m_fNumWidth = numwidth;
		}

		public TU2DCharArray(char[] ca) : base(ca) {
		}

		public TU2DCharArray(char[] ca, float font) : base(ca) {
			set(new TUFont(font));
		}

		public TU2DCharArray(char[] ca, TUFont tuf) : base(ca) {
			set(tuf);
			this.m_color = new TUColor(0xffffffff);
		}

		public virtual void draw(float x,float y) {
			if (this.m_tuf != null) {
				this.m_tuf.setFont();
			}
			for (int i = 0; i < length() && this.m_ca[i] != '\0'; i++) {
				x+=TUFont.draw(this.m_ca[i], this.m_color, x, y, getWidth(i));
			}
		}

		public override float getWidth() {
			if (this.m_tuf == null) {
				return base.getWidth();
			}
			// getLength counts full-width characters as two units, so each unit is half the font
			// width; "a１" is 3 units, giving 3 × width / 2.
			return getLength() * this.m_tuf.getWidth()/2;
		}

		public override float getWidth(int off) {
			if (this.m_tuf == null) {
				return base.getWidth(off);
			}
			return getWidth(off, this.m_tuf.getWidth());
		}

		public void set(TUColor c) {
			this.m_color = c;
		}

		public void set(TUFont tuf) {
			this.m_tuf = tuf;
		}

	}
}
