using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Base of the hem shapes (IHemBend.Style); serializable so that styles can be passed by value.
    /// </summary>
    [Serializable]
    public abstract class HemStyle
    {
        protected HemStyle()
        {
        }
    }
}
