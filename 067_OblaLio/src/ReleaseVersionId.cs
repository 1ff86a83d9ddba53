/*
 * A release version number paired with a service pack, where a negative service pack marks a
 * wildcard. Current reads the running build's version and seeds it from the entry assembly while
 * it is still all zero. Serialize and TryParse convert to and from "version.sp" text.
 * CheckCompatibility throws FutureFileException for a file from the same release with a later or
 * wildcard service pack.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace OblaLio
{
  internal struct ReleaseVersionId
  {
    private readonly int version;

    private readonly short sp;

    public ReleaseVersionId ( BuildVersion.MajorReleaseVersions version, short sp ) : this ((int)version, sp)
    {
    }

    private static BuildVersion GetCurrentBuildVersion ( )
    {
      var buildVersion = BuildVersion.Instance;
      if ( buildVersion.Major == 0 && buildVersion.Minor == 0 && buildVersion.MajorRevision == 0 && buildVersion.MinorRevision == 0 )
      {
        // GetEntryAssembly can be null when the process was started from unmanaged code; a fixed
        // fallback version is used then.
        var version = Assembly.GetEntryAssembly ( )?.GetName ( )?.Version ?? new Version ( 2022, 2, 20480 );

        buildVersion.Initialize ( version );
      }

      return buildVersion;
    }

    public static ReleaseVersionId Current
    {
      get
      {
        var buildVersion = GetCurrentBuildVersion ( );
        return new ReleaseVersionId ( buildVersion.MajorReleaseVersionNumber, buildVersion.ServicePack );
      }
    }

    public static ReleaseVersionId CurrentWildcard => new ReleaseVersionId ( BuildVersion.MajorReleaseVersions.Release231Dev, -1 );

    private ReleaseVersionId( int version, short sp )
    {
      this.version = version;
      this.sp = sp;
    }

    public bool IsEmpty =>version == 0 && sp == 0;

    public bool IsWildcard => sp < 0;

    public int ReleaseVersion => version;

    public short ServicePack => sp;

    public string Serialize ( )
    {
      // A wildcard writes only the version, so it reads back with service pack -1: version 5 with
      // sp 2 gives "5.2", and with sp -1 gives "5".
      return sp >= 0
        ? string.Format ( CultureInfo.InvariantCulture, "{0}.{1}", version, sp )
        : XmlConvert.ToString ( version );
    }

    public static bool TryParse ( string str, out ReleaseVersionId id )
    {
      if ( !string.IsNullOrEmpty ( str ) )
      {
        var parts = str.Trim ( ).Split ( '.' );
        var partCount = parts.Length;
        // NumberStyles.None rejects signs, spaces and group separators in each part, so "-1" or
        // "1,000" fails; any parts after the second are not read.
        if ( partCount > 0 
          && int.TryParse ( parts [ 0 ], NumberStyles.None, CultureInfo.InvariantCulture, out var version ) )
        {
          var sp = ( short ) -1;
          if ( partCount == 1
            || short.TryParse ( parts [ 1 ], NumberStyles.None, CultureInfo.InvariantCulture, out sp ) )
          {
            id = new ReleaseVersionId ( version, sp );
            return true;
          }
        }
      }

      return TryGetHelper.Failed ( out id );
    }

    public static ReleaseVersionId Deserialize ( string str )
    {
      TryParse ( str, out var id );
      return id;
    }

    internal void CheckCompatibility ( )
    {
      var current = Current;

      // Files from any other release pass without further checks.
      if ( version != current.ReleaseVersion )
        return;

      // With the running build at service pack 3, a same-release file at sp 4, or one holding only
      // a version, throws; sp 3 or lower passes.
      if ( sp == -1 || sp > current.ServicePack)
        throw new FutureFileException ( );
    }
  }
}
