/*
 * Converts two pairs of enums, cross-section shape and creation type, between the internal command
 * layer and the public scripting API, in both directions. Each extension method switches on its
 * input and returns the member of the same name on the other side, so the mapping goes by name and
 * not by the underlying integer. A value with no case throws ArgumentOutOfRangeException carrying
 * the parameter name and the value. The methods keep no state and need no call order; for every
 * listed case, GetExternal followed by GetInternal gives back the starting member.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// The methods are extensions, so callers write value.GetExternal() or value.GetInternal();
    /// both pairs share these names, and the compiler picks the overload from the argument's enum
    /// type.
    /// </summary>
    internal static class CrossSectionEnumHelper
    {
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
                    // Reached for any value without a case, such as an integer cast to the enum
                    // that names no member; the null message leaves the exception to use its
                    // default text, while the value itself is still reported.
                    throw new ArgumentOutOfRangeException(nameof (type), (object) type, (string) null);
            }
        }

        /// <summary>
        /// This is the inverse of the shape mapping above, so both switches must list the same
        /// members; a member handled in only one of them converts one way and then throws on the
        /// way back.
        /// </summary>
        public static OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType GetInternal(
            this CrossSectionItemType type)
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
                    // Any public shape value without a case ends here, so script input is rejected
                    // before an undefined value reaches the command layer.
                    throw new ArgumentOutOfRangeException(nameof (type), (object) type, (string) null);
            }
        }

        /// <summary>
        /// Same name-based mapping for how a cross-section was created; only Standard, Exact and
        /// Imported have cases, so any other value throws.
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
                    throw new ArgumentOutOfRangeException(nameof (type), (object) type, (string) null);
            }
        }

        /// <summary>
        /// This is the inverse of the creation-type mapping above, and it must list the same three
        /// members to keep round trips from throwing.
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
                    // Rejects any public creation value outside the three cases, in the same way
                    // as the other three methods.
                    throw new ArgumentOutOfRangeException(nameof (type), (object) type, (string) null);
            }
        }
    }
}
