namespace OblaLio
{
    /// <summary>
    /// Extension forms of Part's static helpers: GetRootPartMaster (the root part master of an evaluation, or null),
    /// TryGetObjectInRootPartMasterSpace (the object as if it were in a part at the root level) and GetModelSpace.
    /// </summary>
    public static class PartExtensions
    {
        public static IPart GetRootPartMaster(this IEvaluation obj)
        {
            return Part.GetRootPartMaster(obj);
        }

        public static bool TryGetObjectInRootPartMasterSpace<TEvaluation>(this TEvaluation obj, out TEvaluation objInRootPartSpace) where TEvaluation : class, IEvaluation
        {
            return Part.TryGetObjectInRootPartMasterSpace(obj, out objInRootPartSpace);
        }

        public static IPart GetModelSpace(this IEvaluation obj)
        {
            return Part.GetModelSpace(obj);
        }
    }
}
