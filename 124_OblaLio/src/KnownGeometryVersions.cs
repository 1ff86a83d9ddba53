namespace OblaLio
{
    /// <summary>
    /// Versions at which the geometry that objects build changed, by the version number that
    /// <see cref="BuildVersion.MajorReleaseVersions"/> gives them.
    /// </summary>
    public static class KnownGeometryVersions
    {
        public const BuildVersion.MajorReleaseVersions V81 = BuildVersion.MajorReleaseVersions.Release4SP1;
    }
}
