/*
 * Wraps an imported IronPython type, or any other imported object, as a parsed type whose members
 * are sorted into tables on demand. Each member-facing property and lookup first runs DoInspect if
 * it has not run yet. DoInspect asks ModuleManager for the object's members and files them as the
 * constructor, instance or static methods, instance or static fields, or nested types. GetMember
 * and GetMembers then read those tables: static entries are always visible, and instance entries
 * appear only when asked for. Calling the type, or turning it into an instance, yields a
 * PythonInstanceType around it.
 */
using IronPython.Runtime.Types;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public class PythonImportedType : ParsedTypeBase, IPythonType, IImportedType
    {
        /// <summary>
        /// Holds instance fields by name; the static, method and nested-type tables below use the
        /// same name-keyed scheme and, like this one, stay empty until DoInspect runs.
        /// </summary>
        private readonly Dictionary<string, IPythonMember> _fields;
        private IPythonFunctionBase _constructor;
        private string _documentation;
        /// <summary>
        /// Set at the start of DoInspect, so inspection happens at most once per object, even if it
        /// fails.
        /// </summary>
        private bool _inspected;

        public PythonImportedType(string name, IronPython.Runtime.Types.PythonType importedType) : base(name)
        {
            this.ImportedObject = importedType;
            this.ImportedType = importedType;
            _fields = new Dictionary<string, IPythonMember>();
            MethodsDictionary = new Dictionary<string, IPythonFunctionBase>();
            NestedTypesDictionary = new Dictionary<string, IPythonType>();
            StaticFieldsDictionary = new Dictionary<string, IPythonMember>();
            StaticMethodsDictionary = new Dictionary<string, IPythonFunctionBase>();
        }

        /// <summary>
        /// For objects that are not Python types, ImportedType stays null and only ImportedObject
        /// refers to the wrapped value.
        /// </summary>
        public PythonImportedType(string name, object importedType) : base(name)
        {
            this.ImportedType = null;
            this.ImportedObject = importedType;
            _fields = new Dictionary<string, IPythonMember>();
            MethodsDictionary = new Dictionary<string, IPythonFunctionBase>();
            NestedTypesDictionary = new Dictionary<string, IPythonType>();
            StaticFieldsDictionary = new Dictionary<string, IPythonMember>();
            StaticMethodsDictionary = new Dictionary<string, IPythonFunctionBase>();
        }

        private Dictionary<string, IPythonFunctionBase> MethodsDictionary { get; }

        private Dictionary<string, IPythonType> NestedTypesDictionary { get; }

        private Dictionary<string, IPythonMember> StaticFieldsDictionary { get; }

        /// <summary>
        /// Protected so that derived types, which may also override DoInspect, can read or fill it.
        /// </summary>
        protected Dictionary<string, IPythonFunctionBase> StaticMethodsDictionary { get; }

        /// <summary>
        /// Base classes are not tracked, and each read returns a new empty list.
        /// </summary>
        public IList<IPythonType> BaseClasses => new List<IPythonType>();

        public IPythonFunctionBase Constructor
        {
            get
            {
                if (!_inspected)
                {
                    DoInspect();
                }

                // Null when inspection found no member named __init__.
                return _constructor;
            }
        }

        public IList<IParsedType> Decorators => new List<IParsedType>();

        public string Documentation
        {
            // Cached after the first non-null answer; a null result is fetched again on each read.
            get { return _documentation ?? (_documentation = ModuleManager.Instance.GetDocumentation(this.ImportedObject)); }
        }

        public ICollection<IPythonMember> Fields
        {
            get
            {
                if (!_inspected)
                {
                    DoInspect();
                }

                return _fields.Values;
            }
        }

        public object ImportedObject { get; }

        public IronPython.Runtime.Types.PythonType ImportedType { get; }

        public ICollection<IPythonFunctionBase> Methods
        {
            get
            {
                if (!_inspected)
                {
                    DoInspect();
                }

                return MethodsDictionary.Values;
            }
        }

        public ICollection<IPythonType> NestedTypes
        {
            get
            {
                if (!_inspected)
                {
                    DoInspect();
                }

                return NestedTypesDictionary.Values;
            }
        }

        public ICollection<IPythonMember> StaticFields
        {
            get
            {
                if (!_inspected)
                {
                    DoInspect();
                }

                return StaticFieldsDictionary.Values;
            }
        }

        public ICollection<IPythonFunctionBase> StaticMethods
        {
            get
            {
                if (!_inspected)
                {
                    DoInspect();
                }

                return StaticMethodsDictionary.Values;
            }
        }

        public static bool operator ==(PythonImportedType left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonImportedType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public static IParsedType CreateProperty(string name, PythonTypeDataSlot property)
        {
            string documentation = ModuleManager.Instance.GetDocumentation(property);
            // The data slot itself becomes the wrapped object under the placeholder name unknown,
            // so reading it through Assign produces an instance rather than the slot.
            return new PythonMemberType(name, new PythonImportedType("unknown", property), documentation, true);
        }

        public override IParsedType Assign()
        {
            // Reading a data-slot wrapper gives a value of that slot, represented as an instance,
            // while any other imported object assigns as itself.
            if (this.ImportedObject is PythonTypeDataSlot)
            {
                return new PythonInstanceType(this);
            }

            return this;
        }

        public override IParsedType Call()
        {
            return new PythonInstanceType(this);
        }

        public bool Equals(PythonImportedType other)
        {
            if (Equals(other, null))
            {
                return false;
            }

            // Both operands are typed object, so == compares the wrapped objects by reference.
            return base.Equals(other) && (this.ImportedObject == other.ImportedObject);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonImportedType)other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonImportedType)obj);
        }

        public override IDocumentation GetDocumentation()
        {
            // Only the name and docstring are documented; members are not listed.
            return new ClassDocumentation(Name, this.Documentation, null, false, true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public IParsedType GetMember(string name, bool isStatic = true)
        {
            if (!_inspected)
            {
                DoInspect();
            }

            // __init__ is answered from the constructor slot even when it is null, so that name
            // never falls through to the other tables.
            if (name == "__init__")
            {
                return Constructor;
            }

            // Lookup order is nested types, static methods and static fields, then, for instance
            // lookups only, methods and fields. The first hit wins, so a static entry hides an
            // instance entry of the same name.
            if (NestedTypesDictionary.TryGetValue(name, out var nestedType))
            {
                return nestedType;
            }

            if (StaticMethodsDictionary.TryGetValue(name, out var staticMethod))
            {
                return staticMethod;
            }

            if (StaticFieldsDictionary.TryGetValue(name, out var staticField))
            {
                return staticField;
            }

            if (!isStatic)
            {
                if (MethodsDictionary.TryGetValue(name, out var method))
                {
                    return method;
                }

                if (_fields.TryGetValue(name, out var field))
                {
                    return field;
                }
            }

            return null;
        }

        public ICollection<IParsedType> GetMembers(bool isStatic)
        {
            if (!_inspected)
            {
                DoInspect();
            }

            // A set, so a member object reached from more than one table is returned once under
            // its Equals; the constructor is not included.
            HashSet<IParsedType> ret = new HashSet<IParsedType>();

            foreach (KeyValuePair<string, IPythonType> item in NestedTypesDictionary)
            {
                ret.Add((IParsedType)item.Value);
            }

            foreach (KeyValuePair<string, IPythonFunctionBase> item in StaticMethodsDictionary)
            {
                ret.Add((IParsedType)item.Value);
            }

            foreach (KeyValuePair<string, IPythonMember> item in StaticFieldsDictionary)
            {
                ret.Add((IParsedType)item.Value);
            }

            if (!isStatic)
            {
                foreach (KeyValuePair<string, IPythonFunctionBase> item in MethodsDictionary)
                {
                    ret.Add((IParsedType)item.Value);
                }

                foreach (KeyValuePair<string, IPythonMember> item in _fields)
                {
                    ret.Add((IParsedType)item.Value);
                }
            }

            return ret;
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Only static members are exposed to namespace queries, each wrapped in a TypeProxy,
            // and null entries are dropped.
            return GetMembers(true).Where(m => m != null).Select(m => (INamedTypeProxy)new TypeProxy(m)).ToList();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Resolves only static members, and the namespace is not consulted.
            return GetMember(name, true);
        }

        public override IParsedType ToInstance()
        {
            return new PythonInstanceType(this);
        }

        protected virtual void DoInspect()
        {
            // Marked before any work, so a GetMembers call or member that throws is not retried on
            // later access.
            _inspected = true;

            try
            {
                var defaultMembers = ModuleManager.Instance.GetMembers(ImportedObject);
                foreach (IParsedType member in defaultMembers.Values)
                {
                    if (member == null)
                    {
                        continue;
                    }

                    // Members are classified by the first interface they match, in the order
                    // function, member, type, so an object implementing several lands in only one
                    // table.
                    if (member is IPythonFunctionBase method)
                    {
                        if (method.Name == "__init__")
                        {
                            // If several __init__ entries appear, the last one seen replaces the
                            // earlier ones.
                            _constructor = method;
                            continue;
                        }

                        if (!method.IsStatic)
                        {
                            // Dictionary.Add throws on a repeated name; the catch below then ends
                            // inspection, and members after that point go unrecorded.
                            MethodsDictionary.Add(method.Name, method);
                        }
                        else
                        {
                            StaticMethodsDictionary.Add(method.Name, method);
                        }

                        continue;
                    }

                    if (member is IPythonMember field)
                    {
                        // The member's own IsStatic flag decides which of the two field tables
                        // receives it.
                        if (!field.IsStatic)
                        {
                            _fields.Add(field.Name, field);
                        }
                        else
                        {
                            StaticFieldsDictionary.Add(field.Name, field);
                        }

                        continue;
                    }

                    if (member is IPythonType type)
                    {
                        NestedTypesDictionary.Add(type.Name, type);
                    }
                }
            }
            catch
            {
                // Inspection failures are swallowed so the caller doesn't have to handle them.
            }
        }
    }
}
