namespace OblaLio
{
    /// <summary>Control offset behavior regarding defined relationships</summary>
    public enum OffsetMode
    {
        /// <summary>
        /// Use offset semantics even if the command's definition specifies stronger ("Faces Together" / "Faces Apart") semantics.
        /// </summary>
        IgnoreRelationships = 0x00,
        /// <summary>
        /// Special behavior for Offset command:
        /// Special behavior for Offset command:
        /// > To the extent that relationships would require the entity to move in the opposite direction for some points and in
        /// the same direction for others, honor only the "same direction" constraints.[<see href="TechDocs://Appendices/dh_offsetprop_facesogetherapart.htm"/>]
        /// <para>Not applicable to Split or Boolean.</para>
        /// </summary>
        MoveFacesTogether = 0x01,
        /// <summary>
        /// Special behavior for Offset command:
        /// To the extent that relationships would require the entity to move in the opposite direction for some points and in
        /// the same direction for others, honor only the "opposite direction" constraints.[<see href="TechDocs://Appendices/dh_offsetprop_facesogetherapart.htm"/>]
        /// <para>This option is not applicable to Split or Boolean.</para>
        /// </summary>
        MoveFacesApart = 0x02,
        /// <summary>
        /// A thin body whose relationship is based at its start: the moved face overhangs the baseline (082 PullHelper.GetOffsetMode).
        /// </summary>
        Overhang = 0x03,
        /// <summary>
        /// The offset as documents of before 1.265 made it, and for the relationship's own baseline face (082 PullHelper.GetOffsetMode).
        /// </summary>
        LegacyBoolean = 0x04,
        /// <summary>
        /// A face other than the relationship's baseline face is offset and joined to the body (082 PullHelper.GetOffsetMode).
        /// </summary>
        Boolean = 0x05,
        /// <summary>
        /// The replaced faces are offset onto their replacement and the faces around them extended to meet them (082 ReplaceFacesCommand).
        /// </summary>
        FaceOffsetExtend = 0x06,
        /// <summary>
        /// The pull tools' spellings (144 ExtrudePuller, FilletPuller): Maintain keeps a thin body's offset relationship, its
        /// faces moving together; Reverse, for a relationship based on its bottom face, moves them apart; Offset is
        /// plain offset semantics.
        /// </summary>
        Maintain = MoveFacesTogether,
        Reverse = MoveFacesApart,
        Offset = IgnoreRelationships,
        // No offset mode chosen: the scripts' default (their options' zero, IgnoreRelationships), which
        // the V16, V17 and V23 generators leave unwritten under these spellings.
        None = IgnoreRelationships,
        // The V23 offset-faces generator's spelling of the same default.
        MoveFaces = IgnoreRelationships,
        FullRadii = IgnoreRelationships,
        PreserveDistance = IgnoreRelationships,
        // The pull tool's face offsets: the smart offset (of unfolded sheet metal faces), a sharp offset and
        // one that keeps a thin body thin are modes of their own, after FaceOffsetExtend.
        Smart = 0x07,
        Sharp = 0x08,
        MaintainThinBody = 0x09,
        // The pull tool's offset of a pattern member's face and its plain face offset (144 OffsetFacePuller): each face
        // moves on its own, with plain offset semantics.
        Independent = IgnoreRelationships,
        // The thin pullers' spellings (144 ModifyThinPuller, OffsetFacePuller): faces sharing a thin body's baseline
        // expand together with their siblings; a thin body's face of its own baseline is modified keeping the body
        // thin; a free offset (thin off or not maintained) has plain offset semantics.
        Expand = MoveFacesTogether,
        Modify = MaintainThinBody,
        Free = IgnoreRelationships,
    }
}
