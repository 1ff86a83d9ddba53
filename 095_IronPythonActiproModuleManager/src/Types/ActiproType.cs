/*
 * Wraps an Actipro Python reflection type definition as a parsed Python class, filling its member
 * tables lazily. Every member-reading property and lookup calls Complete first, which sorts the
 * definition's methods, fields and nested types into dictionaries keyed by name and split by
 * whether each is static. It also records the last `__init__` as the constructor and converts
 * named base types into PythonType entries. Calling the type or taking an instance gives a new
 * ActiproInstance, while assigning gives the type itself. Two wrappers are equal when they wrap
 * the same definition object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text.Languages.Python.Reflection;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Types;

namespace IronPythonActiproModuleManager.Types
{
    /// <summary>
    /// Represents Python type information.
    /// </summary>
    public sealed class ActiproType : ParsedTypeBase, IPythonType, IEquatable<ActiproType>
    {
        /// <summary>
        /// Instance members sit apart from the static ones, so lookups with isStatic set skip them.
        /// </summary>
        readonly Dictionary<string, IPythonMember> _fields;

        readonly Dictionary<string, IPythonFunctionBase> _methods;

        readonly Dictionary<string, IPythonType> _nestedTypes;

        readonly Dictionary<string, IPythonMember> _staticFields;

        readonly Dictionary<string, IPythonFunctionBase> _staticMethods;

        /// <summary>
        /// Source definition; every dictionary is filled from it by Complete, and equality compares
        /// it by reference.
        /// </summary>
        readonly ITypeDefinition _type;

        /// <summary>
        /// Null until Complete builds it; BaseClasses still falls back to an empty list.
        /// </summary>
        IList<IPythonType> _baseTypes;

        /// <summary>
        /// Last method named `__init__` found in the definition, whether static or not; null if
        /// there is none.
        /// </summary>
        IPythonFunctionBase _constructor;

        bool _isComplete;

        /// <param name="type">Reflection type definition.</param>
        /// <param name="isBuiltIn">Built-in type.</param>
        public ActiproType(ITypeDefinition type,
                           bool isBuiltIn = false)
            : base(type.Name ?? "")
        {
            IsBuiltIn = isBuiltIn;
            _type = type;
            _nestedTypes = new Dictionary<string, IPythonType>();
            _staticMethods = new Dictionary<string, IPythonFunctionBase>();
            _staticFields = new Dictionary<string, IPythonMember>();
            _methods = new Dictionary<string, IPythonFunctionBase>();
            _fields = new Dictionary<string, IPythonMember>();
        }

        #region Properties

        public IList<IPythonType> BaseClasses
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _baseTypes ?? (_baseTypes = new List<IPythonType>());
            }
        }

        public IPythonFunctionBase Constructor
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _constructor;
            }
        }

        /// <summary>
        /// A fresh empty list on each read, so anything added to it is lost.
        /// </summary>
        public IList<IParsedType> Decorators =>
            new List<IParsedType>();

        /// <summary>
        /// Docstring is read on each access and passed through FixDocString; it is not cached.
        /// </summary>
        public string Documentation =>
            ActiProModuleManager.FixDocString(_type.Docstring);

        public ICollection<IPythonMember> Fields
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _fields.Values;
            }
        }

        public object ImportedObject => null;

        public bool IsBuiltIn { get; }

        public ICollection<IPythonFunctionBase> Methods
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _methods.Values;
            }
        }

        public ICollection<IPythonType> NestedTypes
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _nestedTypes.Values;
            }
        }

        public ICollection<IPythonMember> StaticFields
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _staticFields.Values;
            }
        }

        public ICollection<IPythonFunctionBase> StaticMethods
        {
            get
            {
                if (!_isComplete)
                    Complete();
                return _staticMethods.Values;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Equality test.
        /// </summary>
        /// <param name="left">
        /// Left parameter object.
        /// </param>
        /// <param name="right">
        /// Right parameter type.
        /// </param>
        /// <returns>
        /// "<c>true</c>" if the left parameter object equals the right type; otherwise "<c>false</c>".
        /// </returns>
        public static bool operator ==(ActiproType left, IParsedType right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Inequality test.
        /// </summary>
        /// <param name="left">
        /// Left parameter object.
        /// </param>
        /// <param name="right">
        /// Right parameter type.
        /// </param>
        /// <returns>
        /// "<c>true</c>" if the left parameter object does not equal the right type; otherwise "<c>false</c>".
        /// </returns>
        public static bool operator !=(ActiproType left, IParsedType right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc />
        public override IParsedType Assign()
        {
            return this;
        }

        /// <inheritdoc />
        public override IParsedType Call()
        {
            // Calling a class yields a new instance each time, so two calls never return the same
            // object.
            return new ActiproInstance(this);
        }

        /// <inheritdoc />
        public bool Equals(ActiproType other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            // Equality is identity of the wrapped definition, so wrappers built separately around
            // one definition compare equal.
            return ReferenceEquals(_type, other._type);
        }

        /// <inheritdoc />
        public override bool Equals(IParsedType other)
        {
            // The cast is reached only when base.Equals returns true, since `&&` stops at the
            // first false.
            return base.Equals(other) && Equals((ActiproType) other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ActiproType) obj);
        }

        /// <inheritdoc />
        public override IDocumentation GetDocumentation()
        {
            return new ClassDocumentation(Name,
                                          Documentation,
                                          null,
                                          false,
                                          true,
                                          false,
                                          false,
                                          false);
        }

        #region Object Equality

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        /// <inheritdoc />
        public IParsedType GetMember(string name, bool isStatic)
        {
            // Runs Complete first, so the dictionaries below are filled before any lookup.
            if (!_isComplete)
                Complete();
            // `__init__` is answered from Constructor before any other table, even when isStatic
            // is set.
            if (name == "__init__")
                return Constructor;
            // Search order is nested types, static methods, static fields, then, for non-static
            // lookups only, instance methods and fields; the first hit wins when a name appears in
            // more than one table.
            if (_nestedTypes.TryGetValue(name, out var type))
                return type;
            if (_staticMethods.TryGetValue(name, out var method))
                return method;
            if (_staticFields.TryGetValue(name, out var field))
                return field;
            if (!isStatic)
            {
                if (_methods.TryGetValue(name, out method))
                    return method;
                if (_fields.TryGetValue(name, out field))
                    return field;
            }
            return null;
        }

        /// <inheritdoc />
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // Always asks for static members only, so instance methods and fields never appear in
            // this listing.
            return GetMembers(true)
                  .Where(m => m != null)
                  .Select(m => (INamedTypeProxy) new TypeProxy(m))
                  .ToList();
        }

        public ICollection<IParsedType> GetMembers(bool isStatic)
        {
            if (!_isComplete)
                Complete();

            // A HashSet, so members that compare equal are listed once.
            var members = new HashSet<IParsedType>();
            foreach (var nestedType in _nestedTypes)
                members.Add(nestedType.Value);
            foreach (var staticMethod in _staticMethods)
                members.Add(staticMethod.Value);
            foreach (var staticField in _staticFields)
                members.Add(staticField.Value);
            if (!isStatic)
            {
                foreach (var method in _methods)
                    members.Add(method.Value);
                foreach (var field in _fields)
                    members.Add(field.Value);
            }

            return members;
        }


        /// <inheritdoc />
        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            // Name resolution on the class itself uses the static lookup, so instance methods and
            // fields resolve to null here, except `__init__`.
            return GetMember(name, true);
        }

        /// <inheritdoc />
        public override IParsedType ToInstance()
        {
            // Same as Call: a new ActiproInstance wrapping this type.
            return new ActiproInstance(this);
        }

        void Complete()
        {
            if (_isComplete)
                return;

            // Built fresh here, so BaseClasses is never null once Complete has run.
            _baseTypes = new List<IPythonType>();
            if (_type.BaseTypes != null)
                foreach (var baseType in _type.BaseTypes)
                {
                    // Null base types and bases with null or empty names are skipped, not added as
                    // unnamed types.
                    if (string.IsNullOrEmpty(baseType?.Name))
                        continue;

                    // Only the base's name survives; its members are not read from the reflection
                    // data.
                    _baseTypes.Add(new PythonType(baseType.Name,
                                                  string.Empty));
                }

            if (_type.Methods != null)
                foreach (var method in _type.Methods)
                {
                    // Methods without a name are dropped, since they could not be keyed.
                    if (method == null || method.Name == null)
                        continue;
                    var typedMethod = new ActiproMethod(method);
                    // A later `__init__` replaces an earlier one, so with overloads the
                    // constructor is the last one listed; it is also still stored in the method
                    // table below.
                    if (method.Name == "__init__")
                        _constructor = typedMethod;
                    var methods = _methods;
                    // Static methods go to their own table, and overloads are grouped only within
                    // one table.
                    if (method.IsStaticMethod)
                        methods = _staticMethods;
                    // Overloads by name: the first `f` is stored alone, the second replaces it
                    // with a group holding [first, second], and a third is appended through that
                    // group's Overloads.
                    if (methods.TryGetValue(method.Name, out var pythonMethod))
                    {
                        if (pythonMethod is IPythonFunctionGroup pythonFunctionGroup)
                            pythonFunctionGroup.Overloads.Add(typedMethod);
                        else if (pythonMethod != null)
                        {
                            var previousPythonMethod = pythonMethod;
                            // The earlier method goes first and the new one second in the new
                            // group.
                            methods[method.Name] = new PythonFunctionGroup(method.Name,
                                                                           new List<IPythonFunctionBase>
                                                                           {
                                                                               previousPythonMethod,
                                                                               typedMethod
                                                                           });
                        }
                    }
                    else
                        methods[method.Name] = typedMethod;
                }

            // Fields with duplicate names are not grouped: the last one in the definition replaces
            // the earlier one.
            if (_type.Fields != null)
                foreach (var field in _type.Fields)
                {
                    if (field == null || field.Name == null)
                        continue;
                    var typedField = new ActiproField(field);
                    var fields = _fields;
                    if (field.IsStatic)
                        fields = _staticFields;
                    fields[field.Name] = typedField;
                }

            if (_type.NestedTypes != null)
                foreach (var nestedType in _type.NestedTypes)
                {
                    if (nestedType == null || nestedType.Name == null)
                        continue;
                    // Nested types are wrapped but not completed here; each fills its own members
                    // on first use.
                    _nestedTypes[nestedType.Name] = new ActiproType(nestedType,
                                                                    IsBuiltIn);
                }

            // Set only after all tables are filled, so the early return above skips a second pass.
            _isComplete = true;
        }

        #endregion
    }
}
