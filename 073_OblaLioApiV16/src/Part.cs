namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master part (as V17's Part). DocObjectHelper makes it for every part that is
    /// no occurrence.
    /// </summary>
    public class Part : DocObject, IPart
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// A master part is its own master.
        /// </summary>
        public Part Master
        {
            get { return this; }
        }

        /// <summary>
        /// The program's part of a wrapper (master or occurrence); null gives null, a deleted
        /// part throws under argName.
        /// </summary>
        internal static OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return PartGeneral.Unwrap(argName, wrapper);
        }
    }
}
