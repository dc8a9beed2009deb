/*
 * Builds a new ImportRow filled with fixed starting values for a fresh condition row.
 */
using ClassiNy2.Models;

namespace ClassiNy2.Logic
{
    /// <summary>
    /// ImportRow の初期化専用ファクトリ。
    /// </summary>
    internal class ImportRowDefaults
    {
        /// <summary>
        /// 既定値を設定した新しい ImportRow を生成する。
        /// </summary>
        public static ImportRow CreateDefaultImportRow()
        {
            // Every string is set to "" rather than null, so ToColumns writes them unchanged, and
            // MainFolder = true serializes as "0" in column 2. ConditionEditData.FromImportRow
            // splits the nine-digit pattern into YFormat 3, Sep 3, MFormat 2, Sep2 1, DFormat 2,
            // Sep3 3, HFormat 2, Sep4 1, NFormat 2.
            return new ImportRow
            {
                ChkBox = true,
                SetName = "",
                MainFolder = true,
                SrcFolder = "",
                SubFolder = false,
                KeywordOr = false,
                ExcludeOr = false,
                Keyword = "",
                DestFolder = "",
                CopyExec = false,
                DailyBackupMode = false,
                IgnoreCase = true,
                IgnoreZenkaku = true,
                IgnoreKana = true,
                Compare = false,
                NoHistory = false,
                ExtChange = false,
                TargetFolder = false,
                SizeLimited1 = false,
                LimitedSize1 = 10,
                LimitedSizeUnit1 = 2,
                LimitedLowHigh1 = 2,
                SizeLimited2 = false,
                LimitedSize2 = 10,
                LimitedSizeUnit2 = 2,
                LimitedLowHigh2 = 2,
                TimeStampFolder = false,
                TimeStampPattern = "332123212",
                FolderOnly = false,
                Regex = false,
            };
        }
    }
}
