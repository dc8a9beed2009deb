namespace ClassiNy2.Config
{
    /// <summary>振り分け条件の設定値</summary>
    public class ConditionDefaults
    {
        /// <summary>デフォルト転送キーワード</summary>
        public string DefaultKeyword { get; set; } = "";

        /// <summary>デフォルトセット名</summary>
        public string DefaultSetName { get; set; } = "";

        /// <summary>デフォルト備考欄</summary>
        public string DefaultCond2 { get; set; } = "";

        /// <summary>デフォルト指定フォルダ</summary>
        public string DefaultFolder { get; set; } = "";

        /// <summary>デフォルト行頭「■」</summary>
        public bool DefaultChecked { get; set; } = true;
    }
}
