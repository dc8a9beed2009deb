/*
 * Runs a fixed table of name and keyword cases through FormClassify.IsMatchKeyword and compares
 * each result with the case's expected value. BuildTests supplies the table. RunAllTests tallies
 * passes and failures and hands each line to DebugWrite, while RunAllTestsWithResult returns one
 * TestResult per case for a list display. Both runners rebuild the table on each call and create a
 * new FormClassify for every case.
 */
using System.Collections.Generic;

namespace ClassiNy2
{
    public static class TestKeywordMatcher
    {
        /// <summary>
        /// One row of the table: the name and keyword passed to the matcher, six option flags, and
        /// the result the matcher should give. Flags not set in an initializer stay false, so each
        /// case only names the options it turns on.
        /// </summary>
        private class Case
        {
            /// <summary>
            /// Passed as the first argument to IsMatchKeyword; the cases use bare names such as
            /// abc.txt or 12345, with no folder.
            /// </summary>
            public string File;
            /// <summary>
            /// Raw keyword text; outside regex mode, spaces separate terms and a leading slash
            /// marks an exclusion term, as in ab d or abc /x.
            /// </summary>
            public string Keyword;
            public bool IgnoreCase;
            public bool IgnoreZenkaku;
            public bool IgnoreKana;
            /// <summary>
            /// IncludeOr switches include terms from AND to OR. OR1 expects ab d to match abc.txt
            /// only because it is set, while AND3 with the same inputs expects no match.
            /// </summary>
            public bool IncludeOr;
            /// <summary>
            /// ExcludeOr does the same for slash exclusion terms; in regex mode the REG_EX cases
            /// expect it to turn the pattern into an exclusion, rejecting abc123.txt and accepting
            /// abc.txt.
            /// </summary>
            public bool ExcludeOr;
            /// <summary>
            /// When set, Keyword is used as a regular expression; REG4 and REG5 expect ^\d+$ to be
            /// tested against the whole name, extension included.
            /// </summary>
            public bool IsRegex;
            /// <summary>
            /// Compared with the matcher's return value; a case passes only when the two are equal.
            /// </summary>
            public bool Expected;

            public string Label;     // 表示用ID / メモ
        }

        /// <summary>
        /// Writes one OK or NG line per case and then a summary with the counts. An NG line also
        /// carries the name, keyword and actual result, so a failure can be traced from the log
        /// alone. Nothing is returned; callers that need the outcomes use RunAllTestsWithResult.
        /// </summary>
        public static void RunAllTests()
        {
            var tests = BuildTests();
            // ok + ng ends equal to tests.Count, because every case lands in exactly one branch.
            int ok = 0, ng = 0;

            foreach (var t in tests)
            {
                var result = TestOne(t);

                if (result == t.Expected)
                {
                    ok++;
                    DebugWrite($"[OK] {t.Label}");
                }
                else
                {
                    ng++;
                    DebugWrite($"[NG] {t.Label}  file={t.File} kw={t.Keyword}  got={result} expected={t.Expected}");
                }
            }
            DebugWrite($"==== 結果: OK={ok}, NG={ng}, Total={tests.Count} ====");
        }
        /// <summary>
        /// Builds a new list on each call, so each run gets its own cases. They are grouped by
        /// feature: kana folding, AND and OR joining, slash exclusions, * and ? wildcards, case
        /// folding, full-width folding, and regular expressions.
        /// </summary>
        private static List<Case> BuildTests()
        {
            // REG2 expects IgnoreCase to apply in regex mode too, since [a-z] accepts ABC only
            // when case is folded.
            return new List<Case>()
            {
                // Kana
                new Case
                {
                    // KANA1 expects hiragana in the name to match katakana in the keyword once
                    // IgnoreKana is set. The wildcard cases expect ? to stand for one character
                    // and * for any run, with WC1 showing that a* counts as a match on abc.txt.
                    Label = "KANA1",
                    File = "こぴ.txt",
                    Keyword = "コピ",
                    IgnoreKana = true,
                    Expected = true
                },

                // AND検索
                new Case
                {
                    Label = "AND2",
                    File = "abc.txt",
                    Keyword = "ab c",
                    Expected = true
                },
                new Case
                {
                    Label = "AND3",
                    File = "abc.txt",
                    Keyword = "ab d",
                    Expected = false
                },

                // OR検索
                new Case
                {
                    Label = "OR1",
                    File = "abc.txt",
                    Keyword = "ab d",
                    IncludeOr = true,
                    Expected = true
                },
                new Case
                {
                    Label = "OR2",
                    File = "xyz.txt",
                    Keyword = "ab d",
                    IncludeOr = true,
                    Expected = false
                },
                new Case
                {
                    Label = "EX_AND1",
                    File = "abc.txt",
                    Keyword = "abc /x",
                    Expected = false
                },
                new Case
                {
                    Label = "EX_AND2",
                    File = "abc.txt",
                    Keyword = "abc /ab",
                    Expected = false
                },
                new Case
                {
                    Label = "EX_OR1",
                    File = "abc.txt",
                    Keyword = "abc /x /y",
                    ExcludeOr = true,
                    Expected = false
                },
                new Case
                {
                    Label = "EX_OR2",
                    File = "abc.txt",
                    Keyword = "abc /ab /y",
                    ExcludeOr = true,
                    Expected = false
                },

                // ワイルドカード
                new Case
                {
                    Label = "WC1",
                    File = "abc.txt",
                    Keyword = "a*",
                    Expected = true
                },
                new Case
                {
                    Label = "WC2",
                    File = "abc.txt",
                    Keyword = "a?c.txt",
                    Expected = true
                },
                new Case
                {
                    Label = "WC3",
                    File = "abc.txt",
                    Keyword = "*c.tx?",
                    Expected = true
                },
                new Case
                {
                    Label = "WC4",
                    File = "abc.txt",
                    Keyword = "a*d",
                    Expected = false
                },

                // ---- ケース無視（小文字大文字）----
                new Case
                {
                    Label = "CASE1",
                    File = "ABC.txt",
                    Keyword = "abc",
                    IgnoreCase = true,
                    Expected = true
                },
                new Case
                {
                    Label = "CASE2",
                    File = "ABC.txt",
                    Keyword = "abc",
                    IgnoreCase = false,   // ← 厳密比較
                    Expected = false
                },
                new Case
                {
                    Label = "CASE3",
                    File = "ABc.txt",
                    Keyword = "abc",
                    IgnoreCase = true,
                    Expected = true
                },
                new Case
                {
                    Label = "CASE4",
                    File = "AbC.txt",
                    Keyword = "abc",
                    IgnoreCase = false,
                    Expected = false
                },

                // 全角／半角
                new Case
                {
                    Label = "ZEN1",
                    File = "ＡＢＣ.txt",     // 全角
                    Keyword = "ABC",         // 半角
                    IgnoreZenkaku = true,   // ← 全角無視
                    Expected = true
                },
                new Case
                {
                    Label = "ZEN2",
                    File = "ＡＢＣ.txt",
                    Keyword = "ABC",
                    IgnoreZenkaku = false,  // ← 全角は見えない＝マッチしない
                    Expected = false
                },
                new Case
                {
                    Label = "ZEN3",
                    File = "ＡＢＣ.txt",
                    Keyword = "AＢC",
                    IgnoreZenkaku = false,  // ← 全角は見えない＝マッチしない
                    Expected = false
                },
                new Case
                {
                    Label = "ZEN4",
                    File = "ＡＢＣ.txt",
                    Keyword = "AＢC",
                    IgnoreZenkaku = true,  // ← 全角がいるが無視するのでマッチする
                    Expected = true
                },
                
                // ===============================
                // ★ 正規表現テストケース
                // ===============================

                // 正規表現：文字＋数字＋.txt にマッチ
                new Case
                {
                    Label = "REG1",
                    File = "abc123.txt",
                    Keyword = @"^[a-z]+\d+\.txt$",
                    IsRegex = true,
                    Expected = true
                },

                // 正規表現 + 大文字小文字無視
                new Case
                {
                    Label = "REG2",
                    File = "ABC123.txt",
                    Keyword = @"^[a-z]+\d+\.txt$",
                    IsRegex = true,
                    IgnoreCase = true,
                    Expected = true
                },

                // 正規表現として不正でなくても、期待不一致ケース
                new Case
                {
                    Label = "REG3",
                    File = "abc.txt",
                    Keyword = @"^\d+$",
                    IsRegex = true,
                    Expected = false   // 数字で始まらないからマッチしない
                },

                new Case
                {
                    Label = "REG4",
                    File = "123.txt",
                    Keyword = @"^\d+$",
                    IsRegex = true,
                    Expected = false   // ← 数字 + ".txt" はマッチしない
                },
                new Case
                {
                    Label = "REG5",
                    File = "12345",
                    Keyword = @"^\d+$",
                    IsRegex = true,
                    Expected = true   // ← 数字のみ
                },
                new Case
                {
                    Label = "REG6",
                    File = "あいうえお",
                    Keyword = @"^[^\x00-\x7E\uFF61-\uFF9F]+$",
                    IsRegex = true,
                    Expected = true   // ← 全角ならtrue
                },
                new Case
                {
                    Label = "REG7",
                    File = "あいうえｵ",
                    Keyword = @"^[^\x00-\x7E\uFF61-\uFF9F]+$",
                    IsRegex = true,
                    Expected = false   // ← 全角以外（半角 ｵ ）が含まれるため
                },
                new Case
                {
                    Label = "REG8",
                    File = "aaaabbbbcccc",
                    Keyword = @"abc",
                    IsRegex = true,
                    Expected = false   // ← 「abc」は部分一致なので NG
                },
                new Case
                {
                    Label = "REG_EX1",
                    File = "abc123.txt",
                    Keyword = @"\d+",
                    IsRegex = true,
                    ExcludeOr = true,
                    Expected = false   // ← 除外キーワード（数字）がマッチしたのでヒットしない
                },
                new Case
                {
                    Label = "REG_EX2",
                    File = "abc.txt",
                    Keyword = @"\d+",
                    IsRegex = true,
                    ExcludeOr = true,
                    Expected = true    // ← 数字を含まないので条件ヒット
                }

            };
        }

        /// <summary>
        /// The argument order here must follow IsMatchKeyword's parameter list; because six
        /// adjacent parameters are bools, a swapped pair would still compile and would test the
        /// wrong option.
        /// </summary>
        private static bool TestOne(Case t)
        {
            // A new form per case puts each call on its own instance.
            FormClassify fc = new FormClassify();

            return fc.IsMatchKeyword(
                t.File,
                t.Keyword,
                t.IgnoreCase,
                t.IgnoreZenkaku,
                t.IgnoreKana,
                t.IncludeOr,
                t.ExcludeOr,
                t.IsRegex
            );
        }

        private static void DebugWrite(string s)
        {
        }
        // 結果一覧をGUIで表示するために追加
        public static List<TestResult> RunAllTestsWithResult()
        {
            // Results are appended in the same order as BuildTests lists the cases.
            var list = new List<TestResult>();

            var cases = BuildTests();   // ← ここで呼ぶ

            foreach (var t in cases)
            {
                // Repeats TestOne's call inline rather than calling it, so a change to the
                // argument list must be made in both places.
                FormClassify fc = new FormClassify();

                bool result = fc.IsMatchKeyword(
                    t.File, t.Keyword,
                    t.IgnoreCase, t.IgnoreZenkaku, t.IgnoreKana,
                    t.IncludeOr, t.ExcludeOr, t.IsRegex);

                bool passed = (result == t.Expected);

                // Message holds OK on a pass; otherwise it shows both values, for example
                // got=True, expected=False.
                list.Add(new TestResult
                {
                    Label = t.Label,
                    File = t.File,
                    Keyword = t.Keyword,
                    Passed = passed,
                    Message = passed ? "OK" : $"got={result}, expected={t.Expected}"
                });
            }
            return list;
        }
        /// <summary>
        /// Outcome of one case for display; File and Keyword are copied from the case, so a failing
        /// row can be read without the table.
        /// </summary>
        public class TestResult
        {
            public string Label;
            public string File;
            public string Keyword;
            public bool Passed;
            public string Message;
        }
    }
}
