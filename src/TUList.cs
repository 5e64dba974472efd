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
		/// Removes every element found in the collection; returns whether the list changed.
		/// </summary>
		public bool removeAll(IEnumerable<T> collection) { return base.RemoveAll(new List<T>(collection).Contains) > 0; }
		public int size() { return base.Count; }
	}
}
