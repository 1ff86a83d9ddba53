using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A welding symbol: its reference lines, first the one its leaders start from.
    /// </summary>
    [Serializable]
    public class PmiAnnotationWelding : PmiAnnotation
    {
        private readonly List<ReferenceLine> referenceLineList = new List<ReferenceLine>();

        public List<ReferenceLine> ReferenceLineList
        {
            get { return referenceLineList; }
        }
    }
}
