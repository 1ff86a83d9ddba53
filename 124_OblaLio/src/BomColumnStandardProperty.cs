/*
 * Exposes one standard document field of a part as a read-only BOM text column in the document
 * property category. Both the value and the dependency list come from
 * StandardFieldNameHelper.GetRawValueAndReference. The raw text becomes a string value, and the
 * returned reference becomes the single determinant.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public sealed class BomColumnStandardProperty : ExtensibleData, IBomColumnProperty
    {
        /// <summary>
        /// The private parameterless constructor leaves this field at its default value.
        /// </summary>
        ExtensibleEnum<StandardFieldName> fieldName;
        BomColumnStandardProperty()
        {
        }
        public BomColumnStandardProperty(StandardFieldName fieldName)
        {
            this.fieldName = fieldName;
        }

        /// <summary>
        /// Follows the same standard-column rule as the other column properties.
        /// </summary>
        public bool IsIgnoredForThisColumnType(ExtensibleEnum<BomColumnType> type)
        {
            return BomColumnProperty.IsStandardColumnType(type);
        }


        public bool IsUnknownProperty
        {
            get
            {
                return fieldName.HasUnknownValue;
            }
        }

        #region IBomColumnProperty Members

        public string Name
        {
            get
            {
                // Serialize gives the stored name even for values that report HasUnknownValue.
                return fieldName.Serialize();
            }
        }
        public string UserVisibleTitle
        {
            get
            {
                return StandardFieldNameHelper.GetFieldNameTitle(fieldName.Value);
            }
        }
        public ICollection<string> AlternateUserVisibleTitles
        {
            get
            {
                return Collections.EmptyCollection<string>.Default;
            }
        }

        public IBomValue GetIntrinsicValue(IPart part)
        {
            return GetIntrinsicValue(part, CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// formatProvider is not used, and a null part is passed to the helper as it is. A false
        /// result from the helper gives null. A successful lookup with empty text still produces a
        /// string value.
        /// </summary>
        public IBomValue GetIntrinsicValue(IPart part, IFormatProvider formatProvider)
        {
            string rawValue;
            IEvaluation determinant;
            if (!StandardFieldNameHelper.GetRawValueAndReference(part, fieldName, out determinant, out rawValue))
            {
                return null;
            }                  
            return new BomStringValue(rawValue);            
        }


        public BomColumnCategoryProxy CategoryProxy
        {
            get
            {
                return BomColumnDocumentPropertyCategory.Instance.CategoryProxy;
            }
        }
        public BomColumnPropertyProxy PropertyProxy
        {
            get
            {
                return new BomColumnPropertyProxy(CategoryProxy, Name);
            }
        }

        /// <summary>
        /// Standard fields are not written through this column, so writes are refused and newValue
        /// is set to empty text.
        /// </summary>
        public SetColumnIntrinsicValueStatus TrySetSourceIntrinsicValue(IPart part, string value, out string newValue)
        {
            newValue = string.Empty;
            return SetColumnIntrinsicValueStatus.ReadOnly;
        }

        #endregion

        #region ICloneable<IBomColumnProperty> Members

        /// <summary>
        /// Returns this same instance rather than a copy.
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
        /// Returns an empty collection for a null part, a failed lookup or a missing reference.
        /// Otherwise it returns a one-item collection holding the reference.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IPart part)
        {
            if (part == null)
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            IEvaluation determinant;
            string value;
            if (!StandardFieldNameHelper.GetRawValueAndReference(part, fieldName, out determinant, out value))
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            if (determinant == null)
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            return Collections.CollectionHelper.Collection<IEvaluation>(determinant);
        }
    }
}
