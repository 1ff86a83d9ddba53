/*
 * Represents a value that is an instance of a Python class; it wraps the class type and takes the
 * class's name. Member listing and name lookup go to the class with instance members included, and
 * methods found this way come back bound to this instance as PythonBoundFunction. Equality also
 * treats an instance of a built-in class as equal to a reflected instance whose .NET type is that
 * built-in's imported type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonInstanceType : ParsedTypeBase, IPythonInstance, IEquatable<PythonInstanceType>
    {
        public PythonInstanceType(IPythonType pythonType)
            : base(pythonType.Name)
        {
            PythonClass = pythonType;
        }

        public IParsedType InnerType => PythonClass;

        public IParsedType InstanceType => PythonClass;

        public IPythonType PythonClass { get; }

        public static bool operator ==(PythonInstanceType left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonInstanceType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            return this;
        }

        /// <summary>
        /// Calling an instance yields no type.
        /// </summary>
        public override IParsedType Call()
        {
            return null;
        }

        public bool Equals(PythonInstanceType other)
        {
            if ((object)other == null)
            {
                return false;
            }

            // Two instances are equal when their base data match and their classes compare equal
            // through the class's IParsedType overload.
            return base.Equals(other) && PythonClass.Equals((IParsedType)other.PythonClass);
        }

        public override bool Equals(IParsedType other)
        {
            // An instance of a built-in Python class equals a reflected instance of the same
            // imported .NET type. This is checked before the base comparison and before the cast
            // to PythonInstanceType.
            if (InnerType is PythonBuiltInType builtInType 
                && other is IReflectedInstanceType reflectedType 
                && builtInType.ImportedType == reflectedType.Type)
            {
                return true;
            }
            return base.Equals(other) && Equals((PythonInstanceType) other);
        }

        public override bool Equals(object obj)
        {
            if (InnerType is PythonBuiltInType builtInType 
                && obj is IReflectedInstanceType reflectedType 
                && builtInType.ImportedType == reflectedType.Type)
            {
                return true;
            }
            return base.Equals(obj) && Equals((PythonInstanceType) obj);
        }

        public override IDocumentation GetDocumentation()
        {
            return PythonClass.GetDocumentation();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() + 1;
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            ICollection<IParsedType> members = PythonClass.GetMembers(false);
            // Lists instance-level members by passing false, skips nulls and wraps each member in
            // a TypeProxy; a null collection from the class gives null.
            return members?.Where(m => m != null).Select(m => new TypeProxy(m)).ToList<INamedTypeProxy>();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            IParsedType member = PythonClass.GetMember(name, false);
            // A function member comes back as a PythonBoundFunction tied to this instance, and any
            // other result, including null, is returned unchanged.
            if (member is IPythonFunction method)
            {
                return new PythonBoundFunction(method, this);
            }
            return member;        
        }

        public override IParsedType ToInstance()
        {
            return this;
        }
    }
}
