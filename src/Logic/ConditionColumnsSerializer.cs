/*
 * Writes the 30 condition values out as a string array in the fixed column order that
 * ConditionColumnsParser.Parse reads. ImportRow.ToColumns and ExportRowFactory.ToColumns both go
 * through it after replacing null strings.
 */
namespace ClassiNy2.Logic
{
    /// <summary>
    /// フォルダ columns 形式の 1 行（30 フィールド）を組み立てる条件データの共通ライター。
    /// フィールド順は ConditionColumnsParser.Parse の逆変換として固定する。
    /// </summary>
    public static class ConditionColumnsSerializer
    {
        /// <summary>
        /// Parameters follow the same order and names as the tuple returned by Parse. A column
        /// added to one must be added at the same position in the other and in every caller's
        /// argument list.
        /// </summary>
        public static string[] ToColumns(
            bool ChkBox, string SetName, bool MainFolder, string SrcFolder, bool SubFolder,
            bool KeywordOr, bool ExcludeOr,
            string Keyword, string DestFolder, bool CopyExec, bool DailyBackupMode,
            bool IgnoreCase, bool IgnoreZenkaku, bool IgnoreKana, bool Compare,
            bool NoHistory, bool ExtChange, bool TargetFolder,
            bool SizeLimited1, int LimitedSize1, int LimitedSizeUnit1, int LimitedLowHigh1,
            bool SizeLimited2, int LimitedSize2, int LimitedSizeUnit2, int LimitedLowHigh2,
            bool TimeStampFolder, string TimeStampPattern, bool FolderOnly, bool Regex)
        {
            // Flags become "1" or "0", except MainFolder, which is written inverted ("0" for true)
            // to match the parser. Strings go in unchanged, null included. Integers use ToString,
            // so LimitedSize1 = 10 becomes "10" and reads back as 10.
            return new[]
            {
                ChkBox ? "1" : "0",
                SetName,
                MainFolder ? "0" : "1",
                SrcFolder,
                SubFolder ? "1" : "0",
                KeywordOr ? "1" : "0",
                ExcludeOr ? "1" : "0",
                Keyword,
                DestFolder,
                CopyExec ? "1" : "0",
                DailyBackupMode ? "1" : "0",
                IgnoreCase ? "1" : "0",
                IgnoreZenkaku ? "1" : "0",
                IgnoreKana ? "1" : "0",
                Compare ? "1" : "0",
                NoHistory ? "1" : "0",
                ExtChange ? "1" : "0",
                TargetFolder ? "1" : "0",
                SizeLimited1 ? "1" : "0",
                LimitedSize1.ToString(),
                LimitedSizeUnit1.ToString(),
                LimitedLowHigh1.ToString(),
                SizeLimited2 ? "1" : "0",
                LimitedSize2.ToString(),
                LimitedSizeUnit2.ToString(),
                LimitedLowHigh2.ToString(),
                TimeStampFolder ? "1" : "0",
                TimeStampPattern,
                FolderOnly ? "1" : "0",
                Regex ? "1" : "0",
            };
        }
    }
}
