/*
 * Maps internal top-view directions to public world orientations and back, pairing Z-positive up
 * with UpIsZ and Y-negative up with UpIsY.
 */
namespace OblaLio.Api.V13
{
    static class WorldOrientationHelper
    {
        public static WorldOrientation ToExternal(this TopViewDirection dir)
        {
            switch (dir)
            {
                case TopViewDirection.UpIsZPositive: return WorldOrientation.UpIsZ;
                case TopViewDirection.UpIsYNegative: return WorldOrientation.UpIsY;
            }
            // Any other direction throws.
            throw Error.UnexpectedCase("Unexpected top view direction.");
        }

        public static TopViewDirection ToInternal(this WorldOrientation orient)
        {
            switch (orient)
            {
                case WorldOrientation.UpIsZ: return TopViewDirection.UpIsZPositive;
                case WorldOrientation.UpIsY: return TopViewDirection.UpIsYNegative;
            }
            // An unlisted orientation falls back to Z-positive up instead of throwing.
            return TopViewDirection.UpIsZPositive;
        }
    }
}
