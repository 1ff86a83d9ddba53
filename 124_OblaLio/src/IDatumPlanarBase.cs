using System;

namespace OblaLio
{
    /// <summary>Represents a datum with a planar surface</summary>
    /// 
    /// <since>5.0</since>
    public interface IDatumPlanarBase : IDatumBase, IHasMoniker<IDatumPlanarBase>, IPlanarEvaluation,
        IHasOccurrenceVisibility, IHasVisibility
    {
        #region Datum

        /// <summary>Gets and sets the planar datum type</summary> 
        /// 
        /// <since>5.0</since>
        DatumType Type { get; set; }

        /// <summary>Gets and sets whether the linear curves of the datum have cover curves</summary>
        /// 
        /// <since>5.2</since>
        bool CoverCurves { get; set; }

        #endregion
    }
}
