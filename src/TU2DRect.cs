using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TU2DRect : TU2DShape {

		private Brush m_brush;
		private Pen m_pen;

		public TU2DRect() {
			this.m_shape=new TUShape();
		}

		public TU2DRect(float width,float height) {
			this.m_shape=new TUShape(0,0,width,height);
		}

		public TU2DRect(float x,float y,float width,float height) {
			this.m_shape=new TUShape(x,y,width,height);
		}

		/// <summary>
		/// Draws straight to the game graphics at x,y plus the shape position, without
		/// TranslateTransform.
		/// </summary>
		public override void draw(float x,float y) {
			Graphics g=TUGame.getGraphics();
			if (this.m_bFill) {
				g.FillRectangle(getBrush(), x+getX(), y+getY(), getWidth(), getHeight());
			} else {
				g.DrawRectangle(getPen(), x+getX(), y+getY(), getWidth(), getHeight());
			}
		}

		public override void draw(Graphics g, float x, float y) {
			if (this.m_bFill) {
				g.FillRectangle(getBrush(), x+getX(), y+getY(), getWidth(), getHeight());
			} else {
				g.DrawRectangle(getPen(), x+getX(), y+getY(), getWidth(), getHeight());
			}
		}

		private Brush getBrush() {
			// Made once from the colour at first use; later colour or stroke changes are not
			// picked up.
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
