/*
 * Named, editable group of nominal faces belonging to a part. AddFace and RemoveFace change the
 * Faces collection, and a definition backs the group.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFaceGroup : IEvaluation, IHasMoniker<IFaceGroup> {
        IMoniker<IFaceGroup> Moniker { get; }
        IMoniker<IFaceGroup> GetTargetMoniker(IEvalContext sourceContext);
        IFaceGroupDef Definition { get; }
        IPart Parent { get; set; }
        System.Collections.Generic.ICollection<INominalFace> Faces { get; }
        /// <summary>
        /// Takes the evaluated INominalFace. The definition's AddFace takes a nominal-face moniker
        /// instead.
        /// </summary>
        void AddFace(INominalFace nomFace);
        void RemoveFace(INominalFace nomFace);
        string Name { get; set; }
    }
}
