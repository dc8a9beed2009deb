// Models/ConditionEditData.cs
// フォーム用の編集データ DTO
using System.Collections.Generic;

namespace ClassiNy2.Models
{
    /// <summary>
    /// 分類条件編集フォーム用のデータ DTO。
    /// ImportRow 側の変更にフォーム側が引きずられない設計。
    /// </summary>
    public class ConditionEditData
    {
        // 基本設定
        public bool Checked { get; set; }
        public string SetName { get; set; } = "";
        public bool UseSourceFolder { get; set; }   // CSV の MainFolder とは論理が逆
        public string SourceFolder { get; set; } = "";
        public bool SubFolder { get; set; }

        // キーワード
        public string Keyword { get; set; } = "";
        /// <summary>
        /// FromImportRow and ToImportRow neither read nor write DisplayKeyword or the two keyword
        /// lists, so these do not survive a trip through the 30-column row.
        /// </summary>
        public string DisplayKeyword { get; set; } = "";
        public List<string> IncludeKeywords { get; set; } = new();
        public List<string> ExcludeKeywords { get; set; } = new();
        public bool IsRegexMode { get; set; }
        public bool IncludeOr { get; set; }
        public bool ExcludeOr { get; set; }
        public bool IgnoreCase { get; set; }
        public bool IgnoreZenkaku { get; set; }
        public bool IgnoreKana { get; set; }

        // 処理オプション
        public bool CompareMode { get; set; }
        public bool CopyExec { get; set; }
        public bool NoHistory { get; set; }
        public bool ExtChange { get; set; }
        public bool TargetFolder { get; set; }
        public bool FolderOnly { get; set; }
        public string Folder { get; set; } = "";
        public bool DailyBackupMode { get; set; }

        // 新規フラグ
        public bool IsNew { get; set; }

        // ファイルサイズ
        public SizeCondition Size1 { get; set; }
        public SizeCondition Size2 { get; set; }

        // タイムスタンプフォルダ
        public TimestampFolderCondition TimestampFolder { get; set; }

        // タイムスタンプ制限（4 スロット）
        public TimestampLimitCondition Limit1 { get; set; }
        /// <summary>
        /// Limit1 to Limit4 have no ImportRow field either; their only text form is
        /// TimestampLimitCondition.ToOldFormat.
        /// </summary>
        public TimestampLimitCondition Limit2 { get; set; }
        public TimestampLimitCondition Limit3 { get; set; }
        public TimestampLimitCondition Limit4 { get; set; }

        /// <summary>
        /// Creating the nested objects here lets FromImportRow assign their fields directly and
        /// lets Clone call Clone on them. If a caller later sets one of these properties to null,
        /// Clone and ToImportRow throw NullReferenceException.
        /// </summary>
        public ConditionEditData()
        {
            Size1 = new SizeCondition();
            Size2 = new SizeCondition();
            TimestampFolder = new TimestampFolderCondition();
            Limit1 = new TimestampLimitCondition();
            Limit2 = new TimestampLimitCondition();
            Limit3 = new TimestampLimitCondition();
            Limit4 = new TimestampLimitCondition();
        }

        // --- 複製とファクトリ ---

        public ConditionEditData Clone()
        {
            // The keyword lists and the nested conditions are copied too, so editing Size1 on a
            // copy leaves the source as it was.
            var c = (ConditionEditData)MemberwiseClone();
            c.IncludeKeywords = new List<string>(IncludeKeywords);
            c.ExcludeKeywords = new List<string>(ExcludeKeywords);
            c.Size1 = Size1.Clone();
            c.Size2 = Size2.Clone();
            c.TimestampFolder = TimestampFolder.Clone();
            c.Limit1 = Limit1.Clone();
            c.Limit2 = Limit2.Clone();
            c.Limit3 = Limit3.Clone();
            c.Limit4 = Limit4.Clone();
            // MemberwiseClone carries string properties and IsNew over as they are.
            return c;
        }

        /// <summary>
        /// ImportRow から ConditionEditData を生成する（CSV → フォーム変換用）。
        /// </summary>
        public static ConditionEditData FromImportRow(ImportRow row)
        {
            // Strings are copied as they stand, so a null SetName, SrcFolder, Keyword or
            // DestFolder in the row replaces the "" default with null.
            var d = new ConditionEditData();
            d.Checked = row.ChkBox;
            d.SetName = row.SetName;
            d.SourceFolder = row.SrcFolder;
            // A row with MainFolder = true opens the form with UseSourceFolder = false.
            d.UseSourceFolder = !row.MainFolder;
            d.SubFolder = row.SubFolder;
            d.Keyword = row.Keyword;
            d.IncludeOr = row.KeywordOr;
            d.ExcludeOr = row.ExcludeOr;
            d.Folder = row.DestFolder;
            d.CopyExec = row.CopyExec;
            d.DailyBackupMode = row.DailyBackupMode;
            d.IgnoreCase = row.IgnoreCase;
            d.IgnoreZenkaku = row.IgnoreZenkaku;
            d.IgnoreKana = row.IgnoreKana;
            d.CompareMode = row.Compare;
            d.NoHistory = row.NoHistory;
            d.ExtChange = row.ExtChange;
            d.TargetFolder = row.TargetFolder;
            d.FolderOnly = row.FolderOnly;
            d.IsRegexMode = row.Regex;
            d.Size1.Enabled = row.SizeLimited1;
            d.Size1.Size = row.LimitedSize1;
            d.Size1.Unit = row.LimitedSizeUnit1;
            d.Size1.Compare = row.LimitedLowHigh1;
            d.Size2.Enabled = row.SizeLimited2;
            d.Size2.Size = row.LimitedSize2;
            d.Size2.Unit = row.LimitedSizeUnit2;
            d.Size2.Compare = row.LimitedLowHigh2;
            d.TimestampFolder.Enabled = row.TimeStampFolder;
            // A null pattern, or one shorter than nine characters, keeps the constructor's value 1
            // in all nine fields. Characters past the ninth are ignored.
            if (!string.IsNullOrEmpty(row.TimeStampPattern) && row.TimeStampPattern.Length >= 9)
            {
                // Each character is parsed as one digit. "332123212" gives YFormat 3, Sep 3,
                // MFormat 2, Sep2 1, DFormat 2, Sep3 3, HFormat 2, Sep4 1, NFormat 2. A non-digit
                // character makes int.Parse throw FormatException.
                d.TimestampFolder.YFormat = int.Parse(row.TimeStampPattern[0].ToString());
                d.TimestampFolder.Sep = int.Parse(row.TimeStampPattern[1].ToString());
                d.TimestampFolder.MFormat = int.Parse(row.TimeStampPattern[2].ToString());
                d.TimestampFolder.Sep2 = int.Parse(row.TimeStampPattern[3].ToString());
                d.TimestampFolder.DFormat = int.Parse(row.TimeStampPattern[4].ToString());
                d.TimestampFolder.Sep3 = int.Parse(row.TimeStampPattern[5].ToString());
                d.TimestampFolder.HFormat = int.Parse(row.TimeStampPattern[6].ToString());
                d.TimestampFolder.Sep4 = int.Parse(row.TimeStampPattern[7].ToString());
                d.TimestampFolder.NFormat = int.Parse(row.TimeStampPattern[8].ToString());
            }
            return d;
        }

        /// <summary>
        /// ConditionEditData から ImportRow を生成する（フォーム → CSV 変換用）。
        /// 値クランプ・正規化は行わない。
        /// </summary>
        public ImportRow ToImportRow()
        {
            // The pattern is the nine fields joined without separators. With single-digit values
            // this is the exact reverse of FromImportRow; for example, all fields at 1 give
            // "111111111". Unlike ExportConverter.ToImportRow, a null SourceFolder stays null
            // here.
            return new ImportRow
            {
                ChkBox = Checked,
                SetName = SetName,
                SrcFolder = SourceFolder,
                MainFolder = !UseSourceFolder,
                SubFolder = SubFolder,
                Keyword = Keyword,
                KeywordOr = IncludeOr,
                ExcludeOr = ExcludeOr,
                DestFolder = Folder,
                CopyExec = CopyExec,
                DailyBackupMode = DailyBackupMode,
                IgnoreCase = IgnoreCase,
                IgnoreZenkaku = IgnoreZenkaku,
                IgnoreKana = IgnoreKana,
                Compare = CompareMode,
                NoHistory = NoHistory,
                ExtChange = ExtChange,
                TargetFolder = TargetFolder,
                FolderOnly = FolderOnly,
                Regex = IsRegexMode,
                SizeLimited1 = Size1.Enabled,
                LimitedSize1 = Size1.Size,
                LimitedSizeUnit1 = Size1.Unit,
                LimitedLowHigh1 = Size1.Compare,
                SizeLimited2 = Size2.Enabled,
                LimitedSize2 = Size2.Size,
                LimitedSizeUnit2 = Size2.Unit,
                LimitedLowHigh2 = Size2.Compare,
                TimeStampFolder = TimestampFolder.Enabled,
                TimeStampPattern = $"{TimestampFolder.YFormat}{TimestampFolder.Sep}{TimestampFolder.MFormat}{TimestampFolder.Sep2}{TimestampFolder.DFormat}{TimestampFolder.Sep3}{TimestampFolder.HFormat}{TimestampFolder.Sep4}{TimestampFolder.NFormat}",
            };
        }

        /// <summary>
        /// Holds one size limit. With no constructor, a new instance starts disabled with Size,
        /// Unit and Compare all at 0.
        /// </summary>
        public class SizeCondition
        {
            public bool Enabled;
            public int Size;
            public int Unit;
            public int Compare;

            public SizeCondition Clone()
            {
                // A shallow copy is a full copy here because every field is a value type.
                return (SizeCondition)MemberwiseClone();
            }

            public string ToOldFormat()
            {
                if (!Enabled) return "0";
                // Disabled gives "0". Enabled gives "1", then Size padded to four digits, then
                // Unit and Compare, so Size 10, Unit 2, Compare 2 becomes "1001022".
                return $"1{Size:0000}{Unit}{Compare}";
            }
        }

        /// <summary>
        /// Holds the nine digit settings of the timestamp folder pattern plus the Enabled flag. The
        /// constructor starts it disabled with every digit at 1.
        /// </summary>
        public class TimestampFolderCondition
        {
            public bool Enabled;
            public int YFormat;
            public int Sep;
            public int MFormat;
            public int Sep2;
            public int DFormat;
            public int Sep3;
            public int HFormat;
            public int Sep4;
            public int NFormat;

            public TimestampFolderCondition()
            {
                Enabled = false;
                YFormat = 1;
                Sep = 1;
                MFormat = 1;
                Sep2 = 1;
                DFormat = 1;
                Sep3 = 1;
                HFormat = 1;
                Sep4 = 1;
                NFormat = 1;
            }

            public TimestampFolderCondition Clone()
            {
                return new TimestampFolderCondition
                {
                    Enabled = Enabled,
                    YFormat = YFormat,
                    Sep = Sep,
                    MFormat = MFormat,
                    Sep2 = Sep2,
                    DFormat = DFormat,
                    Sep3 = Sep3,
                    HFormat = HFormat,
                    Sep4 = Sep4,
                    NFormat = NFormat
                };
            }

            public string ToOldFormat()
            {
                // The flag digit comes first, then the nine fields in pattern order. The defaults
                // give "0111111111", or "1111111111" when enabled, and ExportConverter takes
                // characters 1 to 9 of this as the pattern.
                return $"{(Enabled ? "1" : "0")}{YFormat}{Sep}{MFormat}{Sep2}{DFormat}{Sep3}{HFormat}{Sep4}{NFormat}";
            }
        }

        /// <summary>
        /// Holds one timestamp limit: a calendar date when Year is above 0, otherwise a count with
        /// Mode.
        /// </summary>
        public class TimestampLimitCondition
        {
            public bool Enabled;
            public int Year;     // 年指定（0 は指定なし）
            public int Month;
            public int Day;
            public int Number;
            public int Mode;
            public int Compare;

            public TimestampLimitCondition Clone()
            {
                // All fields are value types, so MemberwiseClone gives an independent copy.
                return (TimestampLimitCondition)MemberwiseClone();
            }

            public string ToOldFormat()
            {
                // Disabled gives "0"; otherwise the layout depends on Year. With Year 0 the count
                // form is "1", then Number padded to two digits, then Mode and Compare, so Number
                // 5, Mode 1, Compare 2 gives "10512".
                if (!Enabled) return "0";
                // Year above 0 selects the date form: "1", a four-digit year, a two-digit month
                // and day, then Compare.
                if (Year > 0)
                    return $"1{Year:0000}{Month:00}{Day:00}{Compare}";
                else
                    return $"1{Number:00}{Mode}{Compare}";
            }
        }
    }
}
