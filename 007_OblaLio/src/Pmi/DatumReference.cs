using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A datum reference of a feature control frame: the datum's label with its modifiers as
    /// written.
    /// </summary>
    [Serializable]
    public class DatumReference
    {
        public DatumReference(string label)
        {
            Label = label;
        }

        public string Label { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }
}
