/*
 * Keeps the application's settings in one shared instance that InitSettings must create before
 * Instance is read, since Instance throws until then. InitSettings loads the file through
 * CryptoSerializer, by default new_settings.xml in the PathManager app-data folder. Any load
 * failure is logged and replaced by defaults that remember the requested path. SaveSettings writes
 * the instance back to its FilePath with the same serializer and reports failure as false instead
 * of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalrenex.Transport;
using log4net;
using System.Windows;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dalrenex.Models
{

    public class MainSettings
    {
        /// <summary>
        /// Used by LoadDefaultValues: the phone value goes into every PhoneVolumeOffset entry, and
        /// the other two into MasterVolume and TimerSetup.
        /// </summary>
        public const int DefaultPhoneVolume = 5;
        public const int DefaultMasterVolume = 7;
        public const int DefaultTimerSetup = 60;

        private static readonly ILog Log = LogManager.GetLogger(typeof (MainSettings));

        /// <summary>
        /// Null until InitSettings runs; each later InitSettings call replaces it with a new object
        /// rather than updating it.
        /// </summary>
        private static MainSettings _instance;

        #region properties

        // if you are change file path. Don't forget to InitSetting again with new path

        public string FilePath { get; set; }

        public List<int> PhoneVolumeOffset { get; set; }

        public List<int> InputVolume { get; set; }

        public int MasterVolume { get; set; }

        public int TimerSetup { get; set; }

        public string SerialNumber { get; set; }

        public ClassLayout SavedClassLayout { get; set; }

        public bool WirelessTeacher { get; set; }

        #endregion properties

        #region Singleton implementation

        public static MainSettings Instance
        {
            get
            {
                if (_instance == null)
                    throw new Exception("Settings not initialized");
                return _instance;
            }
        }

        public static void InitSettings()
        {
            InitSettings(GetDefaultSettingsPath());
        }

        public static void InitSettings(string path)
        {
            _instance = LoadSettings(path);
        }

        public static string GetDefaultSettingsPath()
        {
            var appData = PathManager.Instance.GetAppDataPath();

            return Path.Combine(appData, "new_settings.xml");
        }

        /// <summary>
        /// Starts with empty lists and a fresh ClassLayout; LoadDefaultValues fills the lists.
        /// </summary>
        private MainSettings()
        {
            PhoneVolumeOffset = new List<int>();
            InputVolume = new List<int>();
            SavedClassLayout = new ClassLayout();
        }

        #endregion singleton

        /// <summary>
        /// The loop runs from 0 to Device.MaxDevices inclusive, so each list ends with MaxDevices +
        /// 1 entries indexed by device number. Audio devices get the audio input default and all
        /// others get the student/teacher default.
        /// </summary>
        public void LoadDefaultValues()
        {
            PhoneVolumeOffset.Clear();
            InputVolume.Clear();
            for (int i = 0; i <= Device.MaxDevices; i++)
            {
                PhoneVolumeOffset.Add(DefaultPhoneVolume);
                if (Device.IsAudioDevice(i))
                    InputVolume.Add(Device.DefaultInputVolumeForAudio);
                else
                    InputVolume.Add(Device.DefaultInputVolumeForStudentsAndTeachers);
            }
            MasterVolume = DefaultMasterVolume;
            SerialNumber = "";
            TimerSetup = DefaultTimerSetup;
            SavedClassLayout = new ClassLayout();
        }

        public bool SaveSettings()
        {
            return SaveSettings(true);
        }

        public bool SaveSettings(bool force)
        {
            // Failures rethrown by the static overload are logged a second time here and turned
            // into false.
            try
            {
                SaveSettings(this, FilePath);
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e.ToString());
                return false;
            }
        }

        private static void SaveSettings(MainSettings settings, string path)
        {
            try
            {
                CryptoSerializer<MainSettings>.SerializeToXml(settings, path);
            }
            catch (Exception e)
            {
                Log.Error("Cannot save layout", e);
                throw;
            }
        }

        private static MainSettings LoadSettings(string path)
        {
            try
            {
                // On success FilePath is whatever the stored data contains; it is set to path only
                // on the fallback below.
                return CryptoSerializer<MainSettings>.DeserializeFromXml(path);

            }
            catch (Exception e)
            {
                Log.Error("Cannot load settings", e);
            }
            var settings = new MainSettings();
            settings.LoadDefaultValues();
            settings.FilePath = path;
            return settings;
        }

        public static string GetApplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }
    }

}
