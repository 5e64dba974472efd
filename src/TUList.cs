using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUList<T>:List<T> {
		public TUList() { }
		public TUList(int size) : base(size) { }
		public void add(T item) { base.Add(item); }
		public void addAll(IEnumerable<T> collection) { base.AddRange(collection); }
		public void clear() { base.Clear(); }
		public void remove(T item) { base.Remove(item); }
		/// <summary>
		/// Never removes anything and always returns false.
		/// </summary>
		public bool removeAll(IEnumerable<T> collection) { return false; }
		public int size() { return base.Count; }
	}
}
