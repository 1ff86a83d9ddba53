namespace OblaLio.Commands
{
    /// <summary>
    /// The type of edit to be performed on a curve
    /// </summary>
    public enum SplineEditOperationType
    {
        /// <summary>
        /// Add Spline Point (to spline edit control in
        /// creation mode)
        /// </summary>
        AddSplinePoint,

        /// <summary>
        /// Remove Spline Point (from spline edit control in
        /// creation mode)
        /// </summary>
        RemoveSplinePoint,

        // The spline point tool's spellings (144 AddSplinePoint).
        AddSplineVertex = AddSplinePoint,
        RemoveSplineVertex = RemoveSplinePoint,

        // The V23 curve script generator's spellings: a point inserted into or deleted from the spline.
        Insert = AddSplinePoint,
        Delete = RemoveSplinePoint,
    }
}
