/*
 * Holds one TUImageMap per layer, all built with the same column, row and starting value, and
 * forwards most setters to every layer so the layers stay alike. The setType overloads that take
 * nested input index it by layer number, so the input needs at least size() entries; extra entries
 * are ignored. sett writes one cell's value into all layers, and renewType replays a whole list of
 * cell values through sett, cell by cell.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUImageMapMgr<T>	where T : struct, IConvertible {
		public List<TUImageMap<T>> m_list;
		public TUImageMapMgr(int column, int row, int layer, T t) {
			m_list = new List<TUImageMap<T>>(layer);
			for (int a = 0; a < layer; a++) m_list.Add(new TUImageMap<T>(column, row, t));
		}
		public TUImageMap<T> get(int idx) { return m_list[idx]; }
		/// <summary>
		/// Entry a goes to cell a, so the list is read in cell order.
		/// </summary>
		public void renewType(List<T> idx) {
			for (int a = 0; a < idx.Count; a++) {
				sett(a, idx[a]);
			}
		}

		public void set(TUImageChip tuic) {
			foreach (TUImageMap<T> tuim in m_list) tuim.set(tuic);
		}
		public void set(int width, int height, TUColor[] tuca) {
			foreach (TUImageMap<T> tuim in m_list) tuim.set(width, height, tuca);
		}
		public void setGrid(TUColor tuc, float width) {
			foreach (TUImageMap<T> tuim in m_list) tuim.setGrid(tuc, width);
		}
		public void setLocation(float x, float y) {
			foreach (TUImageMap<T> tuim in m_list) tuim.setLocation(x, y);
		}
		public void setLoop(bool x, bool y) {
			foreach (TUImageMap<T> tuim in m_list) tuim.setLoop(x, y);
		}
		public void sett(int i, T t) {
			for (int a = 0; a < size(); a++) {
				get(a).sett(i, t);
			}
		}
		public void setType(T[][] taa) {
			for (int a = 0; a < size(); a++) {
				setType(a, taa[a]);
			}
		}
		public void setType(List<List<T>> vvt) {
			for (int a = 0; a < size(); a++) {
				setType(a, vvt[a]);
			}
		}
		public void setType(int layer, T[] ta) {
			get(layer).setType(ta);
		}
		public void setType(int layer, List<T> vt) {
			get(layer).setType(vt);
		}
		public int size() {
			return m_list.Count;
		}
	}
}
