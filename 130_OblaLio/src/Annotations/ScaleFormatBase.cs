using System;

namespace OblaLio.Annotations
{
    /// <summary>
    /// The base of the scale formats: two formats can only be equal when they are of the same class; each class
    /// compares its own settings after this.
    /// </summary>
    [Serializable]
    public abstract class ScaleFormatBase : Base
    {
        public virtual bool Equals(IScaleFormat other)
        {
            return other != null && other.GetType() == GetType();
        }
    }
}
