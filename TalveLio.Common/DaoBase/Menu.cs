/*
 * Defines SubsystemInfo, a serializable record of one menu entry with its group, display order and
 * ten restriction strings. It also defines SubSystemInfoCompare, which orders such records by
 * group, then display order, then menu id.
 */
using System;
using System.Collections.Generic;
using TalveLio.Common.Const;
using TalveLio.Common.Util;
using TalveLio.Common.Exceptions;
using TalveLio.Common.Logging;
using TalveLio.Common.DaoLog;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// クラス: SubsystemInfo
	/// クラス概要:メニューアクセスクラスの元定義
	/// </summary>
	[Serializable]
	public class SubsystemInfo
	{
		public short MenuId  = 0;			// メニューＩＤ
		public string SubsystemName = String.Empty;	// サブシステム名
		public string HyoujiName = String.Empty;	// 表示名
		public string ProgramName = String.Empty;	// 起動プログラム名
		public string Setumei = String.Empty;		// 説明

		public short MenuGroup = 0;			// メニューグループ
		public string MenuGroupName = String.Empty;	// メニュー－グループ名

		public short Hyoujijun = 0; 			// 表示順
		public bool DisplayIcon = true;		// アイコンを表示するか(true:表示する false:表示しない)
		/// <summary>
		/// Each of the ten slots starts as an empty string, so indexes 0 to 9 can be read on a new
		/// instance.
		/// </summary>
		public string[] KinouSeigen = new string[]{"","","","","","","","","",""}; // 機能制限 A〜J
	}

	/// <summary>
	/// クラス: SubSystemInfoCompare
	/// クラス概要:メニューグループ、表示順、メニューＩＤの順に比較する
	/// 
	/// </summary>
	internal class SubSystemInfoCompare : IComparer<SubsystemInfo>
	{  
		public int Compare(SubsystemInfo x, SubsystemInfo y)
		{
			// Each key is compared only when the earlier ones tie. For example, (group 1, order 5,
			// id 9) sorts before (group 2, order 1, id 1), and (1, 5, 3) sorts before (1, 5, 9). A
			// null argument throws when its fields are read.
			if(x.MenuGroup < y.MenuGroup)
				return -1;
			else if(x.MenuGroup > y.MenuGroup)
				return 1;

			if(x.Hyoujijun < y.Hyoujijun)
				return -1;
			else if(x.Hyoujijun > y.Hyoujijun)
				return 1;

			if(x.MenuId < y.MenuId)
				return -1;
			else if(x.MenuId > y.MenuId)
				return 1;

			return 0;
		}
	}
}
