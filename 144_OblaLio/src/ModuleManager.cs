/*
 * Holds the registered modules in a list in the order they were added. Instance resolves the
 * manager from the root container on each access, Modules exposes a read-only view, and GetModule
 * returns the first module of the requested type or null.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using OblaLio.Collections;
using OblaLio.IoC;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ModuleManager : IModuleManager
    {
        public static ModuleManager Instance
        {
            get
            {
                return ContainerRepository.RootContainer.Resolve<ModuleManager>();
            }
        }

        public void Add(IBaseModule module)
        {
            this.modules.Add(module);
        }

        public ICollection<IBaseModule> Modules
        {
            get
            {
                return this.modules.AsReadOnly();
            }
        }

        public TModule GetModule<TModule>() where TModule : class, IBaseModule
        {
            // Several modules of one type may be added; only the earliest is returned.
            return this.modules.OfType<TModule>().FirstOrDefault();
        }

        private ICollection<IBaseModule> modules = new List<IBaseModule>();
    }
}
