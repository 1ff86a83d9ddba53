using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A named custom property of the document, a component or the material, passed with the
    /// annotations.
    /// </summary>
    [Serializable]
    public abstract class CustomUserProperty
    {
        protected CustomUserProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
