namespace SyreNor.Processing.Timestamps
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Extensibility;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Api.V23.Unsupported.Internal;
    using OblaLio.Collections;

    /// <summary>
    /// Xml serialization class used to transfer data for comparison
    /// </summary>
    [XmlType(TypeName = "SpotWeld")]
    public struct SpotWeldTimestamp : IEquatable<SpotWeldTimestamp>, IComparable<SpotWeldTimestamp>
    {
        #region PrivateAttributes
        /// <summary>
        /// Joint object Timestamp
        /// </summary>
        private ObjectTimestamp _jointState;

        /// <summary>
        /// Array of Local faces Timestamps
        /// </summary>
        private UpdateState[] _localFaces;

        /// <summary>
        /// Array of Other faces Timestamps
        /// </summary>
        private ObjectTimestamp[] _otherFaces;
        #endregion

        #region ConstructorDestructor
        /// <summary>
        /// The caller passes masters for faces in the same part and occurrences for faces in other
        /// parts. The two lists are compared separately.
        /// </summary>
        public SpotWeldTimestamp(SpotWeldJoint jointMaster, ICollection<DesignFace> localFaces, ICollection<IDesignFace> otherFaces)
        {
            this._jointState = new ObjectTimestamp(jointMaster);
            this._localFaces = localFaces.ToArray(desFaceMaster => desFaceMaster.UpdateState);
            // Local face states are sorted by the same comparison that CompareTo later uses for
            // this list, so the list comparison is order-independent.
            Array.Sort(this._localFaces, UpdateStateHelper.Compare);
            this._otherFaces = otherFaces.ToArray(desFace => new ObjectTimestamp(desFace));
            Array.Sort(this._otherFaces);
        }
        #endregion

        #region Getters

        /// <summary>
        /// Gets or sets the ObjectTimestamp for Joint
        /// </summary>
        [XmlElement(ElementName = "Joint")]
        public ObjectTimestamp JointState
        {
            get
            {
                return this._jointState;
            }
            set
            {
                this._jointState = value;
            }
        }

        /// <summary>
        /// Gets or sets the Array of UpdateStates for LocalFaces separated by " ; "
        /// </summary>
        [XmlElement(ElementName = "LocalFaces")]
        public string LocalFaces
        {
            get
            {
                return UpdateStateArray.ToString(this._localFaces);
            }
            set
            {
                this._localFaces = UpdateStateArray.FromString(value);
            }
        }

        /// <summary>
        /// Gets or sets the Array of ObjectTimestamps for OtherFaces
        /// </summary>
        [XmlElement(ElementName = "OtherFaces")]
        public ObjectTimestamp[] OtherFaces
        {
            get
            {
                return this._otherFaces;
            }
            set
            {
                this._otherFaces = value ?? EmptyArray<ObjectTimestamp>.Default;
            }
        }
        #endregion

        #region EqualsCompareToMethods
        /// <summary>
        /// Check if xml original loaded timestamp equals other xml one.
        /// </summary>
        /// <param name="other">Compared xml</param>
        /// <returns>Bool equals</returns>
        public bool Equals(SpotWeldTimestamp other)
        {
            return this._jointState.Equals(other._jointState) &&
                   ListHelper.Equals(this._localFaces, other._localFaces) &&
                   ListHelper.Equals(this._otherFaces, other._otherFaces);
        }

        /// <summary>
        /// Check if xml original loaded timestamp compareTo other xml one.
        /// </summary>
        /// <param name="other">Compared xml</param>
        /// <returns>Correspondant int</returns>
        public int CompareTo(SpotWeldTimestamp other)
        {
            // The order is joint, then local faces, then other faces. This gives Array.Sort in
            // PartTimestamp a deterministic order across spot welds.
            var result = this._jointState.CompareTo(other._jointState);
            if (result != 0)
            {
                return result;
            }

            // UpdateState has no natural ordering here, so the helper comparison is passed in
            // explicitly.
            Comparison<UpdateState> comparison = (updateState1, updateState2) => UpdateStateHelper.Compare(updateState1, updateState2);
            result = ListHelper.Compare(this._localFaces, other._localFaces, comparison);
            if (result != 0)
            {
                return result;
            }

            return ListHelper.Compare(this._otherFaces, other._otherFaces);
        }

        #endregion
    }
}
