namespace OblaLio
{
    /// <summary>
    /// Versions at which the content that derived geometry reads changed, by the version number
    /// that <see cref="BuildVersion.MajorReleaseVersions"/> gives them.
    /// </summary>
    public static class ContentVersion
    {
        public const BuildVersion.MajorReleaseVersions v102 = BuildVersion.MajorReleaseVersions.Release5;

        public const BuildVersion.MajorReleaseVersions v162 = BuildVersion.MajorReleaseVersions.Release7Dev3;
    }
}
