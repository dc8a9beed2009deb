// Logic/ImportRowFactory.cs
// columns（フォルダ CSV 1行）→ ImportRow への変換
using ClassiNy2.Models;

namespace ClassiNy2.Logic
{
    /// <summary>
    /// フォルダ CSV 1行の columns（30 列形式）を ImportRow に変換する。
    /// 値のバリデーションは呼び出し元で行う。
    /// </summary>
    public static class ImportRowFactory
    {
        /// <summary>
        /// columns（フォルダ CSV 1行）→ ImportRow。
        /// </summary>
        public static ImportRow FromColumns(string[] cols)
        {
            // Parse throws on fewer than 30 elements or on a non-integer size column. Nothing here
            // catches the exception, so it reaches the caller.
            var p = ConditionColumnsParser.Parse(cols);
            // Values are copied one to one without clamping, so a LimitedSize1 column of "-5"
            // becomes -5. Parse normalises the flags: a column 0 of "yes" reads as false, and
            // ImportRow.ToColumns writes it back as "0". Reading and rewriting a row is therefore
            // exact only when every flag column already holds "0" or "1".
            return new ImportRow
            {
                ChkBox = p.ChkBox,
                SetName = p.SetName,
                MainFolder = p.MainFolder,
                SrcFolder = p.SrcFolder,
                SubFolder = p.SubFolder,
                KeywordOr = p.KeywordOr,
                ExcludeOr = p.ExcludeOr,
                Keyword = p.Keyword,
                DestFolder = p.DestFolder,
                CopyExec = p.CopyExec,
                DailyBackupMode = p.DailyBackupMode,
                IgnoreCase = p.IgnoreCase,
                IgnoreZenkaku = p.IgnoreZenkaku,
                IgnoreKana = p.IgnoreKana,
                Compare = p.Compare,
                NoHistory = p.NoHistory,
                ExtChange = p.ExtChange,
                TargetFolder = p.TargetFolder,
                SizeLimited1 = p.SizeLimited1,
                LimitedSize1 = p.LimitedSize1,
                LimitedSizeUnit1 = p.LimitedSizeUnit1,
                LimitedLowHigh1 = p.LimitedLowHigh1,
                SizeLimited2 = p.SizeLimited2,
                LimitedSize2 = p.LimitedSize2,
                LimitedSizeUnit2 = p.LimitedSizeUnit2,
                LimitedLowHigh2 = p.LimitedLowHigh2,
                TimeStampFolder = p.TimeStampFolder,
                TimeStampPattern = p.TimeStampPattern,
                FolderOnly = p.FolderOnly,
                Regex = p.Regex
            };
        }
    }
}
