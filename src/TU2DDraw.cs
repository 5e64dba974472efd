/*
 * Interfaces for drawing at a point and reporting drawn size.
 */
namespace jp.sytelio.free.tugame {
	public interface TU2DDraw {
		void draw(float x, float y);
	}
	public interface TU2DSize {
		float getHeight();
		float getWidth();
	}
}
