using System.Collections.Generic;
using ClassiNy2.Models;

namespace ClassiNy2
{
    /// <summary>振り分け条件編集ダイアログのコールバック契約</summary>
    public interface IConditionHost
    {
        /// <summary>現在の条件件数</summary>
        int ConditionCount { get; }

        /// <summary>現在選択されている条件のインデックス（未選択は -1）</summary>
        int SelectedIndex { get; }

        /// <summary>条件が1件以上選択されているか</summary>
        bool HasSelection { get; }

        /// <summary>条件をすべて削除する</summary>
        void ClearConditions();

        /// <summary>末尾に条件を追加する</summary>
        void AddConditions(IEnumerable<ConditionEditData> items);

        /// <summary>指定位置に条件を挿入する</summary>
        void InsertConditions(int index, IEnumerable<ConditionEditData> items);

        /// <summary>条件リストを再描画する</summary>
        void RefreshConditionList();
    }
}
