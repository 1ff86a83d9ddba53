/*
 * Modes of the sheet metal bend tool: bend, joggle, bead or cross break.
 */
namespace OblaLio.Api.V19
{
    public enum SheetMetalBendToolMode
    {
        Bend,
        Joggle,
        Bead,
        CrossBreak
    }
}
