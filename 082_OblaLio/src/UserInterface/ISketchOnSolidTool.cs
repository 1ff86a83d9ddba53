/*
 * Getter and setter pair for a tool's periodic flag, as methods rather than a property.
 */
namespace OblaLio.UserInterface
{
    public interface ISketchOnSolidTool
    {
        bool GetPeriodic();
        void SetPeriodic(bool value);
    }
}
