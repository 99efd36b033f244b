using System;

namespace TalveLio.Common.SysUser
{
	/// <summary>
	/// システムユーザ情報（BIN/TalveLio.Common.SysUser.sys、元は CNF/TalveLio.Common.SysUser.xml）
	/// DbEnv が保持する。参照される項目はまだない。
	/// </summary>
	public class SystemUser
	{
		private static SystemUser myObj;

		/// <summary>
		/// インスタンスを取得する
		/// </summary>
		/// <param name="binFolder">BINフォルダ</param>
		/// <param name="cnfFolder">CNFフォルダ</param>
		public static SystemUser GetInstance(string binFolder, string cnfFolder)
		{
			// Both folder arguments are ignored; the first call creates the instance, and later
			// calls return it until End clears it.
			if (myObj == null)
			{
				myObj = new SystemUser();
			}
			return myObj;
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// インスタンスを破棄する
		/// </summary>
		public static void End()
		{
			myObj = null;
		}
	}
}
