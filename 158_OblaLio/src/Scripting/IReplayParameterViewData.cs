/*
 * Declares what a view shows of a replay parameter: an output flag, a settable id and hint, a
 * read-only name and display name, and the parameter's value.
 */
using OblaLio.Scripting;

namespace OblaLio.Scripting
{
    public interface IReplayParameterViewData
    {
        bool IsOutput { get; }

        string Id { get; set; }

        string Name { get; }

        string DisplayName { get; }

        string Hint { get; set; }

        IReplayParameterValue Value { get; }
    }
}
