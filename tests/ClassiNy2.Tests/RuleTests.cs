using System.Text;
using ClassiNy2.Config;
using ClassiNy2.Logic;
using ClassiNy2.Models;
using ClassiNy2.Utility;

namespace ClassiNy2.Tests;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void OldCond2TextReadsBackItsFlagsSizesLimitsAndSourceFolder()
    {
        var data = new ConditionData
        {
            Checked = true, Folder = @"D:\dest", SubFolder = true, IgnoreCase = true, CopyExec = true,
            UseSourceFolder = true, SourceFolder = @"C:\src", Size1 = { Enabled = true, Size = 10, Unit = 2, Compare = 1 }
        };
        var back = ConditionParsers.ParseOldFormat("abc /x//セット", data.ToOldCond2());
        Assert.Equal((true, @"D:\dest", true, true, true, false), (back.Checked, back.Folder, back.SubFolder, back.IgnoreCase, back.CopyExec, back.IgnoreZenkaku));
        Assert.Equal((true, @"C:\src"), (back.UseSourceFolder, back.SourceFolder));
        Assert.Equal((true, 10, 2, 1), (back.Size1.Enabled, back.Size1.Size, back.Size1.Unit, back.Size1.Compare));
        Assert.Equal("セット", back.SetName);
        Assert.Equal(new[] { "abc" }, back.IncludeKeywords);
        Assert.Equal(new[] { "x" }, back.ExcludeKeywords);

        // Limits written as a count and as a date, and a size block at the very end.
        var tail = ConditionParsers.ParseOldFormat("k", new ConditionData
        {
            Folder = @"D:\dest",
            Limit1 = { Enabled = true, Number = 12, Mode = 1, Compare = 2 },
            Limit2 = { Enabled = true, Year = 2024, Month = 3, Day = 4, Compare = 1 }
        }.ToOldCond2());
        Assert.Equal((12, 1, 2, 0), (tail.Limit1.Number, tail.Limit1.Mode, tail.Limit1.Compare, tail.Limit1.Year));
        Assert.Equal((2024, 3, 4, 1), (tail.Limit2.Year, tail.Limit2.Month, tail.Limit2.Day, tail.Limit2.Compare));
        var sizeLast = ConditionParsers.ParseOldFormat("k", new ConditionData { Folder = @"D:\dest", Size1 = { Enabled = true, Size = 5, Unit = 1 } }.ToOldCond2());
        Assert.Equal((true, 5, 1, @"D:\dest"), (sizeLast.Size1.Enabled, sizeLast.Size1.Size, sizeLast.Size1.Unit, sizeLast.Folder));
    }

    [Fact]
    public void KeywordsSplitIntoIncludeAndExcludeWithTheirDisplayPrefix()
    {
        var d = new ConditionEditData { Keyword = " a  b /x / ", IncludeOr = true };
        KeywordConverter.SplitKeywordToUI(d);
        Assert.Equal("<OR><> a b 【除外】x", d.DisplayKeyword);
        Assert.Equal("a b /x", KeywordConverter.BuildKeywordRaw(d));
        d.IsRegexMode = true;
        KeywordConverter.SplitKeywordToUI(d);
        Assert.Equal("<Regex> a b", d.DisplayKeyword);
    }

    [Fact]
    public void ImportRowsAreBroughtIntoTheRangesTheEditorShows()
    {
        var row = FormMain.ValidateImportRow(new ImportRow
        {
            LimitedSize1 = 10000, LimitedSizeUnit1 = 3, LimitedLowHigh1 = -1,
            LimitedSize2 = 9999, LimitedSizeUnit2 = 0, LimitedLowHigh2 = 2, TimeStampPattern = "352424242"
        });
        Assert.Equal((10, 2, 2), (row.LimitedSize1, row.LimitedSizeUnit1, row.LimitedLowHigh1));
        Assert.Equal((9999, 0, 2), (row.LimitedSize2, row.LimitedSizeUnit2, row.LimitedLowHigh2));
        Assert.Equal("332123212", row.TimeStampPattern);
        Assert.Equal("342424242", FormMain.ValidateImportRow(new ImportRow { TimeStampPattern = "342424242" }).TimeStampPattern);
        Assert.Equal("", row.Keyword);

        var errors = new List<(int, int, string)>();
        Assert.False(ImportValidator.ValidateRow(new ImportRow { SrcFolder = "ok", DestFolder = "  " }, 7, (r, c, m) => errors.Add((r, c, m))));
        Assert.Equal((7, 2), (errors.Single().Item1, errors.Single().Item2));
        Assert.Throws<FormatException>(() => ImportRowFactory.FromColumns(Enumerable.Repeat("x", 30).ToArray()));
    }

    [Fact]
    public void HistoryKeepsTheNewestWithinItsLimitAndMigratesTheOldLog()
    {
        Ui.Reset();
        var t = new DateTime(2026, 1, 2, 3, 4, 5);
        var items = Enumerable.Range(0, 5).Select(i => new HistoryManager.HistoryItem { Time = t.AddMinutes(-i), FileName = "f" + i }).ToList();
        Assert.Equal(new[] { "f2", "f1", "f0" }, HistoryManager.ApplyHistoryLimit(items, 3).Select(h => h.FileName));
        Assert.Same(items, HistoryManager.ApplyHistoryLimit(items, 0));

        HistoryManager.Save(items);
        var back = HistoryManager.Load();
        Assert.Equal(items.Select(h => (h.Time, h.FileName)), back.Select(h => (h.Time, h.FileName)));
    }

    [Fact]
    public void FilesCompareEqualOnlyWhenEveryByteIs()
    {
        string dir = Ui.Reset();
        var bytes = Enumerable.Range(0, 300_000).Select(i => (byte)(i % 251)).ToArray();
        string a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b");
        File.WriteAllBytes(a, bytes);
        File.WriteAllBytes(b, bytes);
        Assert.True(FileCompareUtil.AreFilesIdentical(a, b));
        bytes[100_000] ^= 1;   // outside the three samples, so only the full pass sees it
        File.WriteAllBytes(b, bytes);
        Assert.False(FileCompareUtil.AreFilesIdentical(a, b));
    }

    [Fact]
    public void SkipAndSuspicionFollowTheOptions()
    {
        string dir = Ui.Reset();
        Assert.Equal(FormClassify.SkipReason.NGKeyword, FormClassify.ShouldSkipFile(Ui.Write(dir, "x_tmp.txt"), new[] { "tmp" }));
        string part = Ui.Write(dir, "movie_incomplete.mp4");
        Assert.Equal(FormClassify.SkipReason.None, FormClassify.ShouldSkipFile(part, new string[0]));
        ConfigManager.Current.NotIncomplete = true;
        Assert.Equal(FormClassify.SkipReason.Incomplete, FormClassify.ShouldSkipFile(part, new string[0]));
        using (File.Open(Ui.Write(dir, "busy.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            Assert.Equal(FormClassify.SkipReason.Locked, FormClassify.ShouldSkipFile(Path.Combine(dir, "busy.txt"), null));

        Assert.False(FormClassify.IsSuspiciousFile("tool.exe"));
        ConfigManager.Current.NotExe = true;
        Assert.True(FormClassify.IsSuspiciousFile("tool.exe"));
        Assert.False(FormClassify.IsSuspiciousFile("photo.jpg.txt"));
        ConfigManager.Current.NotDouble = true;
        Assert.True(FormClassify.IsSuspiciousFile("photo.jpg.txt"));
        Assert.False(FormClassify.IsSuspiciousFile("notes.txt"));
    }

    [Fact]
    public void KeywordsMatchByTheirRules()
    {
        Ui.Reset();
        using var fc = new FormClassify();
        Assert.True(fc.IsMatchKeyword("report_2024.txt", "REPORT 2024", true, false, false, false, false, false));
        Assert.False(fc.IsMatchKeyword("report_2024.txt", "report /2024", false, false, false, false, false, false));
        Assert.True(fc.IsMatchKeyword("report_2024.txt", "report /2024 /zz", false, false, false, false, false, false));
        Assert.False(fc.IsMatchKeyword("report_2024.txt", "report /2024 /zz", false, false, false, false, true, false));
        Assert.True(fc.IsMatchKeyword("report_2024.txt", "rep*", false, false, false, false, false, false));
        Assert.False(fc.IsMatchKeyword("a_report.txt", "rep*", false, false, false, false, false, false));
        Assert.False(fc.IsMatchKeyword("x.txt", "(", false, false, false, false, false, true));
    }
}
