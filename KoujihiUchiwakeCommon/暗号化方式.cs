namespace TalveLio.KoujihiUchiwake.KoujihiUchiwakeCommon
{
	/// <summary>
	/// 暗号化方式の種類
	/// </summary>
	public enum 暗号化方式
	{
		/// <summary>
		/// 旧暗号方式　R3U
		/// </summary>
		旧暗号化方式R3U = 1,
		
		/// <summary>
		/// 新暗号方式　AES
		/// </summary>
		新暗号化方式AES = 2,
		/// <summary>
		/// These are short aliases for 1 and 2. No member is 0, so default(暗号化方式) matches no named
		/// value.
		/// </summary>
		R3U = 旧暗号化方式R3U,
		Aes = 新暗号化方式AES
	}
}
