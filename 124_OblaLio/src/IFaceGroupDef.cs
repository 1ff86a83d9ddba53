/*
 * Definition of a named face group that stores its faces as nominal-face monikers and edits them
 * through AddFace and RemoveFace. GetEvaluation returns the IFaceGroup whose Faces hold
 * INominalFace objects.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFaceGroupDef : IDefinition {
        new IFaceGroup GetEvaluation(IEvalContext context);
        System.Collections.Generic.ICollection<IMoniker<INominalFace>> Faces { get; }
        void AddFace(IMoniker<INominalFace> nomFaceMoniker);
        void RemoveFace(IMoniker<INominalFace> nomFaceMoniker);
        string Name { get; set; }
    }
}
