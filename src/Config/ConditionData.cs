/*
 * Holds one sorting condition as plain fields and writes it back as a legacy cond2 string.
 * FromEditData fills an instance from a ConditionEditData. ToOldCond2 then emits the folder, one
 * character per set flag, each enabled detail block and lastly the source folder, in the layout
 * that ConditionParsers.ParseOldFormat reads back.
 */
using System.Linq;
using System.Text;
using ClassiNy2.Models;

namespace ClassiNy2.Config
{
    /// <summary>振り分け条件オブジェクト</summary>
    public class ConditionData
    {
        public bool Checked;
        public string? Folder;
        public string? SourceFolder;
        public bool UseSourceFolder;
        public bool SubFolder;
        public bool IgnoreZenkaku;
        public bool IgnoreCase;
        public bool IncludeOr;
        public bool ExcludeOr;
        public bool IgnoreKana;
        public bool CompareMode;
        public bool CopyExec;
        public bool NoHistory;
        public bool ExtChange;
        public bool TargetFolder;
        public bool FolderOnly;
        public bool IsRegexMode;
        public bool ShowCondTooltip;

        /// <summary>
        /// Detail blocks; ToOldCond2 writes each one only when its Enabled is set.
        /// </summary>
        public ConditionEditData.SizeCondition Size1 = new();
        public ConditionEditData.SizeCondition Size2 = new();
        public ConditionEditData.TimestampFolderCondition TimestampFolder = new();
        public ConditionEditData.TimestampLimitCondition Limit1 = new();
        public ConditionEditData.TimestampLimitCondition Limit2 = new();
        public ConditionEditData.TimestampLimitCondition Limit3 = new();
        public ConditionEditData.TimestampLimitCondition Limit4 = new();

        /// <summary>ConditionEditData から ConditionData を生成する</summary>
        public static ConditionData FromEditData(ConditionEditData d)
        {
            // Copies each flag, folder and detail block; ShowCondTooltip is not among them and
            // keeps its default false.
            return new ConditionData
            {
                Checked = d.Checked,
                Folder = d.Folder,
                SourceFolder = d.SourceFolder,
                UseSourceFolder = d.UseSourceFolder,
                SubFolder = d.SubFolder,
                IgnoreZenkaku = d.IgnoreZenkaku,
                IgnoreCase = d.IgnoreCase,
                IncludeOr = d.IncludeOr,
                ExcludeOr = d.ExcludeOr,
                IgnoreKana = d.IgnoreKana,
                CompareMode = d.CompareMode,
                CopyExec = d.CopyExec,
                NoHistory = d.NoHistory,
                ExtChange = d.ExtChange,
                TargetFolder = d.TargetFolder,
                FolderOnly = d.FolderOnly,
                IsRegexMode = d.IsRegexMode,
                Size1 = d.Size1,
                Size2 = d.Size2,
                TimestampFolder = d.TimestampFolder,
                Limit1 = d.Limit1,
                Limit2 = d.Limit2,
                Limit3 = d.Limit3,
                Limit4 = d.Limit4
            };
        }

        /// <summary>
        /// 詳細条件（サイズ/日時/更新日の制限など）を含めて、
        /// 旧来の Cond2 記法の文字列にシリアライズする。
        /// 取得元フォルダ指定は「＜」または「／」に続けて出力する。
        /// </summary>
        public string ToOldCond2()
        {
            var sb = new StringBuilder();

            // A leading backspace character marks the checked state; the parser strips it before
            // locating the folder.
            if (Checked) sb.Append('\b');
            // The folder must come next, because the parser treats everything up to the first flag
            // or marker character as the folder.
            sb.Append(Folder ?? "");

            if (SubFolder) sb.Append('>');
            if (IgnoreZenkaku) sb.Append('*');
            if (IgnoreCase) sb.Append('?');
            if (IncludeOr) sb.Append('|');
            if (IgnoreKana) sb.Append('\u0010');
            if (ExcludeOr) sb.Append('\u0011');
            if (CompareMode) sb.Append('\u0001');
            if (CopyExec) sb.Append('\u0004');
            if (NoHistory) sb.Append('\u0007');
            if (ExtChange) sb.Append('"');
            if (TargetFolder) sb.Append('\u0003');
            if (FolderOnly) sb.Append('\u0018');
            if (IsRegexMode) sb.Append('\u0019');

            // Each enabled block is its marker followed by the block's fixed-width text, which
            // ParseDetailConditions reads at fixed offsets from that marker.
            if (Size1.Enabled) sb.Append('\u0005').Append(Size1.ToOldFormat());
            if (Size2.Enabled) sb.Append('\u0006').Append(Size2.ToOldFormat());
            if (TimestampFolder.Enabled) sb.Append('\u0013').Append(TimestampFolder.ToOldFormat());
            if (Limit1.Enabled) sb.Append('\u0014').Append(Limit1.ToOldFormat());
            if (Limit2.Enabled) sb.Append('\u0015').Append(Limit2.ToOldFormat());
            if (Limit3.Enabled) sb.Append('\u0016').Append(Limit3.ToOldFormat());
            if (Limit4.Enabled) sb.Append('\u0017').Append(Limit4.ToOldFormat());

            // The source folder must be last, because the parser takes all text after '<', or
            // failing that '/', up to the end. '<' marks the folder as in use and is written even
            // when the folder is empty; '/' keeps an unused folder and is left out when there is
            // none.
            if (UseSourceFolder)
                sb.Append('<').Append(SourceFolder ?? "");
            else if (!string.IsNullOrEmpty(SourceFolder))
                sb.Append('/').Append(SourceFolder);

            // Example: checked, folder Music, SubFolder and IgnoreCase set and an unused source
            // D:\In give a backspace followed by Music>?/D:\In.
            return sb.ToString();
        }
    }
}
