/*
 * Represents an interpreter version as an integer id plus a beta flag, with equality, ordering and
 * hashing all driven by the id alone. The comparison operators go through
 * Comparer<InterpreterVersion>.Default, which ranks null below any instance and otherwise lands in
 * CompareTo(InterpreterVersion). The beta flag only affects DisplayName, so a beta and a non-beta
 * version with the same id are equal.
 */
namespace InterpreterContracts.Interpreter
{
    using System;
    using System.Collections.Generic;

    public sealed class InterpreterVersion : IInterpreterVersion, IComparable<IInterpreterVersion>, IComparable<InterpreterVersion>, IComparable, IEquatable<InterpreterVersion>
    {
        public InterpreterVersion(int id, bool beta = false)
        {
            this.Id = id;
            this.Beta = beta;
        }

        public bool Beta { get; }

        public string DisplayName
        {
            get
            {
                var beta = this.Beta ? " Beta" : string.Empty;
                // For id 7 with Beta set this yields "P7 Beta"; without it, "P7".
                return $"P{this.Id}{beta}";
            }
        }

        public int Id { get; }

        public static bool operator ==(InterpreterVersion left, InterpreterVersion right)
        {
            // Two null operands are equal, a null left with a non-null right is unequal, and
            // otherwise Equals(InterpreterVersion) decides by id.
            return left is null ? right is null : left.Equals(right);
        }

        public static bool operator >(InterpreterVersion left, InterpreterVersion right)
        {
            // The default comparer treats null as smaller than any instance, so a null right
            // operand makes this true for a non-null left.
            return Comparer<InterpreterVersion>.Default.Compare(left, right) > 0;
        }

        public static bool operator >=(InterpreterVersion left, InterpreterVersion right)
        {
            return Comparer<InterpreterVersion>.Default.Compare(left, right) >= 0;
        }

        public static bool operator !=(InterpreterVersion left, InterpreterVersion right)
        {
            return left is null ? !(right is null) : !left.Equals(right);
        }

        public static bool operator <(InterpreterVersion left, InterpreterVersion right)
        {
            return Comparer<InterpreterVersion>.Default.Compare(left, right) < 0;
        }

        public static bool operator <=(InterpreterVersion left, InterpreterVersion right)
        {
            return Comparer<InterpreterVersion>.Default.Compare(left, right) <= 0;
        }

        public int CompareTo(InterpreterVersion other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                // A null other ranks below this instance, so the result is positive.
                return 1;
            }

            return this.Id.CompareTo(other.Id);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            // Because obj is typed as object, this comparison uses reference equality, not the
            // overloaded operator.
            if (this == obj)
            {
                return 0;
            }

            if (!(obj is InterpreterVersion))
            {
                throw new ArgumentException("Object must be of type InterpreterVersion");
            }

            return this.CompareTo((InterpreterVersion)obj);
        }

        public int CompareTo(IInterpreterVersion other)
        {
            if (other is InterpreterVersion otherTyped)
            {
                return this.Id.CompareTo(otherTyped.Id);
            }

            if (other == null)
            {
                return 1;
            }

            // For any other implementation, ask it to compare against this and flip the sign, so
            // the result is -1, 0 or 1.
            return -Math.Sign(other.CompareTo(this));
        }

        public bool Equals(InterpreterVersion other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact runtime type, so instances of other IInterpreterVersion
            // implementations are never equal here.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((InterpreterVersion)obj);
        }

        public bool Equals(IInterpreterVersion other)
        {
            // Unlike CompareTo(IInterpreterVersion), other implementations are not consulted; they
            // and null are simply unequal.
            if (!(other is InterpreterVersion otherTyped))
            {
                return false;
            }

            return otherTyped.Id == this.Id;
        }

        public override int GetHashCode()
        {
            // The id itself serves as the hash, matching id-only equality; Beta is ignored.
            return this.Id;
        }
    }
}
