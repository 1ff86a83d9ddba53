namespace OblaLio.Api.V23.Analysis
{
    /// <summary>
    /// Static entry points for meshing; each call forwards to one shared MeshMethodsStatic instance
    /// (as V19's MeshMethods). Holds the members this version's callers use.
    /// </summary>
    public class MeshMethods
    {
        private static MeshMethodsStatic factory;

        private static MeshMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<MeshMethodsStatic>()); }
        }

        /// <summary>Enables meshing.</summary>
        public static void EnableMeshing()
        {
            // The public name differs from the forwarded member, which initializes meshing that is
            // loaded on demand.
            Static.InitializeDelayedLoadedMeshing();
        }

        /// <summary>Creates a mesh for the specified objects.</summary>
        /// <param name="window">The window to render in.</param>
        /// <param name="objects">The objects to mesh.</param>
        public static void CreateMesh(Window window, System.Collections.Generic.ICollection<IDocObject> objects)
        {
            // Rejects an empty collection before forwarding; a null collection makes Any throw
            // ArgumentNullException instead.
            if (!System.Linq.Enumerable.Any(objects))
            {
                throw new System.ArgumentException("The objects collection is empty.");
            }

            Static.CreateMesh(window, objects);
        }

        /// <summary>Saves the active window's mesh as a Fluent mesh file.</summary>
        public static int SaveFluentMesh(string path)
        {
            return Static.SaveFluentMesh(path);
        }
    }
}
