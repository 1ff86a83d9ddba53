using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The property a bill of materials column shows for each part (a document property, a
    /// standard field, mass, volume, extent...).
    /// </summary>
    public interface IBomColumnProperty : ICloneable<IBomColumnProperty>
    {
        bool IsUnknownProperty { get; }
        string Name { get; }
        string UserVisibleTitle { get; }
        ICollection<string> AlternateUserVisibleTitles { get; }
        BomColumnCategoryProxy CategoryProxy { get; }
        BomColumnPropertyProxy PropertyProxy { get; }

        bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type);
        IBomValue GetIntrinsicValue(IPart part);
        IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider);
        SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(IPart part, string value, out string newValue);
        ICollection<IEvaluation> Determinants(IPart part);
    }
}
