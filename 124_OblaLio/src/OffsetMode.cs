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
    }
}
