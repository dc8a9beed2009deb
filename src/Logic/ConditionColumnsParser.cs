/*
 * Reads one row of the 30-column folder format into a named tuple of condition values. It uses the
 * same column order that ConditionColumnsSerializer.ToColumns writes, so the two form a matched
 * read and write pair.
 */
namespace ClassiNy2.Logic
{
    /// <summary>
    /// フォルダ columns 形式の列配列を条件データの値に変換する。
    /// </summary>
    public static class ConditionColumnsParser
    {
        /// <summary>
        /// フォルダ columns 形式（30 列）の列データから値タプルに変換する。
        /// </summary>
        public static (
            bool ChkBox, string SetName, bool MainFolder, string SrcFolder, bool SubFolder,
            bool KeywordOr, bool ExcludeOr,
            string Keyword, string DestFolder, bool CopyExec, bool DailyBackupMode,
            bool IgnoreCase, bool IgnoreZenkaku, bool IgnoreKana, bool Compare,
            bool NoHistory, bool ExtChange, bool TargetFolder,
            bool SizeLimited1, int LimitedSize1, int LimitedSizeUnit1, int LimitedLowHigh1,
            bool SizeLimited2, int LimitedSize2, int LimitedSizeUnit2, int LimitedLowHigh2,
            bool TimeStampFolder, string TimeStampPattern, bool FolderOnly, bool Regex
        ) Parse(string[] cols)
        {
            // Flags are true only for an exact "1", so "true", " 1" or "" all read as false.
            // Column 2 is inverted and is true only for "0". String columns are taken as they
            // stand. Fewer than 30 elements throws IndexOutOfRangeException, and a non-integer in
            // columns 19–21 or 23–25 makes int.Parse throw FormatException. Elements past index 29
            // are ignored.
            return (
                cols[0] == "1",
                cols[1],
                cols[2] == "0",
                cols[3],
                cols[4] == "1",
                cols[5] == "1",
                cols[6] == "1",
                cols[7],
                cols[8],
                cols[9] == "1",
                cols[10] == "1",
                cols[11] == "1",
                cols[12] == "1",
                cols[13] == "1",
                cols[14] == "1",
                cols[15] == "1",
                cols[16] == "1",
                cols[17] == "1",
                cols[18] == "1",
                int.Parse(cols[19]),
                int.Parse(cols[20]),
                int.Parse(cols[21]),
                cols[22] == "1",
                int.Parse(cols[23]),
                int.Parse(cols[24]),
                int.Parse(cols[25]),
                cols[26] == "1",
                cols[27],
                cols[28] == "1",
                cols[29] == "1"
            );
        }
    }
}
