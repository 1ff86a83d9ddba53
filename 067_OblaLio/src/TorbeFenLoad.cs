/*
 * Two exception types, each built only with a fixed message read from its own resource string.
 */
using System;
using OblaLio.Properties;

namespace OblaLio
{
    public class TorbeFenLoadException : Exception
    {
        public TorbeFenLoadException()
            : base(Resources.CannotLoadInTorbeFen)
        {
        }
    }

    public class RSDocLoadException : Exception
    {
        public RSDocLoadException()
            : base(Resources.InconsistentRSDoc)
        {
        }
    }
}
