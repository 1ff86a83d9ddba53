
namespace OblaLio.Api.V23
{
    /// <summary>
    /// The master form of an annotation parent, as the earlier versions declare it.
    /// </summary>
    public interface IAnnotationParentMaster : IAnnotationParent, IDesignCurveParentMaster
    {
    }
}
