namespace jp.sytelio.free.tugame {
	public abstract class TU2DTransform : TU2DDraw {

		/// <summary>
		/// 描画する際のオフセット
		/// </summary>
		public float m_x, m_y;

		/// <summary>
		/// Offset starts at 0,0.
		/// </summary>
		public TU2DTransform() {}

		public TU2DTransform(float x,float y) {
			this.m_x = x;
			this.m_y = y;
		}

		/// <summary>
		/// 描画する際のオフセット
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public TU2DTransform setXY(float x,float y) {
			this.m_x = x;
			this.m_y = y;
			return this;
		}

		public abstract void draw(float x,float y);
	}
}
