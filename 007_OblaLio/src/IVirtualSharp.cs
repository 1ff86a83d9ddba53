/*
 * Declares an evaluation built from two derived geometry items, with its own moniker, an
 * IVirtualSharpDef definition, computed IVirtualSharpGeometry and a read-only ForcePaperSpace
 * flag.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface IVirtualSharp : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IVirtualSharp>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IAnnotationBase, IBounded, IValidEvaluation
    {
        IMoniker<IVirtualSharp> GetTargetMoniker(IEvalContext sourceContext);

        // Properties
        IMoniker<IVirtualSharp> Moniker { get; }
        IVirtualSharpDef Definition { get; }
        /// <summary>
        /// ItemA and ItemB are settable both here and on the definition.
        /// </summary>
        IDerivedGeometry ItemA { get; set; }
        IDerivedGeometry ItemB { get; set; }
        IVirtualSharpGeometry Geometry { get; }
        bool ForcePaperSpace { get; }
    }
}
