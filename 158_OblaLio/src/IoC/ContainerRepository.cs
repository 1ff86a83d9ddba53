/*
 * Keeps a process-wide registry of Unity containers keyed by string. The static constructor
 * creates the root container and registers it under "/". Adding a key that is already present
 * leaves the old entry, and an unknown key yields null.
 */
using System.Collections.Generic;
using Unity;

namespace OblaLio.IoC
{
    public static class ContainerRepository
    {
        private static Dictionary<string, IUnityContainer> _containers;

        static ContainerRepository()
        {
            _containers = new Dictionary<string, IUnityContainer>();
            RootContainer = new UnityContainer();
            _containers.Add("/", RootContainer);
        }
        /// <summary>
        /// Assigning a new RootContainer does not change the entry stored under "/".
        /// </summary>
        public static IUnityContainer RootContainer { get; set; }

        public static void AddContainer(string identifier, IUnityContainer container)
        {
            if (_containers.ContainsKey(identifier))
            {
                return;
            }
            _containers.Add(identifier, container);
        }

        public static IUnityContainer GetContainer(string identifier)
        {
            IUnityContainer container;
            _containers.TryGetValue(identifier, out container);
            return container;
        }
    }
}
