/*
 * Extends the game with one tile-map window of cell type T and an array of chip sets read from
 * CSV, and forwards map reads and writes to the current TUMeshWindow. initMesh must run before the
 * other mesh calls, since they all use m_tumw.
 */
using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	public class TUGameMesh<T> : TUGame where T : struct, System.IConvertible {
		protected TUMeshWindow<T> m_tumw;
		protected TUImageChip[] m_tuic;

		public int addMesh(TU2DDraw d) {
			return m_tumw.add(d);
		}

		public void clearMesh(T v) {
			m_tumw.clear(v);
		}

		public int getMeshDistanceX(int x0, int x1) {
			return m_tumw.getDistanceX(x0, x1);
		}

		public int getMeshDistanceY(int y0, int y1) {
			return m_tumw.getDistanceY(y0, y1);
		}

		public int getMeshType(int x, int y) {
			return m_tumw.get(x, y);
		}

		public TUImageChip getTUImageChip(int idx) {
			return m_tuic[idx];
		}

		public TUMeshWindow<T> initMesh(int width, int height, int layer, T t) {
			// A later map takes the earlier one's place for drawing.
			TUMeshWindow<T> tumw = new TUMeshWindow<T>(width, height, layer, t);
			// On the first call, or when the window manager cannot replace the old map, the new
			// map is added as a new window.
			if (m_tumw == null || !s_tuwm.replace(m_tumw, tumw)) {
				add(tumw);
			}
			return m_tumw = tumw;
		}

		public TUImageChip[] readTUImageChip(TUCSV csv) {
			// Each CSV row becomes one chip set, kept for getTUImageChip.
			return m_tuic = TUImageChip.create(csv);
		}

		public TUMeshWindow<T> setMesh(TUImageChip tuic) {
			return m_tumw.set(tuic);
		}

		public Boolean setMesh(int x, int y, T v) {
			return m_tumw.set(x, y, v);
		}

		public TUMeshWindow<T> setMeshLocation(float x, float y) {
			return m_tumw.setLocation(x,y);
		}

		public TUMeshWindow<T> setMeshLoop(Boolean x, Boolean y) {
			return m_tumw.setLoop(x,y);
		}

		public Boolean setMeshType(int x, int y, T v) {
			return m_tumw.set(x,y,v);
		}

		public TUMeshWindow<T> setMeshType(List<List<T>> vvt) {
			return m_tumw.setType(vvt);
		}
	}
}
