/*
 * Base for record classes: holds a list of extra values plus table and group IDs. Initialize
 * empties that list, and Clone copies the record memberwise.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using TalveLio.Common.Exceptions;

namespace TalveLio.Common.DaoBase
{
	/// <summary>
	/// テーブルのレコードを保持するためのクラスの基本。
	/// </summary>
	public abstract class RecBase
	{
		protected static DateTime 日付初期値 = Const.Base.日付定数.初期値;

		protected List<Object> mAddValue = new List<Object>();

		/// <summary>
		/// テーブルクラスのIDが入る。
		/// </summary>
		protected short mTableId;

		protected short mGroupId;

		protected RecBase()
		{
		}

		/// <summary>
		/// 初期化する。
		/// </summary>
		public virtual void Initialize()
		{
			mAddValue.Clear();
		}

		/// <summary>
		/// メモリにこのクラスをクローンする。
		/// </summary>
		public RecBase Clone()
		{
			RecBase rec = (RecBase)this.MemberwiseClone();
			// MemberwiseClone copies only the list reference, so a new list is built to keep the
			// copy's extra values independent of this record.
			rec.mAddValue = new List<Object>(mAddValue);
			return rec;
		}


		/// <summary>
		/// 追加値
		/// </summary>
		public List<Object> AddValue
		{
			get { return mAddValue; }
		}

	}
}
