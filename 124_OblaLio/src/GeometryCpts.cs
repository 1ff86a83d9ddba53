namespace OblaLio
{
    /// <summary>
    /// Kinds of characteristic points a snap to a face's geometry is made on.
    /// </summary>
    public static class GeometryCpts
    {
        public enum CPT
        {
            /// <summary>The snap is on the axis the faces share.</summary>
            Axis
        }
    }
}
