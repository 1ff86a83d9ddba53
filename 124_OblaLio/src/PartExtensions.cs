namespace OblaLio
{
    /// <summary>
    /// Extension form of Part's static helper GetRootPartMaster: the root part master of an evaluation, or null.
    /// </summary>
    public static class PartExtensions
    {
        public static IPart GetRootPartMaster(this IEvaluation obj)
        {
            return Part.GetRootPartMaster(obj);
        }
    }
}
