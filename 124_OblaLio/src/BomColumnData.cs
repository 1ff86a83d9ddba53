/*
 * Defines a placeholder BOM value for data that cannot be read, and a cell value that pairs an
 * intrinsic value with an optional custom text override. UnknownBomValue gives empty text and no
 * number. BomCellValue.Value returns the custom text wrapped as a string value when one is set,
 * and otherwise returns the intrinsic value.
 */
using System;
using System.Diagnostics.Contracts;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public sealed class UnknownBomValue : ExtensibleData, IBomValue, IEquatable<IBomValue>
    {
        #region IBomValue Members

        public bool IsUnknownValue
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Both arguments are ignored, so every unit system and version gets the same empty text.
        /// </summary>
        public string GetValue(OblaLio.Numeric.IUnits units, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            return string.Empty;
        }

        public double? GetValue()
        {
            return null;
        }

        #endregion

        #region IEquatable<IBomValue> Members

        /// <summary>
        /// Compares using == against the other reference; no contents are compared.
        /// </summary>
        public bool Equals(IBomValue other)
        {
            return this == other;
        }

        #endregion
    }

    [Serializable]
    public struct BomCellValue
    {
        private readonly string custom;
        private readonly IBomValue intrinsic;

        /// <summary>
        /// Either argument may be null, and the other two constructors each leave one of them null.
        /// </summary>
        public BomCellValue(IBomValue intrinsic, string custom)
        {
            this.intrinsic = intrinsic;
            this.custom = custom;
        }
        public BomCellValue(IBomValue intrinsic)
            : this(intrinsic, null)
        {
        }
        public BomCellValue(string custom)
            : this(null, custom)
        {
        }

        public IBomValue Intrinsic
        {
            get
            {
                return intrinsic;
            }
        }
        public string Custom
        {
            get
            {
                return custom;
            }
        }
        public IBomValue Value
        {
            get
            {
                // Only null falls back to the intrinsic value, which may itself be null. An empty
                // custom string still counts as an override.
                if (this.custom == null)
                    return intrinsic;
                // Each read builds a new BomStringValue.
                IBomValue result = new BomStringValue(this.custom);
                return result;
            }
        }
    }
}
