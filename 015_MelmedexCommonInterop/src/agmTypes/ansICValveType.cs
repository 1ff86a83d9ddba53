namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// IC Valve types
    /// </summary>
    public enum ansICValveType
    {
        /// <summary>
        /// Zero, the default, is the intake valve.
        /// </summary>
        InValve = 0, //In Valve
        ExValve = 1  //Exhaust Valve
    }
}
