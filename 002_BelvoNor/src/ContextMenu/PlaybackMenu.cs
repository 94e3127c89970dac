using System;
using System.Diagnostics;
using System.Windows.Forms;
using BelvoNor.Lang;
using BelvoNor.Utils;
using log4net;

namespace BelvoNor.ContextMenu
{
    /// <summary>
    /// The menu of PC audio: play a file chosen in the main window's dialog in the system's
    /// player, resume it, show the player, or close the menu.
    /// </summary>
    public class PlaybackMenu : ContextMenuStrip
    {
        private const string MediaPlayer = "wmplayer.exe";
        private static readonly ILog Log = LogManager.GetLogger(typeof(PlaybackMenu));

        public PlaybackMenu()
        {
            Items.Add(LangManager.GetText("txtPlayNewFile"), null, (s, e) => PlayNewFile());
            Items.Add(LangManager.GetText("txtResumePlaying"), null, (s, e) => AudioKeys.Play(SourceControl.FindForm().Handle));
            Items.Add(LangManager.GetText("txtShowWMP"), null, (s, e) => Start(MediaPlayer));
            Items.Add(LangManager.GetText("txtClosePopup"), null, (s, e) => Close());
        }

        private void PlayNewFile()
        {
            var mainForm = (MainForm)SourceControl.FindForm();
            if (mainForm.AudioFileDialog.ShowDialog(mainForm) == DialogResult.OK)
            {
                Start(mainForm.AudioFileDialog.FileName);
            }
        }

        private static void Start(string fileName)
        {
            try
            {
                Process.Start(fileName);
            }
            catch (Exception e)
            {
                Log.Warn("Cannot start " + fileName, e);
            }
        }
    }
}
