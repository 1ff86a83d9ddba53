namespace OblaLio.SheetMetal
{
    public enum FlattenFormType
    {
        /// <summary>
        /// Outline is the zero default.
        /// </summary>
        Outline,
        Remove,
        NoFlatten,
        /// <summary>Forms stay as modeled: nothing is flattened (082 SheetMetalUnfoldGussetHelper, SheetMetalUnfoldFormHelper).</summary>
        None = NoFlatten,
        Wrapped = NoFlatten,
        /// <summary>The form's own outline is drawn (082 SheetMetalUnfoldGussetHelper draws gusset outlines for it).</summary>
        Native = Outline,
        /// <summary>The form is removed and its profile projected onto the flat (082 SheetMetalUnfoldFormHelper offsets the flange form as for Remove).</summary>
        ProfileProjection = 3,
        /// <summary>A bead flattened to its profile (082 SheetMetalUnfoldBeadHelper).</summary>
        Profile = ProfileProjection,
        Form = 4,
        /// <summary>API V19's spellings: the form's outline only, and the form as it is (its original shape).</summary>
        OutlineOnly = Outline,
        Original = Form
    }
}
