/*
 * Converts between the internal TopViewDirection and the public WorldOrientation, pairing
 * TopViewZ, TopViewY and TopViewX with UpIsZ, UpIsY and UpIsX in both directions.
 */
namespace OblaLio.Api.V19
{
  using OblaLio.UserInterface;

  internal static class WorldOrientationHelper
  {
    public static WorldOrientation ToExternal( this TopViewDirection dir )
    {
      switch ( dir )
      {
        case TopViewDirection.TopViewZ:
          return WorldOrientation.UpIsZ;

        case TopViewDirection.TopViewY:
          return WorldOrientation.UpIsY;

        case TopViewDirection.TopViewX:
          return WorldOrientation.UpIsX;

        // Unmatched values fall back to the Z-up orientation here and in ToInternal.
        default:
          return WorldOrientation.UpIsZ;
      }
    }

    public static TopViewDirection ToInternal( this WorldOrientation orient )
    {
      switch ( orient )
      {
        case WorldOrientation.UpIsZ:
          return TopViewDirection.TopViewZ;

        case WorldOrientation.UpIsY:
          return TopViewDirection.TopViewY;

        case WorldOrientation.UpIsX:
          return TopViewDirection.TopViewX;

        default:
          return TopViewDirection.TopViewZ;
      }
    }
  }
}
