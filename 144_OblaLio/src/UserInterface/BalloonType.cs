using OblaLio.Api.V222;
using OblaLio.Api.V222.Annotations;
using OblaLio.Api.V222.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What a balloon displays; ItemNumberAndQuantity shows both.
    /// </summary>
    public enum BalloonType
    {
        ItemNumber,
        PartNumber,
        ItemNumberAndQuantity,
    }
}
