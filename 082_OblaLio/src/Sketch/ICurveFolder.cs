using System.Collections.Generic;

namespace OblaLio.Sketch
{
    /// <summary>
    /// CurveFolders hold primarily the structure of sketch curves. The curves they structure are 
    /// children of CurveFolder.
    /// </summary>
    public interface ICurveFolder : IEvaluation, IHasMoniker<ICurveFolder>
    {
        /// <summary>
        /// Typed moniker; it shadows the inherited member of the same name.
        /// </summary>
        IMoniker<ICurveFolder> Moniker { get; }

        /// <summary>
        /// If a CurveFolder does not appear at every frame, this can be used to get a related CurveFolder that does.
        /// </summary>
        IMoniker<ICurveFolder> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// We can use this to get the sketch that contains this CurveFolder (usually there will be a single CurveFolder
        /// per sketch).
        /// </summary>
        IEvalSpace Parent { get; }

        /// <summary>
        /// A single call to this can be used to get all child curves.
        /// </summary>
        ICollection<IEvaluation> GetCurves();

        /// <summary>
        /// For networks created via array, this may contain all the contributing curves.
        /// </summary>
        ICollection<ISketchCurveContainer> Sources { get; }

    }
}
