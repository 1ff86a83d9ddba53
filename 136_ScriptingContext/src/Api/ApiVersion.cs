/*
 * Models an API version whose equality, ordering and hash depend only on the integer Id, while
 * Beta changes only DisplayName, so version 2 and version 2 Beta are equal and sort together. The
 * operators route through Equals or Comparer<ApiVersion>.Default, which deals with nulls before
 * calling CompareTo(ApiVersion). The CompareTo and Equals overloads for object and IApiVersion
 * narrow to ApiVersion before comparing Ids.
 */
using System;
using System.Collections.Generic;

namespace ScriptingContext.Api
{
    public class ApiVersion : IApiVersion, IComparable<IApiVersion>, IComparable<ApiVersion>, IComparable, IEquatable<ApiVersion>
    {
        public ApiVersion(int id, bool beta = false)
        {
            Id   = id;
            Beta = beta;
        }

        public bool   Beta        { get; }

        /// <summary>
        /// Id 3 with Beta set gives "V3 Beta", and without Beta gives "V3".
        /// </summary>
        public string DisplayName
        {
            get
            {
                string label = Beta ? " Beta" : string.Empty;
                return $"V{Id}{label}";
            }
        }

        public int Id { get; }

        /// <summary>
        /// Two nulls are equal, and a null left side equals only a null right side.
        /// </summary>
        public static bool operator ==(ApiVersion left, ApiVersion right)
            => left?.Equals(right) ?? right is null;

        /// <summary>
        /// Comparer&lt;ApiVersion&gt;.Default orders null before any instance, so null &lt; v is
        /// true.
        /// </summary>
        public static bool operator >(ApiVersion left, ApiVersion right)
            => Comparer<ApiVersion>.Default.Compare(left, right) > 0;

        public static bool operator >=(ApiVersion left, ApiVersion right)
            => Comparer<ApiVersion>.Default.Compare(left, right) >= 0;

        public static bool operator !=(ApiVersion left, ApiVersion right)
            => !(left?.Equals(right) ?? right is null);

        public static bool operator <(ApiVersion left, ApiVersion right)
            => Comparer<ApiVersion>.Default.Compare(left, right) < 0;

        public static bool operator <=(ApiVersion left, ApiVersion right)
            => Comparer<ApiVersion>.Default.Compare(left, right) <= 0;

        public int CompareTo(ApiVersion other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                return 1;
            }

            return Id.CompareTo(other.Id);
        }

        /// <summary>
        /// A null argument sorts this instance after it, and any non-ApiVersion argument throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is null)
            {
                return 1;
            }

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            if (!(obj is ApiVersion))
            {
                throw new ArgumentException("Object must be of type ApiVersion");
            }

            return CompareTo((ApiVersion)obj);
        }

        /// <summary>
        /// For another IApiVersion implementation the other object is asked and its sign is
        /// negated, so a reply of 5 becomes -1.
        /// </summary>
        public int CompareTo(IApiVersion other)
        {
            if (!(other is ApiVersion otherVersion))
            {
                if (other is null)
                {
                    return 1;
                }

                return -Math.Sign(other.CompareTo(this));
            }

            return Id.CompareTo(otherVersion.Id);
        }

        public bool Equals(ApiVersion other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id == other.Id;
        }

        /// <summary>
        /// Runtime types must match exactly, so a subclass instance with the same Id is not equal
        /// here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ApiVersion)obj);
        }

        /// <summary>
        /// Only ApiVersion instances can be equal here, and other IApiVersion implementations
        /// always return false.
        /// </summary>
        public bool Equals(IApiVersion other)
        {
            if (!(other is ApiVersion otherVersion))
            {
                return false;
            }

            return otherVersion.Id == Id;
        }

        /// <summary>
        /// Returning Id keeps the hash consistent with Id-only equality.
        /// </summary>
        public override int GetHashCode() => Id;
    }
}
