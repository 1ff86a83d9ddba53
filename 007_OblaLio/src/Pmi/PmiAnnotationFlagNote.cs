using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The PMI annotation of a flag note.
    /// </summary>
    [Serializable]
    public class PmiAnnotationFlagNote : PmiAnnotation
    {
    }
}
