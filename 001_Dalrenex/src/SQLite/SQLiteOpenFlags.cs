using System;
using System.Linq;
using System.Linq.Expressions;

namespace SQLite
{
    /// <summary>
	/// Flags defining whether the database connection should open for read-only or read-write.
	/// </summary>
	[Flags]
	public enum SQLiteOpenFlags
	{
		/// <summary>
		/// The database is opened in read-only mode. If the database does not already exist, an error is returned.
		/// </summary>
		ReadOnly = 1,
		/// <summary>
		/// The database is opened for reading and writing if possible, or reading only if the file is write protected by the operating system.
		/// In either case the database must already exist, otherwise an error is returned.
		/// </summary>
		ReadWrite = 2,
		/// <summary>
		/// The database is created if it does not already exist.
		/// </summary>
		Create = 4,
        /// <summary>
		/// Open the database for "Multi-Threaded" mode, this means that the database is not synchronized.
		/// </summary>
		NoMutex = 0x00008000,
		/// <summary>
		/// Open the database for "Serialized" mode, this means that the database is synchronized.
		/// </summary>
		FullMutex = 0x00010000,
		/// <summary>
		/// The database is allowed to be shared between multiple connections.
		/// </summary>
		SharedCache = 0x00020000,
		/// <summary>
		/// The database is opened without support for multiple connections.
		/// </summary>
		PrivateCache = 0x00040000,
		/// <summary>
		/// Indicates that the database is stored in protected storage.
		/// </summary>
		ProtectionComplete = 0x00100000,
		/// <summary>
		/// Database file can be accessed protected files are unavailable.
		/// </summary>
		ProtectionCompleteUnlessOpen = 0x00200000,
		/// <summary>
		/// Database file can be accessed after the first unlock from reboot.
		/// </summary>
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
		/// <summary>
		/// The database has no special protection.
		/// </summary>
		ProtectionNone = 0x00400000
	}
}
