/*
 * Moves a rectangle, without resizing it, so that it lies inside the working area of the first
 * screen it overlaps, or of the primary screen if it overlaps none.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ClassiNy2.Utility
{
    internal static class FormUtil
    {
        /// <summary>
        /// 指定した bounds が Screen 内に収まるように調整して返す
        /// </summary>
        public static Rectangle FixBoundsToScreens(Rectangle bounds)
        {
            // 1) bounds と WorkingArea が重なる最初のスクリーンを選ぶ（無ければプライマリ）
            var screen = Screen.AllScreens
                              .FirstOrDefault(s => s.WorkingArea.IntersectsWith(bounds))
                         ?? Screen.PrimaryScreen;

            // The working area excludes taskbars and docked bars.
            Rectangle area = screen.WorkingArea;

            // 2) 左
            int x = bounds.X;
            // The right and bottom checks run after the left and top ones, so a rectangle larger
            // than the area ends flush with the right or bottom edge; for example, width 1200 in
            // an area spanning 0 to 1000 gives x = -200.
            int y = bounds.Y;

            // 左にはみ出す場合
            if (x < area.Left)
                x = area.Left;

            // 右にはみ出す場合
            if (x + bounds.Width > area.Right)
                x = area.Right - bounds.Width;

            // 上にはみ出す場合
            if (y < area.Top)
                y = area.Top;

            // 下にはみ出す場合
            if (y + bounds.Height > area.Bottom)
                y = area.Bottom - bounds.Height;

            return new Rectangle(x, y, bounds.Width, bounds.Height);
        }
    }
}
