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
    /// player, resume it, show the player, or close the menu. The main form is kept from the start,
    /// since under Mono SourceControl is null by the time an item's click runs.
    /// </summary>
    public class PlaybackMenu : ContextMenuStrip
    {
        private const string MediaPlayer = "wmplayer.exe";
        private static readonly ILog Log = LogManager.GetLogger(typeof(PlaybackMenu));

        private readonly MainForm _mainForm;

        public PlaybackMenu(MainForm mainForm)
        {
            _mainForm = mainForm;
            Items.Add(LangManager.GetText("txtPlayNewFile"), null, (s, e) => PlayNewFile());
            Items.Add(LangManager.GetText("txtResumePlaying"), null, (s, e) => AudioKeys.Play(_mainForm.Handle));
            Items.Add(LangManager.GetText("txtShowWMP"), null, (s, e) => Start(MediaPlayer));
            Items.Add(LangManager.GetText("txtClosePopup"), null, (s, e) => Close());
        }

        private void PlayNewFile()
        {
            if (_mainForm.AudioFileDialog.ShowDialog(_mainForm) == DialogResult.OK)
            {
                Start(_mainForm.AudioFileDialog.FileName);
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
