/*
 * A window of layered image maps over a column-by-row grid that keeps its own list of cell values,
 * m_index, alongside the layers. Cell writes go to both the list and every layer, while grid
 * lookups use layer 0's index and distance logic. Each setType overload changes the layers and
 * then calls renewType to replay every stored cell value, so cells keep their values across a type
 * change.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUMeshWindow<T> : TUWindow
	where T : struct, IConvertible {
		private TUImageMapMgr<T> m_tuimm;
		private List<T> m_index;
		/// <summary>
		/// m_index gets one entry per cell, all t, matching the value each layer starts with; the
		/// layers are then handed to the inherited add.
		/// </summary>
		public TUMeshWindow(int column, int row, int layer, T t) {
			m_index = new List<T>(column * row);
			for (int a = 0; a < column * row; a++) m_index.Add(t);
			m_tuimm = new TUImageMapMgr<T>(column, row, layer, t);
			add<TUImageMap<T>>(m_tuimm.m_list);
		}
		private TUImageMap<T> create(int column, int row, T t) {
			return new TUImageMap<T>(column, row, t);
		}
		public void clear(T v) {
			for (int a = 0; a < m_index.Count; a++) set(a, v);
		}
		/// <summary>
		/// A negative index from layer 0 means no cell, reported as -1; otherwise the stored value
		/// is returned as an int.
		/// </summary>
		public int get(int x, int y) {
			int idx = getIndex(x, y);
			if (idx < 0) return -1;
			else return toInt32(m_index[idx]);
		}
		public int getDistanceX(int x0, int x1) { return m_tuimm.get(0).getDistanceX(x0, x1); }
		public int getDistanceY(int y0, int y1) { return m_tuimm.get(0).getDistanceY(y0, y1); }
		public TUImageMap<T> getImageMap(int idx) { return m_tuimm.get(idx); }
		public int getIndex(int x, int y) { return m_tuimm.get(0).getIndex(x, y); }
		public TUMeshWindow<T> set(TUImageChip tuic) {
			m_tuimm.set(tuic);
			return this;
		}
		public TUMeshWindow<T> set(int width, int height, TUColor[] tuca) {
			m_tuimm.set(width, height, tuca);
			return this;
		}
		/// <summary>
		/// The list and the layers are written together so that renewType can later restore the
		/// layers from the list.
		/// </summary>
		public void set(int i, T t) {
			m_index[i] = t;
			m_tuimm.sett(i, t);
		}
		/// <summary>
		/// Returns false and changes nothing when the coordinates map to no cell.
		/// </summary>
		public bool set(int x, int y, T t) {
			int i = getIndex(x, y);
			if (i >= 0) set(i, t);
			return i >= 0;
		}
		public TUMeshWindow<T> setGrid(TUColor tuc, float width) {
			m_tuimm.setGrid(tuc, width);
			return this;
		}
		/// <summary>
		/// The replay after the layer change puts the existing cell values back into the retyped
		/// layers.
		/// </summary>
		public TUMeshWindow<T> setType(T[][] taa) {
			m_tuimm.setType(taa);
			m_tuimm.renewType(m_index);
			return this;
		}
		public TUMeshWindow<T> setType(List<List<T>> vvt) {
			m_tuimm.setType(vvt);
			m_tuimm.renewType(m_index);
			return this;
		}
		public TUMeshWindow<T> setType(int layer, T[] ta) {
			m_tuimm.setType(layer, ta);
			m_tuimm.renewType(m_index);
			return this;
		}
		public TUMeshWindow<T> setType(int layer, List<T> vt) {
			m_tuimm.setType(layer, vt);
			m_tuimm.renewType(m_index);
			return this;
		}
		public TUMeshWindow<T> setLocation(float x, float y) {
			m_tuimm.setLocation(x, y);
			return this;
		}
		public TUMeshWindow<T> setLoop(bool x, bool y) {
			m_tuimm.setLoop(x, y);
			return this;
		}
		public int toInt32(T t) { return t.ToInt32(null); }
	}
}
