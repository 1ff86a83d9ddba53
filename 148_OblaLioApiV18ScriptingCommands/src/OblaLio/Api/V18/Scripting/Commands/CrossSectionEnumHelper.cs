using System;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// Maps the public cross-section enums to the internal beam command types (as V17's), so
    /// scripts never handle the internal enums directly.
    /// </summary>
    internal static class CrossSectionEnumHelper
    {
        /// <summary>
        /// Converts a public shape type to its internal counterpart, one member for one member
        /// with the same name; any value without a case throws.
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
                // Public values with no case here are rejected before they reach the library
                // command.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Converts the public creation mode to the internal one; only Standard, Exact and
        /// Imported are mapped, and anything else throws.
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
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
