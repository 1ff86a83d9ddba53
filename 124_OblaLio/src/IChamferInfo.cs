using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The chamfer data kept with a chamfer face: its setbacks on either side.
    /// </summary>
    public interface IChamferInfo : IWrapper, IHasMoniker<IChamferInfo>, IHasIndirectParentBody
    {
        new IMoniker<IChamferInfo> Moniker { get; }
        new IMoniker<IChamferInfo> GetTargetMoniker(IEvalContext sourceContext);
        new IChamferInfoDef Definition { get; }

        new IPart Parent { get; set; }
        new INominalFace Subject { get; }
        new ICollection<INominalFace> SurvivingSubjects { get; }
        double EffectiveLeftSetback { get; }
        double EffectiveRightSetback { get; }
        bool IsSetbackSymmetric { get; }
        double LeftSetback { get; set; }
        /// <summary>
        /// Null when the chamfer is symmetric.
        /// </summary>
        double? RightSetback { get; set; }
    }
}
