/*
 * A rectangle of position and size, set only by the constructor; the parameterless constructor
 * leaves all four at zero.
 */
namespace jp.sytelio.free.tugame {
	public class TUShape {
		private float m_fX, m_fY, m_fWidth, m_fHeight;
		public TUShape() { }
		public TUShape(float x, float y, float width, float height) {
			m_fX = x;
			m_fY = y;
			m_fWidth = width;
			m_fHeight = height;
		}
		public float getHeight() { return m_fHeight; }
		public float getWidth() { return m_fWidth; }
		public float getX() { return m_fX; }
		public float getY() { return m_fY; }
	}
}
