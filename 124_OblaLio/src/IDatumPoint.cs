using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>Represents a datum point</summary>
    /// 
    /// <since>5.0</since>
    public interface IDatumPoint : IDatumBase, IPinnedDatum, IHasMoniker<IDatumPoint>, IHasCurveProxy, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IHasSuppressState, IBoundedGeometric
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>5.0</since>
        new IMoniker<IDatumPoint> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>5.0</since>
        new IMoniker<IDatumPoint> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>5.0</since>
        new IDatumPointDef Definition { get; }

        #endregion

        /// <summary>Gets the point geometry</summary>
        /// 
        /// <returns>Returns the point geometry</returns>
        /// 
        /// <since>5.0</since>
        Point3D Point { get; }

        /// <summary>Gets the pattern reference information for the datum point</summary>
        /// 
        /// <since>5.0</since>
        IPinReferenceInfo PinReferenceInfo { get; }

        /// <summary>Tries to get the coordinate frame for the point </summary>
        /// 
        /// <param name="frame">The resulting coordinate frame</param>
        /// <returns>True if successul, false if and invalid frame</returns>
        /// 
        /// <since>5.0</since> 
        bool TryGetFrame(out IFrame frame);
    }
}
