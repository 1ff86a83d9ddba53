/*
 * Holds the split method for splitting a block by edges; it starts at the enum's zero value.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class SplitBlockByEdgesOptions
    {
        [LocalizedParameter("Method", "ScriptMethod")]
        public SplitFreeBlockMethodType Method { get; set; }

    }
}
