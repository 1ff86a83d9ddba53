namespace OblaLio.Geometry
{
    /// <summary>
    /// Maps the release a document was created in to the modeler behaviour of that release, so
    /// geometry found for an older document is found the way that release found it.
    /// </summary>
    public static class ModelerBehaviorHelper
    {
        public static ModelerBehavior GetModelerBehavior(BuildVersion.MajorReleaseVersions createdInVersion)
        {
            if (createdInVersion < BuildVersion.MajorReleaseVersions.Release2)
                return ModelerBehavior.Release1;
            if (createdInVersion < BuildVersion.MajorReleaseVersions.Release3)
                return ModelerBehavior.Release2;
            if (createdInVersion < BuildVersion.MajorReleaseVersions.Release4)
                return ModelerBehavior.Release3;
            if (createdInVersion < BuildVersion.MajorReleaseVersions.Release5)
                return ModelerBehavior.Release4;
            return ModelerBehavior.Current;
        }
    }
}
