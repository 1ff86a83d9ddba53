/*
 * Four modes for the sheet metal bend tool: bend, joggle, bead, cross break.
 */
namespace OblaLio.UserInterface
{
    public enum SheetMetalBendToolMode
    {
        Bend,
        Joggle,
        Bead,
        CrossBreak,
    }
}
