using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class SpriteTest {
		static TUSprite sprite(float x, float y) {
			return new TUSprite(new TUImage(new Bitmap(8, 8)), x, y);
		}

		static TUImageChip colours() {
			return new TUImageChip(16, 16, Game.colours(0xFFFF0000, 0xFF00FF00, 0xFF0000FF, 0xFFFFFFFF));
		}

		[Fact]
		public void collisionsCountTouchingEdgesAndSkipTheSpriteItself() {
			TUSprite a = sprite(0, 0), b = sprite(8, 0), c = sprite(0, 9);
			// Sprites are 8x8, so b at x 8 only touches a's edge and still counts; c at y 9 leaves
			// a gap.
			Assert.True(a.isCollision(b));
			Assert.False(a.isCollision(c));
			// a is in the list but is never returned as its own collision.
			Assert.Same(b, a.getCollision(new List<TUSprite> { a, c, b }));
			Assert.Null(a.getCollision(new List<TUSprite> { a, c }));
		}

		[Fact]
		public void searchvFindsTheNearestOtherWithinRange() {
			TUSprite a = sprite(0, 0), far = sprite(5, 0), near = sprite(0, 3);
			List<List<TUSprite>> vv = new List<List<TUSprite>> { new List<TUSprite> { a, far }, new List<TUSprite> { near } };
			// near is 3 away and far 5, and a itself is skipped; a range of 2 reaches neither.
			Assert.Same(near, a.searchv(vv, 10));
			Assert.Null(a.searchv(vv, 2));
		}

		[Fact]
		public void moveStepsByKeyCodeAndFollowsTheKeypadAtTheMoveSpeed() {
			TUSprite s = sprite(100, 100);
			s.move((int)Keys.Right);
			s.move((int)Keys.Up);
			// A key-code move steps 32 pixels, and Up lowers y.
			Assert.Equal(new PointF(132, 68), new PointF(s.m_x, s.m_y));
			s.setMoveSpeed(3);
			TUKey.wmDown((int)Keys.Left);
			TUKey.wmDown((int)Keys.Down);
			s.move();
			TUKey.wmUp((int)Keys.Left);
			TUKey.wmUp((int)Keys.Down);
			// A diagonal keypad move applies the full speed to each axis: 3 across and 3 down.
			Assert.Equal(new PointF(129, 71), new PointF(s.m_x, s.m_y));
		}

		[Fact]
		public void animationAdvancesEverySpdCountsAndLoops() {
			TUSpriteAnimation s = new TUSpriteAnimation(colours(), 0, 0, new int[] { 1, 2, 3 }, 2);
			s.count(1);
			Assert.Equal(1, s.m_iChipIndex);
			s.count(1);
			Assert.Equal(2, s.m_iChipIndex);
			s.count(4);
			// The frame is (total counts / 2) mod 3: after 6 counts that is 0, chip 1 again.
			Assert.Equal(1, s.m_iChipIndex);
		}

		[Fact]
		public void sprite4TurnsPicksItsRowAndWalksAtTheSpeedGiven() {
			Assert.Equal(0, TUSprite4.getAngle4(3, -3));
			Assert.Equal(2, TUSprite4.getAngle4(-3, 3));
			// 0 is right, 1 up, 2 left, 3 down; the exact diagonal (3, -3) resolves to 0.
			Assert.Equal(1, TUSprite4.getAngle4(1, -3));
			Assert.Equal(3, TUSprite4.getAngle4(0, 2));
			TUSprite4 s = new TUSprite4(colours(), 10, 10, new int[][] { new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 } }, 1);
			s.setAngle(2);
			Assert.Equal(2, s.m_iChipIndex);
			s.count(1);
			// Before setMoveSpeed a count does not move the sprite.
			Assert.Equal(10, s.m_x);
			s.setAngle(0);
			s.setMoveSpeed(2);
			s.count(1);
			Assert.Equal(12, s.m_x);
		}
	}
}
