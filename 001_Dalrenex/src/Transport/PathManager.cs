/*
 * Works out the folders the application writes to: a recordings root under the user's documents
 * folder and a shared data folder under the common application-data folder. Both paths are fixed
 * in the constructor, but only the data folder is created there and given an extra access rule.
 * Recording subfolders are created on demand, per day and per selected class. Instance returns
 * whatever the Di container resolves.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using log4net;
using Dalrenex.Backend;
using Dalrenex.Logic;

namespace Dalrenex.Transport
{


    public class PathManager
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(PathManager));

        private const string BrinoriaRecordFolderName = "brinoria records";
        private const string BrinoriaAppDataFolderName = "brinoria";

        private readonly string _recorderPath;
        private readonly string _brinoriaAppDataPath;

        public PathManager()
        {
            // The recordings root is only computed here; GetRecordingPath creates the folders
            // beneath it.
            _recorderPath = GetDefaultRecorderPath();
            _brinoriaAppDataPath = GetOrCreateBrinoriaAppDataPath();
        }

        public static PathManager Instance
        {
            get { return Di.Resolve<PathManager>(); }
        }

        public string GetMainRecordingPath()
        {
            return _recorderPath;
        }

        public string GetRecordingPath()
        {
            // The folder name follows the current culture's short date format.
            var dateDir = DateTime.Today.ToShortDateString();
            var path = _recorderPath;
            var className = "default";
            var classLogic = Di.Resolve<IClassLogic>();
            // Without a selected group, recordings go to a folder named default.
            if (classLogic.SelectedGroup != null)
            {
                className = classLogic.SelectedGroup.Name;
                className = CleanFileName(className);
            }

            path = Path.Combine(path, dateDir);
            path = Path.Combine(path, className);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public string GetAppDataPath()
        {
            return _brinoriaAppDataPath;
        }

        public static string CleanFileName(string fileName)
        {
            // Strips every character the platform forbids in file names, so "Math: A/B" becomes
            // "Math AB" on Windows. A name made only of such characters becomes empty, and
            // Path.Combine then returns the date folder.
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        private string GetDefaultRecorderPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = Path.Combine(path, BrinoriaRecordFolderName);
            return path;
        }

        private string GetOrCreateBrinoriaAppDataPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            path = Path.Combine(path, BrinoriaAppDataFolderName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // A failure to change access rights is logged and ignored, so the path is returned
            // either way.
            try
            {
                SetDirAccess(path);
            }
            catch (Exception e)
            {
                _log.Error("Cannot set the access rights of the directory " + path, e);
            }

            return path;
        }

        private void SetDirAccess(string path)
        {
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            DirectorySecurity ds = Directory.GetAccessControl(path);
            // Grants the Everyone group full control, inherited by subfolders and files.
            // InheritOnly means the rule applies to those children, not to the folder itself.
            FileSystemAccessRule fsa = new FileSystemAccessRule(everyone,
                FileSystemRights.FullControl, InheritanceFlags.ContainerInherit |
                    InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);
            ds.AddAccessRule(fsa);
            Directory.SetAccessControl(path, ds);
        }
    }

}
