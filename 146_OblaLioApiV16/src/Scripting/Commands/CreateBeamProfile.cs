using System.IO;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.CAE.Beams;
using static OblaLio.Commands.CAE.Beams.CrossSectionItem;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using IPart = OblaLio.IPart;
    /// <summary>
    /// Internal enumStep Helper
    /// </summary>
    internal static class CrossSectionEnumHelper
    {
        /// <summary>
        /// Gets the external.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static CrossSectionItemType GetExternal(this eCrossSectionItemType type)
        {
            // The public enum and the internal one are mapped member by member, not cast, so a
            // reordered or renumbered member on either side cannot shift the meaning.
            switch (type)
            {
                case eCrossSectionItemType.Unknown:
                    return CrossSectionItemType.Unknown;
                case eCrossSectionItemType.Channel:
                    return CrossSectionItemType.Channel;
                case eCrossSectionItemType.Circular:
                    return CrossSectionItemType.Circular;
                case eCrossSectionItemType.Disk:
                    return CrossSectionItemType.Disk;
                case eCrossSectionItemType.FlatBar:
                    return CrossSectionItemType.FlatBar;
                case eCrossSectionItemType.Hat:
                    return CrossSectionItemType.Hat;
                case eCrossSectionItemType.I:
                    return CrossSectionItemType.I;
                case eCrossSectionItemType.L:
                    return CrossSectionItemType.L;
                case eCrossSectionItemType.Rectangular:
                    return CrossSectionItemType.Rectangular;
                case eCrossSectionItemType.T:
                    return CrossSectionItemType.T;
                case eCrossSectionItemType.Z:
                    return CrossSectionItemType.Z;
                case eCrossSectionItemType.UserDefined:
                    return CrossSectionItemType.UserDefined;
                // A value with no listed case, such as an integer cast to the enum or a member
                // added later, throws instead of mapping silently.
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Gets the internal.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static eCrossSectionItemType GetInternal(this CrossSectionItemType type)
        {
            // This is the inverse of the mapping above; both switches must list the same members,
            // or a round trip will throw.
            switch (type)
            {
                case CrossSectionItemType.Unknown:
                    return eCrossSectionItemType.Unknown;
                case CrossSectionItemType.Channel:
                    return eCrossSectionItemType.Channel;
                case CrossSectionItemType.Circular:
                    return eCrossSectionItemType.Circular;
                case CrossSectionItemType.Disk:
                    return eCrossSectionItemType.Disk;
                case CrossSectionItemType.FlatBar:
                    return eCrossSectionItemType.FlatBar;
                case CrossSectionItemType.Hat:
                    return eCrossSectionItemType.Hat;
                case CrossSectionItemType.I:
                    return eCrossSectionItemType.I;
                case CrossSectionItemType.L:
                    return eCrossSectionItemType.L;
                case CrossSectionItemType.Rectangular:
                    return eCrossSectionItemType.Rectangular;
                case CrossSectionItemType.T:
                    return eCrossSectionItemType.T;
                case CrossSectionItemType.Z:
                    return eCrossSectionItemType.Z;
                case CrossSectionItemType.UserDefined:
                    return eCrossSectionItemType.UserDefined;
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }


        /// <summary>
        /// Gets the external.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static CreationType GetExternal(this eCreationType type)
        {
            // Standard is described as internal only, yet it is still mapped here so that internal
            // values can be reported outward.
            switch (type)
            {
                case eCreationType.Standard:
                    return CreationType.Standard;
                case eCreationType.Exact:
                    return CreationType.Exact;
                case eCreationType.Imported:
                    return CreationType.Imported;
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Gets the internal.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static eCreationType GetInternal(this CreationType type)
        {
            // Standard maps back too, so a script that passes it is not rejected here.
            switch (type)
            {
                case CreationType.Standard:
                    return eCreationType.Standard;
                case CreationType.Exact:
                    return eCreationType.Exact;
                case CreationType.Imported:
                    return eCreationType.Imported;
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }

    /// <summary>
    /// Enum for Beam Profile Types.
    /// </summary>
    public enum CrossSectionItemType
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown,

        /// <summary>
        /// The channel
        /// </summary>
        Channel,

        /// <summary>
        /// The circular
        /// </summary>
        Circular,

        /// <summary>
        /// The disk
        /// </summary>
        Disk,

        /// <summary>
        /// The flat bar
        /// </summary>
        FlatBar,

        /// <summary>
        /// The hat
        /// </summary>
        Hat,

        /// <summary>
        /// The i
        /// </summary>
        I,

        /// <summary>
        /// The l
        /// </summary>
        L,

        /// <summary>
        /// The rectangular
        /// </summary>
        Rectangular,

        /// <summary>
        /// The t shapped
        /// </summary>
        T,

        /// <summary>
        /// The z shaped
        /// </summary>
        Z,

        /// <summary>
        /// The user defined
        /// </summary>
        UserDefined
    };

    /// <summary>
    /// Enum for Beam Profile Sources.  'Standard' is internal only.
    /// </summary>
    public enum CreationType
    {
        /// <summary>
        /// 'Standard' is internal only
        /// </summary>
        Standard,
        /// <summary>
        /// The exact
        /// </summary>
        Exact,
        /// <summary>
        /// The imported
        /// </summary>
        Imported
    };


    /// <summary>
    /// Provides functionalities for processing beam cross-sections.
    /// </summary>
    public class CreateBeamProfile
    {
        #region Constructors.
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateBeamProfile"/> class.
        /// </summary>
        private CreateBeamProfile()
        {
        }

        #endregion // Constructors.

        #region Methods.

        /// <summary>
        /// Creates a cross-sectional profile from the cross-section profile library with the specified definition.
        /// </summary>
        /// <param name="itemType">Standard profile type.</param>
        /// <param name="name">The name.</param>
        /// <param name="familyName">The family name.</param>
        /// <param name="modifier">The modifier.</param>
        /// <param name="libraryName">The library name.</param>
        /// <param name="creationType">How this profile was created.</param>
        /// <param name="info">The info.</param>
        /// <returns></returns>
        public static CreateBeamProfileResult FromLibrary(CrossSectionItemType itemType,
             string name, string familyName, string modifier, string libraryName, CreationType creationType,
            ICommandInfo info = null)
        {
            // The initializer is built from internal enum values. A public value that has no
            // internal counterpart throws ArgumentOutOfRangeException before anything is executed.
            var init = new CreateBeamProfileFromLibraryCommandInitializer(InteractionWindow.ActiveWindow, itemType.GetInternal(), name, familyName, modifier, libraryName, creationType.GetInternal(), info);
            init.Execute();
            // Only parts among the added items count, and the first one is returned; any other
            // added items are not reported.
            var partAdded = init.AddedItems.OfType<IPart>().Any();
            return partAdded
                ? new CreateBeamProfileResult(partAdded, PartGeneral.Wrap(init.AddedItems.OfType<IPart>().First()))
                : new CreateBeamProfileResult(partAdded, null);
        }

        /// <summary>
        /// Creates a cross-sectional profile definition from the file with the specified name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The FileType of the file.  If FileType is Custom, the file name should also contain the path to the file.</param>
        /// <param name="info">The info.</param>
        /// <returns></returns>
        public static CreateBeamProfileResult FromFile(string fileName, string name,
            FileType type, ICommandInfo info = null)
        {
            // Only Custom files are looked up in the profile search paths. All other file types
            // pass the name through unchanged.
            switch (type)
            {
                case FileType.Custom:
                    // The search paths are tried in order and the first folder that contains the
                    // file wins, so earlier paths take precedence when several hold the same name.
                    // For example, with paths A and B both holding x.prof, A\x.prof is used.
                    foreach (var searchPath in LoadDocumentWorker.BeamProfileSearchPath)
                    {
                        // If fileName is already rooted, Path.Combine returns it unchanged, so a
                        // full path is checked as given.
                        var tempName = Path.Combine(searchPath, fileName);
                        if (File.Exists(tempName))
                        {
                            fileName = tempName;
                            break;
                        }
                    }
                    // When no search path holds the file, fileName stays as passed, which allows a
                    // full path as the parameter notes describe.
                    break;
            }

            var init = new InsertBeamProfileCommandInitializer(InteractionWindow.ActiveWindow, fileName, name, info);
            init.Execute();
            // As with the library case, the result is true only if a part was added; otherwise it
            // carries no part.
            var partAdded = init.AddedItems.OfType<IPart>().Any();
            return partAdded
                ? new CreateBeamProfileResult(partAdded, PartGeneral.Wrap(init.AddedItems.OfType<IPart>().First()))
                : new CreateBeamProfileResult(partAdded, null);
        }

        #endregion // Methods.
    }
}
