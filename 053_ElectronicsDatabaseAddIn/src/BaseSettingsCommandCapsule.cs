using OblaLio.Api.V22;
using OblaLio.Api.V22.Extensibility;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The CommandCapsule base class for commands used on the settings toolbars.
    /// </summary>
    internal class BaseSettingsCommandCapsule : CommandCapsule
    {
        /// <summary>
        /// A true/false flag indicating that a setting has been changed.
        /// </summary>
        public static bool OptionsChanged { get; protected set; }

        /// <summary>
        /// Base class function to initialize the capsule with a command
        /// name and text.
        /// </summary>
        /// <param name="commandName">The command name.</param>
        /// <param name="text">The text for the command.</param>
        public BaseSettingsCommandCapsule(string commandName, string text)
            : base(commandName, text)
        {
        }

        /// <summary>
        /// Protected implementation for CycleImportMode() for all derived classes to use.
        /// </summary>
        /// <param name="mode">The current ImportMode.</param>
        /// <returns>The new ImportMode value.</returns>
        protected EcadFileOptions.ImportMode CycleImportMode(EcadFileOptions.ImportMode mode)
        {
            // With only two modes, cycling is a toggle, so either toolbar button flips the setting
            // to the other value.
            switch (mode)
            {
                case EcadFileOptions.ImportMode.LayoutGeometry:
                    return EcadFileOptions.ImportMode.LayerTopology;
                case EcadFileOptions.ImportMode.LayerTopology:
                    return EcadFileOptions.ImportMode.LayoutGeometry;
                // An unknown stored value falls back to LayoutGeometry rather than throwing.
                default:
                    return EcadFileOptions.ImportMode.LayoutGeometry;
            }
        }

        /// <summary>
        /// Protected implementation for ImportMode property for all derived classes to use.
        /// </summary>
        protected EcadFileOptions.ImportMode ImportMode
        {
            // The setting is stored as an int, so a value outside the enum casts through unchecked
            // and only the cycle default recovers it.
            get { return (EcadFileOptions.ImportMode)Properties.Settings.Default.ImportMode; }
            // Assigns the in-memory setting only; nothing here calls Save, so persistence depends
            // on the host or the options page.
            set { Properties.Settings.Default.ImportMode = (int)value; }

        }

        /// <summary>
        /// Protected implementation for CycleSolderballsMode() for all derived classes to use.
        /// </summary>
        /// <param name="mode">The current SolderballsMode.</param>
        /// <returns>The new SolderballsMode value.</returns>
        protected EcadFileOptions.SolderballsMode CycleSolderballsMode(EcadFileOptions.SolderballsMode mode)
        {
            // Same toggle scheme as CycleImportMode: each call swaps BoundingBox and Cylinder.
            switch (mode)
            {
                case EcadFileOptions.SolderballsMode.BoundingBox:
                    return EcadFileOptions.SolderballsMode.Cylinder;
                case EcadFileOptions.SolderballsMode.Cylinder:
                    return EcadFileOptions.SolderballsMode.BoundingBox;
                // An unknown stored value falls back to BoundingBox.
                default:
                    return EcadFileOptions.SolderballsMode.BoundingBox;
            }
        }

        /// <summary>
        /// Protected implementation for SolderballsMode property for all derived classes to use.
        /// </summary>
        protected EcadFileOptions.SolderballsMode SolderballsMode
        {
            // Cast from the stored int, as with ImportMode.
            get { return (EcadFileOptions.SolderballsMode)Properties.Settings.Default.SolderballsMode; }
            set { Properties.Settings.Default.SolderballsMode = (int)value; }

        }
    }
}
