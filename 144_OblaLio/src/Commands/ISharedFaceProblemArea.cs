using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>A shared face: the curves that bound it.</summary>
    public interface ISharedFaceProblemArea : ISharedProblemArea
    {
        /// <summary>The curves that bound the shared face.</summary>
        ICollection<ITrimmedCurve> TrimmedCurves { get; }
    }
}
