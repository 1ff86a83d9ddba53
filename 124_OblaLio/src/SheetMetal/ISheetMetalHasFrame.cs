/*
 * Gives an object a replaceable frame and a way to transform that frame by a matrix relative to a
 * seed face.
 */
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHasFrame
    {
        IFrame Frame { get; set; }

		void TransformFrame( Matrix trans, INominalFace seedNomFace );
    }
}
