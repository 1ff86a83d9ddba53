/*
 * Declares a replay parameter that joins view data and script finalization with a settable command
 * and a flag for whether it comes from a parameter block.
 */
namespace OblaLio.Scripting
{
    public interface IReplayParameter : IReplayParameterViewData, IReplayScript
    {
        bool FromParameterBlock { get; set; }

        IReplayCommandBase Command { get; set; }
    }
}
