using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Untrimming of a modeler face: a sheet of the face's whole surface, without its trim curves.
    /// </summary>
    public static class UntrimModelerFace
    {
        /// <summary>
        /// A new sheet body over the full extent of the face's surface; false when none is made.
        /// </summary>
        public static bool Untrim(IFace face, out ISolidBody untrimmedBody)
        {
            untrimmedBody = face == null ? null : DefaultModeler.Modeler.CreateModel().CreateSheet(face.Geometry.Surface);
            return untrimmedBody != null;
        }
    }
}
