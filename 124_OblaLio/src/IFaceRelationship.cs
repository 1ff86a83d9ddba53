/*
 * Evaluated relationship between two nominal faces of a part. It maps values from one face onto
 * the other: transforms, face geometry in two forms, and offsets. Each GetFirst method takes the
 * second face's value and returns the first face's counterpart, and each GetSecond method does the
 * reverse. GetOtherFace switches between the two faces.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
namespace OblaLio{
    public partial interface IFaceRelationship : IEvaluation, IHasMoniker<IFaceRelationship>, IHasIndirectParentBody {
        IMoniker<IFaceRelationship> Moniker { get; }
        IMoniker<IFaceRelationship> GetTargetMoniker(IEvalContext sourceContext);
        IFaceRelationshipDef Definition { get; }
        IPart Parent { get; set; }
        INominalFace FirstFace { get; }
        INominalFace SecondFace { get; }
        /// <summary>
        /// Takes one face of the pair and returns the other one, going from FirstFace to SecondFace
        /// or back.
        /// </summary>
        INominalFace GetOtherFace(INominalFace nomFace);
        Matrix GetFirstFaceTransform(Matrix secondFaceTransform);
        Matrix GetSecondFaceTransform(Matrix firstFaceTransform);
        FaceGeometry GetFirstFaceGeometry(FaceGeometry secondFaceGeometry);
        FaceGeometry GetSecondFaceGeometry(FaceGeometry firstFaceGeometry);
        /// <summary>
        /// These overloads handle NominalFaceGeometry alongside the FaceGeometry versions above. C#
        /// picks the overload from the argument's static type.
        /// </summary>
        NominalFaceGeometry GetFirstFaceGeometry(NominalFaceGeometry secondFaceGeometry);
        NominalFaceGeometry GetSecondFaceGeometry(NominalFaceGeometry firstFaceGeometry);
        /// <summary>
        /// Offsets map as plain doubles. The input is the offset on the opposite face.
        /// </summary>
        double GetFirstOffset(double secondFaceOffset);
        double GetSecondOffset(double firstFaceOffset);
    }
}
