using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The PMI annotation of a leader with no note.
    /// </summary>
    [Serializable]
    public class PmiAnnotationFreeLeader : PmiAnnotation
    {
    }
}
