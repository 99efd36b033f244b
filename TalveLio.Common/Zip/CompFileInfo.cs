/*
 * Holds one zip entry's name, modification time and size, as filled in by Zip.GetFileList.
 */
using System;

namespace TalveLio.Common.Zip
{
	/// <summary>
	/// 圧縮ファイル情報
	/// </summary>
	public class CompFileInfo
	{
		public string ファイル名 { get; set; }
		public DateTime 更新日時 { get; set; }
		public long サイズ { get; set; }
	}
}
