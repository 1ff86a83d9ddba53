using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Draft(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, double, DraftOptions)">Draft</see>
    /// command.
    /// </summary>
    public class DraftOptions : ModificationOptions
    {
        /// <summary>
        /// Provides a value indicating whether to create a draft face.
        /// </summary>
        [LocalizedParameter("Modify3D", "ScriptModify3D")]
        public bool Modify3D { get; set; }

        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.Draft(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Scripting.Selection.ISelection, double, DraftOptions)">Draft</see>
        /// command.
        /// </summary>
        public DraftOptions()
        {
            // These repeat the defaults already set by the ModificationOptions constructor, which
            // runs first.
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
            // A draft face is created by default.
            Modify3D = true;
        }
    }
}
