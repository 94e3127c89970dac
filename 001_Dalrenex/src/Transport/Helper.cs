using log4net;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Dalrenex.Transport
{
    public class Helper
    {
        /// <summary>
        /// Sizes in bytes: 300 MiB is 314,572,800 for logs, with 100 MiB for records and a 400 MiB
        /// border.
        /// </summary>
        private const long RequiredFreeSpaceForLog = 300 * 1024 * 1024;
        private const long RequiredFreeSpaceForRecords = 100 * 1024 * 1024;
        private const long RequiredFreeSpaceSafeBorder = 400 * 1024 * 1024;

        #region Password encoder

        /// <summary>
        /// Get MD5 hash of given input.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <returns>MD5 hash string.</returns>
        public static string GetMd5Hash(string input)
        {
            // Encoding.Default differs by platform and runtime, so a stored hash matches only when
            // made with the same encoding. The result is 32 lowercase hex digits.
            MD5 md5Hash = MD5.Create();
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Compare input string with MD5 hash.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="hash">MD5 hash string.</param>
        /// <returns>Result of comparison.</returns>
        public static bool VerifyMd5Hash(string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetMd5Hash(input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // Ignoring case lets an uppercase stored hash match the lowercase output.
            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Get free space at disk for given driver letter.
        /// </summary>
        /// <param name="letter">Letter of driver ("C", "D", etc.).</param>
        /// <returns>Free space.</returns>
        public static long GetFreeSpace(string letter)
        {
            // DriveInfo accepts a letter such as "C" or a root such as "C:"; other input throws
            // ArgumentException.
            DriveInfo driveInfo = new DriveInfo(letter);
            return driveInfo.AvailableFreeSpace;
        }

        /// <summary>
        /// Check free space at disk with given letter.
        /// </summary>
        /// <param name="letter">Driver's letter.</param>
        /// <param name="required">Required space.</param>
        /// <returns>Result of compare.</returns>
        public static bool CheckFreeSpace(string letter, long required)
        {
            // Free space exactly equal to the requirement counts as enough.
            if (GetFreeSpace(letter) < required)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check free space at the recording and logging disks.
        /// (required space = recording space + logging space + safe border,
        /// checked per drive if drives are different)
        /// </summary>
        public static bool CheckFreeSpace(long recordingSpace, long loggingSpace, long safeBorder)
        {
            string recordingDriveLetter = GetDriveLetterFromPath(PathManager.Instance.GetMainRecordingPath());
            string loggingDriveLetter = GetDriveLetterFromPath(PathManager.Instance.GetAppDataPath());

            // if some letter wasn't parsed
            if (string.IsNullOrEmpty(recordingDriveLetter) || string.IsNullOrEmpty(loggingDriveLetter))
            {
                return true;
            }

            // if drives are the same
            if (recordingDriveLetter == loggingDriveLetter)
            {
                return CheckFreeSpace(recordingDriveLetter, recordingSpace + loggingSpace + safeBorder);
            }
            else
            {
                return CheckFreeSpace(recordingDriveLetter, recordingSpace + safeBorder)
                    && CheckFreeSpace(loggingDriveLetter, loggingSpace + safeBorder);
            }
        }

        public static bool CheckFreeSpace()
        {
            return CheckFreeSpace(RequiredFreeSpaceForRecords, RequiredFreeSpaceForLog, RequiredFreeSpaceSafeBorder);
        }

        public static bool CheckSafeFreeSpace()
        {
            // Only the 400 MiB border is required on each drive.
            return CheckFreeSpace(0, 0, RequiredFreeSpaceSafeBorder);
        }

        private static string GetDriveLetterFromPath(string path)
        {
            // A rooted path on drive D yields root "D:" plus a separator and returns "D"; a
            // relative path has an empty root and returns null.
            string root = Path.GetPathRoot(path);
            int separatorIndex = root.IndexOf(Path.VolumeSeparatorChar);
            if (separatorIndex == -1)
            {
                return null;
            }

            root = root.Substring(0, separatorIndex);
            return root;
        }

        private static ILog _log = LogManager.GetLogger("Helper");
    }
}
