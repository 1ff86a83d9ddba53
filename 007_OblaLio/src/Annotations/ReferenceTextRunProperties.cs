using System;

namespace OblaLio.Annotations
{
    /// <summary>
    /// The formatting of a reference text run: regular run properties, which a reference run takes
    /// only as a whole (see ReferenceTextRun.ChangeProperties).
    /// </summary>
    [Serializable]
    public class ReferenceTextRunProperties : TextRunProperties
    {
        public ReferenceTextRunProperties(IRegularTextRun parent) : base(parent)
        {
        }
    }
}
