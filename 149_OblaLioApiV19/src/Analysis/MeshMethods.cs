namespace OblaLio.Api.V19.Analysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Static entry points for mesh access, meshing and export; each call forwards to one shared
    /// MeshMethodsStatic instance.
    /// </summary>
    public class MeshMethods
    {
        private static MeshMethodsStatic factory;

        private static MeshMethodsStatic Static
        {
            get
            {
                // Created lazily on first use; the check is not locked, so two threads racing here
                // can each create an instance.
                return factory ?? (factory = SingleCall.Create<MeshMethodsStatic>());
            }
        }

        /// <summary>Gets the <see cref="AssemblyMesh" /> in an assembly document.</summary>
        /// <param name="document">The document from which to get the <see cref="AssemblyMesh" />.</param>
        /// <returns>The <see cref="AssemblyMesh" />.</returns>
        public static AssemblyMesh GetAssemblyMesh(Document document)
        {
            return Static.GetAssemblyMesh(document);
        }

        /// <summary>Saves the mesh.</summary>
        /// <param name="path">The path.</param>
        /// <returns>Returns 0 if successful.</returns>
        public static int SaveFluentMesh(string path)
        {
            // The other Save methods follow the same pattern: the int result is passed on
            // unchanged from the forwarded call.
            return Static.SaveFluentMesh(path);
        }

        public static int SaveCGNS(string path)
        {
            return Static.SaveCGNS(path);
        }

        public static int SaveMELMEDEX(string path)
        {
            return Static.SaveMELMEDEX(path);
        }

        public static int SaveDYNA(string path)
        {
            return Static.SaveDYNA(path);
        }

        /// <summary>Gets the <see cref="BodyMesh" /> from the specified <see cref="IDocObject" />.</summary>
        /// <param name="obj">The object.</param>
        /// <returns>The <see cref="BodyMesh" />.</returns>
        /// <exception cref="System.ArgumentNullException">obj;The IDocObject was null.</exception>
        /// <exception cref="System.ArgumentException">obj;The IDocObject not an Body or Component.</exception>
        public static BodyMesh GetBodyMesh(IDocObject obj)
        {
            return Static.GetBodyMesh(obj);
        }

        public static HexaBlocking GetHexaBlocking(IDocObject obj)
        {
            return Static.GetHexaBlocking(obj);
        }

        /// <summary>Updates the blocking.</summary>
        /// <param name="obj">The object.</param>
        public static void UpdateBlocking(IDocObject obj)
        {
            Static.UpdateBlocking(obj);
        }

        /// <summary>Gets the nodes associated with the selected topology.</summary>
        /// <param name="obj">The object.</param>
        /// <returns>The desired <see cref="MeshNode" />.</returns>
        /// <exception cref="System.ArgumentException">obj;The IDocObject not an Body or Component.</exception>
        public static ICollection<MeshNode> GetNodesForTopology(IDocObject obj)
        {
            return Static.GetNodesForTopology(obj);
        }

        /// <summary>Creates a mesh for the specified objects.</summary>
        /// <param name="window">The window to render in.</param>
        /// <param name="objects">The objects to mesh.</param>
        public static void CreateMesh(Window window, ICollection<IDocObject> objects)
        {
            // Rejects an empty collection before forwarding; a null collection makes Any throw
            // ArgumentNullException instead.
            if (!objects.Any())
            {
                throw new ArgumentException("The objects collection is empty.");
            }

            Static.CreateMesh(window, objects);
        }

        public static void UpdateMesh()
        {
            Static.UpdateMesh();
        }

        /// <summary>Enables meshing.</summary>
        public static void EnableMeshing()
        {
            // The public name differs from the forwarded member, which initializes meshing that is
            // loaded on demand.
            Static.InitializeDelayedLoadedMeshing();
        }
    }
}
