using System;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {

	/// <summary>
	/// CSVファイルをパースします。
	/// </summary>
	public class TUCSV {

		private string[][] m_saa;

		public TUCSV(string filename) {
			this.m_saa = split(TUFile.readString(filename));
		}

		public static string[][] split(List<string> sv) {
			string[][] saa=new string[sv.Count][];
			for (int i=0; i<sv.Count; i++) {
				// Plain split on commas; quotes are not handled, and cells are not trimmed.
				saa[i]=sv[i].Split(',');
			}
			return saa;
		}

		/// <summary>
		/// 列の数を取得する。
		/// </summary>
		/// <returns>列の数</returns>
		public int column() {
			// Taken from the first row; rows may differ in length, and an empty file throws.
			return column(0);
		}

		public int column(int row) {
			return this.m_saa[row].Length;
		}

		/// <summary>
		/// 指定された行の文字列情報を取得する。
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public string[] get(int row) {
			return this.m_saa[row];
		}

		/// <summary>
		/// 指定されたセルの文字列情報を取得する。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="clm"></param>
		/// <returns></returns>
		public string get(int row,int clm) {
			return this.m_saa[row][clm];
		}

		public sbyte getSByte(int row, int clm) {
			return Convert.ToSByte(getTrim(row, clm), 10);
		}

		public string getTrim(int row,int clm) {
			return this.get(row, clm).Trim();
		}

		/// <summary>
		/// 文字列が 0 なら false になる。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="clm"></param>
		/// <returns></returns>
		public bool parseBool(int row, int clm) {
			string s=this.getTrim(row, clm);
			// An empty cell or "0" is false, and anything else is true, including "false".
			return s.Length > 0 && !s.Equals("0");
		}

		/// <summary>
		/// 16進数が使えます。
		/// </summary>
		/// <param name="row"></param>
		/// <param name="clm"></param>
		/// <returns></returns>
		public int parseInt(int row, int clm) {
			string s=this.getTrim(row, clm);
			// Only a lowercase "0x" prefix is read as hex; the rest is parsed as base 10.
			if (s.StartsWith("0x")) {
				return Convert.ToInt32(s.Substring(2), 16);
			} else {
				return Convert.ToInt32(s, 10);
			}
		}

		/// <summary>
		/// 行 * 列の数を返す
		/// </summary>
		/// <returns></returns>
		public int size() {
			// Assumes every row is as long as the first row.
			return row() * column();
		}

		public bool[][] toJagBool() {
			bool[][] baa=new bool[row()][];
			for (int i = 0; i < row(); i++) {
				baa[i]=new bool[column(i)];
				for (int j=0; j<column(i); j++) {
					baa[i][j]=parseBool(i, j);
				}
			}
			return baa;
		}
		
		public List<List<sbyte>> toListSByte() {
			List<List<sbyte>> llt=new List<List<sbyte>>();
			for (int i=0; i<row(); i++) {
				List<sbyte> lt=new List<sbyte>();
				for (int j=0; j<column(i); j++) {
					lt.Add(getSByte(i, j));
				}
				llt.Add(lt);
			}
			return llt;
		}

		/// <summary>
		/// 行の数を取得する
		/// </summary>
		/// <returns></returns>
		public int row() {
			return this.m_saa.Length;
		}
	}
}
