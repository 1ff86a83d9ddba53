using System;
using System.Collections.Generic;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Identity rests on Id alone: equality, hash code and ordering all use it, so two instances
    /// built from the same number are interchangeable as dictionary keys and sort together.
    /// </summary>
    public class ApiVersion : ScriptingContext.Api.IApiVersion, IComparable<ScriptingContext.Api.IApiVersion>, IComparable<ApiVersion>, IComparable, IEquatable<ApiVersion>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiVersion"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        public ApiVersion(int id)
        {
            Id = id;
        }

        /// <summary>
        /// No API version: an add-in object that derives from none of the versions' add-in base
        /// classes. 0, which no API version has.
        /// </summary>
        public static readonly ApiVersion NotSet = new ApiVersion(0);

        /// <summary>
        /// The API versions an add-in can be built against, each with its version number as Id.
        /// </summary>
        public static readonly ApiVersion V14 = new ApiVersion(14);
        public static readonly ApiVersion V15 = new ApiVersion(15);
        public static readonly ApiVersion V16 = new ApiVersion(16);
        public static readonly ApiVersion V17 = new ApiVersion(17);
        public static readonly ApiVersion V18 = new ApiVersion(18);
        public static readonly ApiVersion V19 = new ApiVersion(19);
        public static readonly ApiVersion V20 = new ApiVersion(20);
        public static readonly ApiVersion V21 = new ApiVersion(21);
        public static readonly ApiVersion V22 = new ApiVersion(22);
        public static readonly ApiVersion V23 = new ApiVersion(23);

        // The add-in options XML's spellings of the releases: each minor release is the API version of its
        // major release (v191-v195 are V19, v211 and v212 are V21).
        public static readonly ApiVersion v191 = V19;
        public static readonly ApiVersion v192 = V19;
        public static readonly ApiVersion v193 = V19;
        public static readonly ApiVersion v194 = V19;
        public static readonly ApiVersion v195 = V19;
        public static readonly ApiVersion v201 = V20;
        public static readonly ApiVersion v211 = V21;
        public static readonly ApiVersion v212 = V21;
        public static readonly ApiVersion v221 = V22;
        public static readonly ApiVersion v231 = V23;

        /// <summary>
        /// Indicates if the <see cref="IApiVersion"/> represents a beta version.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the <see cref="IApiVersion"/> is beta; otherwise, <c>false</c>.
        /// </value>
        public bool Beta
        {
            // This type is never beta, whatever its Id.
            get { return false; }
        }

        /// <summary>
        /// Gets a string that identifies this <see cref="IApiVersion"/> in a way that is useful for the user to
        /// see.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName
        {
            // The number is shown as is, so Id 3 gives "V3" and Id -1 gives "V-1".
            get { return $"V{Id}"; }
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public int Id { get; }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(ApiVersion left, ApiVersion right)
        {
            // The static object.Equals is used instead of `left == null`, which would call this
            // operator again and recurse without end; it is true only when left is null.
            if (Equals(left, null))
                return Equals(right, null);
            // Left is known non-null here; a null right falls to Equals(ApiVersion), which returns
            // false.
            return left.Equals(right);
        }

        /// <summary>
        /// Implements the operator &gt;.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator >(ApiVersion left, ApiVersion right)
        {
            // Comparer<T>.Default orders null before any instance and treats two nulls as equal,
            // so these operators accept null operands without throwing; for example, null < V1 is
            // true.
            return Comparer<ApiVersion>.Default.Compare(left, right) > 0;
        }

        /// <summary>
        /// Implements the operator &gt;=.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator >=(ApiVersion left, ApiVersion right)
        {
            return Comparer<ApiVersion>.Default.Compare(left, right) >= 0;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ApiVersion left, ApiVersion right)
        {
            if (Equals(left, null))
                return !Equals(right, null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Implements the operator &lt;.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator <(ApiVersion left, ApiVersion right)
        {
            return Comparer<ApiVersion>.Default.Compare(left, right) < 0;
        }

        /// <summary>
        /// Implements the operator &lt;=.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="right">Right.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator <=(ApiVersion left, ApiVersion right)
        {
            return Comparer<ApiVersion>.Default.Compare(left, right) <= 0;
        }

        #region IComparable<ApiVersion> Members

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates
        /// whether the current instance precedes, follows, or occurs in the same position in the sort order as the
        /// other object.
        /// </summary>
        /// <param name="other">An <see cref="IApiVersion"/> object to compare with this object.</param>
        /// <returns>A 32-bit signed integer that indicates whether this instance precedes, follows, or appears in the
        /// same position in the sort order as the value parameter. Less than zero: This instance precedes value. Zero:
        /// This instance has the same position in the sort order as value. Greater than zero: This instance follows
        /// value, or value is null.</returns>
        public int CompareTo(ApiVersion other)
        {
            if (ReferenceEquals(this, other))
                return 0;
            // This goes through the overloaded ==, which is null-safe on its left side, so it does
            // not recurse back into CompareTo. Any instance sorts after null.
            if (other == null)
                return 1;
            // Plain integer order, so V2 precedes V10 even though "V10" would sort first as text.
            return Id.CompareTo(other.Id);
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates
        /// whether the current instance precedes, follows, or occurs in the same position in the sort order as the
        /// other object.
        /// </summary>
        /// <param name="obj">An <see cref="IApiVersion"/> object to compare with this object.</param>
        /// <returns>A 32-bit signed integer that indicates whether this instance precedes, follows, or appears in the
        /// same position in the sort order as the value parameter. Less than zero: This instance precedes value. Zero:
        /// This instance has the same position in the sort order as value. Greater than zero: This instance follows
        /// value, or value is null.</returns>
        /// <exception cref="ArgumentException">Thrown when object is not the same type as <see cref="ApiVersion"/>.</exception>
        public int CompareTo(object obj)
        {
            // Null sorts first, matching CompareTo(ApiVersion); this check runs before the type
            // test so null never throws.
            if (obj == null)
                return 1;
            if (ReferenceEquals(this, obj))
                return 0;
            // Any non-null argument that is not an ApiVersion is rejected rather than ordered.
            if (!(obj is ApiVersion))
                throw (new ArgumentException("Object must be of type ApiVersion"));
            return CompareTo((ApiVersion)obj);
        }

        #endregion

        #region IComparable<IApiVersion> Members

        /// <summary>
        /// Compares the identifier of the current instance with the identifier of another <see cref="IApiVersion"/>.
        /// </summary>
        /// <param name="other">An <see cref="IApiVersion"/> object to compare with this object.</param>
        /// <returns>The result of comparing the identifier of this instance with the identifier of
        /// <paramref name="other"/>; 1 if <paramref name="other"/> is not an <see cref="ApiVersion"/>.</returns>
        public int CompareTo(ScriptingContext.Api.IApiVersion other)
        {
            var apiVersionOther = other as ApiVersion;
            if (apiVersionOther == null)
                return 1;
            return Id.CompareTo(apiVersionOther.Id);
        }

        #endregion

        #region IEquatable<ApiVersion> Members

        /// <summary>
        /// Determines whether the specified <see cref="ApiVersion"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="ApiVersion"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="ApiVersion"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ApiVersion other)
        {
            // Two arguments bind to the static object.Equals, a reference test against null, so
            // this method does not call itself.
            if (Equals(other, null))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Equals(Id, other.Id);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns><see langword="true" /> if the specified <see cref="object"/> is equal to the current
        /// <see cref="object"/>; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The runtime types must match exactly, so here an instance of a derived type is
            // unequal to a base instance with the same Id.
            if (obj.GetType() != GetType())
                return false;
            return Equals((ApiVersion)obj);
        }

        #endregion

        #region IEquatable<IApiVersion> Members

        /// <summary>
        /// Determines whether the specified <see cref="IApiVersion"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IApiVersion"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="IApiVersion"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ScriptingContext.Api.IApiVersion other)
        {
            // Only ApiVersion instances can match; another IApiVersion implementation is unequal
            // even if it reports the same Id.
            var apiVersionOther = other as ApiVersion;
            if (apiVersionOther == null)
                return false;
            return Equals(apiVersionOther.Id, Id);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The Id itself serves as the hash, so equal Ids always hash alike; V3 hashes to 3.
            // This holds only while Id stays get-only, as it is now.
            return Id;
        }

        /// <summary>
        /// The display name, as the add-ins options show an add-in's version.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        #endregion
    }
}
