using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The annotation planes (views) of one part or assembly, with their annotations.
    /// </summary>
    [Serializable]
    public class AnnotationSet : List<AnnotationView>
    {
    }
}
