using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Manages the lifetime of modules.
    /// </summary>
    public interface IModuleManager
    {
        /// <summary>
        /// Adds a module to the module manager. The module's DisplayName
        /// must be unique within the application.
        /// </summary>
        /// <param name="module">The module.</param>
        void Add(IBaseModule module);

        /// <summary>
        /// A collection of modules.
        /// </summary>
        ICollection<IBaseModule> Modules { get; }

        /// <summary>
        /// Queries the module by type.
        /// </summary>
        /// <typeparam name="TModule">The type of the module.</typeparam>
        /// <returns>The module of the provided type. Null if the module does not exist.</returns>
        TModule GetModule<TModule>() where TModule : class, IBaseModule;
    }
}
