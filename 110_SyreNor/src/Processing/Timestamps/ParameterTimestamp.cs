/*
 * Captures a part parameter's name, type, value and bounds from a TransferParameter so that stored
 * and current parameter lists can be compared and sorted. Equals and CompareTo check the same five
 * fields in the same order: name, type, value, minimum, maximum.
 */
namespace SyreNor.Processing.Timestamps
{
    using System;
    using Melmedex.Common.Interop.DSPartMgr;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using TransferObjects;

    /// <summary>
    /// Xml serialization class used to transfer a Ds Parameter for import
    /// </summary>
    public struct ParameterTimestamp : IEquatable<ParameterTimestamp>, IComparable<ParameterTimestamp>
    {
        /// <summary>
        /// The call to this() sets every auto-property backing field to its default, which a struct
        /// constructor needs before it may assign through the properties.
        /// </summary>
        internal ParameterTimestamp(TransferParameter transferParameter) : this()
        {
            this.Name = transferParameter.Name;
            this.Type = transferParameter.ParamType;
            this.Value = transferParameter.PartValue;

            this.MinValue = transferParameter.MinValue;
            this.MaxValue = transferParameter.MaxValue;
        }

        public string Name { get; set; }

        public eParameterType Type { get; set; }

        public double Value { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        /// <summary>
        /// Check if two Timestamps are equal
        /// </summary>
        /// <param name="other">Other Timestamp</param>
        /// <returns>True if equals</returns>
        public bool Equals(ParameterTimestamp other)
        {
            return
                this.Name == other.Name &&
                this.Type == other.Type &&
                DoubleHelper.Equal(this.Value, other.Value, 1e-13) &&
                this.MinValue == other.MinValue &&
                this.MaxValue == other.MaxValue;
        }

        /// <summary>
        /// Order items for serialization
        /// </summary>
        /// <param name="other">Other Timestamp</param>
        /// <returns>order int</returns>
        public int CompareTo(ParameterTimestamp other)
        {
            // Name order comes first, and each later field only breaks ties; string.Compare sorts
            // a null name before any other name.
            var result = string.Compare(this.Name, other.Name);
            if (result != 0)
            {
                return result;
            }

            result = this.Type.CompareTo(other.Type);
            if (result != 0)
            {
                return result;
            }

            // Value is passed the same 1e-13 tolerance that Equals uses, while MinValue and
            // MaxValue below are compared exactly.
            result = DoubleHelper.Compare(this.Value, other.Value, 1e-13);
            if (result != 0)
            {
                return result;
            }

            result = this.MinValue.CompareTo(other.MinValue);
            if (result != 0)
            {
                return result;
            }

            return this.MaxValue.CompareTo(other.MaxValue);
        }
    }
}
