/*
 * Sends play and pause media commands as WM_APPCOMMAND messages to a given window. If the call
 * fails it logs a warning and does not throw.
 */
using System;
using System.Runtime.InteropServices;
using log4net;

namespace BelvoNor.Utils
{
    /// <summary>
    /// Media keys for the system's player, sent as WM_APPCOMMAND through the window's handle.
    /// </summary>
    public static class AudioKeys
    {
        private const int WmAppCommand = 0x319;
        private const int AppCommandMediaPlay = 46;
        private const int AppCommandMediaPause = 47;
        private static readonly ILog Log = LogManager.GetLogger(typeof(AudioKeys));

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessageW(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void Pause(IntPtr windowHandle)
        {
            Send(windowHandle, AppCommandMediaPause);
        }

        public static void Play(IntPtr windowHandle)
        {
            Send(windowHandle, AppCommandMediaPlay);
        }

        private static void Send(IntPtr windowHandle, int command)
        {
            try
            {
                // WM_APPCOMMAND carries the command in the high word of lParam, so pause (47)
                // becomes 0x2F0000. wParam names the window the command comes from.
                SendMessageW(windowHandle, WmAppCommand, windowHandle, (IntPtr)(command << 16));
            }
            catch (Exception e)
            {
                // A failed P/Invoke is logged and the key is dropped, so the caller never sees an
                // exception.
                Log.Warn("Cannot send the media key " + command, e);
            }
        }
    }
}
