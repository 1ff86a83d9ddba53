using System;
using System.Collections.Generic;

namespace ScriptFoundation.Services
{
    /// <summary>
    /// The services (intellisense, quick info, parameter info...) a script context offers, one a type;
    /// enumerating it gives each service with the type it is registered under.
    /// </summary>
    public interface IServiceProvider : IEnumerable<KeyValuePair<Type, IService>>
    {
        /// <summary>
        /// Registers the service under the type.
        /// </summary>
        void RegisterService(Type type, IService service);
        /// <summary>
        /// Registers the service under T.
        /// </summary>
        void RegisterService<T>(T service) where T : IService;
        /// <summary>
        /// Gets the service registered under T, or null.
        /// </summary>
        T RequestService<T>() where T : class;
        /// <summary>
        /// Removes the service registered under the type.
        /// </summary>
        void UnRegisterService(Type type, IService service);
        /// <summary>
        /// Removes the service registered under T.
        /// </summary>
        void UnRegisterService<T>(T service) where T : IService;
    }
}
