namespace jp.sytelio.free.tugame {
	public class TU2DLine : TU2DShape {

		private float m_fX1, m_fY1, m_fX2, m_fY2;

		public void setLine(float x1, float y1, float x2, float y2) {
			m_fX1 = x1;
			m_fY1 = y1;
			m_fX2 = x2;
			m_fY2 = y2;
		}

		/// <summary>
		/// Draws the line in its colour and stroke, moved by x,y.
		/// </summary>
		public override void draw(float x, float y) {
			TUGame.getGraphics().DrawLine(getPen(), x + m_fX1, y + m_fY1, x + m_fX2, y + m_fY2);
		}

	}
}
