using System.Drawing;
using System.Drawing.Drawing2D;

namespace jp.sytelio.free.tugame {
	public class TU2DRoundRect : TU2DRect {

		private float m_fArcWidth, m_fArcHeight;

		/// <summary>
		/// aw and ah are the width and height of the corner arcs.
		/// </summary>
		public TU2DRoundRect(float x,float y,float width,float height,float aw,float ah) : base(x,y,width,height) {
			this.m_fArcWidth=aw;
			this.m_fArcHeight=ah;
		}

		public override void draw(Graphics g, float x, float y) {
			using (GraphicsPath path=createPath(x+m_shape.getX(), y+m_shape.getY(), getWidth(), getHeight(), m_fArcWidth, m_fArcHeight)) {
				if (this.m_bFill) {
					g.FillPath(getBrush(), path);
				} else {
					g.DrawPath(getPen(), path);
				}
			}
		}

		/// <summary>
		/// The outline of a rectangle whose corners are arcs aw wide and ah high; without arcs it
		/// stays square.
		/// </summary>
		public static GraphicsPath createPath(float x,float y,float width,float height,float aw,float ah) {
			GraphicsPath path=new GraphicsPath();
			if (aw<=0 || ah<=0) {
				path.AddRectangle(new RectangleF(x, y, width, height));
				return path;
			}
			path.AddArc(x, y, aw, ah, 180, 90);
			path.AddArc(x+width-aw, y, aw, ah, 270, 90);
			path.AddArc(x+width-aw, y+height-ah, aw, ah, 0, 90);
			path.AddArc(x, y+height-ah, aw, ah, 90, 90);
			path.CloseFigure();
			return path;
		}

	}
}
