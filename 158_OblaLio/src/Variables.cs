namespace OblaLio
{
    /// <summary>
    /// Helpers that work on variables passed by reference.
    /// </summary>
    public static class Variables
    {
        /// <summary>
        /// Exchanges the values of two variables (or array elements).
        /// </summary>
        public static void Swap<T>(ref T first, ref T second)
        {
            T temp = first;
            first = second;
            second = temp;
        }
    }
}
