using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    using Nominal;
    /// <summary>
    /// Represents common Evaluation properties among most sheet metal features. 
    /// Faces may contain element data.  E.g. when applying thickness, the thickness value applied to the sheet metal body in the part. 
    /// </summary>
    public interface ISheetMetalBase : IEvaluation
    {
        /// <summary>
        /// Gets the nominal faces of the resulting body.
        /// </summary>
        ICollection<INominalFace> Faces { get; }
    }
}
