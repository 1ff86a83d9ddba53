using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Delete block mesh options.
    /// </summary>
    public class DeleteBlockMeshOptions
    {
        /// <summary>
        /// Get or set the delete mesh option.
        /// </summary>
        [LocalizedParameter("DeleteMeshSettings", "ScriptDeleteMeshSettings")]
        public DeleteMeshSetting DeleteMeshSettings { get; set; }
    }
}
