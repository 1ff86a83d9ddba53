/*
 * Stands in for a BOM column property whose kind is not recognized. It has a fixed internal name,
 * a localized unknown title and the unknown category, and it returns no value and no determinants.
 * Every write is refused as read-only. Clone returns the same instance.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    sealed class UnknownBomColumnProperty : ExtensibleData, IBomColumnProperty
    {
        #region IBomColumnProperty Members

        /// <summary>
        /// Uses the same standard-column rule as the known properties.
        /// </summary>
        public bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type)
        {
            return BomColumnProperty.IsStandardColumnType(type);
        }

        public bool IsUnknownProperty
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return "UnknownProperty";
            }
        }
        public string UserVisibleTitle
        {
            get
            {
                return (BillOfMaterialsResources.BomColumnPropertyUnknown);
            }
        }
        public ICollection<string> AlternateUserVisibleTitles
        {
            get
            {
                return Collections.EmptyCollection<string>.Default;
            }
        }

        /// <summary>
        /// Returns null for any part, so columns with this property show no intrinsic value.
        /// </summary>
        public IBomValue GetIntrinsicValue(IPart part)
        {
            return null;
        }
        public IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider)
        {
            return null;
        }


        public BomColumnCategoryProxy CategoryProxy
        {
            get
            {
                return BomColumnUnknownCategory.Instance.CategoryProxy;
            }
        }
        public BomColumnPropertyProxy PropertyProxy
        {
            get
            {
                return new BomColumnPropertyProxy(CategoryProxy, Name);
            }
        }

        public SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(IPart part, string value, out string newValue)
        {
            // Unlike the other properties, which set empty text, this one sets newValue to the
            // attempted value and still reports ReadOnly.
            newValue = value;
            return SetColumnIntrinsicValueStatus.ReadOnly;
        }

        #endregion

        #region ICloneable<IBomColumnProperty> Members

        /// <summary>
        /// Returns this same instance; the class has no instance fields.
        /// </summary>
        public IBomColumnProperty Clone()
        {
            return this;
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        /// <summary>
        /// Returns the shared empty collection for any part, including null.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IPart part)
        {
            return OblaLio.Collections.EmptyCollection<IEvaluation>.Default;
        }
    }
}
