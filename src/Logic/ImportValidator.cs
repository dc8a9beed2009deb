// Logic/ImportValidator.cs
// CSV 読み込み・保存側のバリデーション
using System;
using System.IO;
using ClassiNy2.Models;

namespace ClassiNy2.Logic
{
    /// <summary>
    /// CSV の読み込み・編集フォーム保存時のバリデーション共通化。
    /// </summary>
    public static class ImportValidator
    {
        /// <summary>
        /// 整数として解釈でき、かつ min 以上 max 以下であれば true を返す。
        /// </summary>
        public static bool ValidateInt(string value, int min, int max, out int result)
        {
            // On a parse failure, TryParse leaves result at 0.
            if (!int.TryParse(value, out result))
            {
                return false;
            }

            // Both bounds are inclusive: ValidateInt("10", 1, 10, out r) is true and "11" is
            // false. Either way, r still holds the parsed value.
            return result >= min && result <= max;
        }

        /// <summary>
        /// 使用できない文字（Path.GetInvalidPathChars）検査を共通化。
        /// </summary>
        public static bool ValidateFolderName(string path)
        {
            // Null and "" both count as valid, so an unset folder passes.
            if (path == null)
            {
                return true;
            }

            if (path == "")
            {
                return true;
            }

            // Whitespace-only text such as "   " is rejected.
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            char[] invalidChars = Path.GetInvalidPathChars();
            return path.AsSpan().IndexOfAny(invalidChars) < 0;
        }

        /// <summary>
        /// 1行分のフォルダ名検査。不正があればエラーを通知して false を返す。
        /// </summary>
        public static bool ValidateRow(ImportRow row, int csvLineNo, Action<int, int, string> addError)
        {
            // Source folder errors are reported with column 1 and destination errors with column
            // 2. The check stops at the first failure, so a row gets at most one error.
            if (!ValidateFolderName(row.SrcFolder))
            {
                addError(csvLineNo, 1, "フォルダ名に使用できない文字があります");
                return false;
            }
            if (!ValidateFolderName(row.DestFolder))
            {
                addError(csvLineNo, 2, "フォルダ名に使用できない文字があります");
                return false;
            }
            return true;
        }
    }
}
