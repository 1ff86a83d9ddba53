/*
 * Reports whether to extrude, and the thickness as a double.
 */
namespace OblaLio.UserInterface
{
    public interface ISheetMetalController
    {
        bool Extrude { get; }

        double Thickness { get; }
    }
}
