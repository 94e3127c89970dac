using System;

namespace SQLite
{
	/// <summary>
	/// Flags for how SQLite constructs should be created.
	/// </summary>
	[Flags]
	public enum CreateFlags
	{
		/// <summary>
		/// No implicit options are set.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates whether the primary key should be inferred from the column name,
		/// typically Id or TypeNameId
		/// </summary>
		ImplicitPK = 1,

		/// <summary>
		/// Indicates whether an index should be automatically created on foreign keys
		/// </summary>
		ImplicitIndex = 2,

		/// <summary>
		/// Indicates that all implicit options should be used
		/// </summary>
		AllImplicit = 3,

		/// <summary>
		/// Indicates whether the primary key should be marked auto incrementing
		/// </summary>
		AutoIncPK = 4
	}
}
