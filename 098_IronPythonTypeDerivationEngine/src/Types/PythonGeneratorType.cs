/*
 * Represents a Python generator by wrapping the type it yields (EnumType) and taking that type's
 * name as its own. Calling it and resolving names on it both give null, and it has no instance
 * type. Its members are the module manager's shared static function members. Two generators are
 * equal only when the base equality holds and their yielded types are equal.
 */
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonGeneratorType : ParsedTypeBase, IInstanceType
    {
        #region Public Constructors

        /// <summary>
        /// The name is read from enumType before anything is stored, so a null enumType throws
        /// here.
        /// </summary>
        public PythonGeneratorType(IParsedType enumType) : base(enumType.Name)
        {
            EnumType = enumType;
        }

        #endregion Public Constructors

        #region Public Properties

        public IParsedType EnumType { get; }

        public IParsedType InnerType => InstanceType;

        /// <summary>
        /// This is always null, so InnerType is always null as well.
        /// </summary>
        public IParsedType InstanceType => null;

        #endregion Public Properties

        #region Public Methods

        public static bool operator ==(PythonGeneratorType left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonGeneratorType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            return null;
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonGeneratorType)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonGeneratorType)obj);
        }

        public bool Equals(PythonGeneratorType other)
        {
            // Casting null to IParsedType selects this class's == operator. That operator goes
            // through static object.Equals, which returns true when both sides are null without
            // calling back into this method, so a null argument returns false here.
            if (other == (IParsedType)null) return false;
            // EnumType is compared with static object.Equals, so two generators that both have a
            // null yielded type count as equal here.
            return base.Equals(other) && Equals(EnumType, other.EnumType);
        }

        public override IDocumentation GetDocumentation()
        {
            // The description is "Generator of type: " followed by the yielded type's name, with
            // nothing after it when EnumType is null.
            return new ClassDocumentation(Name, "Generator of type: " + EnumType?.Name, null, false, true, false, false, false);
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, which stays consistent with Equals because equal
            // generators must already be equal at the base level.
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // The namespace argument is ignored, and every generator gets the same shared set of
            // static function members.
            return ModuleManager.Instance.GetStaticFunctionMembers();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return null;
        }

        public override IParsedType ToInstance()
        {
            return this;
        }

        #endregion Public Methods
    }
}
