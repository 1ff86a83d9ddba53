using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Stands for a gusset whose type is Unknown; it carries no sizes.
    /// </summary>
    [Serializable]
    public class UnknownGusset : GussetStyle
    {
        public UnknownGusset()
        {
        }
    }
}
