/*
 * Converts between a raw keyword string, where spaces separate terms and a leading slash marks an
 * exclusion, and the include and exclude lists plus display text held in ConditionEditData.
 * SplitKeywordToUI parses Keyword into the lists and builds DisplayKeyword. BuildKeywordRaw
 * rebuilds the raw string from the lists, and ConvertKeywordForDisplay makes display text directly
 * from a raw string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassiNy2.Models;

namespace ClassiNy2.Utility
{
    public static class KeywordConverter
    {
        // ===========================
        // Keyword → UI に反映
        // ===========================
        public static void SplitKeywordToUI(ConditionEditData data)
        {
            // The lists are cleared first, so a repeated call replaces their contents instead of
            // appending.
            data.IncludeKeywords.Clear();
            data.ExcludeKeywords.Clear();

            string input = data.Keyword.Trim();

            if (string.IsNullOrEmpty(input))
            {
                data.DisplayKeyword = "";
                return;
            }

            string[] parts = input.Split(
                new[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries
            );

            foreach (var p in parts)
            {
                if (p.StartsWith("/"))
                {
                    // A bare slash gives an empty term, which is dropped.
                    string x = p.Substring(1);
                    if (!string.IsNullOrEmpty(x))
                        data.ExcludeKeywords.Add(x);
                }
                else
                {
                    data.IncludeKeywords.Add(p);
                }
            }
            // --- 表示文字列を生成（FormClassify と同等） ---
            string includeOrPrefix = data.IncludeKeywords.Count <= 1 ? "<>" :
                                     data.IncludeOr ? "<OR>" : "<AND>";

            // A prefix names the joining mode only when its list has two or more terms; for
            // example, ab c /x with IncludeOr off gives <AND><>, and the display reads <AND><> ab
            // c 【除外】x.
            string excludeOrPrefix = data.ExcludeKeywords.Count <= 1 ? "<>" :
                                     data.ExcludeOr ? "<OR>" : "<AND>";

            string prefix = includeOrPrefix + excludeOrPrefix;
            if (prefix == "<><>")
                prefix = "";
            // Regex mode replaces any prefix, and the next step hides exclusions.
            if (data.IsRegexMode)
                prefix = "<Regex>";

            string includePart = string.Join(" ", data.IncludeKeywords);

            string excludePart = !data.IsRegexMode ? 
                                    string.Join(" ", data.ExcludeKeywords.Select(x => "【除外】" + x)) :
                                    "";

            // Trim removes the gaps left by an empty prefix or an empty part.
            data.DisplayKeyword = $"{prefix} {includePart} {excludePart}".Trim();
        }
        public static string ConvertKeywordForDisplay(string raw, bool isRegex)
        {
            if (isRegex)
            {
                // Returned even when raw is empty.
                return "<Regex> " + raw;
            }

            if (string.IsNullOrEmpty(raw))
                return "";

            var parts = raw.Split(' ', StringSplitOptions.RemoveEmptyEntries);

            var includeParts = new List<string>();
            var excludeParts = new List<string>();

            foreach (var p in parts)
            {
                // Unlike SplitKeywordToUI, a bare slash here still yields an 【除外】 entry with no
                // text.
                if (p.StartsWith("/"))
                    excludeParts.Add("【除外】" + p.Substring(1));
                else
                    includeParts.Add(p);
            }

            string include = string.Join(" ", includeParts);
            string exclude = string.Join(" ", excludeParts);

            return (include + " " + exclude).Trim();
        }

        // =======================================
        // 保存用：keyword を生成する（※重要）
        // =======================================
        public static string BuildKeywordRaw(ConditionEditData data)
        {
            // Includes come first, then exclusions, so /x ab comes back as ab /x.
            var list = new List<string>();

            foreach (var k in data.IncludeKeywords)
                list.Add(k);

            foreach (var x in data.ExcludeKeywords)
                list.Add("/" + x);

            return string.Join(" ", list);
        }
    }

}
