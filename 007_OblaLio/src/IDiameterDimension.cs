/*
 * Diameter dimension that adds thread-designation and standard-hole queries to IDiaRadDimension,
 * with moniker and Definition narrowed to diameter types.
 */
using OblaLio.Numeric;

namespace OblaLio
{
    public interface IDiameterDimension : IDiaRadDimension
    {
        new IMoniker<IDiameterDimension> Moniker { get; }
        new IMoniker<IDiameterDimension> GetTargetMoniker(IEvalContext sourceContext);
        new IDiameterDimensionDef Definition { get; }       

        bool IsPossibleThreadDesignation { get; }
        /// <summary>
        /// Reports its outcome as a bool and returns the nominal thread and designation text
        /// through out parameters. The following overload also takes the text option, units and
        /// tolerance type.
        /// </summary>
        bool GetPossibleDimensionThreadDesignation(out INominalThread nomThread, out string designation);
        bool GetDimensionThreadDesignation(ThreadDiameterDimensionDesignationTextOption std, IUnits units, DimensionToleranceType tolType, out INominalThread nomThread, out string designation);
        /// <summary>
        /// Nullable, so a third unset state exists beside true and false; IDiameterDimensionDef
        /// holds the same setting.
        /// </summary>
        bool? ShowThreadDiameterDimensionDesignation { get; set; }

        bool ShowHoleCallout { get; }
        bool GetStandardHole(out INominalHole hole);
    }
}
