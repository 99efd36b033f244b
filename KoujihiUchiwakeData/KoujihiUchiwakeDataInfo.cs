using System;
using System.Collections.Generic;
using TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon;

namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeData {
	#region KoujihiUchiwakeDataInfo

	/// <summary>
	/// 工事費内訳データクラス基本情報管理クラス
	/// </summary>
	public class KoujihiUchiwakeDataInfo {

		#region メンバー変数宣言

		private string m全体工事名 = string.Empty;

		private string mコメント = string.Empty;

		private short m工事数 = 0;

		private string m工事別工事番号 = string.Empty;

		private string m工事別工事名 = string.Empty;

		private string m工事番号 = string.Empty;

		private string m積算書管理番号 = string.Empty;

		private DateTime m全体鏡更新日時 = new DateTime();

		/// <summary>
		/// 単価 is an alias of 単価型 (1).
		/// </summary>
		private 工事費内訳積算体系種別 m積算体系種別 = 工事費内訳積算体系種別.単価;

		/// <summary>
		/// ファイルバージョン
		/// </summary>
		private string mファイルバージョン = string.Empty;

		/// <summary>
		/// XML保存回数
		/// </summary>
		private short mXML保存回数 = 0;

		/// <summary>
		/// XML出力日時
		/// </summary>
		private DateTime mXML出力日時 = new DateTime();

		/// <summary>
		/// 会社名
		/// </summary>
		private string m会社名 = string.Empty;

		/// <summary>
		/// 積算方法
		/// </summary>
		private 積算方法値 m積算方法 = 積算方法値.レベル1;

		/// <summary>
		/// 積算ソフト名
		/// </summary>
		private string m積算ソフト名 = string.Empty;

		/// <summary>
		/// 結合済みフラグ
		/// </summary>
		private bool m結合済みフラグ = false;

		/// <summary>
		/// 業務積算フラグ
		/// </summary>
		private bool m業務積算フラグ = false;

		/// <summary>
		/// 乖離率セット済みフラグ
		/// </summary>
		private bool m乖離率セットフラグ = false;

		#endregion

		#region 変数プロパティ

		/// <summary>
		/// ［ 全体工事名 ］ 全体工事名
		/// </summary>
		public string 全体工事名 {
			get { return m全体工事名; }
			set { m全体工事名 = value; }
		}

		/// <summary>
		/// ［ コメント ］ 工事費内訳のコメント
		/// </summary>
		public string コメント {
			get { return mコメント; }
			set { mコメント = value; }
		}

		/// <summary>
		/// ［ 工事数 ］ 全体工事の工事数
		/// </summary>
		public short 工事数 {
			get { return m工事数; }
			set { m工事数 = value; }
		}

		/// <summary>
		/// ［ 工事別工事番号 ］ １工事毎の工事番号
		/// </summary>
		public string 工事別工事番号 {
			get { return m工事別工事番号; }
			set { m工事別工事番号 = value; }
		}

		/// <summary>
		/// ［ 工事別工事名 ］ １工事毎の工事名
		/// </summary>
		public string 工事別工事名 {
			get { return m工事別工事名; }
			set { m工事別工事名 = value; }
		}

		/// <summary>
		/// ［ 工事番号 ］ 工事番号
		/// </summary>
		public string 工事番号 {
			get { return m工事番号; }
			set { m工事番号 = value; }
		}

		/// <summary>
		/// ［ 積算書管理番号 ］ 積算書管理番号
		/// </summary>
		public string 積算書管理番号 {
			get { return m積算書管理番号; }
			set { m積算書管理番号 = value; }
		}

		/// <summary>
		/// ［ 全体鏡更新日時 ］ 全体鏡の更新日時
		/// </summary>
		public DateTime 全体鏡更新日時 {
			get { return m全体鏡更新日時; }
			set { m全体鏡更新日時 = value; }
		}

		/// <summary>
		/// ［ 積算体系種別 ］ 単価・数量
		/// </summary>
		public 工事費内訳積算体系種別 積算体系種別 {
			get { return m積算体系種別; }
			set { m積算体系種別 = value; }
		}

		/// <summary>
		/// ［ ファイルバージョン ］ ファイルバージョン
		/// </summary>
		public string ファイルバージョン {
			get { return mファイルバージョン; }
			set { mファイルバージョン = value; }
		}
		/// <summary>
		/// ［ XML保存回数 ］ XML保存回数
		/// </summary>
		public short XML保存回数 {
			get { return mXML保存回数; }
			set { mXML保存回数 = value; }
		}

		/// <summary>
		/// ［ XML出力日時 ］ XML出力日時
		/// </summary>
		public DateTime XML出力日時 {
			get { return mXML出力日時; }
			set { mXML出力日時 = value; }
		}

		/// <summary>
		/// ［ 会社名 ］ 会社名
		/// </summary>
		public string 会社名 {
			get { return m会社名; }
			set { m会社名 = value; }
		}

		/// <summary>
		/// ［ 積算方法 ］ 積算方法
		/// </summary>
		public 積算方法値 積算方法 {
			get { return m積算方法; }
			set { m積算方法 = value; }
		}

		/// <summary>
		/// ［ 積算ソフト名 ］ 積算ソフト名
		/// </summary>
		public string 積算ソフト名 {
			get { return m積算ソフト名; }
			set { m積算ソフト名 = value; }
		}

		/// <summary>
		/// ［ 結合済みフラグ ］ 結合の結果がセットされている場合 True
		/// </summary>
		public bool 結合済みフラグ {
			get { return m結合済みフラグ; }
			set { m結合済みフラグ = value; }
		}

		/// <summary>
		/// ［ 業務積算フラグ ］ 業務積算ならTrue
		/// </summary>
		public bool 業務積算フラグ {
			get { return m業務積算フラグ; }
			set { m業務積算フラグ = value; }
		}

		/// <summary>
		/// ［ 乖離率セットフラグ ］ 乖離率セット済みならTrue
		/// </summary>
		public bool 乖離率セットフラグ {
			get { return m乖離率セットフラグ; }
			set { m乖離率セットフラグ = value; }
		}
		#endregion

		#region コンストラクタ／デストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public KoujihiUchiwakeDataInfo() {

		}

		#endregion

		#region メソッド

		/// <summary>
		/// インスタンス解放
		/// </summary>
		public void Dispose() {

			// Each field listed here goes back to the value its initializer gives.
			m全体工事名 = string.Empty;
			mコメント = string.Empty;
			m工事数 = 0;
			m工事別工事番号 = string.Empty;
			m工事別工事名 = string.Empty;
			m工事番号 = string.Empty;
			m積算書管理番号 = string.Empty;
			m全体鏡更新日時 = new DateTime();
			m積算体系種別 = 工事費内訳積算体系種別.単価;
			mファイルバージョン = string.Empty;
			mXML保存回数 = 0;
			mXML出力日時 = new DateTime();
			m会社名 = string.Empty;
			m積算方法 = 積算方法値.レベル1;
			m積算ソフト名 = string.Empty;
			m結合済みフラグ = false;
		}

		#endregion

	}

	#endregion

	#region KoujihiUchiwakeInfoManage

	/// <summary>
	/// 工事費内訳管理クラス
	/// </summary>
	public class KoujihiUchiwakeInfoManage {

		#region メンバー変数宣言

		#endregion

		#region 変数プロパティ

		/// <summary>
		/// ［ 基本情報 ］ 基本情報
		/// </summary>
		public KoujihiUchiwakeDataInfo 基本情報 {
			// This can be set to null, and after Dispose it returns null.
			get { return m基本情報; }
			set { m基本情報 = value; }
		}

		/// <summary>
		/// ［ 明細行情報リスト ］ 明細行情報リスト
		/// </summary>
		public List<KoujihiUchiwakeMeisaiInfo> 明細行情報リスト {
			// This is also null after Dispose, and the lookup methods below then throw
			// NullReferenceException.
			get { return m明細行情報リスト; }
			set { m明細行情報リスト = value; }
		}




		/// <summary>
		/// ［ 基本情報 ］ 基本情報
		/// </summary>
		private KoujihiUchiwakeDataInfo m基本情報 = new KoujihiUchiwakeDataInfo();

		/// <summary>
		/// ［ 明細行情報リスト ］ 明細行情報リスト
		/// </summary>
		private List<KoujihiUchiwakeMeisaiInfo> m明細行情報リスト = new List<KoujihiUchiwakeMeisaiInfo>();
		#endregion

		#region コンストラクタ／デストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public KoujihiUchiwakeInfoManage() {

		}

		#endregion

		#region メソッド

		/// <summary>
		/// 親レベル取得
		/// </summary>
		/// <param name="info">対象クラス</param>
		/// <returns>親のレベル</returns>
		public 工事費内訳ツリーレベル GetParentLevel(KoujihiUchiwakeMeisaiInfo info) {

			try {
				// If no row carries the parent index, the lookup returns null and reading レベル
				// throws NullReferenceException.
				return GetMeisaiInfoByIndex(info.親インデックス).レベル;

			} catch (Exception ex) {
				throw ex;
			}

		}

		/// <summary>
		/// 費目インデックスより費目情報取得
		/// </summary>
		/// <param name="index">費目インデックス</param>
		/// <returns>費目情報</returns>
		public KoujihiUchiwakeMeisaiInfo GetMeisaiInfoByIndex(int index) {

			try {
				KoujihiUchiwakeMeisaiInfo info = null;
				// This is a linear search by インデックス, not by list position. With duplicate indices
				// the first row wins, and with no match the result is null.
				for (int i = 0; i < m明細行情報リスト.Count; i++) {
					info = m明細行情報リスト[i];
					if (info.インデックス == index) {
						break;
					}
					// info is cleared on each miss so that finishing the loop without a match
					// returns null.
					info = null;
				}
				return info;

			} catch (Exception ex) {
				throw ex;
			}

		}

		/// <summary>
		/// 渡されたインデックスの費目の次の費目を取得する
		/// </summary>
		/// <param name="index">該当費目の費目インデックス</param>
		/// <returns>次の費目明細情報</returns>
		public KoujihiUchiwakeMeisaiInfo GetNextInfoByIndex(int index) {

			try {
				KoujihiUchiwakeMeisaiInfo info = null;
				int id = 0;
				// id is kept after the loop and holds the matching position, or Count when nothing
				// matched.
				for (id = 0; id < m明細行情報リスト.Count; id++) {
					info = m明細行情報リスト[id];
					if (info.インデックス == index) {
						break;
					}
					info = null;
				}
				//該当項目が末項目の場合
				if (id == (m明細行情報リスト.Count - 1)) {
					// The last row has no next row. An empty list gives id 0 against a Count - 1
					// of -1, so this branch is skipped there and info stays null.
					info = null;
				} else if (info != null) {
					//次の項目がスペーサーの場合、さらに一つ先の項目を取得する。
					if (m明細行情報リスト[id + 1].計算方法 == 工事費内訳費目金額計算方法.スペーサー) {
						// A row whose method is スペーサー (the same value as 空行) is skipped once. The
						// row after it is returned unless the list ends there or that row is a 消費税
						// row, in which case the result is null.
						if (id + 2 >= m明細行情報リスト.Count) {
							info = null;
						} else {
							//先の項目が消費税の場合は無効とする
							if (m明細行情報リスト[id + 2].計算方法 == 工事費内訳費目金額計算方法.消費税) {
								info = null;
							} else {
								info = m明細行情報リスト[id + 2];
							}
						}
					} else {
						// Without a spacer, the row directly after the match is returned whatever
						// its method.
						info = m明細行情報リスト[id + 1];
					}
				}
				return info;

			} catch (Exception ex) {
				throw ex;
			}

		}

		/// <summary>
		/// 親行を取得する
		/// </summary>
		/// <param name="index">該当費目の費目インデックス</param>
		/// <returns>親明細情報</returns>
		public KoujihiUchiwakeMeisaiInfo GetparentHimokuInfoByIndex(int index) {

			try {
				// The walk starts from the row itself, so a row already at a level from 大目 to 細目
				// is returned unchanged.
				KoujihiUchiwakeMeisaiInfo info = GetMeisaiInfoByIndex(index);
				while (info != null) {
					工事費内訳ツリーレベル level = info.レベル;
					switch (level) {
						case 工事費内訳ツリーレベル.大目:
						case 工事費内訳ツリーレベル.大目節:
						case 工事費内訳ツリーレベル.中目:
						case 工事費内訳ツリーレベル.中目節:
						case 工事費内訳ツリーレベル.小目:
						case 工事費内訳ツリーレベル.小目節:
						case 工事費内訳ツリーレベル.細目:
							return info;
						default:
							// A row whose parent index equals its own index is the top and ends
							// the walk with null, and a parent index with no matching row also
							// ends it with null.
							info = (info.親インデックス == info.インデックス) ? null : GetMeisaiInfoByIndex(info.親インデックス);
							break;
					}
				}
				return info;

			} catch (Exception ex) {
				throw ex;
			}

		}

		/// <summary>
		/// 明細行情報リストの種別スペーサーのインデックスを再番号する。
		/// </summary>
		public void SpacerReNumber() {

			try {
				//最大値取得
				int i = 0;
				foreach (KoujihiUchiwakeMeisaiInfo info in 明細行情報リスト) {
					if (info.インデックス > i) {
						i = info.インデックス;
					}
				}
				// Numbering starts one past the maximum, and an empty list leaves nothing to
				// number.
				i++;

				//欠番が無いように採番する。
				foreach (KoujihiUchiwakeMeisaiInfo info in 明細行情報リスト) {
					// Only spacer indices change, and numbering follows list order.
					if (info.計算方法 == 工事費内訳費目金額計算方法.スペーサー) {
						info.インデックス = i;
						i++;
					}
				}


			} catch (Exception ex) {
				throw ex;
			}

		}

		/// <summary>
		/// インスタンス解放
		/// </summary>
		public void Dispose() {

			//基本情報
			if (m基本情報 != null) {
				m基本情報.Dispose();
				m基本情報 = null;
			}

			//明細行情報リスト
			if (m明細行情報リスト != null) {
				//KoujihiUchiwakeMeisaiInfo.Dispose
				while (m明細行情報リスト.Count != 0) {
					// Each row is cleared before it leaves the list.
					m明細行情報リスト[0].Dispose();
					m明細行情報リスト.RemoveAt(0);
				}
				m明細行情報リスト.Clear();
				m明細行情報リスト = null;
			}

		}

		#endregion

	}

	#endregion

	#region KoujihiUchiwakeMeisaiInfo

	/// <summary>
	/// 工事費内訳明細行情報管理クラス
	/// </summary>
	public class KoujihiUchiwakeMeisaiInfo {

		#region メンバー変数宣言

		/// <summary>
		/// インデント
		/// </summary>
		private int mインデント = 0;

		/// <summary>
		/// 明細ＩＤ
		/// </summary>
		private string m明細ＩＤ = string.Empty;

		/// <summary>
		/// 名称
		/// </summary>
		private string m名称 = string.Empty;

		/// <summary>
		/// 規格
		/// </summary>
		private string m規格 = string.Empty;

		/// <summary>
		/// 数量
		/// </summary>
		private string m数量 = string.Empty;

		/// <summary>
		/// 単位
		/// </summary>
		private string m単位 = string.Empty;

		/// <summary>
		/// 丸め桁位置
		/// </summary>
		private int m丸め桁位置 = -1;

		/// <summary>
		/// 丸め切り捨て数
		/// </summary>
		private int m丸め切り捨て数 = 0;

		/// <summary>
		/// 設計金額
		/// </summary>
		private decimal m設計金額 = 0;

		/// <summary>
		/// 金額
		/// </summary>
		private decimal m金額 = 0;

		/// <summary>
		/// 表示金額
		/// </summary>
		private string m表示金額 = string.Empty;

		/// <summary>
		/// 計算方法
		/// </summary>
		private 工事費内訳費目金額計算方法 m計算方法 = 工事費内訳費目金額計算方法.なし;

		/// <summary>
		/// 体系種別
		/// </summary>
		private 工事費内訳積算体系種別 m体系種別 = 工事費内訳積算体系種別.単価;

		/// <summary>
		/// 削除フラグ
		/// </summary>
		private bool m削除フラグ = false;

		/// <summary>
		/// 折りたたみフラグ
		/// </summary>
		private bool m折りたたみフラグ = false;

		/// <summary>
		/// 折りたたみ元フラグ
		/// </summary>
		private bool m折りたたみ元フラグ = false;

		/// <summary>
		/// 親インデックス
		/// </summary>
		private int m親インデックス = 0;

		/// <summary>
		/// 数量０フラグ
		/// </summary>
		private bool m数量０フラグ = false;

		/// <summary>
		/// 項目名変更フラグ
		/// </summary>
		private bool m項目名変更フラグ;

		/// <summary>
		/// 数量変更フラグ
		/// </summary>
		private bool m数量変更フラグ;

		/// <summary>
		/// 単位変更フラグ
		/// </summary>
		private bool m単位変更フラグ;

		/// <summary>
		/// インデックス
		/// </summary>
		private int mインデックス = 0;

		/// <summary>
		/// 金額入力済みフラグ
		/// </summary>
		private bool m金額入力済みフラグ = false;

		/// <summary>
		/// 費目分類コード
		/// </summary>
		private string m費目分類コード = string.Empty;

		/// <summary>
		/// 費目コード
		/// </summary>
		private string m費目コード = string.Empty;

		/// <summary>
		/// 表示フラグ
		/// </summary>
		private bool m表示フラグ = true;

		#endregion

		#region 変数プロパティ

		/// <summary>
		/// ［ レベル ］ 工事費内訳ツリーレベル
		/// </summary>
		private 工事費内訳ツリーレベル mレベル = 工事費内訳ツリーレベル.無効値;
		/// <summary>
		/// A new row stays at 無効値 until a level is set.
		/// </summary>
		public 工事費内訳ツリーレベル レベル {
			get { return mレベル; }
			set { mレベル = value; }
		}

		/// <summary>
		/// ［ 表示用レベル ］ ツリー表示用明細行レベル
		/// </summary>
		private string m表示用レベル = string.Empty;
		public string 表示用レベル {
			get { return m表示用レベル; }
			set { m表示用レベル = value; }
		}

		/// <summary>
		/// ［ 表示 ］ 表示
		/// </summary>
		private string m表示 = string.Empty;
		public string 表示 {
			get { return m表示; }
			set { m表示 = value; }
		}

		/// <summary>
		/// ［ インデント ］ インデント
		/// </summary>
		public int インデント {
			get { return mインデント; }
			set {
				// The setter rebuilds the prefix used by 表示名称 with one space per step. A value of
				// 3 gives three spaces, and 0 or a negative value gives none.
				mインデント = value;
				mインデント文字 = string.Empty;
				for (int i = 0; i < mインデント; i++) {
					mインデント文字 += " ";
				}

			}
		}

		/// <summary>
		/// ［ 明細ＩＤ ］ 明細ＩＤ
		/// </summary>
		public string 明細ＩＤ {
			get { return m明細ＩＤ; }
			set { m明細ＩＤ = value; }
		}

		/// <summary>
		/// ［ 名称 ］ 名称
		/// </summary>
		public string 名称 {
			get { return m名称; }
			set { m名称 = value; }
		}

		/// <summary>
		/// ［ 規格 ］ 規格
		/// </summary>
		public string 規格 {
			get { return m規格; }
			set { m規格 = value; }
		}

		/// <summary>
		/// ［ 数量 ］ 数量
		/// </summary>
		public string 数量 {
			get { return m数量; }
			set { m数量 = value; }
		}

		/// <summary>
		/// ［ 単位 ］ 単位
		/// </summary>
		public string 単位 {
			get { return m単位; }
			set { m単位 = value; }
		}

		/// <summary>
		/// ［ 丸め桁位置 ］ 金額計算時の丸め桁位置
		/// </summary>
		public int 丸め桁位置 {
			get { return m丸め桁位置; }
			set { m丸め桁位置 = value; }
		}

		/// <summary>
		/// ［ 丸め切り捨て数 ］ 金額計算時の丸め切り捨て数
		/// </summary>
		public int 丸め切り捨て数 {
			get { return m丸め切り捨て数; }
			set { m丸め切り捨て数 = value; }
		}

		/// <summary>
		/// ［ 設計金額 ］ 設計金額
		/// </summary>
		public decimal 設計金額 {
			get { return m設計金額; }
			set { m設計金額 = value; }
		}

		/// <summary>
		/// ［ 金額 ］ 金額
		/// </summary>
		public decimal 金額 {
			get { return m金額; }
			set { m金額 = value; }
		}

		/// <summary>
		/// ［ 表示金額 ］ 表示金額
		/// </summary>
		public string 表示金額 {
			get { return m表示金額; }
			set { m表示金額 = value; }
		}

		/// <summary>
		/// ［ 計算方法 ］ 費目金額計算方法
		/// </summary>
		public 工事費内訳費目金額計算方法 計算方法 {
			get { return m計算方法; }
			set { m計算方法 = value; }
		}

		/// <summary>
		/// ［ 体系種別 ］ 単価・数量
		/// </summary>
		public 工事費内訳積算体系種別 体系種別 {
			get { return m体系種別; }
			set { m体系種別 = value; }
		}

		/// <summary>
		/// ［ 削除フラグ ］ 削除フラグ
		/// </summary>
		public bool 削除フラグ {
			get { return m削除フラグ; }
			set { m削除フラグ = value; }
		}

		/// <summary>
		/// ［ 折りたたみフラグ ］ 折りたたみフラグ
		/// </summary>
		public bool 折りたたみフラグ {
			get { return m折りたたみフラグ; }
			set { m折りたたみフラグ = value; }
		}

		/// <summary>
		/// ［ 折りたたみ元フラグ ］ 折りたたみ元フラグ
		/// </summary>
		public bool 折りたたみ元フラグ {
			get { return m折りたたみ元フラグ; }
			set { m折りたたみ元フラグ = value; }
		}

		/// <summary>
		/// ［ 親インデックス ］ 親インデックス
		/// </summary>
		public int 親インデックス {
			get { return m親インデックス; }
			set { m親インデックス = value; }
		}

		/// <summary>
		/// ［ 数量０フラグ ］ 数量０フラグ
		/// </summary>
		public bool 数量０フラグ {
			get { return m数量０フラグ; }
			set { m数量０フラグ = value; }
		}

		/// <summary>
		/// ［ 項目名変更フラグ ］ 項目名変更フラグ
		/// </summary>
		public bool 項目名変更フラグ {
			get { return m項目名変更フラグ; }
			set { m項目名変更フラグ = value; }
		}

		/// <summary>
		/// ［ 数量変更フラグ ］ 数量変更フラグ
		/// </summary>
		public bool 数量変更フラグ {
			get { return m数量変更フラグ; }
			set { m数量変更フラグ = value; }
		}

		/// <summary>
		/// ［ 単位変更フラグ ］ 単位変更フラグ
		/// </summary>
		public bool 単位変更フラグ {
			get { return m単位変更フラグ; }
			set { m単位変更フラグ = value; }
		}

		/// <summary>
		/// ［ インデックス ］ インデックス
		/// </summary>
		public int インデックス {
			get { return mインデックス; }
			set { mインデックス = value; }
		}

		/// <summary>
		/// ［ 金額入力済みフラグ ］ 金額入力済みフラグ
		/// </summary>
		public bool 金額入力済みフラグ {
			get { return m金額入力済みフラグ; }
			set { m金額入力済みフラグ = value; }
		}

		/// <summary>
		/// ［ 費目コード ］ 費目コード
		/// </summary>
		public string 費目コード {
			get { return m費目コード; }
			set { m費目コード = value; }
		}

		/// <summary>
		/// ［ 費目分類コード ］ 費目分類コード
		/// </summary>
		public string 費目分類コード {
			get { return m費目分類コード; }
			set { m費目分類コード = value; }
		}

		/// <summary>
		/// ［ 表示フラグ ］ 表示フラグ
		/// </summary>
		public bool 表示フラグ {
			get { return m表示フラグ; }
			set { m表示フラグ = value; }
		}

		/// <summary>
		/// ［ 表示名称 ］ 名称＋インデント
		/// </summary>
		public string 表示名称 {
			// The name is built on each read, so a later change to 名称 still shows with the current
			// indent prefix.
			get { return mインデント文字 + m名称; }
		}

		/// <summary>
		/// インデント文字
		/// </summary>
		private string mインデント文字 = string.Empty;

		/// <summary>
		/// ［ 色がえフラグ ］ 色がえフラグ
		/// </summary>
		private bool m色がえフラグ = false;
		public bool 色がえフラグ {
			get { return m色がえフラグ; }
			set { m色がえフラグ = value; }
		}

		/// <summary>
		/// With no modifier, this field is private.
		/// </summary>
		bool m業務積算フラグ = false;

		/// <summary>
		/// ［ 業務積算フラグ ］ 業務積算ならTrue
		/// </summary>
		public bool 業務積算フラグ {
			get { return m業務積算フラグ; }
			set { m業務積算フラグ = value; }
		}

		/// <summary>
		/// ［ 乖離率チェック対象フラグ ］ 乖離率チェック対象フラグ
		/// </summary>
		private bool m乖離率チェック対象フラグ = false;
		public bool 乖離率チェック対象フラグ {
			get { return m乖離率チェック対象フラグ; }
			set { m乖離率チェック対象フラグ = value; }
		}

		#endregion

		#region コンストラクタ／デストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public KoujihiUchiwakeMeisaiInfo() {

		}

		#endregion

		#region メソッド

		/// <summary>
		/// インスタンス解放
		/// </summary>
		public void Dispose() {

			mレベル = 工事費内訳ツリーレベル.無効値;
			m表示用レベル = string.Empty;
			mインデント = 0;
			m明細ＩＤ = string.Empty;
			m名称 = string.Empty;
			m規格 = string.Empty;
			m数量 = string.Empty;
			m単位 = string.Empty;
			m丸め桁位置 = 0;
			m丸め切り捨て数 = 0;
			m設計金額 = 0;
			m金額 = 0;
			m表示金額 = string.Empty;
			m計算方法 = default(工事費内訳費目金額計算方法);
			m体系種別 = 工事費内訳積算体系種別.単価;
			m削除フラグ = false;
			m折りたたみフラグ = false;
			m折りたたみ元フラグ = false;
			m親インデックス = 0;
			m数量０フラグ = false;
			m項目名変更フラグ = false;
			m数量変更フラグ = false;
			m単位変更フラグ = false;
			mインデックス = 0;
			m金額入力済みフラグ = false;
			m費目分類コード = string.Empty;
			m費目コード = string.Empty;
			m表示フラグ = true;

		}

		#endregion

	}

	#endregion

}
