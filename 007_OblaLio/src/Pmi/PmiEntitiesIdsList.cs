using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The ids (attribute markups, see PmiImporter.PmiAttributeValueMarkup) of the model faces and
    /// edges an annotation refers to.
    /// </summary>
    [Serializable]
    public class PmiEntitiesIdsList : List<string>
    {
    }
}
