/*
 * Occurrence of a fillet weld joining weld-object and transform occurrences, with Original and
 * Master typed as IFilletWeld.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFilletWeldOcc : IFilletWeld, IWeldObjectOcc, IHasMoniker<IFilletWeld>, IOccurrence<IFilletWeld>, ITransformOcc{
        new IFilletWeld Original { get; }
        new IFilletWeld Master { get; }
    }
}
