using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Control how thickness is applied to new faces when faces have relationships. <see 
    /// href="TechDocs://Ribbon_Tab_Repair_Group_Command_Thicken/ThickenToolTrickyBehaviors.htm#relationshipabaseline"/>
    /// </summary>
    [XmlImmutableNotExtensibleEnumerationAttribute]
    public enum OffsetRelationshipBaseline
    {
        /// <summary>
        /// None is zero and marks no baseline. This enumeration is marked XML immutable and not
        /// extensible, so its members and values must stay fixed.
        /// </summary>
        None = 0,
        First = 1,
        Second = 2,
        Center = 3,
        /// <summary>
        /// Callers' spellings of the fixed members above (082 PullHelper, 144 ThinHelper, OffsetBaselineRenderer).
        /// </summary>
        Start = First,
        FirstFace = First,
        SecondFace = Second,
        MidplaneCenter = Center,
        // The thin pull's spelling of the second (bottom) face (144 ExtrudePuller).
        Bottom = Second,
        // A baseline both faces share (the thin puller expands such faces together): the next value.
        Shared = 4,
    }
}
