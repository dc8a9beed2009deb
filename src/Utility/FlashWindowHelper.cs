/*
 * Flashes a window's caption and taskbar button through the Win32 FlashWindowEx call.
 */
using System.Runtime.InteropServices;

namespace ClassiNy2.Utility
{
    public static class FlashWindowHelper
    {
        private const uint FLASHW_STOP = 0;
        private const uint FLASHW_CAPTION = 1;
        private const uint FLASHW_TRAY = 2;
        /// <summary>
        /// CAPTION | TRAY, that is 1 | 2.
        /// </summary>
        private const uint FLASHW_ALL = 3;
        /// <summary>
        /// Makes the window keep flashing until it comes to the foreground.
        /// </summary>
        private const uint FLASHW_TIMERNOFG = 12;

        /// <summary>
        /// Sequential layout keeps the fields in the order the native structure expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct FLASHWINFO
        {
            public uint cbSize;
            public nint hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        [DllImport("user32.dll", EntryPoint = "FlashWindowEx")]
        private static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        public static void Flash(nint handle, uint count = 5)
        {
            FLASHWINFO fw = new FLASHWINFO();
            // FlashWindowEx requires cbSize to hold the structure's size.
            fw.cbSize = (uint)Marshal.SizeOf(fw);
            fw.hwnd = handle;

            fw.dwFlags = FLASHW_ALL | FLASHW_TIMERNOFG;
            fw.uCount = count;      // 点滅回数
            fw.dwTimeout = 0;       // 0 = 標準

            FlashWindowEx(ref fw);
        }
    }
}
