/*
 * A sprite whose image is picked by index from a TUImageChip, starting at image 0.
 */
namespace jp.sytelio.free.tugame {
	public class TUSpriteChip : TUSprite {
		private TUImageChip m_tuic;
		public int m_iChipIndex;
		public TUSpriteChip(TUImageChip tuic, float x, float y) : base(tuic.getImage(0), x, y) {
			m_tuic = tuic;
		}
		public void setChipIndex(int idx) {
			m_iChipIndex = idx;
			set(m_tuic.getImage(m_iChipIndex));
		}
	}
}
