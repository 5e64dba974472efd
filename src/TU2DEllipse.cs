using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TU2DEllipse : TU2DShape {

		public float x, y, width, height;

		private Brush m_brush;
		private Pen m_pen;

		public TU2DEllipse() {
		}

		public TU2DEllipse(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Coordinates here are added to the passed offset; m_x and m_y are not used.
		/// </summary>
		public override void draw(Graphics g,float x,float y) {
			if (this.m_bFill) {
				g.FillEllipse(getBrush(), x+this.x, y+this.y, this.width, this.height);
			} else {
				g.DrawEllipse(getPen(), x+this.x, y+this.y, this.width, this.height);
			}
		}

		private Brush getBrush() {
			// Brush and pen are made once from the colour at first use; later setColor or
			// setStroke calls do not change them.
			if (m_brush==null) {
				m_brush=new SolidBrush(m_color.getNColor());
			}
			return m_brush;
		}

		private Pen getPen() {
			if (m_pen==null) {
				m_pen=new Pen(m_color.getNColor(), m_fStroke);
			}
			return m_pen;
		}
	}
}
