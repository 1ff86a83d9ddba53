namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// A cushion of a workpiece as the V16 scripting takes it (as V23's): a box, cylinder or sphere
    /// cushion, which the workpiece command converts to the program's cushion.
    /// </summary>
    public interface IWorkpieceCushion
    {
    }
}
