namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Each call makes a new wrapper, so compare the results with Equals, not by reference; a null
    /// subject gives null.
    /// </summary>
    internal static class WrapperMethods
    {
        public static OblaLio.Modeler.IForeignBody Wrap(this ForeignBody subject)
        {
            if (subject != null)
            {
                // Constructing the wrapper keeps the subject alive.
                return new ForeignBodyWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignEdge Wrap(this ForeignEdge subject)
        {
            if (subject != null)
            {
                return new ForeignEdgeWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignFace Wrap(this ForeignFace subject)
        {
            if (subject != null)
            {
                return new ForeignFaceWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignFin Wrap(this ForeignFin subject)
        {
            if (subject != null)
            {
                return new ForeignFinWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignLoop Wrap(this ForeignLoop subject)
        {
            if (subject != null)
            {
                return new ForeignLoopWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignLump Wrap(this ForeignLump subject)
        {
            if (subject != null)
            {
                return new ForeignLumpWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignShell Wrap(this ForeignShell subject)
        {
            if (subject != null)
            {
                return new ForeignShellWrapper(subject);
            }

            return null;
        }

        public static OblaLio.Modeler.IForeignVertex Wrap(this ForeignVertex subject)
        {
            if (subject != null)
            {
                return new ForeignVertexWrapper(subject);
            }

            return null;
        }
    }
}
