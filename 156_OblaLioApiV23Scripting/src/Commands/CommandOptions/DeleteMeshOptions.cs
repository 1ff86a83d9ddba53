using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Delete mesh options.
    /// </summary>
    public class DeleteMeshOptions
    {
        /// <summary>
        /// Get or set delete mesh option.
        /// </summary>
        [LocalizedParameter("DeleteMeshSettings", "ScriptDeleteMeshSettings")]
        public DeleteMeshSetting DeleteMeshSettings { get; set; }
    }
}
