using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Base of the gusset shapes (IGusset.Style); serializable so that style values can be passed
    /// by value.
    /// </summary>
    [Serializable]
    public abstract class GussetStyle
    {
        protected GussetStyle()
        {
        }
    }
}
