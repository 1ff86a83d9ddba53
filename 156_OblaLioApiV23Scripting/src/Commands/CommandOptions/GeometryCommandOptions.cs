using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.DesignMirror(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Geometry.Plane, GeometryCommandOptions)">DesignMirror</see>
    /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.DesignUnmirror(OblaLio.Api.V23.Scripting.Selection.ISelection, GeometryCommandOptions)">DesignUnmirror</see> commands.
    /// </summary>
    public class GeometryCommandOptions : CommandOptionsBase
    {
        /// <summary>
        /// Provides a value indicating whether to keep the mirror part or convert it to a normal part.
        /// </summary>
        [LocalizedParameter( "KeepMirror", "ScriptKeepMirror" )]
        public bool KeepMirror { get; set; }

        /// <summary>
        /// Provides a value indicating whether to keep the layout surfaces or remove them.
        /// </summary>
        [LocalizedParameter("KeepLayoutSurfaces", "KeepLayoutSurfaces")]
        public bool KeepLayoutSurfaces { get; set; }

        /// <summary>
        /// Provides a value indicating whether to maintain composite faces connectivity
        /// </summary>
        [LocalizedParameter("KeepCompositeFaceRelationships", "KeepCompositeFaceRelationships")]
        public bool KeepCompositeFaceRelationships { get; set; }

        /// <summary>
        /// Provides a value indicating whether to select newly-created geometry following the command.
        /// </summary>
        [LocalizedParameter("Select", "ScriptSelect")]
        public bool Select { get; set; }


        /// <summary>
        /// Provides default settings for the <see cref="OblaLio.Api.V23.Scripting.Commands.Current.DesignMirror(OblaLio.Api.V23.Scripting.Selection.ISelection, OblaLio.Api.V23.Geometry.Plane, GeometryCommandOptions)">DesignMirror</see>
        /// and <see cref="OblaLio.Api.V23.Scripting.Commands.Current.DesignUnmirror(OblaLio.Api.V23.Scripting.Selection.ISelection, GeometryCommandOptions)">DesignUnmirror</see> commands.
        /// </summary>
        public GeometryCommandOptions()
        {
            // Defaults keep the mirror part and composite face relationships, remove layout
            // surfaces, and leave the new geometry unselected.
            KeepMirror = true;
            KeepLayoutSurfaces = false;
            KeepCompositeFaceRelationships = true;
            Select = false;
        }

        /// <summary>
        /// Sets all four flags to one value, so false turns every option off.
        /// </summary>
        internal GeometryCommandOptions(bool value)
        {
            KeepMirror = value;
            KeepLayoutSurfaces = value;
            KeepCompositeFaceRelationships = value;
            Select = value;
        }

        /// <summary>
        /// The command constructor takes Select before KeepCompositeFaceRelationships, unlike the
        /// property order, so arguments have to be passed by position in exactly this order.
        /// </summary>
        internal OblaLio.Commands.GeometryCommandOptions GetGeoOptions()
        {
            return new OblaLio.Commands.GeometryCommandOptions(KeepMirror, KeepLayoutSurfaces, Select, KeepCompositeFaceRelationships);
        }
    }
}
