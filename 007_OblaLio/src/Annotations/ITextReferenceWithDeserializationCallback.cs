using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
	/// <summary>
	/// An ITextReference that receives a callback on Deserialization
	/// </summary>
	public interface ITextReferenceWithDeserializationCallback : ITextReference, IDebugPrint, IDebugToString
	{
		/// <summary>
		/// Called when [deserialization].
		/// </summary>
		/// <param name="def">The definition.</param>
		/// <param name="version">The version.</param>
		/// <param name="parentStack">The parent stack.</param>
		void OnDeserialization(IDefinition def, BuildVersion.MajorReleaseVersions? version, IList<Pair<IText, IReferenceTextRun>> parentStack);
	}
}
