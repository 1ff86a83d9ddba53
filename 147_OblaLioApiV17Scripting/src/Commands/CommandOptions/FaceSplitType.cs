/*
 * Two face split methods: UV is 0 and the default, Perpendicular is 1.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum FaceSplitType
    {
        UV,
        Perpendicular
    }
}
