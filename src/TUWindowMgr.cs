/*
 * Keeps windows in a list whose indexes act as ids: add returns the new index, which get, isEnable
 * and setEnable take. draw visits the windows in list order, skipping null and disabled ones.
 * remove shifts every later window down by one index.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUWindowMgr<T>
	where T : ITUWindow {
		private List<T> m_list;
		public TUWindowMgr() {
			m_list = new List<T>();
		}
		public int add(T t) {
			m_list.Add(t);
			return m_list.Count - 1;
		}
		public void draw() {
			foreach (T tuw in m_list) {
				if (tuw != null && tuw.isEnable()) tuw.draw();
			}
		}
		public T get(int idx) { return m_list[idx]; }
		public bool isEnable(int idx) {
			return get(idx).isEnable();
		}
		public bool remove(T t) {
			return m_list.Remove(t);
		}
		/// <summary>
		/// Puts n in t's place, so the others keep their order and indexes.
		/// </summary>
		public bool replace(T t, T n) {
			int idx = m_list.IndexOf(t);
			if (idx >= 0) m_list[idx] = n;
			return idx >= 0;
		}
		/// <summary>
		/// Indexes past the end are ignored and return false.
		/// </summary>
		public bool setEnable(int idx, bool e) {
			bool b;
			if (b = idx < m_list.Count) get(idx).setEnable(e);
			return b;
		}
		/// <summary>
		/// Entry a enables or disables window a.
		/// </summary>
		public void setEnable(bool[] ba) {
			for (int a = ba.Length - 1; a >= 0; a--) {
				setEnable(a, ba[a]);
			}
		}
	}
	/// <summary>
	/// What the manager needs from a window: adding drawables, drawing and an enable flag.
	/// </summary>
	public interface ITUWindow {
        int add<T>(List<T> ld) where T : TU2DDraw;
		int add(TU2DDraw d);
		int add(TU2DDraw[] da);
		int add(TU2DDraw[] da, int off, int len);
		void draw();
		bool isEnable();
		void setEnable(bool e);
	}
}
