using System.Drawing;

namespace jp.sytelio.free.tugame {
	public class TU2DEllipse : TU2DShape {

		public float x, y, width, height;

		public TU2DEllipse() {
			this.m_shape = new TUShape();
		}

		public TU2DEllipse(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
			this.m_shape = new TUShape(x, y, width, height);
		}

		/// <summary>
		/// Coordinates here are added to the passed offset, which is m_x and m_y inside the
		/// offset the shape is drawn at.
		/// </summary>
		public override void draw(Graphics g,float x,float y) {
			if (this.m_bFill) {
				g.FillEllipse(getBrush(), x+this.x, y+this.y, this.width, this.height);
			} else {
				g.DrawEllipse(getPen(), x+this.x, y+this.y, this.width, this.height);
			}
		}
	}
}
