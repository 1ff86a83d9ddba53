/*
 * Read-only face-group view parented by a nominal face. It exposes the faces it gathers and a
 * target moniker for a source context.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFaceGroupProxy : IEvaluation {
        INominalFace Parent { get; }
        System.Collections.Generic.ICollection<INominalFace> Faces { get; }
        IMoniker<IFaceGroupProxy> GetTargetMoniker(IEvalContext sourceContext);
    }
}
