/*
 * Wraps an object in a runtime-generated class that derives from a proxy base and implements the
 * wrapped type's interfaces, forwarding each interface call to the wrapped object. TypeGenerator
 * builds one proxy type per source type and caches it. It first adds pass-through constructors,
 * then an explicit implementation of every interface method. Each implementation loads the proxy,
 * swaps in UserObject, reloads the arguments and calls the interface method; a method registered
 * with OverrideMethod is instead called on the proxy itself. OverrideMethod, DefineConstructor and
 * IncludeTypes only affect types generated after they are set, because generated types are cached.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace OblaLio
{
    // C# does not support dynamic proxies.
    // Debugging on proxies is hard because they are dynamically generated
    // Do not add difficult features like generic arguments to methods.
    // Do not return proxy objects out of proxy methods unless you can be
    //   sure that you are not accidentally changing the identity by doing so.
    public class DynamicProxy
    {
        readonly object user;

        public DynamicProxy(object obj)
        {
            Argument.IsNotNull("obj", obj);
            // The wrapped object is fixed at construction; generated proxy constructors reach this
            // through the base-constructor call they emit.
            this.user = obj;
        }

        public object UserObject
        {
            get { return this.user; }
        }

        public static object GetUserObject(object obj)
        {
            // A null argument also falls through to the else branch and comes back as null; a
            // non-proxy is returned unchanged.
            DynamicProxy proxy = obj as DynamicProxy;
            if (proxy != null)
                return proxy.UserObject;
            else
                return obj;
        }

        public static T GetUserObject<T>(object obj) where T : class
        {
            // A null result casts to null, but a non-null object that is not a T throws
            // InvalidCastException.
            return (T)GetUserObject(obj);
        }

        static Type DefaultProxyBase
        {
            get { return typeof(DynamicProxy); }
        }

        static bool IsIncludedByDefault(Type type)
        {
            // Rejects null, interfaces, value types and abstract classes before any include
            // predicate is consulted.
            return type != null && type.IsClass && !type.IsAbstract;
        }

        static Predicate<Type> DefaultIncludePredicate
        {
            get { return type => IsIncludedByDefault(type); }
        }

        private class ConstructionSite
        {
            public Assembly Assembly { get; set; }
            public Module Module { get; set; }

            ConstructionSite()
            {
            }

            public static ConstructionSite Instance
            {
                get { return Singleton<ConstructionSite>.Instance; }
            }
        }

        private static class Parameters
        {
            public static readonly Type[] None = Type.EmptyTypes;
            /// <summary>
            /// Built from a one-element array holding typeof(object).
            /// </summary>
            public static readonly Type[] Object = Collections.ArrayHelper.Create<Type>(new Type[] { typeof(object) });
        }

        private static class MethodInfoHelper
        {
            public static readonly ConstructorInfo ObjectCtor = typeof(object).GetConstructor(Parameters.None);
            /// <summary>
            /// Taken from DynamicProxy rather than from a generator's ProxyBase, so the emitted
            /// forwarding call only works when the proxy base is DynamicProxy or derives from it.
            /// </summary>
            public static readonly MethodInfo UserObjectGetProperty = DefaultProxyBase.GetProperty("UserObject").GetGetMethod();
            public static Type[] GetParameterTypes(MethodBase method)
            {
                return Collections.CollectionHelper.ToArray(
                    method.GetParameters(),
                    info => info.ParameterType);
            }
        }

        private static class ILGeneratorEmit // save line space by shortening names
        {
            /// <summary>
            /// Fixed parameter lists that select the Trace.WriteLine(string) and
            /// Trace.WriteLine(string, string) overloads.
            /// </summary>
            static readonly Type[] stringTypeArgs = Collections.ArrayHelper.Create<Type>(new Type[] { typeof(string) });
            static readonly Type[] stringTypeX2Args = Collections.ArrayHelper.Create<Type>(new Type[] { typeof(string), typeof(string) });

            public static void TraceWriteLine(ILGenerator gen, string line)
            {
                gen.Emit(OpCodes.Ldstr, line);
                gen.Emit(OpCodes.Call, typeof(System.Diagnostics.Trace).GetMethod("WriteLine", stringTypeArgs));
            }

            /// <summary>
            /// Emits a call that writes the line under the given category.
            /// </summary>
            public static void TraceWriteLine(ILGenerator gen, string line, string category)
            {
                gen.Emit(OpCodes.Ldstr, line);
                gen.Emit(OpCodes.Ldstr, category);
                gen.Emit(OpCodes.Call, typeof(System.Diagnostics.Trace).GetMethod("WriteLine", stringTypeX2Args));
            }

            /// <summary>
            /// Emits one Ldarg per argument, from index up to index + count - 1; with index 0 and
            /// count 3 it loads arguments 0, 1 and 2. A count of zero or less emits nothing.
            /// </summary>
            public static void Ldargs(ILGenerator gen, int index, int count)
            {
                while (--count >= 0)
                    gen.Emit(OpCodes.Ldarg, (short)(index++));
            }
        }

        // Creates a dynamic proxy class
        public class TypeGenerator<TProxyBase> : TypeGenerator where TProxyBase : class
        {
            /// <summary>
            /// The constructor is private, so instances are obtained through Instance.
            /// </summary>
            TypeGenerator()
                : base(typeof(TProxyBase))
            {
            }

            public new TProxyBase CreateProxy(params object[] args)
            {
                // Uses typeof(TProxyBase) as the source type and casts the created object back to
                // TProxyBase.
                return base.CreateProxy<TProxyBase>(args);
            }

            public static new TypeGenerator<TProxyBase> Instance
            {
                get { return Singleton<TypeGenerator<TProxyBase>>.Instance; }
            }
        }

        // Creates a dynamic proxy class
        public class TypeGenerator
        {
            readonly Type proxyBase;
            Predicate<Type> include;
            /// <summary>
            /// Maps an interface method to the method the generated code calls in its place;
            /// registering the same interface method again replaces the earlier entry.
            /// </summary>
            Collections.LittleDictionary<MethodInfo, MethodInfo> overridenMethods = new Collections.LittleDictionary<MethodInfo, MethodInfo>();
            /// <summary>
            /// When this list is empty, the public constructors of ProxyBase are mirrored instead.
            /// </summary>
            List<ConstructorInfo> definedConstructors = new List<ConstructorInfo>();
            private bool traceCallRouting;
            /// <summary>
            /// Maps each source type to its generated proxy type so each source type's proxy is
            /// built once per generator.
            /// </summary>
            readonly Dictionary<ProxyKey, Type> generatedTypes = new Dictionary<ProxyKey, Type>();

            public TypeGenerator()
                : this(DefaultProxyBase)
            {
            }

            public TypeGenerator(Type proxyBase)
            {
                this.proxyBase = proxyBase;
            }

            public T CreateProxy<T>(params object[] args)
            {
                return (T)this.CreateProxy(typeof(T), args);
            }

            public object CreateProxy(object obj)
            {
                Argument.IsNotNull("obj", obj);
                // The object is passed as the only constructor argument. This matches the single
                // DynamicProxy(object) constructor that is mirrored by default.
                return this.CreateProxy(obj.GetType(), new object[] { obj });
            }

            public object CreateProxy(Type sourceType, params object[] args)
            {
                Type proxyType = this[sourceType];
                if (proxyType == null)
                    return null; // no proxy
                // InvokeMember with CreateInstance picks the proxy constructor whose parameters
                // match args, so args must fit one of the mirrored constructors.
                return proxyType.InvokeMember(string.Empty, BindingFlags.CreateInstance, null, null, args);
            }

            public Type ProxyBase
            {
                get { return this.proxyBase; }
            }

            bool IsEmpty
            {
                get { return this.generatedTypes.Count == 0; }
            }

            public Predicate<Type> IncludeTypes
            {
                get
                {
                    return this.include;
                }
                set
                {
                    // Setting the same delegate again is ignored.
                    if (value == this.include)
                        return;
                    this.include = value;
                }
            }

            public bool HasProxyType(Type sourceType)
            {
                if (!IsIncludedByDefault(sourceType))
                    return false;
                // This runs only for concrete classes.
                return Predicates.Evaluate(this.include, sourceType);
            }

            static bool IsConstructedType(Type type)
            {
                return type != null && type.Assembly == ConstructionSite.Instance.Assembly;
            }

            public bool IsProxyType(Type type)
            {
                // This checks only types this generator has built. IsConstructedType instead
                // compares the type's assembly with the one recorded by ConstructionSite.
                return type != null && this.generatedTypes.ContainsValue(type);
            }

            public Type this[Type sourceType]
            {
                get
                {
                    // A type that is already a generated proxy maps to itself, so proxying an
                    // existing proxy does not add another layer.
                    if (IsConstructedType(sourceType))
                        return sourceType;
                    if (!HasProxyType(sourceType))
                        return null; // No proxy
                    return this.GetOrCreateProxyType(sourceType);
                }
            }

            public void DefineConstructor(ConstructorInfo ctor)
            {
                // A registered constructor becomes the base-constructor call of a generated
                // constructor, so it must belong to ProxyBase.
                this.definedConstructors.Add(ctor);
            }

            public void OverrideMethod(MethodInfo interfaceMethod, MethodInfo implementationMethod)
            {
                this.overridenMethods[interfaceMethod] = implementationMethod;
            }

            protected void ImplementConstructors(TypeBuilder type)
            {
                // With the default DynamicProxy base, this mirrors its single public (object)
                // constructor.
                Array.ForEach(
                    this.definedConstructors.Count == 0 ? this.ProxyBase.GetConstructors() : this.definedConstructors.ToArray(),
                    template => this.ImplementOneConstructor(type, template));
            }

            protected void ImplementOneConstructor(TypeBuilder type, ConstructorInfo template)
            {
                // Implement a dummy constructor to expose the various ctors of the base class
                Type[] args = MethodInfoHelper.GetParameterTypes(template);
                // The new constructor copies the attributes, calling convention and parameter
                // types of the template.
                ILGenerator gen = type.DefineConstructor(template.Attributes, template.CallingConvention, args).GetILGenerator();
                if (this.traceCallRouting)
                {
                    ILGeneratorEmit.TraceWriteLine(gen, template.ToString(), "routing construction");
                }
                // Loads "this" plus every parameter, so a two-parameter template loads arguments
                // 0, 1 and 2 before the call.
                ILGeneratorEmit.Ldargs(gen, 0, args.Length + 1);
                gen.Emit(OpCodes.Call, template);
                gen.Emit(OpCodes.Ret);
            }

            protected Type[] GetInterfacesToImplement(Type type)
            {
                Type[] implement = type.GetInterfaces();
                Type[] implemented = this.ProxyBase.GetInterfaces();
                if (implemented.Length == 0)
                    return implement;

                // Drops interfaces the base already implements; if the source type implements IA
                // and IB and the base implements IB, only IA is returned.
                return new List<Type>(Collections.Walk.Filter(implement, intf => Array.IndexOf(implemented, intf) < 0)).ToArray();
            }

            protected void ImplementInterfaces(TypeBuilder type, Type[] interfaces)
            {
                Array.ForEach(interfaces, intf => this.ImplementOneInterface(type, intf));
            }

            protected void ImplementOneInterface(TypeBuilder type, Type intf)
            {
                // Proxy all of the methods defined on the interface
                Array.ForEach(intf.GetMethods(), declared =>
                {
                    // The name is qualified with the declaring interface, following the usual
                    // naming of explicit interface implementations, so same-named methods from
                    // different interfaces do not collide.
                    string name = declared.DeclaringType.FullName + "." + declared.Name;
                    // Private, final and virtual, plus the VtableLayoutMask bit, which has the
                    // same value as NewSlot, gives a sealed method in its own vtable slot that is
                    // reachable only through the interface.
                    MethodAttributes attributes = MethodAttributes.Private |
                        MethodAttributes.Final |
                        MethodAttributes.Virtual |
                        MethodAttributes.HideBySig |
                        MethodAttributes.VtableLayoutMask;
                    Type[] args = MethodInfoHelper.GetParameterTypes(declared);
                    MethodBuilder method = type.DefineMethod(name, attributes, declared.ReturnType, args);

                    if (declared.ContainsGenericParameters)
                    {
                        Type[] genericArgs = declared.GetGenericArguments();
                        string[] genericArgNames = Collections.CollectionHelper.ToArray(genericArgs, argType => argType.Name);
                        GenericTypeParameterBuilder[] genericBuilders 
                            = method.DefineGenericParameters(genericArgNames);
                        for (int i = 0; i < genericBuilders.Length; ++i)
                        {
                            GenericTypeParameterBuilder genericBuilder = genericBuilders[i];
                            Type genericArg = genericArgs[i];
                            genericBuilder.SetGenericParameterAttributes(genericArg.GenericParameterAttributes);
                            Type[] constraints = genericArg.GetGenericParameterConstraints();
                            Type baseTypeConstraint = null;
                            // The List constructor runs the filter over every constraint, and the
                            // lambda records the class constraint as a side effect.
                            // baseTypeConstraint is therefore only valid once this list has been
                            // built.
                            List<Type> interfaceConstraints = new List<Type>(Collections.Walk.Filter(constraints,
                                constraint =>
                                {
                                    bool isBaseType = constraint.IsClass;
                                    if (isBaseType)
                                        baseTypeConstraint = constraint;
                                    return !isBaseType;
                                }));
                            if (baseTypeConstraint != null)
                                genericBuilder.SetBaseTypeConstraint(baseTypeConstraint);
                            if (interfaceConstraints.Count > 0)
                                genericBuilder.SetInterfaceConstraints(interfaceConstraints.ToArray());
                        }
                    }
                    ILGenerator gen = method.GetILGenerator();
                    if (this.traceCallRouting)
                    {
                        ILGeneratorEmit.TraceWriteLine(gen, declared.ToString(), "routing call");
                    }
                    MethodInfo alternateMethod;
                    // The lookup is by the interface's MethodInfo, as registered through
                    // OverrideMethod.
                    bool override_ = this.overridenMethods.TryGetValue(declared, out alternateMethod);

                    // The proxy is loaded first. For a normal call the UserObject getter then
                    // replaces it with the wrapped object as the call target. For an overridden
                    // call the proxy itself stays the target, so the alternate method must be an
                    // instance method callable on the proxy.
                    gen.Emit(OpCodes.Ldarg_0);
                    if (!override_)
                        gen.Emit(OpCodes.Call, MethodInfoHelper.UserObjectGetProperty);
                    // Argument 0 is "this", so method parameters start at index 1.
                    ILGeneratorEmit.Ldargs(gen, 1, args.Length); // call has "this" as arg 0
                    gen.Emit(OpCodes.Callvirt, override_ ? alternateMethod : declared);
                    gen.Emit(OpCodes.Ret);

                    // Binds the private method to the interface slot; without this the type would
                    // not satisfy the interface.
                    type.DefineMethodOverride(method, declared);
                });
            }

            Type GetOrCreateProxyType(Type sourceType)
            {
                Type newType;
                var key = new ProxyKey(sourceType);
                // Only a cache miss builds a type. Interfaces are computed first because both the
                // type definition and the method emission need the same list.
                if (!this.generatedTypes.TryGetValue(key, out newType))
                {
                    try
                    {
                        Type[] interfaces = this.GetInterfacesToImplement(sourceType);
                        TypeBuilder type = FoundationStandard.ProxyHelper.MarshallTypeBuilderCreation(sourceType.Name, this.ProxyBase, interfaces);
                        this.ImplementConstructors(type);
                        this.ImplementInterfaces(type, interfaces);
                        newType = FoundationStandard.ProxyHelper.MarshallTypeCreation(type);
                    }
                    catch
                    {
                        // On any failure ProxyHelper.MarshallCreateAssembly is called and the
                        // exception is rethrown. Nothing is cached, so a later request tries
                        // again.
                        FoundationStandard.ProxyHelper.MarshallCreateAssembly();
                        throw;
                    }

                    this.generatedTypes.Add(key, newType);
                }
                return newType;

            }

            /// <summary>
            /// Wraps the source type as the dictionary key; equality comes from default struct
            /// field comparison of the single Type field.
            /// </summary>
            struct ProxyKey
            {
                Type id;
                public ProxyKey(Type id) { this.id = id; }
            }
        }
    }
}
