
/*
 * Three balloon kinds. ItemNumber, value 0, is the default.
 */
namespace OblaLio.UserInterface
{
    public enum BalloonType
    {
        ItemNumber,
        PartNumber,
        ItemNumberAndQuantity,
    }
}
