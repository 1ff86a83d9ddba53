namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// Turns the mesh points scripts pass back into the program's mesh points.
    /// </summary>
    internal static class MeshPointGeneral
    {
        /// <summary>
        /// The program's mesh point the wrapper stands for; throws, naming argName, when the
        /// wrapper is null or its object is gone.
        /// </summary>
        internal static OblaLio.IMeshPoint Unwrap(string argName, Modeler.IMeshPoint wrapper)
        {
            return (OblaLio.IMeshPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
