using System.Configuration;

namespace OblaLio
{
    /// <summary>
    /// The program's debug options, kept in the user-scoped section of the program's settings file like
    /// <see cref="UserSettings"/>; the debug options page binds to <see cref="Default"/>.
    /// </summary>
    public sealed class Options : ApplicationSettingsBase
    {
        private static readonly Options defaultInstance = (Options)Synchronized(new Options());

        public static Options Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Loads documents in recovery mode: their parts load in the foreground, one after the other.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableRecoveryModeWhenLoadingDocument
        {
            get { return (bool)this["EnableRecoveryModeWhenLoadingDocument"]; }
            set { this["EnableRecoveryModeWhenLoadingDocument"] = value; }
        }

        /// <summary>
        /// How JT Open files are imported, a JTOpenImportMethod value (numbered from 1; 1 is Native).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int DebugJTOpenImportMethod
        {
            get { return (int)this["DebugJTOpenImportMethod"]; }
            set { this["DebugJTOpenImportMethod"] = value; }
        }

        /// <summary>
        /// Replays journals for show: with the animations and without the journal's sleep between steps.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool JournalCosmeticReplay
        {
            get { return (bool)this["JournalCosmeticReplay"]; }
            set { this["JournalCosmeticReplay"] = value; }
        }

        /// <summary>
        /// The pause between journal steps while a journal is replayed, in milliseconds; 0 replays without delay.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int JournalSleepValue
        {
            get { return (int)this["JournalSleepValue"]; }
            set { this["JournalSleepValue"] = value; }
        }

        /// <summary>
        /// Checks the journal's validation lines against the model while a journal is replayed.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ValidateDuringReplay
        {
            get { return (bool)this["ValidateDuringReplay"]; }
            set { this["ValidateDuringReplay"] = value; }
        }

        /// <summary>
        /// Journals the structure tree's context menu for validation when it is built.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ValidateContextMenus
        {
            get { return (bool)this["ValidateContextMenus"]; }
            set { this["ValidateContextMenus"] = value; }
        }

        /// <summary>
        /// Validates the mini toolbars that the graphics window shows.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ValidateMiniToolbars
        {
            get { return (bool)this["ValidateMiniToolbars"]; }
            set { this["ValidateMiniToolbars"] = value; }
        }

        /// <summary>
        /// Shows the journal cursor's information while a journal is replayed.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool JournalShowCursorInfo
        {
            get { return (bool)this["JournalShowCursorInfo"]; }
            set { this["JournalShowCursorInfo"] = value; }
        }

        /// <summary>
        /// Adds the image id to the names of the images a journal saves.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AddImageIdSuffixToJournalFilenames
        {
            get { return (bool)this["AddImageIdSuffixToJournalFilenames"]; }
            set { this["AddImageIdSuffixToJournalFilenames"] = value; }
        }

        /// <summary>
        /// Checks that a body's mesh box lies within its bounding box.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckMeshBox
        {
            get { return (bool)this["CheckMeshBox"]; }
            set { this["CheckMeshBox"] = value; }
        }

        /// <summary>
        /// How far a body's bounding box is grown before the mesh box is checked against it.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public double CheckMeshBoxTolerance
        {
            get { return (double)this["CheckMeshBoxTolerance"]; }
            set { this["CheckMeshBoxTolerance"] = value; }
        }

        /// <summary>
        /// Draws the bounding boxes of the bodies.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowBoundingBox
        {
            get { return (bool)this["DebugShowBoundingBox"]; }
            set { this["DebugShowBoundingBox"] = value; }
        }

        /// <summary>
        /// Draws the normals of the faces.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowFaceNormals
        {
            get { return (bool)this["DebugShowFaceNormals"]; }
            set { this["DebugShowFaceNormals"] = value; }
        }

        /// <summary>
        /// Draws the pairs of offset faces.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowOffsetFacePairs
        {
            get { return (bool)this["DebugShowOffsetFacePairs"]; }
            set { this["DebugShowOffsetFacePairs"] = value; }
        }

        /// <summary>
        /// Draws the facets as a wireframe.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowFacetsWireframe
        {
            get { return (bool)this["DebugShowFacetsWireframe"]; }
            set { this["DebugShowFacetsWireframe"] = value; }
        }

        /// <summary>
        /// Draws the control points of the surfaces.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowControlPoints
        {
            get { return (bool)this["DebugShowControlPoints"]; }
            set { this["DebugShowControlPoints"] = value; }
        }

        /// <summary>
        /// Draws the seams of the faces.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowFaceSeam
        {
            get { return (bool)this["DebugShowFaceSeam"]; }
            set { this["DebugShowFaceSeam"] = value; }
        }

        /// <summary>
        /// Draws the surface normal under the cursor.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowSurfaceNormal
        {
            get { return (bool)this["DebugShowSurfaceNormal"]; }
            set { this["DebugShowSurfaceNormal"] = value; }
        }

        /// <summary>
        /// Shows the facet under the cursor.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowFacetInfo
        {
            get { return (bool)this["DebugShowFacetInfo"]; }
            set { this["DebugShowFacetInfo"] = value; }
        }

        /// <summary>
        /// Dims what is not selected.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugDimUnselected
        {
            get { return (bool)this["DebugDimUnselected"]; }
            set { this["DebugDimUnselected"] = value; }
        }

        /// <summary>
        /// Shows the fillets as they are dragged.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowDraggedFillets
        {
            get { return (bool)this["DebugShowDraggedFillets"]; }
            set { this["DebugShowDraggedFillets"] = value; }
        }

        /// <summary>
        /// Shows the intermediate surfaces of modelling operations.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowIntermediateSurfaces
        {
            get { return (bool)this["DebugShowIntermediateSurfaces"]; }
            set { this["DebugShowIntermediateSurfaces"] = value; }
        }

        /// <summary>
        /// Reports the time the pull tool takes.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugShowPullPerformanceInfo
        {
            get { return (bool)this["DebugShowPullPerformanceInfo"]; }
            set { this["DebugShowPullPerformanceInfo"] = value; }
        }

        /// <summary>
        /// The largest distance by which repaired geometry may miss the faces it replaces (default: the length accuracy).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1E-08")]
        public double RepairTolerance
        {
            get { return (double)this["RepairTolerance"]; }
            set { this["RepairTolerance"] = value; }
        }

        /// <summary>
        /// The tolerance, absolute and relative, within which a replayed journal's validated lengths must match
        /// the recorded ones (a journal of the other modeler is held to a fixed 1E-04 instead).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1E-05")]
        public double ValidationLengthAccuracy
        {
            get { return (double)this["ValidationLengthAccuracy"]; }
            set { this["ValidationLengthAccuracy"] = value; }
        }

        /// <summary>
        /// The tolerance, absolute and relative, within which a replayed journal's validated areas must match
        /// the recorded ones (a journal of the other modeler is held to a fixed 1E-03 instead).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1E-04")]
        public double ValidationAreaAccuracy
        {
            get { return (double)this["ValidationAreaAccuracy"]; }
            set { this["ValidationAreaAccuracy"] = value; }
        }
    }
}
