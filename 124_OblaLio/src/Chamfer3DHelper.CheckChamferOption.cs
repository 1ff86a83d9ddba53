namespace OblaLio
{
    public static partial class Chamfer3DHelper
    {
        /// <summary>
        /// What TryGetRefPoints checks on a chamfer face before it returns its reference points.
        /// </summary>
        public enum CheckChamferOption
        {
            ComfirmNormal,
            Asymmetric,
            OnlyTwoSidedChamfers,
            HasTriplePointModelerData,
            IgnoreFail
        }
    }
}
