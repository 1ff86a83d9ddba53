/*
 * Occurrence of a face group proxy that is also a transform occurrence, with Original and Master
 * typed as IFaceGroupProxy.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFaceGroupProxyOcc : IFaceGroupProxy, IOccurrence<IFaceGroupProxy>, IEvaluationOcc, ITransformOcc{
        new IFaceGroupProxy Original { get; }
        new IFaceGroupProxy Master { get; }
    }
}
