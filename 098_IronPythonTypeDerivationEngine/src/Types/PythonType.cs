/*
 * Models a user-defined Python class with nested classes, static and instance fields, static and
 * instance methods, base classes and decorators. The class is filled through ProcessAssignment,
 * ProcessMethod and ProcessClass. The first two merge repeated definitions of a name, while a
 * nested class simply replaces an earlier one. GetMember and GetMembers then resolve names through
 * this class and its bases, merging same-named functions from all levels into PythonFunctionGroup
 * overloads. Calling the class, or asking for its instance, gives a new PythonInstanceType over
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed class PythonType : ParsedTypeBase, IPythonType, IUserType, IEquatable<PythonType>
    {
        private readonly SortedSet<string> _fieldNames = new SortedSet<string>();

        private readonly SortedSet<string> _methodNames = new SortedSet<string>();

        private readonly SortedSet<string> _nestedClassNames = new SortedSet<string>();

        private readonly SortedSet<string> _staticFieldNames = new SortedSet<string>();

        private readonly SortedSet<string> _staticMethodNames = new SortedSet<string>();

        /// <summary>
        /// Instance fields by name, each holding the merged type of every assignment that
        /// ProcessAssignment has seen for that name.
        /// </summary>
        private readonly Dictionary<string, IPythonMember> _fields;

        /// <summary>
        /// Instance methods by name; a name defined more than once holds a PythonFunctionGroup.
        /// </summary>
        private readonly Dictionary<string, IPythonFunctionBase> _methods;

        private readonly Dictionary<string, IPythonType> _nestedClasses;

        private readonly Dictionary<string, IPythonMember> _staticFields;

        private readonly Dictionary<string, IPythonFunctionBase> _staticMethods;

        public IList<IPythonType> BaseClasses { get; }

        /// <summary>
        /// Resolves __init__ as an instance member, so it may come from a base class or be a group
        /// of overloads; an __init__ that is not a function gives null.
        /// </summary>
        public IPythonFunctionBase Constructor => GetMember("__init__", false) as IPythonFunctionBase;

        public IList<IParsedType> Decorators { get; }

        public string Documentation { get; }

        public ICollection<IPythonMember> Fields => _fields.Values;

        public ICollection<IPythonFunctionBase> Methods => _methods.Values;

        public ICollection<IPythonType> NestedTypes => _nestedClasses.Values;

        public ICollection<IPythonMember> StaticFields => _staticFields.Values;

        public ICollection<IPythonFunctionBase> StaticMethods => _staticMethods.Values;

        public static bool operator ==(PythonType left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PythonType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public PythonType(string name, string documentation)
            : base(name)
        {
            BaseClasses = new List<IPythonType>();
            Decorators = new List<IParsedType>();
            _staticMethods = new Dictionary<string, IPythonFunctionBase>();
            _fields = new Dictionary<string, IPythonMember>();
            _staticFields = new Dictionary<string, IPythonMember>();
            Documentation = documentation;
            _nestedClasses = new Dictionary<string, IPythonType>();
            _methods = new Dictionary<string, IPythonFunctionBase>();
        }

        public override IParsedType Assign()
        {
            return this;
        }

        public override IParsedType Call()
        {
            // Each call creates a new instance type over this class.
            return new PythonInstanceType(this);
        }

        public bool Equals(PythonType other)
        {
            if (other == null)
            {
                return false;
            }
            // The name sets compare as unordered sets, while the base classes must match in order.
            return base.Equals(other) && _fieldNames.SetEquals(other._fieldNames) && _methodNames.SetEquals(other._methodNames) &&  _nestedClassNames.SetEquals(other._nestedClassNames) && _staticFieldNames.SetEquals(other._staticFieldNames) && _staticMethodNames.SetEquals(other._staticMethodNames) && BaseClasses.SequenceEqual(other.BaseClasses);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((PythonType) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((PythonType) obj);
        }

        public override IDocumentation GetDocumentation()
        {
            return new ClassDocumentation(Name, Documentation, null, false, true, false, false, false);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Lookup order is nested classes, then static fields, then instance fields, then
        /// non-function members of base classes, then functions. The first non-function hit wins
        /// unless this class defines a method of that name, and all matching functions are merged.
        /// </summary>
        public IParsedType GetMember(string name, bool isStatic)
        {
            if (_nestedClasses.TryGetValue(name, out IPythonType nested))
            {
                return nested;
            }
            if (_staticFields.TryGetValue(name, out IPythonMember staticField))
            {
                return staticField;
            }
            if (!isStatic && _fields.TryGetValue(name, out IPythonMember field))
            {
                return field;
            }
            // isStatic is passed down, so static lookups skip instance fields and methods at every
            // level of the hierarchy.
            IEnumerable<IParsedType> members = BaseClasses.Select(b => b.GetMember(name, isStatic)).Where(m => m != null);
            // A non-function from any base hides every base function of that name, unless this
            // class defines its own method of that name.
            IParsedType intermediate = members.FirstOrDefault(m => !(m is IPythonFunctionBase));
            // Example: base A has field x and this class has instance method x. An instance lookup
            // skips the field and returns the method alone. A static lookup returns A's field,
            // because the instance method does not count there.
            if (intermediate != null && !_staticMethods.ContainsKey(name) && (isStatic || !_methods.ContainsKey(name)))
            {
                return intermediate;
            }
            List<IPythonFunctionBase> functionBases = new List<IPythonFunctionBase>();
            // Base functions come first, then the static method, then the instance method, so a
            // group lists the bases' overloads before this class's own.
            functionBases.AddRange(members.OfType<IPythonFunctionBase>());
            if (_staticMethods.TryGetValue(name, out IPythonFunctionBase staticMethod))
            {
                functionBases.Add(staticMethod);
            }
            if (!isStatic && _methods.TryGetValue(name, out IPythonFunctionBase method))
            {
                functionBases.Add(method);
            }
            // No function gives null, one is returned alone, and two or more become a
            // PythonFunctionGroup under the lookup name.
            switch (functionBases.Count)
            {
                case 0:
                    return null;
                case 1:
                    return functionBases[0];
                default:
                    return new PythonFunctionGroup(name, functionBases);
            }
        }

        /// <summary>
        /// Gathers members into a HashSet, so duplicates are dropped according to the members'
        /// Equals and GetHashCode. Functions from the bases and from this class are pooled by name
        /// and emitted once per name. Non-function members are not shadowed by name, so a base
        /// field and a field of this class with the same name both appear unless they compare
        /// equal.
        /// </summary>
        public ICollection<IParsedType> GetMembers(bool isStatic)
        {
            HashSet<IParsedType> members = new HashSet<IParsedType>();
            // The constructor is always looked up as an instance member, even for a static
            // listing.
            if (Constructor != null)
            {
                members.Add(Constructor);
            }
            Dictionary<string, IList<IPythonFunctionBase>> funcBuckets = new Dictionary<string, IList<IPythonFunctionBase>>();
            foreach (IPythonType baseType in BaseClasses)
            {
                ICollection<IParsedType> baseMembers = baseType.GetMembers(isStatic);
                if (baseMembers == null)
                {
                    continue;
                }
                foreach (IParsedType baseMember in baseMembers)
                {
                    if (baseMember is IPythonFunctionBase baseFunction)
                    {
                        TypeHelper.AddToDictionaryList(funcBuckets, baseFunction.Name, baseFunction);
                    }
                    else
                    {
                        members.Add(baseMember);
                    }
                }
            }
            foreach (KeyValuePair<string, IPythonType> nested in _nestedClasses)
            {
                members.Add(nested.Value);
            }
            foreach (KeyValuePair<string, IPythonFunctionBase> staticMethod in _staticMethods)
            {
                if (staticMethod.Key != null)
                {
                    TypeHelper.AddToDictionaryList(funcBuckets, staticMethod.Key, staticMethod.Value);
                }
            }
            foreach (KeyValuePair<string, IPythonMember> staticField in _staticFields)
            {
                members.Add(staticField.Value);
            }
            // A static listing leaves out this class's instance methods and fields; the bases were
            // already asked with the same flag.
            if (!isStatic)
            {
                foreach (KeyValuePair<string, IPythonFunctionBase> method in _methods)
                {
                    if (method.Key != null)
                    {
                        TypeHelper.AddToDictionaryList(funcBuckets, method.Key, method.Value);
                    }
                }
                foreach (KeyValuePair<string, IPythonMember> field in _fields)
                {
                    members.Add(field.Value);
                }
            }
            foreach (KeyValuePair<string, IList<IPythonFunctionBase>> bucket in funcBuckets)
            {
                if (bucket.Key != null && bucket.Value != null)
                {
                    // A bucket with one function adds it directly, and a larger bucket becomes a
                    // new group; for example, f from a base plus f defined here gives a two-entry
                    // group.
                    if (bucket.Value.Count == 1)
                    {
                        members.Add(bucket.Value?.FirstOrDefault());
                    }
                    else if (bucket.Value?.Count > 1)
                    {
                        members.Add(new PythonFunctionGroup(bucket.Key, bucket.Value));
                    }
                }
            }
            return members;
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Lists class-level members only, as seen when the class itself is used, and skips
            // nulls.
            return GetMembers(true).Where(m => m != null).Select(m => new TypeProxy(m)).ToList<INamedTypeProxy>();
        }

        /// <summary>
        /// Records an assignment to a field and ignores a null name. Example: assigning an int and
        /// later a float to x stores whatever TypeHelper.GetCommonBaseParsedType returns for those
        /// two types.
        /// </summary>
        public void ProcessAssignment(IParsedType type, string name, bool isStatic)
        {
            if (name == null)
            {
                return;
            }
            Dictionary<string, IPythonMember> fields = isStatic ? _staticFields : _fields;
            if (!fields.TryGetValue(name, out IPythonMember member))
            {
                fields[name] = new PythonMemberType(name, type, null, isStatic);
            }
            else
            {
                // The common base is stored whatever its kind.
                fields[name] = new PythonMemberType(name, TypeHelper.GetCommonBaseParsedType(type, member.InnerType), null, isStatic);
            }
        }

        public void ProcessClass(IPythonType type)
        {
            // A nested class with the same name replaces the earlier one, unlike methods and
            // fields, which are merged.
            _nestedClasses[type.Name] = type;
        }

        public void ProcessMethod(IPythonFunctionBase method, bool isStatic)
        {
            Dictionary<string, IPythonFunctionBase> methods = isStatic ? _staticMethods : _methods;

            if (methods.TryGetValue(method.Name, out IPythonFunctionBase methodInfo))
            {
                // A repeated definition wraps the stored entry and the new one in a group. The
                // stored entry may already be a group, so three definitions give a group nested
                // inside a group.
                methods[method.Name] = new PythonFunctionGroup(method.Name, new List<IPythonFunctionBase>() { methodInfo, method });
            }
            else
            {
                methods[method.Name] = method;
            }
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Names used on the class itself resolve as static members, skipping instance fields
            // and methods.
            return GetMember(name, isStatic: true);
        }

        public override IParsedType ToInstance()
        {
            return new PythonInstanceType(this);
        }
    }
}
