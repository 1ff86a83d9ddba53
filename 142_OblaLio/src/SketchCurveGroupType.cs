namespace OblaLio
{
    /// <summary>
    /// The type of ISketchCurveGroup
    /// </summary>
    public enum SketchCurveGroupType
    {
        /// <summary>
        /// General type, default
        /// </summary>
        General,
        /// <summary>
        /// Group of curves that form a rectangle.
        /// </summary>
        Rectangle,
        /// <summary>
        /// Group of connected line segments.
        /// </summary>
        Polyline,
        /// <summary>
        /// Group whose curves move together: dragging a point of one drags the group curves that share it.
        /// </summary>
        SketchCurveGroupRigid,
        /// <summary>
        /// The group the user makes of selected curves (named GenericSketchCurveGroup): the general type.
        /// </summary>
        Sketched = General,
        /// <summary>
        /// A group the API makes of given curves (DesignCurveGroup.Create): the general type.
        /// </summary>
        Curves = General
    }
}
