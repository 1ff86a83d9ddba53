using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The PMI annotation of a note's text.
    /// </summary>
    [Serializable]
    public class PmiAnnotationText : PmiAnnotation
    {
    }
}
