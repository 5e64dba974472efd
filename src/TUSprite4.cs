/*
 * A four-way animated sprite: angle 0 is right, 1 up, 2 left and 3 down, each with its own frame
 * list from iaa. Each count advances the animation while the sprite moves, or always when
 * m_bAnimationStop is set, and steps the position by the move speed along the current angle. The
 * angle helpers compare another sprite's position with this one's.
 */
using System;

namespace jp.sytelio.free.tugame {
	public class TUSprite4 : TUSpriteAnimation {
		private static int[] s_iaAngleX = new int[] { 1, 0, -1, 0 };
		private static int[] s_iaAngleY = new int[] { 0, -1, 0, 1 };
		public bool m_bAnimationStop;
		public int m_iAngle;
		private int[][] m_iaaAnimation;
		/// <summary>
		/// Stands until it is given a move speed.
		/// </summary>
		public TUSprite4(TUImageChip tuic, float x, float y, int[][] iaa, int spd) : base(tuic, x, y, iaa[0], spd) {
			m_iaaAnimation = iaa;
			m_fMoveSpeed = 0;
		}
		public int getAngleX() { return s_iaAngleX[m_iAngle]; }
		public int getAngleX(TUSprite4 tus) {
			float dx = tus.m_x - m_x;
			if (dx > 0) return 1;
			else if (dx < 0) return -1;
			return 0;
		}
		public int getAngleY() { return s_iaAngleY[m_iAngle]; }
		public int getAngleY(TUSprite4 tus) {
			float dy = tus.m_y - m_y;
			if (dy > 0) return 1;
			else if (dy < 0) return -1;
			return 0;
		}
		/// <summary>
		/// E.g. speed 2 at angle 1 moves by (0, -2) on each call, whatever n is.
		/// </summary>
		public override void count(int n) {
			if (m_bAnimationStop | m_fMoveSpeed != 0) base.count(n);
			m_x += m_fMoveSpeed * getAngleX();
			m_y += m_fMoveSpeed * getAngleY();
		}
		public int getAngle4(TUSprite4 tus) {
			return getAngle4(tus.m_x - m_x, tus.m_y - m_y);
		}
		/// <summary>
		/// The larger axis wins, and equal magnitudes go horizontal, so (3, -3) gives 0 and (0, 0)
		/// gives 0.
		/// </summary>
		public static int getAngle4(float dx, float dy) {
			if (Math.Abs(dx) < Math.Abs(dy)) {
				if (dy < 0) return 1;
				else return 3;
			}
			else {
				if (dx < 0) return 2;
				else return 0;
			}
		}
		public void setAngle(int a) {
			m_iAngle = a;
			setAnimation(m_iaaAnimation[a]);
		}
		public override void setMoveSpeed(float s) {
			base.setMoveSpeed(s);
			// Stopping rewinds the frame index to 0 unless m_bAnimationStop is set.
			if (s == 0 && !m_bAnimationStop) m_iAnimationIndex = 0;
		}
	}
}
