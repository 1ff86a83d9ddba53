namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// A cushion of a workpiece as the V23 scripting takes it: a box, cylinder or sphere cushion,
    /// which the workpiece command converts to the program's cushion.
    /// </summary>
    public interface IWorkpieceCushion
    {
    }
}
