using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Base of the gusset shapes; serializable so that a style is passed by value.
    /// </summary>
    [Serializable]
    public abstract class GussetStyle
    {
        protected GussetStyle()
        {
        }
    }
}
