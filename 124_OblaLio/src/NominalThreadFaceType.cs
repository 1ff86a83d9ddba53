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
        Neutral
    }
}
