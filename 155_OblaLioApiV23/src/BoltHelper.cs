/*
 * Converts a public BoltProperties value into an internal BoltPropertyPack: the head shape goes
 * through ToInternal, and the dimensions, grade and size are copied unchanged.
 */
namespace OblaLio.Api.V23
{
    internal static class BoltHelper
    {
        public static BoltPropertyPack ConvertToInternalProperties(BoltProperties boltProperties)
        {
            BoltPropertyPack propertyPack = new BoltPropertyPack(
                boltProperties.HeadShape.ToInternal(),
                boltProperties.Diameter,
                boltProperties.HeadDiameter,
                boltProperties.HeadHeight,
                boltProperties.Grade,
                boltProperties.Size);

            return propertyPack;
        }
    }
}
