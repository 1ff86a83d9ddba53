/*
 * Notifies an add-in of created bends and asks it for bend options per face.
 */
using OblaLio.SheetMetal;

namespace OblaLio {
    public interface ICustomSheetMetalBendHandler {
        void BendCreated(ISheetMetalBase junction, IEvaluation reference);
        BendOptionsInternal GetCustomBendOptions(INominalFace nomFace, IEvaluation references);
    }
}
