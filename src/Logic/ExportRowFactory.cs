// Logic/ExportRowFactory.cs
// フォルダ columns 形式の ImportRow 列データ生成
using ClassiNy2.Models;

namespace ClassiNy2.Logic
{
    /// <summary>
    /// ImportRow をフォルダ columns 形式の文字列配列（30 フィールド）に変換する。
    /// 文字列が null の列は空文字として出力する。
    /// </summary>
    internal static class ExportRowFactory
    {
        /// <summary>
        /// Every string field is defaulted to "" before serializing, including TimeStampPattern,
        /// whereas ImportRow.ToColumns defaults a null pattern to "000000000". A row with a null
        /// pattern therefore exports an empty column 27 here, which ConditionEditData.FromImportRow
        /// skips as shorter than nine characters.
        /// </summary>
        public static string[] ToColumns(ImportRow row)
        {
            // フィールド順は ConditionColumnsParser.Parse の逆変換として固定する。
            return ConditionColumnsSerializer.ToColumns(
                row.ChkBox, row.SetName ?? "", row.MainFolder, row.SrcFolder ?? "", row.SubFolder,
                row.KeywordOr, row.ExcludeOr, row.Keyword ?? "", row.DestFolder ?? "", row.CopyExec,
                row.DailyBackupMode, row.IgnoreCase, row.IgnoreZenkaku, row.IgnoreKana, row.Compare,
                row.NoHistory, row.ExtChange, row.TargetFolder,
                row.SizeLimited1, row.LimitedSize1, row.LimitedSizeUnit1, row.LimitedLowHigh1,
                row.SizeLimited2, row.LimitedSize2, row.LimitedSizeUnit2, row.LimitedLowHigh2,
                row.TimeStampFolder, row.TimeStampPattern ?? "", row.FolderOnly, row.Regex);
        }
    }
}
