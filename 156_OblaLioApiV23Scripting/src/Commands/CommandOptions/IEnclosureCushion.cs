namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// A cushion of an enclosure as the V23 scripting takes it: a box, cylinder or sphere cushion,
    /// which the enclosure command converts to the program's cushion.
    /// </summary>
    public interface IEnclosureCushion
    {
    }
}
