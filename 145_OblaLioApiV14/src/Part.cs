namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wrapper of a master part (as V16's Part): CustomPartProperty's static creator takes it and
    /// unwraps it to the program's part.
    /// </summary>
    public class Part : DocObject
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        internal static OblaLio.IPart Unwrap(string argName, Part wrapper)
        {
            return (OblaLio.IPart)DocObject.Unwrap(argName, wrapper);
        }
    }
}
