/*
 * Holds process-wide static state for database control, the control-table record Rec and the
 * DbKyoten state; Initialize calls Rec.Initialize and sets DbKyoten back to NotOpen.
 */
namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// DBコントロールデータ
    /// </summary>
    public static class DbControlArea
    {
        public static void Initialize()
        {
            Rec.Initialize();
            DbKyoten = DbKyotenType.NotOpen;
        }
		public static CTL_DataBaseKanriRec2 Rec = new CTL_DataBaseKanriRec2();     //DBコントロールテーブル

        public static DbKyotenType DbKyoten = DbKyotenType.NotOpen;
		
    }
}
