using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// This is a list of the different types of <see cref="IPart"/> objects that can be
    /// present in the model. This can be useful as a filter when selecting faces or
    /// sheet metal features to determine what sort of component they are part of.
    /// </summary>
    public enum PartType
    {
        /// <summary>
        /// Indeterminate type.
        /// </summary>
        Undefined = 0x0,
        /// <summary>
        /// Normal solid or surface part.
        /// </summary>
        Normal = 0x1,
        /// <summary>
        /// Folded sheet metal part with <see cref="SheetMetalPropertyType"/> properties.
        /// </summary>
        SheetMetalFolded = 0x2,
        /// <summary>
        /// Unfolded sheet metal part with <see cref="SheetMetalPropertyType"/> properties.
        /// </summary>
        SheetMetalUnfolded = 0x3,
        /// <summary>
        /// Beam (1-D) section.
        /// </summary>
        BeamProfile = 0x4,
        /// <summary>
        /// Redline has no summary. Like the other members it has an explicit value, 0x5, and it
        /// must keep that value.
        /// </summary>
        Redline = 0x5,
        /// <summary>
        /// 3D sheet metal text. Deprecated in V18.
        /// To determine if the part is used to create 3D sheet metal text
        /// check if the part PartProperies dictionary has the key 
        /// "VendorPropertyBase/FlattenType" and its value is not equal 
        /// "VendorPropertyBase/SimpleFlatten".
        /// </summary>
        [XmlFallbackEnumValue(Normal)]
        SheetMetalText = 0x6,
        /// <summary>
        /// Suspended sheet metal part with <see cref="SheetMetalPropertyType"/> properties.
        /// </summary>
        [XmlFallbackEnumValue(SheetMetalFolded)]
        SuspendedSheetMetalFolded = 0x7,
        /// <summary>
        /// The part is used to modify a bolt/screw.
        /// </summary>
        Bolt = 0x8,
        /// <summary>
        /// The part of a component.
        /// </summary>
        Component = 0x9,
        /// <summary>
        /// A part kept inside the document for another object, such as a beam's cross section:
        /// the same part as <see cref="BeamProfile"/>.
        /// </summary>
        Internal = BeamProfile,
        /// <summary>
        /// A part whose design bodies give a beam its section: the same part as <see cref="BeamProfile"/>.
        /// </summary>
        DesignBodies = BeamProfile,
    }
}
