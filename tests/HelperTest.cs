using Xunit;

namespace jp.sytelio.free.tugame.tests {
	public class HelperTest {
		[Fact]
		public void removeAllRemovesEveryElementFoundAndTellsWhetherTheListChanged() {
			TUList<int> l = new TUList<int>();
			l.addAll(new int[] { 1, 2, 3, 2 });
			// Both 2s are removed, and the absent 5 does not stop the removal.
			Assert.True(l.removeAll(new int[] { 2, 5 }));
			Assert.Equal(new int[] { 1, 3 }, l.ToArray());
			Assert.False(l.removeAll(new int[] { 5 }));
		}

		[Fact]
		public void randomGivesAFractionBelowOne() {
			bool fraction = false;
			for (int i = 0; i < 1000; i++) {
				float r = TUGame.random();
				// 0.99999994f is the largest float below 1.
				Assert.InRange(r, 0f, 0.99999994f);
				fraction |= r > 0;
			}
			Assert.True(fraction);
		}
	}
}
