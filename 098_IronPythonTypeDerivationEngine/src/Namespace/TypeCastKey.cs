/*
 * Immutable key pairing a scope name with expression text, with equality and hashing defined on
 * both strings so it can key dictionaries or sets. The operators, both typed Equals overloads and
 * the Object override all end in the TypeCastKey comparison, which compares the strings ordinally.
 */
using System;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Namespace {

    public sealed class TypeCastKey: ITypeCastKey, IEquatable<ITypeCastKey>, IEquatable<TypeCastKey> {

        public TypeCastKey(String scopeName, String expressionText) {
            this.ScopeName = scopeName;
            this.ExpressionText = expressionText;
        }

        public String ExpressionText {
            get;
        }

        public String ScopeName {
            get;
        }

        public static bool operator==(TypeCastKey left, TypeCastKey right) {
            // Object.Equals treats two nulls as equal and one null as unequal before calling the
            // Equals override.
            return Object.Equals(left, right);
        }

        public static bool operator!=(TypeCastKey left, TypeCastKey right) {
            return ! Object.Equals(left, right);
        }

        public bool Equals(TypeCastKey other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            return String.Equals(this.ScopeName, other.ScopeName) && String.Equals(this.ExpressionText, other.ExpressionText);
        }

        public bool Equals(ITypeCastKey other) {
            switch (other) {
                // Only another TypeCastKey can match; other ITypeCastKey implementations and null
                // give false.
                case TypeCastKey keyR: return Equals(keyR);
                default: return false;
            }
        }

        public override bool Equals(Object obj) {
            if (ReferenceEquals(obj, null)) {
                return false;
            }

            if (ReferenceEquals(this, obj)) {
                return true;
            }

            if (obj.GetType() != this.GetType()) {
                return false;
            }

            return Equals((TypeCastKey)obj);
        }

        public override int GetHashCode() {
            unchecked {
                // Null parts hash as 0; multiplying ScopeName's hash by 397 makes swapped values
                // such as ("a","b") and ("b","a") usually differ, which plain XOR would not, and
                // unchecked lets the product wrap.
                return ((this.ScopeName != null ? this.ScopeName.GetHashCode() : 0) * 397) ^ (this.ExpressionText != null ? this.ExpressionText.GetHashCode() : 0);
            }
        }
    }
}
