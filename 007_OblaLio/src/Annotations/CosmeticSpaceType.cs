namespace OblaLio.Annotations
{
    /// <summary>
    /// Space in which a cosmetic annotation is placed.
    /// </summary>
    public enum CosmeticSpaceType
    {
        /// <summary>
        /// Being zero, this is the default for an unset CosmeticSpaceType.
        /// </summary>
        ViewSpace,
        ModelSpace,
        View = ViewSpace,
        Paper = ViewSpace,
        DrawingSheet = ViewSpace,
        DrawingSpace = ViewSpace,
        None = ViewSpace,
        TextSpace = ViewSpace,
        Default = ViewSpace,
        Standard = ViewSpace,
        SheetSpace = ViewSpace,
        Front = ViewSpace,
        Screen = ViewSpace,
        Model = ModelSpace,
        World = ModelSpace,
        OnModel = ModelSpace,
        Plane = ModelSpace,
        PartSpace = ModelSpace,
        InfiniteSketchSpace = ModelSpace,
        /// <summary>API V19's new symbols: sized by the ruler, in the model's lengths.</summary>
        Ruler = ModelSpace,
        /// <summary>Placed in no cosmetic space (087 TableDrawMethods picks an occurrence's table only then).</summary>
        NoSpace = 2,
        // The block and note tools' spellings: a 2D model lies in the view (sheet) space, a 3D model and the
        // universe in the model space.
        Model2D = ViewSpace,
        Model3D = ModelSpace,
        Universe = ModelSpace,
        // A block drawn in sketch space, and the two choices the detailing options offer for a
        // note's default space.
        Sketch = 3,
        SpacePlus = 4,
        Custom = 5,
    }
}
