/*
 * Wraps Actipro Python reflection definitions (modules, variables, fields and functions) and
 * imported module references as parsed types for the type-derivation engine, so names, members,
 * calls and documentation can be resolved over them. Each wrapper builds its member table, type or
 * parameter list on first use in a private Complete method guarded by an _isComplete flag.
 * ActiproModuleReference merges members from an import resolver with members fetched on a
 * background task, and that task clears the flag so the next read rebuilds the table. Variables
 * and fields forward every operation to an instance of their declared type, while methods turn
 * their declared return type into an ActiproInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Languages.Python.Reflection;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonActiproModuleManager.Types {
    /// <summary>
    /// A module known by name and path. Its members come from the import resolver, topped up with
    /// members that ModuleManager finds when it imports the module by name.
    /// </summary>
    public sealed class ActiproModuleReference : ParsedTypeBase,
        IPythonModule,
        IImportReference,
        IEquatable<TypeDerivationContracts.Types.IParsedType>,
        IEquatable<ActiproModuleReference> {
        private readonly IImportResolver _importResolver;
        private readonly string _name;
        private readonly string _fullName;
        private readonly string _path;
        /// <summary>
        /// Set before the import task starts, so later DoImport calls return at once instead of
        /// starting another task.
        /// </summary>
        private bool _imported;
        /// <summary>
        /// Written by the import task under _sync. Complete merges these entries only for names the
        /// resolver did not supply.
        /// </summary>
        private Dictionary<string, TypeDerivationContracts.Types.IParsedType> _otherMembers;
        /// <summary>
        /// While false, the next read rebuilds _members. The import task sets it back to false
        /// after storing its results, so members that arrive after a first read are still merged.
        /// </summary>
        private bool _isComplete;
        /// <summary>
        /// Starts empty and is replaced wholesale by the resolver's result on each rebuild, not
        /// edited in place.
        /// </summary>
        private IDictionary<string, TypeDerivationContracts.Types.IParsedType> _members;
        /// <summary>
        /// Guards _otherMembers, _isComplete and the swap of _members, which are shared between the
        /// import task and Complete.
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// With doImport false, only resolver members are seen until something calls DoImport.
        /// </summary>
        public ActiproModuleReference(string name, string path, IImportResolver importResolver, string fullName, bool doImport) : base(name) {
            _name = name;
            _path = path;
            _importResolver = importResolver;
            _fullName = fullName;
            _members = new Dictionary<string, TypeDerivationContracts.Types.IParsedType>();

            if (!doImport) {
                return;
            }

            DoImport();
        }

        public string Documentation {
            get {
                return null;
            }
        }

        public string ImportName {
            get {
                return _fullName;
            }
        }

        /// <summary>
        /// Forces Complete first, then returns the value collection of whatever table is current at
        /// that moment.
        /// </summary>
        public ICollection<TypeDerivationContracts.Types.IParsedType> Members {
            get {
                Complete();
                return _members.Values;
            }
        }

        /// <summary>
        /// The static object.Equals returns true when both sides are null and false when one is;
        /// otherwise it calls the left side's object Equals override.
        /// </summary>
        public static bool operator ==(ActiproModuleReference left, TypeDerivationContracts.Types.IParsedType right) {
            return Equals(left, right);
        }

        public static bool operator !=(ActiproModuleReference left, TypeDerivationContracts.Types.IParsedType right) {
            return !Equals(left, right);
        }

        /// <summary>
        /// Returns immediately, and the work runs on the thread pool. For example, a read before
        /// the task ends gives resolver members only. Once the task stores its members and clears
        /// _isComplete, the next read gives resolver members plus any imported names that were not
        /// already present.
        /// </summary>
        public void DoImport() {
            if (_imported) {
                return;
            }

            _imported = true;

            Task.Run(() => {
                var obj = ModuleManager.Instance.ImportObject(Name);
                // A failed import records nothing, so _otherMembers and _isComplete are left as
                // they were.
                if (obj == null) {
                    return;
                }
                var members = ModuleManager.Instance.GetMembers(obj);
                // Both fields change under the lock, so Complete sees either the old pair or the
                // new pair, never a mix.
                lock (_sync) {
                    _otherMembers = members;
                    _isComplete = false;
                }
            });
        }

        public void AddInnerModule(TypeDerivationContracts.Types.IParsedType type) {
        }

        public override TypeDerivationContracts.Types.IParsedType Assign() {
            return this;
        }

        public override TypeDerivationContracts.Types.IParsedType Call() {
            return null;
        }

        /// <summary>
        /// Identity comes from path plus name, with a null path taken as empty. So path null with
        /// name "os" equals path "" with name "os".
        /// </summary>
        public bool Equals(ActiproModuleReference other) {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            return (_path ?? string.Empty) + _name == (other._path ?? string.Empty) + other._name;
        }

        /// <summary>
        /// The typed comparison runs only after the base comparison succeeds.
        /// </summary>
        public override bool Equals(TypeDerivationContracts.Types.IParsedType other) {
            return base.Equals(other) && Equals((ActiproModuleReference)other);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Equals((ActiproModuleReference)obj);
        }

        public override IDocumentation GetDocumentation() {
            return new ModuleDocumentation(Name, Documentation, _path);
        }

        /// <summary>
        /// Uses only the base hash, which ignores _path, so the typed equality check is the part
        /// that separates references with different paths.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Skips null values and wraps each member in a TypeProxy, returning a new list on each
        /// call.
        /// </summary>
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            Complete();
            return _members.Values.Where(v => v != null).Select(v => new TypeProxy(v) as INamedTypeProxy).ToList();
        }

        /// <summary>
        /// Returns null when the name is not in the rebuilt table.
        /// </summary>
        public override TypeDerivationContracts.Types.IParsedType ResolveName(IDocumentNamespace ns, string name) {
            Complete();
            TypeDerivationContracts.Types.IParsedType member;
            _members.TryGetValue(name, out member);
            return member;
        }

        public override TypeDerivationContracts.Types.IParsedType ToInstance() {
            return this;
        }

        /// <summary>
        /// The whole rebuild happens under _sync. Resolver entries win over imported ones with the
        /// same key, and null keys are skipped. For example, resolver {a, b} plus imported {b, c}
        /// gives a, the resolver's b, and c.
        /// </summary>
        private void Complete() {
            lock (_sync) {
                if (_isComplete) {
                    return;
                }

                _members = _importResolver.Resolve(this);
                if (_otherMembers != null) {
                    foreach (var member in _otherMembers) {
                        if (member.Key == null) {
                            continue;
                        }
                        if (!_members.ContainsKey(member.Key)) {
                            _members[member.Key] = member.Value;
                        }
                    }
                }
                _isComplete = true;
            }
        }
    }

    /// <summary>
    /// Wraps one module definition. Its member table is built once, from the definition's
    /// functions, types and variables.
    /// </summary>
    public sealed class ActiproModule : ParsedTypeBase,
        IPythonModule,
        IEquatable<TypeDerivationContracts.Types.IParsedType>,
        IEquatable<ActiproModule> {
        /// <summary>
        /// Readonly, so Complete fills this one dictionary in place rather than replacing it.
        /// </summary>
        private readonly Dictionary<string, TypeDerivationContracts.Types.IParsedType> _members;
        private readonly IModuleDefinition _module;
        private Dictionary<string, TypeDerivationContracts.Types.IParsedType> _otherMembers;
        private bool _isComplete;

        /// <summary>
        /// A null module name becomes an empty name for the base type.
        /// </summary>
        public ActiproModule(IModuleDefinition module) : base(module.Name ?? string.Empty) {
            _module = module;
            _members = new Dictionary<string, TypeDerivationContracts.Types.IParsedType>();
        }

        public string Documentation {
            get {
                return null;
            }
        }

        public ICollection<TypeDerivationContracts.Types.IParsedType> Members {
            get {
                if (!_isComplete) {
                    Complete();
                }
                return _members.Values;
            }
        }

        public static bool operator ==(ActiproModule left, TypeDerivationContracts.Types.IParsedType right) {
            return Equals(left, right);
        }

        public static bool operator !=(ActiproModule left, TypeDerivationContracts.Types.IParsedType right) {
            return !Equals(left, right);
        }

        public void AddInnerModule(TypeDerivationContracts.Types.IParsedType type) {
        }

        public override TypeDerivationContracts.Types.IParsedType Assign() {
            return this;
        }

        public override TypeDerivationContracts.Types.IParsedType Call() {
            return null;
        }

        /// <summary>
        /// Two wrappers are equal only when they hold the very same module definition object.
        /// </summary>
        public bool Equals(ActiproModule other) {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            return ReferenceEquals(_module, other._module);
        }

        public override bool Equals(TypeDerivationContracts.Types.IParsedType other) {
            return base.Equals(other) && Equals((ActiproModule)other);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Equals((ActiproModule)obj);
        }

        /// <summary>
        /// The module definition's Path is passed as the documentation location.
        /// </summary>
        public override IDocumentation GetDocumentation() {
            return new ModuleDocumentation(Name, Documentation, _module.Path);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// These call Complete before reading _members, so the table is built on first use.
        /// </summary>
        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            Complete();
            return _members.Values.Where(v => v != null).Select(v => new TypeProxy(v) as INamedTypeProxy).ToList();
        }

        /// <summary>
        /// Returns null for names that are not members.
        /// </summary>
        public override TypeDerivationContracts.Types.IParsedType ResolveName(IDocumentNamespace ns, string name) {
            Complete();
            TypeDerivationContracts.Types.IParsedType member;
            _members.TryGetValue(name, out member);
            return member;
        }

        public override TypeDerivationContracts.Types.IParsedType ToInstance() {
            return this;
        }

        /// <summary>
        /// Adds functions, then types, then variables. A later kind overwrites an earlier one with
        /// the same name, so a function "x" and a variable "x" leave the variable. Null items and
        /// items with empty names are skipped. Unlike ActiproModuleReference, this runs without a
        /// lock.
        /// </summary>
        private void Complete() {
            if (_isComplete) {
                return;
            }
            if (_module.Functions != null) {
                foreach (var item in _module.Functions) {
                    if (string.IsNullOrEmpty(item?.Name)) {
                        continue;
                    }
                    _members[item.Name] = new ActiproMethod(item);
                }
            }
            if (_module.Types != null) {
                foreach (var item in _module.Types) {
                    if (string.IsNullOrEmpty(item?.Name)) {
                        continue;
                    }
                    _members[item.Name] = new ActiproType(item);
                }
            }
            if (_module.Variables != null) {
                foreach (var item in _module.Variables) {
                    if (string.IsNullOrEmpty(item?.Name)) {
                        continue;
                    }
                    _members[item.Name] = new ActiproVariable(item);
                }
            }

            // Extra members only fill names that the definition did not already take.
            if (_otherMembers != null) {
                foreach (var member in _otherMembers) {
                    if (member.Key == null) {
                        continue;
                    }

                    if (!_members.ContainsKey(member.Key)) {
                        _members[member.Key] = member.Value;
                    }
                }
            }
            _isComplete = true;
        }
    }

    /// <summary>
    /// A module-level variable. Every operation is forwarded to an instance of the variable's
    /// declared type, and each gives null when the variable has no declared type.
    /// </summary>
    public sealed class ActiproVariable : ParsedTypeBase,
        IEquatable<ActiproVariable> {
        private readonly IVariableDefinition _variable;
        private bool _isComplete;
        /// <summary>
        /// Stays null when the variable has no declared type. Complete still marks itself done, so
        /// the definition is not checked again.
        /// </summary>
        private TypeDerivationContracts.Types.IParsedType _type;

        public ActiproVariable(IVariableDefinition variable) : base(variable.Name ?? string.Empty) {
            _variable = variable;
        }

        public TypeDerivationContracts.Types.IParsedType InnerType {
            get {
                if (!_isComplete) {
                    Complete();
                }
                return _type;
            }
        }

        public static bool operator ==(ActiproVariable left, TypeDerivationContracts.Types.IParsedType right) {
            return Equals(left, right);
        }

        public static bool operator !=(ActiproVariable left, TypeDerivationContracts.Types.IParsedType right) {
            return !Equals(left, right);
        }

        /// <summary>
        /// Assigning or calling a variable acts on its declared type's instance, or yields null
        /// without one.
        /// </summary>
        public override TypeDerivationContracts.Types.IParsedType Assign() {
            return InnerType?.Assign();
        }

        public override TypeDerivationContracts.Types.IParsedType Call() {
            return InnerType?.Call();
        }

        /// <summary>
        /// Equality is identity of the underlying variable definition.
        /// </summary>
        public bool Equals(ActiproVariable other) {
            if (other == null) {
                return false;
            }

            return ReferenceEquals(_variable, other._variable);
        }

        public override bool Equals(TypeDerivationContracts.Types.IParsedType other) {
            return base.Equals(other) && Equals((ActiproVariable)other);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Equals((ActiproVariable)obj);
        }

        /// <summary>
        /// Carries no documentation text. The type name comes from the instance form of the
        /// declared type, and is null without a type.
        /// </summary>
        public override IDocumentation GetDocumentation() {
            return new FieldDocumentation(Name, null, InnerType?.Name);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            return InnerType?.GetMembers(ns);
        }

        public override TypeDerivationContracts.Types.IParsedType ResolveName(IDocumentNamespace ns, string name) {
            return InnerType?.ResolveName(ns, name);
        }

        public override TypeDerivationContracts.Types.IParsedType ToInstance() {
            return InnerType?.ToInstance();
        }

        private void Complete() {
            if (_isComplete) {
                return;
            }
            if (_variable.Type != null) {
                // The declared type is wrapped and converted to its instance form, so member
                // lookups behave like lookups on a value of that type.
                _type = new ActiproType(_variable.Type).ToInstance();
            }
            _isComplete = true;
        }
    }

    /// <summary>
    /// A field of a type. Like ActiproVariable, it forwards every operation to an instance of its
    /// declared type, and it also exposes whether the field is static and what its docstring says.
    /// </summary>
    public sealed class ActiproField : ParsedTypeBase,
        IPythonMember,
        IEquatable<ActiproField> {
        private readonly IFieldDefinition _field;
        private bool _isComplete;
        private TypeDerivationContracts.Types.IParsedType _type;

        public ActiproField(IFieldDefinition field) : base(field.Name ?? string.Empty) {
            _field = field;
        }

        public TypeDerivationContracts.Types.IParsedType InnerType {
            get {
                if (!_isComplete) {
                    Complete();
                }
                return _type;
            }
        }

        public bool IsStatic {
            get {
                return _field.IsStatic;
            }
        }

        public static bool operator ==(ActiproField left, TypeDerivationContracts.Types.IParsedType right) {
            return Equals(left, right);
        }

        public static bool operator !=(ActiproField left, TypeDerivationContracts.Types.IParsedType right) {
            return !Equals(left, right);
        }

        public override TypeDerivationContracts.Types.IParsedType Assign() {
            return InnerType?.Assign();
        }

        public override TypeDerivationContracts.Types.IParsedType Call() {
            return InnerType?.Call();
        }

        public bool Equals(ActiproField other) {
            if (other == null) {
                return false;
            }

            // Equality is identity of the underlying field definition.
            return ReferenceEquals(_field, other._field);
        }

        public override bool Equals(TypeDerivationContracts.Types.IParsedType other) {
            return base.Equals(other) && Equals((ActiproField)other);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Equals((ActiproField)obj);
        }

        public override IDocumentation GetDocumentation() {
            // The field's docstring passes through ActiProModuleManager.FixDocString before it is
            // stored in the documentation.
            return new FieldDocumentation(Name, ActiProModuleManager.FixDocString(_field.Docstring), InnerType?.Name);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            return InnerType?.GetMembers(ns);
        }

        public override TypeDerivationContracts.Types.IParsedType ResolveName(IDocumentNamespace ns, string name) {
            return InnerType?.ResolveName(ns, name);
        }

        public override TypeDerivationContracts.Types.IParsedType ToInstance() {
            return InnerType?.ToInstance();
        }

        private void Complete() {
            if (_isComplete) {
                return;
            }
            if (_field.Type != null) {
                // Built once. When the field has no declared type, _type stays null and every
                // forwarded call returns null.
                _type = new ActiproType(_field.Type).ToInstance();
            }
            _isComplete = true;
        }
    }

    /// <summary>
    /// A value of an ActiproType. InnerType, InstanceType and PythonClass all return that same
    /// wrapped type.
    /// </summary>
    public sealed class ActiproInstance : ParsedTypeBase,
        IPythonInstance,
        IEquatable<TypeDerivationContracts.Types.IParsedType>,
        IEquatable<ActiproInstance> {
        private readonly ActiproType _type;

        public ActiproInstance(ActiproType type) : base(type.Name) {
            _type = type;
        }

        public TypeDerivationContracts.Types.IParsedType InnerType {
            get {
                return _type;
            }
        }

        public TypeDerivationContracts.Types.IParsedType InstanceType {
            get {
                return _type;
            }
        }

        public IPythonType PythonClass {
            get {
                return _type;
            }
        }

        public static bool operator ==(ActiproInstance left, TypeDerivationContracts.Types.IParsedType right) {
            return Equals(left, right);
        }

        public static bool operator !=(ActiproInstance left, TypeDerivationContracts.Types.IParsedType right) {
            return !Equals(left, right);
        }

        public override TypeDerivationContracts.Types.IParsedType Assign() {
            return this;
        }

        public override TypeDerivationContracts.Types.IParsedType Call() {
            return null;
        }

        public override bool Equals(TypeDerivationContracts.Types.IParsedType other) {
            return base.Equals(other) && Equals((ActiproInstance)other);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Equals((ActiproInstance)obj);
        }

        public bool Equals(ActiproInstance other) {
            if (other == null) {
                return false;
            }

            // Compares the base part, then the wrapped types through ActiproType's == operator.
            return base.Equals(other) && _type == other._type;
        }

        public override IDocumentation GetDocumentation() {
            return _type.GetDocumentation();
        }

        /// <summary>
        /// Base hash plus one. Equal instances add the same offset, so they still hash alike.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode() + 1;
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            // Member listing comes from the wrapped type's GetMembers called with false, with null
            // entries dropped and each member wrapped in a TypeProxy.
            return _type.GetMembers(false).Where(m => m != null).Select(m => new TypeProxy(m) as INamedTypeProxy).ToList();
        }

        /// <summary>
        /// A function found on the type is wrapped in a PythonBoundFunction tied to this instance.
        /// Any other member is returned unchanged, and a missing name gives null because the as
        /// cast passes null through.
        /// </summary>
        public override TypeDerivationContracts.Types.IParsedType ResolveName(IDocumentNamespace ns, string name) {
            var member = _type.GetMember(name, false);

            var function = member as IPythonFunction;
            if (function != null) {
                return new PythonBoundFunction(function, this);
            }

            return member;
        }

        public override TypeDerivationContracts.Types.IParsedType ToInstance() {
            return this;
        }
    }

    /// <summary>
    /// Wraps one function definition. Its parameter list and return type are built on first access,
    /// and calling it gives an instance of the declared return type.
    /// </summary>
    public sealed class ActiproMethod : ParsedTypeBase,
        IPythonFunction,
        IEquatable<TypeDerivationContracts.Types.IParsedType>,
        IMethod,
        IEquatable<ActiproMethod> {
        private readonly IFunctionDefinition _function;
        /// <summary>
        /// Filled once by Complete. The getter hands out this same list.
        /// </summary>
        private readonly IList<IPythonParameter> _parameters;
        private bool _isComplete;
        private TypeDerivationContracts.Types.IParsedType _returnType;

        public ActiproMethod(IFunctionDefinition function) : base(function.Name ?? string.Empty) {
            _function = function;
            _parameters = new List<IPythonParameter>();
        }

        /// <summary>
        /// A fresh empty list on every read.
        /// </summary>
        public IList<TypeDerivationContracts.Types.IParsedType> Decorators {
            get {
                return new List<TypeDerivationContracts.Types.IParsedType>();
            }
        }

        /// <summary>
        /// The function's docstring is cleaned through ActiProModuleManager.FixDocString each time
        /// this is read.
        /// </summary>
        public string Documentation {
            get {
                return ActiProModuleManager.FixDocString(_function.Docstring);
            }
        }

        public bool IsGenerator {
            get {
                return false;
            }
        }

        public bool IsLambda {
            get {
                return false;
            }
        }

        public bool IsStatic {
            get {
                return _function.IsStaticMethod;
            }
        }

        public IList<IPythonParameter> Parameters {
            get {
                if (!_isComplete) {
                    Complete();
                }
                return _parameters;
            }
        }

        /// <summary>
        /// Converted to its instance form on each read. It is null when the function declares no
        /// return type.
        /// </summary>
        public TypeDerivationContracts.Types.IParsedType ReturnType {
            get {
                if (!_isComplete) {
                    Complete();
                }
                return _returnType?.ToInstance();
            }
        }

        public static bool operator ==(ActiproMethod left, TypeDerivationContracts.Types.IParsedType right) {
            return Equals(left, right);
        }

        public static bool operator !=(ActiproMethod left, TypeDerivationContracts.Types.IParsedType right) {
            return !Equals(left, right);
        }

        /// <summary>
        /// Passing more arguments than there are parameters fails, while passing fewer is accepted.
        /// A null argument type is not checked. For example, three arguments against two parameters
        /// gives false, and one argument against (int, untyped) checks only the int.
        /// </summary>
        public bool AreParametersValid(IList<TypeDerivationContracts.Types.IParsedType> parameterTypes) {
            if (parameterTypes.Count > Parameters.Count) {
                return false;
            }

            for (var i = 0; i < parameterTypes.Count; i++) {
                var t = parameterTypes[i];
                if (t == null) {
                    continue;
                }

                // When the parameter or its InnerType is null, the chain gives null, then ??
                // false, so no false is returned. An untyped parameter accepts any argument.
                if (!((ITypeWrapper)Parameters[i])?.InnerType?.IsAssignableFrom(t) ?? false) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Delegates to the definition's own Equals once the reference check fails.
        /// </summary>
        public bool Equals(ActiproMethod other) {
            if (other == null) {
                return false;
            }

            if (ReferenceEquals(this, other)) {
                return true;
            }

            return _function.Equals(other._function);
        }

        public override bool Equals(TypeDerivationContracts.Types.IParsedType other) {
            return base.Equals(other) && Equals((ActiproMethod)other);
        }

        public override bool Equals(object obj) {
            return base.Equals(obj) && Equals((ActiproMethod)obj);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override TypeDerivationContracts.Types.IParsedType Assign() {
            return this;
        }

        /// <summary>
        /// Builds a new ActiproInstance from the declared return type on every call, without using
        /// the cached _returnType. It returns null when there is none.
        /// </summary>
        public override TypeDerivationContracts.Types.IParsedType Call() {
            if (_function.ReturnType == null) {
                return null;
            }
            return new ActiproInstance(new ActiproType(_function.ReturnType));
        }

        /// <summary>
        /// Each non-null parameter contributes its own documentation, with null as the second
        /// argument. The return type name comes from the instance form of the return type.
        /// </summary>
        public override IDocumentation GetDocumentation() {
            var parameters = Parameters.Where(p => p != null)
                .Select(p => new ParameterDocumentation(p.GetDocumentation(), null)).ToList();
            return new FunctionDocumentation(Name, parameters, Documentation, ReturnType?.Name);
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns) {
            return new List<INamedTypeProxy>();
        }

        /// <summary>
        /// An index at or past the parameter count gives null instead of throwing.
        /// </summary>
        public TypeDerivationContracts.Types.IParsedType GetParameterType(int index) {
            if (index >= Parameters.Count) {
                return null;
            }

            return ((ITypeWrapper)Parameters[index])?.InnerType;
        }

        /// <summary>
        /// Calls Complete directly because it reads the _parameters field, not the lazy Parameters
        /// property.
        /// </summary>
        public bool HasParameters() {
            Complete();
            return _parameters.Count > 0;
        }

        public override TypeDerivationContracts.Types.IParsedType ResolveName(IDocumentNamespace ns, string name) {
            return null;
        }

        public override TypeDerivationContracts.Types.IParsedType ToInstance() {
            return this;
        }

        /// <summary>
        /// Parameters are added in declaration order. The _isComplete guard keeps later calls from
        /// adding them again.
        /// </summary>
        private void Complete() {
            if (_isComplete) {
                return;
            }
            if (_function.Parameters != null) {
                foreach (var item in _function.Parameters) {
                    _parameters.Add(new ActiproParameter(item));
                }
            }
            if (_function.ReturnType != null) {
                _returnType = new ActiproType(_function.ReturnType);
            }
            _isComplete = true;
        }
    }
}
