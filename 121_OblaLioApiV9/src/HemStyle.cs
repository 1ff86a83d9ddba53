using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Base of the hem shapes (closed, open, teardrop, rolled); serializable so that a style is
    /// passed by value.
    /// </summary>
    [Serializable]
    public abstract class HemStyle
    {
        protected HemStyle()
        {
        }
    }
}
