/*
 * Represents a single member of an enum: the enum Type together with the FieldInfo of one value.
 * The constructor picks the name used in documentation, which depends on whether the member is
 * loaded. Assign turns the member into an instance of the enum type, tagged with this member
 * through AuxiliaryTypeInfo, so the specific value can still be found later. The member has no
 * members of its own and cannot be called. Equality adds the FieldInfo to the base comparison.
 */
using System;
using System.Reflection;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public class ReflectedEnumType : ParsedTypeBase,
        IReflectedEnumType,
        IEquatable<ReflectedEnumType>,
        IImportedType
    {
        private readonly string _docName;

        /// <summary>
        /// If name is null, the display name falls back to the enum type's non-generic name, not to
        /// the field name.
        /// </summary>
        public ReflectedEnumType(
            Type enumType, FieldInfo enumValue,
            string name = null, bool isLoaded = true
        ) : base(name ?? TypeHelper.GetNonGenericName(enumType))
        {
            FieldInfo = enumValue;
            EnumType = enumType;

            // A member that is not loaded is documented as the namespace, a dot, then the script
            // name. C# concatenation turns a null part into an empty string, so a null namespace
            // gives ".Name".
            if (!isLoaded)
            {
                _docName = TypeHelper.GetNamespace(FieldInfo) + "." + TypeHelper.GetScriptName(FieldInfo);
                return;
            }

            // A loaded member uses its script name and falls back to the raw field name when that
            // is null.
            _docName = TypeHelper.GetScriptName(FieldInfo) ?? FieldInfo.Name;
        }

        public Type EnumType { get; }

        public FieldInfo FieldInfo { get; }

        /// <summary>
        /// The imported object is the enum type, not the single value.
        /// </summary>
        public object ImportedObject => EnumType;

        public static bool operator ==(ReflectedEnumType left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ReflectedEnumType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            // The enum type's class wrapper is turned into an instance, so the assigned variable
            // is typed as the enum.
            var reflectedMemberInfoClz = new ReflectedMemberInfo(EnumType);
            IParsedType result = reflectedMemberInfoClz.ToInstance();
            // The null-conditional leaves a null result untouched and returns it; otherwise this
            // member is recorded on the instance.
            result?.AuxiliaryTypeInfo.Add(this);

            return result;
        }

        public override IParsedType Call()
        {
            return null;
        }

        public bool Equals(ReflectedEnumType other)
        {
            if (other == null)
            {
                return false;
            }

            // Two members count as equal only if the base comparison holds and they wrap equal
            // FieldInfo objects.
            return base.Equals(other) && FieldInfo.Equals(other.FieldInfo);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((ReflectedEnumType) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ReflectedEnumType) obj);
        }

        public override IDocumentation GetDocumentation()
        {
            string docName = _docName;

            IScriptComment scriptDocumentation = DocumentationHelper.GetDocumentation(FieldInfo);

            // Summary and remarks come from the field's own doc comment, and the field's script
            // name is passed as well as the chosen documentation name.
            return new FieldDocumentation(docName, scriptDocumentation.Summary,
                TypeHelper.GetScriptName(FieldInfo),
                scriptDocumentation.Remarks, false, true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override System.Collections.Generic.IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // This returns null rather than an empty list, so callers must check for null before
            // they iterate.
            return null;
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return null;
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
