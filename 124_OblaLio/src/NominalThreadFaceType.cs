namespace OblaLio
{
    /// <summary>
    /// ThreadFace is the zero default.
    /// </summary>
    public enum NominalThreadFaceType
    {
        ThreadFace,
        EndFace,
        RunoutFace,
        Neutral,
        /// <summary>
        /// The face the thread is cut in, which for an inner thread lies on its minor diameter.
        /// </summary>
        MinorDiameter = ThreadFace
    }
}
