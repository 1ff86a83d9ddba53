namespace OblaLio.Api.V22
{
    /// <summary>
    /// A design (sketch) curve of a part, as V23's (reached through it).
    /// </summary>
    public class DesignCurve : DocObject
    {
        private DesignCurve(V23.DesignCurve inner)
            : base(inner)
        {
        }

        /// <summary>
        /// Creates a design curve of the shape in the part.
        /// </summary>
        public static DesignCurve Create(Part parent, Geometry.ITrimmedCurve shape)
        {
            if (parent == null)
                throw new System.ArgumentNullException("parent");
            V23.DesignCurve inner = V23.DesignCurve.Create(parent.Inner, Geometry.TrimmedCurve.Unwrap("shape", shape));
            return inner == null ? null : new DesignCurve(inner);
        }
    }
}
