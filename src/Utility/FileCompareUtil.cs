/*
 * Decides whether two files hold the same bytes. AreFilesIdentical opens both files and rejects a
 * length mismatch. It then compares 64 KB samples from the start, the middle and the end, so most
 * differing files are rejected after a few reads. When all samples agree, it hands off to
 * FullByteCompare, which reopens the files, compares every byte and reports percent progress. The
 * token is checked between steps and per chunk, and cancellation throws rather than returning.
 */
using System;
using System.IO;
using System.Threading;

namespace ClassiNy2.Utility
{
    public static class FileCompareUtil
    {
        /// <summary>
        /// Both sizes are 65,536 bytes; SampleSize governs the sample reads and BufferSize the
        /// full-compare chunks.
        /// </summary>
        private const int SampleSize = 64 * 1024; // 冒頭・中間・末尾 各64KB
        private const int BufferSize = 64 * 1024;

        /// <summary>
        /// 3段階方式でファイル比較（最速）
        /// </summary>
        public static bool AreFilesIdentical(
            string path1,
            string path2,
            Action<int>? progress = null,
            CancellationToken token = default)
        {
            // FileShare.ReadWrite lets a file be opened even while another process holds it open
            // for writing.
            using var f1 = new FileStream(path1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var f2 = new FileStream(path2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            if (f1.Length != f2.Length)
                return false;

            long size = f1.Length;

            // =============================
            // ① 冒頭 64KB
            // =============================
            byte[] a = new byte[SampleSize];
            byte[] b = new byte[SampleSize];

            token.ThrowIfCancellationRequested();

            // For a file shorter than 64 KB only the first bytes are filled; the rest of both new
            // arrays stays zero, so comparing whole buffers still compares only file contents.
            f1.Read(a, 0, SampleSize);
            f2.Read(b, 0, SampleSize);

            if (!a.AsSpan().SequenceEqual(b))
                return false;

            // =============================
            // ② 中間 64KB
            // =============================
            token.ThrowIfCancellationRequested();

            // The middle sample is skipped up to 128 KB, where the start and end samples already
            // span the file. For a 200,000-byte file, mid is 100,000, and bytes 100,000 to 165,535
            // are compared.
            if (size > SampleSize * 2)
            {
                long mid = size / 2;

                f1.Position = mid;
                f2.Position = mid;

                f1.Read(a, 0, SampleSize);
                f2.Read(b, 0, SampleSize);

                if (!a.AsSpan().SequenceEqual(b))
                    return false;
            }

            // =============================
            // ③ 末尾 64KB
            // =============================
            token.ThrowIfCancellationRequested();

            // Clamped to 0 for files under 64 KB, so the end sample then rereads from the start;
            // for a 100,000-byte file it starts at 34,464.
            f1.Position = Math.Max(0, size - SampleSize);
            f2.Position = Math.Max(0, size - SampleSize);

            f1.Read(a, 0, SampleSize);
            f2.Read(b, 0, SampleSize);

            // Equal samples don't prove equality, so a match here goes on to the full comparison;
            // the samples only allow early rejection.
            if (!a.AsSpan().SequenceEqual(b))
                return false;

            // =============================
            // ④ フル比較（最終保険）
            // =============================
            return FullByteCompare(path1, path2, progress, token);
        }

        // --------------------------------------------------
        // フルバイト比較
        // --------------------------------------------------
        private static bool FullByteCompare(
            string path1,
            string path2,
            Action<int>? progress,
            CancellationToken token)
        {
            byte[] buf1 = new byte[BufferSize];
            byte[] buf2 = new byte[BufferSize];

            // New streams start at position 0, whatever positions the sampling left on the first
            // pair.
            using var f1 = new FileStream(path1, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var f2 = new FileStream(path2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            long size = f1.Length;
            long readSum = 0;
            int read;

            // f1's reads drive the loop; f2's read count must equal f1's each time, or the files
            // are reported unequal.
            while ((read = f1.Read(buf1, 0, BufferSize)) > 0)
            {
                token.ThrowIfCancellationRequested();

                int read2 = f2.Read(buf2, 0, BufferSize);

                if (read != read2)
                    return false;

                for (int i = 0; i < read; i++)
                {
                    if (buf1[i] != buf2[i])
                        return false;
                }

                readSum += read;
                // Percent of f1 read so far; for a 200,000-byte file the first chunk reports
                // 65,536 × 100 / 200,000 = 32. The loop body only runs when size is above zero.
                progress?.Invoke((int)(readSum * 100 / size));
            }

            return true;
        }
    }
}
