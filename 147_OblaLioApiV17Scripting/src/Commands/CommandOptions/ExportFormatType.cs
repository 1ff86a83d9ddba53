/*
 * Export format choice; ASCII and Ascii are two names for the same value 1.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum ExportFormatType
    {
        Binary,
        ASCII,
        Ascii = ASCII
    }
}
