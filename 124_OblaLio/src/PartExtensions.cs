namespace OblaLio
{
    /// <summary>
    /// Extension forms of Part's static helpers: GetRootPartMaster (the root part master of an evaluation, or null) and
    /// TryGetObjectInRootPartMasterSpace (the object as if it were in a part at the root level).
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
    }
}
