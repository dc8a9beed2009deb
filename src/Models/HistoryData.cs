/*
 * Holds one history entry: a time, a same-name string, a file name and a path.
 */
using System;

namespace ClassiNy2.Models
{
    public class HistoryData
    {
        public DateTime DateTime { get; set; }
        public string SameName { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
