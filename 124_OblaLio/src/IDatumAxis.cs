using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>Represents a datum line in an occurrence</summary>
    /// 
    /// <since>5.1</since>
    public interface IDatumAxis : IDatumLine, IPinnedDatum, IHasCurveProxy, IHasLinkedVisibility, IBoundedGeometric
    {
        /// <summary>Retrieves the evaluator</summary>
        /// 
        /// <since>5.1</since>
        IEvaluation Evaluation { get; }

        /// <summary>Retrieves the parent's faces and all of its children's faces</summary>
        /// 
        /// <since>5.1</since>
        ICollection<INominalFace> AllFaces { get; }

        /// <summary>Retrieves whole part curve which is trimmed</summary>
        /// 
        /// <since>6.1</since>
        ITrimmedCurve TrimmedLine { get; }
    }
}
