/*
 * Carries the 30 values of one condition row in column order, as a plain record between the column
 * array and the edit form. ImportRowFactory.FromColumns fills it from columns, ToColumns writes it
 * back through ConditionColumnsSerializer, and ConditionEditData converts to and from it.
 */
using ClassiNy2.Logic;

namespace ClassiNy2.Models
{
    public class ImportRow
    {
        public bool ChkBox { get; set; }
        public string SetName { get; set; }
        /// <summary>
        /// Stored inverted in column 2: true is written as "0" and read back from "0", unlike every
        /// other flag.
        /// </summary>
        public bool MainFolder { get; set; }
        public string SrcFolder { get; set; }
        public bool SubFolder { get; set; }
        public bool KeywordOr { get; set; }
        public bool ExcludeOr { get; set; }
        public string Keyword { get; set; }
        public string DestFolder { get; set; }
        public bool CopyExec { get; set; }
        public bool DailyBackupMode { get; set; }
        public bool IgnoreCase { get; set; }
        public bool IgnoreZenkaku { get; set; }
        public bool IgnoreKana { get; set; }
        public bool Compare { get; set; }
        public bool NoHistory { get; set; }
        public bool ExtChange { get; set; }
        public bool TargetFolder { get; set; }
        public bool SizeLimited1 { get; set; }
        public int LimitedSize1 { get; set; }
        public int LimitedSizeUnit1 { get; set; }
        public int LimitedLowHigh1 { get; set; }
        public bool SizeLimited2 { get; set; }
        public int LimitedSize2 { get; set; }
        public int LimitedSizeUnit2 { get; set; }
        public int LimitedLowHigh2 { get; set; }
        public bool TimeStampFolder { get; set; }
        public string TimeStampPattern { get; set; }
        public bool FolderOnly { get; set; }
        public bool Regex { get; set; }

        /// <summary>
        /// ImportRow をフォルダ columns 形式（30 列）の string[] に直列化する。
        /// ImportRowFactory.FromColumns と対になる。
        /// </summary>
        public string[] ToColumns()
        {
            // Null strings become "", but a null TimeStampPattern becomes "000000000", which
            // FromImportRow later reads as all nine timestamp fields at 0.
            // ExportRowFactory.ToColumns writes "" for it instead.
            return ConditionColumnsSerializer.ToColumns(
                ChkBox, SetName ?? "", MainFolder, SrcFolder ?? "", SubFolder,
                KeywordOr, ExcludeOr, Keyword ?? "", DestFolder ?? "", CopyExec,
                DailyBackupMode, IgnoreCase, IgnoreZenkaku, IgnoreKana, Compare,
                NoHistory, ExtChange, TargetFolder,
                SizeLimited1, LimitedSize1, LimitedSizeUnit1, LimitedLowHigh1,
                SizeLimited2, LimitedSize2, LimitedSizeUnit2, LimitedLowHigh2,
                TimeStampFolder, TimeStampPattern ?? "000000000",
                FolderOnly, Regex);
        }
    }
}
