using System.Collections.Generic;

namespace ClassiNy2.Models
{
    /// <summary>
    /// Mutable settings container. Properties flagged "(1:On 0:Off)" are stored as 1/0 and held
    /// here as bool.
    /// </summary>
    public class ConfigData
    {
        public string SourceFolder { get; set; }
        public int ImpIndex { get; set; }                 // 「ClassiNy基本設定」ファイルコンボ・インデックス
        /// <summary>
        /// Only the getter is public, so callers fill this list in place rather than replacing it.
        /// </summary>
        public List<string> SourceFolders { get; private set; } = new List<string>();
        public bool ExecAll { get; set; }                 // すでに分類済みのファイルも分類対象にする (1:On 0:Off)
        /// <summary>
        /// The valid range is 0 to 3, with meanings as listed. Nothing in this class enforces it.
        /// </summary>
        public int SameName0 { get; set; }                // 同名ファイルが存在した時の処理（Import）（0:何もしない 1:警告を表示して処理を停止する 2:警告を表示する 3:警告なしで置換する  
        public int SameName1 { get; set; }                // 同名ファイルが存在した時の処理（Export)（0:何もしない 1:警告を表示して処理を停止する 2:警告を表示する 3:警告なしで置換する 
        public bool NotExe { get; set; }                  // 「.exe」拡張子なら処理をスキップする (1:On 0:Off)
        public bool NotDouble { get; set; }               // 同じファイルがこのフォルダにあったらスキップする (1:On 0:Off)
        public bool NotClass { get; set; }                // 特定拡張子をメインフォルダ以下で分類しない (1:On 0:Off)
        /// <summary>
        /// Used only when NotClass is on.
        /// </summary>
        public string DoubtFolder { get; set; }            // 「NotClass」が 1:On のとき有効
        public string NgKeyword { get; set; }             // NGキーワード
        public bool NotIncomplete { get; set; }           // ファイルが未完成だったら分類しない (1:On 0:Off)
        /// <summary>
        /// Cycle interval in minutes. Zero or negative values are not rejected here.
        /// </summary>
        public int CycleExecTime { get; set; }             // 何分ごとに監視するか
        public bool CycleExec { get; set; }               // サイクル実行 (1:On 0:Off)
        public bool CloseMin { get; set; }                // 最小化時にタスクトレイに表示する (1:On 0:Off)
        public bool DustBox { get; set; }                 // 削除時にごみ箱を使用する (1:On 0:Off)
        public bool StartMin { get; set; }                // Off:起動時にClassiNyを表示する 1:On 起動時にClassiNyを最小化する
        public bool ArchiveAlarm { get; set; }            // 5日経っても.zipファイルを保存していなかったら警告する (1:On 0:Off)
        public bool FileComp { get; set; }                // ファイルサイズの比較で同じかどうかを判断する (1:On 0:Off)
        public bool HistDel { get; set; }                // 履歴で分類前ファイルを削除する (1:On 0:Off)
        public int HistMax { get; set; }                 // 履歴の保持件数
        public bool Ny { get; set; }                     // ClassiNyフォルダを使用する (1:On 0:Off)
        public string NyFolder { get; set; }              // ClassiNyフォルダのパス
        public bool FileUsing { get; set; }               // ファイルが使用中だったら実行しない (1:On 0:Off)
        public bool MakeFolder { get; set; }             // 分類先フォルダが無かったら自動的に作成する (1:On 0:Off)
        public bool DelDailyBk { get; set; }             // デイリーバックアップ時、一週間以上前のファイルを削除する (1:On 0:Off)
        public int DailyBkMax { get; set; }              // デイリーバックアップの保持最大件数
        public bool OtherFiler { get; set; }            // 外部ファイラを使用する (1:On 0:Off)
        public string FilerProg { get; set; }           // 外部ファイラのパス
        public bool ExecChkBox { get; set; }           // チェックボックスの分類条件を実行する (1:On 0:Off)
        public bool ReadOnly { get; set; }            // 読込専用で起動する (1:On 0:Off)
        public bool StartUp { get; set; }            // スタートアップ登録で起動する (1:On 0:Off)
        /// <summary>
        /// The ten slots start as null strings, so readers must handle null entries.
        /// </summary>
        public string[] ExpFiles { get; set; } = new string[AppConstants.EXPIMP_FILE_MAX];   // エキスポートファイル文字列配列
        public string[] ImpFiles { get; set; } = new string[AppConstants.EXPIMP_FILE_MAX];   // インポートファイル文字列配列
        /// <summary>
        /// This is the only setting that defaults to on.
        /// </summary>
        public bool ShowCondTooltip { get; set; } = true;       // 拡張条件・タイムスタンプ制限のヒント表示 (1:On 0:Off)

        public int FormWidth { get; set; }          // フォームの幅
        public int FormHeight { get; set; }         // フォームの高さ
        public int FormLeft { get; set; }           // フォームの位置
        public int FormTop { get; set; }            // フォームの位置
        public int ReportWidth { get; set; }        // 結果表示フォームの幅
        public int ReportHeight { get; set; }       // 結果表示フォームの高さ
        public int ReportLeft { get; set; }         // 結果表示フォームの位置
        public int ReportTop { get; set; }         // 結果表示フォームの位置
        public int ReportColumnWidth0 { get; set; }   // グリッドの列幅
        public int ReportColumnWidth1 { get; set; }   // グリッドの列幅
        public int ReportColumnWidth2 { get; set; }   // グリッドの列幅
        public int ReportColumnWidth3 { get; set; }   // グリッドの列幅
        public int ReportColumnWidth4 { get; set; }   // グリッドの列幅
        /// <summary>
        /// Four column widths. The array length is fixed at construction.
        /// </summary>
        public int[] ListWidth { get; set; } = new int[4]; // 条件記入欄の幅
        public int HistoryWidth { get; set; }        // 履歴表示フォームの幅
        public int HistoryHeight { get; set; }       // 履歴表示フォームの高さ
        public int HistoryLeft { get; set; }         // 履歴表示フォームの位置
        public int HistoryTop { get; set; }         // 履歴表示フォームの位置
        public int HistoryColumnWidth0 { get; set; }   // グリッドの列幅
        public int HistoryColumnWidth1 { get; set; }   // グリッドの列幅
        public int HistoryColumnWidth2 { get; set; }   // グリッドの列幅
        public int HistoryColumnWidth3 { get; set; }   // グリッドの列幅
        public int HistoryColumnWidth4 { get; set; }   // グリッドの列幅
        public int HistoryColumnWidth5 { get; set; }   // グリッドの列幅
        /// <summary>
        /// ExtBefore and ExtAfter are parallel by index, 20 slots each, and start as null.
        /// </summary>
        public string[] ExtBefore { get; set; } = new string[AppConstants.EXT_CHANGE_MAX];   // 分類前の拡張子配列
        public string[] ExtAfter { get; set; } = new string[AppConstants.EXT_CHANGE_MAX];    // 分類後の拡張子配列
        public string ClassiNyVer { get; set; }         // ClassiNyのバージョン
        public bool HwndTop { get; set; }              // ClassiNyがいつでも最上部に表示される (1:On 0:Off)
    }
}
