namespace jp.sytelio.free.tugame {
	public class TU2DLine {

		/// <summary>
		/// Does nothing; the line is not stored or drawn.
		/// </summary>
		public void setLine(float x1, float y1, float x2, float y2) {
		}

	}
}
