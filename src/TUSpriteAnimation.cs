/*
 * Cycles a chip sprite through a list of chip indexes, one step every m_iAnimationSpeed counted
 * units.
 */
namespace jp.sytelio.free.tugame {
	public class TUSpriteAnimation : TUSpriteChip {
		private int[] m_iaAnimation;
		protected int m_iAnimationIndex;
		private int m_iAnimationCount;
		private int m_iAnimationSpeed;
		public TUSpriteAnimation(TUImageChip tuic, float x, float y, int[] ia, int spd) : base(tuic, x, y) {
			m_iaAnimation = ia;
			m_iAnimationSpeed = spd;
			setChipIndex(m_iaAnimation[m_iAnimationIndex]);
		}
		/// <summary>
		/// Leftover count carries over and the index wraps at the end; e.g. speed 4 and n 9 advance
		/// two frames and keep 1. The speed must be positive for the loop to end.
		/// </summary>
		public virtual void count(int n) {
			m_iAnimationCount += n;
			while (m_iAnimationCount >= m_iAnimationSpeed) {
				m_iAnimationCount -= m_iAnimationSpeed;
				m_iAnimationIndex++;
				if (m_iAnimationIndex >= m_iaAnimation.Length) {
					m_iAnimationIndex = 0;
				}
				setChipIndex(m_iaAnimation[m_iAnimationIndex]);
			}
		}
		/// <summary>
		/// Keeps the current frame index, so the new list needs more entries than that index.
		/// </summary>
		public void setAnimation(int[] ia) {
			m_iaAnimation = ia;
			setChipIndex(m_iaAnimation[m_iAnimationIndex]);
		}
	}
}
