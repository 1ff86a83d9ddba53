/*
 * Supplies the proxy helper with dynamic type creation through Reflection.Emit.
 * RegisterProxyMarshall hands it a ProxyMarshall, whose three calls each build a new
 * DynamicProxyMarshall and delegate to it. That instance defines a run-access dynamic assembly in
 * the current application domain and one module in it on first need, then defines public types
 * there, finishes them with CreateType, or tries to save the assembly to disk.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using FoundationStandard;

namespace OblaLio
{
    public class DynamicProxyMarshall
    {
        /// <summary>
        /// Private so outside code cannot construct it; only the nested ProxyMarshall creates
        /// instances.
        /// </summary>
        private DynamicProxyMarshall() { }

        #region public init methods
        public static void RegisterProxyMarshall()
        {
            ProxyHelper.RegisterMarshall(new ProxyMarshall());
        }
        #endregion

        #region public methods

        public static AssemblyBuilder CreateAssembly(AppDomain appDomain)
        {
            // Uses the fixed assembly name and the run access returned by the
            // AssemblyBuilderAccess property below.
            return appDomain.DefineDynamicAssembly( new AssemblyName(ProxyAssemblyName), AssemblyBuilderAccess);
        }

        private static ModuleBuilder CreateModule(AssemblyBuilder assembly)
        {
            return assembly.DefineDynamicModule(ProxyModuleName, EmitSymbolInfo);
        }

        public TypeBuilder CreateType(string name, Type parent, Type[] interfaces)
        {
            StringArgument.IsNotEmpty("name", name);
            // The first call on an instance creates its assembly and module through the lazy
            // properties; later calls on that instance reuse them.
            return ModuleBuilder.DefineType(name, TypeAttributes.Public, parent, interfaces);
        }


        /// <summary>
        /// Saves at most once per instance: success sets the flag so later calls return true
        /// without saving again, while any exception from Save is swallowed and gives false.
        /// </summary>
        public bool SaveAssembly()
        {
            if (!assemblyWasSaved)
            {
                try
                {
                    AssemblyBuilder.Save(ProxyAssemblyName + ".dll");
                    assemblyWasSaved = true;
                }
                catch
                {
                    assemblyWasSaved = false;
                }
            }
            return assemblyWasSaved;
        }

        private Type GetCreatedType(TypeBuilder typeBuilder)
        {
            try
            {
                // Exceptions from CreateType propagate to the caller unchanged.
                return typeBuilder.CreateType();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region instance properties

        #region AssemblyBuilder 
        public AssemblyBuilder assembly;
        /// <summary>
        /// Created in the current application domain on first access and cached in the field for
        /// later calls.
        /// </summary>
        private AssemblyBuilder AssemblyBuilder
        {
            get
            {
                if (assembly == null)
                {
                    assembly = DynamicProxyMarshall.CreateAssembly(AppDomain.CurrentDomain);
                }
                return assembly;
            }
        }
        #endregion

        #region ModuleBuilder
        /// <summary>
        /// Module of the dynamic proxy assembly.
        /// Instantiated on first access.
        /// </summary>
        public ModuleBuilder module;
        private ModuleBuilder ModuleBuilder
        {
            get
            {
                if (module == null)
                {
                    module = CreateModule(AssemblyBuilder);
                }

                return module;
            }
        }
        #endregion

        #endregion

        #region class members
        // static data / singletons
        private const string ProxyAssemblyName = "ProxyAssembly";
        private const string ProxyModuleName = "ProxyModule";
        private static bool EmitSymbolInfo
        {
            get { return false; }
        }
        private static AssemblyBuilderAccess AssemblyBuilderAccess
        {
            get { return System.Reflection.Emit.AssemblyBuilderAccess.Run; }
        }

        #endregion

        #region private state
        bool assemblyWasSaved = false;
        #endregion

        #region private types

        /// <summary>
        /// Each member creates a fresh DynamicProxyMarshall, so no assembly, module or saved flag
        /// carries over between calls.
        /// </summary>
        class ProxyMarshall : IProxyMarshall
        {
            public bool MarshallCreateAssebly()
            {
                DynamicProxyMarshall dm = new DynamicProxyMarshall();
                return dm.SaveAssembly();
            }

            public Type MarshallTypeCreation(TypeBuilder typeBuilder)
            {
                DynamicProxyMarshall dm = new DynamicProxyMarshall();
                return dm.GetCreatedType(typeBuilder);
            }

            public TypeBuilder MarshallTypeBuilderCreation(string name, System.Type parent, System.Type[] interfaces)
            {
                DynamicProxyMarshall dm = new DynamicProxyMarshall();
                return dm.CreateType(name, parent, interfaces);
            }

        }

        /// <summary>
        /// Key structure to lookup proxy type information
        /// </summary>
        struct ProxyKey
        {
            public ProxyKey(Type id)
            {
                this.id = id;
            }

            private Type id;
        }

        #endregion
    }
}
