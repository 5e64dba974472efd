namespace jp.sytelio.free.tugame {
	public class TU2DRoundRect : TU2DRect {

		/// <summary>
		/// The corner sizes aw and ah are not used, so this draws as a plain rectangle.
		/// </summary>
		public TU2DRoundRect(float x,float y,float width,float height,float aw,float ah) : base(x,y,width,height) {
		}

	}
}
