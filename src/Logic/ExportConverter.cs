// Logic/ExportConverter.cs
// エクスポート時の1行データ変換（ConditionEditData → ImportRow）
using ClassiNy2.Models;

namespace ClassiNy2.Logic
{
    /// <summary>
    /// エクスポート用の変換ヘルパー。
    /// フォーム専用の ConditionEditData を、ToColumns() で 30 列に直列化される ImportRow に変換する。
    /// </summary>
    internal static class ExportConverter
    {
        /// <summary>
        /// Copies each form value to its row field, inverting UseSourceFolder into MainFolder; only
        /// SourceFolder has a null fallback to "". The keyword lists, DisplayKeyword, IsNew and the
        /// four timestamp limits have no row field and are left behind.
        /// </summary>
        public static ImportRow ToImportRow(ConditionEditData d)
        {
            // TimestampFolder.ToOldFormat() は有効フラグ 1 文字 + パターン 9 文字。
            // Substring(1, 9) でパターン部分を抜き出して CSV 列に格納する。
            var timestampFormat = d.TimestampFolder.ToOldFormat();
            // With the default single-digit fields, an enabled folder gives "1111111111", and
            // Substring(1, 9) yields "111111111". The TimeStampFolder flag travels separately in
            // its own column.
            var timestampPattern = timestampFormat.Length >= 10 ? timestampFormat.Substring(1, 9) : "111111111";

            // Unlike ConditionEditData.ToImportRow, the pattern here comes from ToOldFormat rather
            // than from joining the nine fields directly. Both must stay in step if the pattern
            // layout changes.
            return new ImportRow
            {
                ChkBox = d.Checked,
                SetName = d.SetName,
                MainFolder = !d.UseSourceFolder,
                SrcFolder = d.SourceFolder ?? "",
                SubFolder = d.SubFolder,
                KeywordOr = d.IncludeOr,
                ExcludeOr = d.ExcludeOr,
                Keyword = d.Keyword,
                DestFolder = d.Folder,
                CopyExec = d.CopyExec,
                DailyBackupMode = d.DailyBackupMode,
                IgnoreCase = d.IgnoreCase,
                IgnoreZenkaku = d.IgnoreZenkaku,
                IgnoreKana = d.IgnoreKana,
                Compare = d.CompareMode,
                NoHistory = d.NoHistory,
                ExtChange = d.ExtChange,
                TargetFolder = d.TargetFolder,
                SizeLimited1 = d.Size1.Enabled,
                LimitedSize1 = d.Size1.Size,
                LimitedSizeUnit1 = d.Size1.Unit,
                LimitedLowHigh1 = d.Size1.Compare,
                SizeLimited2 = d.Size2.Enabled,
                LimitedSize2 = d.Size2.Size,
                LimitedSizeUnit2 = d.Size2.Unit,
                LimitedLowHigh2 = d.Size2.Compare,
                TimeStampFolder = d.TimestampFolder.Enabled,
                TimeStampPattern = timestampPattern,
                FolderOnly = d.FolderOnly,
                Regex = d.IsRegexMode,
            };
        }
    }
}
