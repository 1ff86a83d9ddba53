using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// Implemented by the XMLConverter to return the lists.
	/// </summary>
	public interface IUnknownDataLog
	{
		/// <summary>
		/// Records that the whole definition type was not recognized (UnknownDefinition).
		/// </summary>
		void LogUnknownDefinition( IDefinition def );
		/// <summary>
		/// Records unrecognized data inside a known definition (UnknownDataInDefinition).
		/// </summary>
		void LogUnknownData( IDefinition def );
		/// <summary>
		/// Flags may accumulate per object, so an object can carry both values.
		/// </summary>
		IDictionary<ObjectId, UnknownDataType> UnknownObjects { get; }
	}
}
