namespace OblaLio.Api.V19
{
    /// <summary>
    /// Parasolid versions
    /// </summary>
    public enum ParasolidVersion
    {
        /// <summary>
        /// Parsolid version 31.0
        /// </summary>
        V31 = 31,
        /// <summary>
        /// Parsolid version 30.0
        /// </summary>
        V30 = 30,
        /// <summary>
        /// Parsolid version 29.0
        /// </summary>
        V29 = 29,
        /// <summary>
        /// Parsolid version 28.0
        /// </summary>
        V28 = 28,
        /// <summary>
        /// Parsolid version 27.0
        /// </summary>
        V27 = 27,
        /// <summary>
        /// Parsolid version 26.0
        /// </summary>
        V26 = 26,
        /// <summary>
        /// Parsolid version 25.0
        /// </summary>
        V25 = 25,
        /// <summary>
        /// Parsolid version 24.0
        /// </summary>
        V24 = 24,
        /// <summary>
        /// Parsolid version 23.0
        /// </summary>
        V23 = 23,
        /// <summary>
        /// Parsolid version 22.0
        /// </summary>
        V22 = 22,
        /// <summary>
        /// Parsolid version 21.0
        /// </summary>
        V21 = 21,
        /// <summary>
        /// Parsolid version 20.0
        /// </summary>
        V20 = 20,
        /// <summary>
        /// Parsolid version 19.0
        /// </summary>
        V19 = 19,
        /// <summary>
        /// Parsolid version 18.0
        /// </summary>
        V18 = 18,
        /// <summary>
        /// Parsolid version 17.0
        /// </summary>
        V17 = 17,
        /// <summary>
        /// Parsolid version 16.0
        /// </summary>
        V16 = 16,
        /// <summary>
        /// Parsolid version 15.0
        /// </summary>
        V15 = 15,
        /// <summary>
        /// Parsolid version 14.0
        /// </summary>
        V14 = 14,
        /// <summary>
        /// Parsolid version 13.0
        /// </summary>
        V13 = 13,
        /// <summary>
        /// Parsolid version 12.0
        /// </summary>
        V12 = 12
    }
}
