/*
 * Extension methods that translate the scripting API's CrossSectionItemType and CreationType enums
 * to and from the internal CrossSectionItem enums. Each direction is a plain switch that maps a
 * member to the member of the same name on the other side, so the numeric values of the two enums
 * never need to match. A value that has no case, such as an integer cast to the enum, throws
 * ArgumentOutOfRangeException carrying the parameter name "type" and the bad value. For every
 * member listed in the switches, converting one way and back returns the original value. A member
 * added to one enum but not to the matching switch will throw at run time rather than fail to
 * compile.
 */
using System;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// The class is internal, so these conversions stay inside this scripting assembly, and callers
    /// such as CreateBeamProfile use them as extension calls like itemType.GetInternal().
    /// </summary>
    internal static class CrossSectionEnumHelper
    {

        /// <summary>
        /// Maps each of the twelve internal cross-section item kinds to the public member of the
        /// same name.
        /// </summary>
        public static CrossSectionItemType GetExternal(this OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType type)
        {
            switch (type)
            {
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Unknown:
                    return CrossSectionItemType.Unknown;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Channel:
                    return CrossSectionItemType.Channel;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Circular:
                    return CrossSectionItemType.Circular;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Disk:
                    return CrossSectionItemType.Disk;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.FlatBar:
                    return CrossSectionItemType.FlatBar;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Hat:
                    return CrossSectionItemType.Hat;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.I:
                    return CrossSectionItemType.I;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.L:
                    return CrossSectionItemType.L;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Rectangular:
                    return CrossSectionItemType.Rectangular;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.T:
                    return CrossSectionItemType.T;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Z:
                    return CrossSectionItemType.Z;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.UserDefined:
                    return CrossSectionItemType.UserDefined;
                default:
                    // The default case only fires for values outside the twelve listed members;
                    // for example, casting 99 to the internal enum and converting it throws here
                    // with ActualValue 99.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// This is the exact inverse of the GetExternal overload above, and both switches must list
        /// the same twelve members to keep round trips lossless.
        /// </summary>
        public static OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType GetInternal(this CrossSectionItemType type)
        {
            switch (type)
            {
                case CrossSectionItemType.Unknown:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Unknown;
                case CrossSectionItemType.Channel:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Channel;
                case CrossSectionItemType.Circular:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Circular;
                case CrossSectionItemType.Disk:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Disk;
                case CrossSectionItemType.FlatBar:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.FlatBar;
                case CrossSectionItemType.Hat:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Hat;
                case CrossSectionItemType.I:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.I;
                case CrossSectionItemType.L:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.L;
                case CrossSectionItemType.Rectangular:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Rectangular;
                case CrossSectionItemType.T:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.T;
                case CrossSectionItemType.Z:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Z;
                case CrossSectionItemType.UserDefined:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.UserDefined;
                default:
                    // Scripts can pass any integer cast to CrossSectionItemType, so this default
                    // case is where such undefined input is rejected before it reaches a command.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Converts the three internal creation modes, Standard, Exact and Imported, to their
        /// public counterparts by name.
        /// </summary>
        public static CreationType GetExternal(this OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType type)
        {
            switch (type)
            {
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Standard:
                    return CreationType.Standard;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Exact:
                    return CreationType.Exact;
                case OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Imported:
                    return CreationType.Imported;
                default:
                    // Any internal creation value other than the three listed members throws here
                    // instead of being mapped to a default.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// This is the inverse of the creation-type GetExternal overload above;
        /// CreateBeamProfile.FromLibrary calls it on the caller's creationType argument.
        /// </summary>
        public static OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType GetInternal(this CreationType type)
        {
            switch (type)
            {
                case CreationType.Standard:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Standard;
                case CreationType.Exact:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Exact;
                case CreationType.Imported:
                    return OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Imported;
                default:
                    // Like the item-type conversion, an out-of-range creation value throws before
                    // any command initializer is created.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
