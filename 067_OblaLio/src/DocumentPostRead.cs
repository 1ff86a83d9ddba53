using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
	/// Delegate for Document PostRead
	/// </summary>
	/// <param name="highestSavedFromReleaseVersionTableOriginal">highest savedFromReleaseVersion table (original in DocPackage)</param>
	/// <param name="doc">The document</param>
	/// <param name="obsoleteFields">The obsolete fields - if not null only supports file version for the CompatibilityInformation</param>
	/// <param name="docPackage">The doc package</param>
	/// <param name="isLightweight">Is lightweight document?</param>
	/// <param name="lastSavedVersion">Version of the product the file was last saved in, not MajorRelease.Invalid if savedFromReleaseVersion is not stored</param>
    public delegate void DocumentPostread(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion);
}
