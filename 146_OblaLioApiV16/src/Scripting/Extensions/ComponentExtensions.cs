namespace OblaLio.Api.V16.Scripting.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Useful IComponent extensions.
    /// </summary>
    public static class ComponentExtensions
    {
        /// <summary>
        /// Gets the meshes in this component.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IDesignMesh> Meshes(this IComponent comp)
        {
            // Direct children only; meshes in nested components are not included.
            return comp.Content.GetChildren<IDesignMesh>();
        }

        /// <summary>
        /// Gets the datum planes in this component.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IDatumPlane> DatumPlanes(this IComponent comp)
        {
            return comp.Content.GetChildren<IDatumPlane>();
        }

        /// <summary>
        /// Gets the datum points in this component.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IDatumPoint> DatumPoints(this IComponent comp)
        {
            return comp.Content.GetChildren<IDatumPoint>();
        }

        /// <summary>
        /// Gets the datum lines in this component.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IDatumLine> DatumLines(this IComponent comp)
        {
            return comp.Content.GetChildren<IDatumLine>();
        }

        /// <summary>
        /// Gets the inner components.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IComponent> GetComponents(this IComponent comp)
        {
            // Goes through Master, so the children come from the shared definition and not this
            // occurrence.
            return comp.Content.Master.GetChildren<IComponent>();
        }

        /// <summary>
        /// Gets all the descendant components.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IComponent> GetAllComponents(this IComponent comp)
        {
            // Uses Master like GetComponents, giving every nested component at any depth.
            return comp.Content.Master.GetDescendants<IComponent>();
        }

        /// <summary>
        /// Gets the bodies in this component.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IDesignBody> GetBodies(this IComponent comp)
        {
            // Read from Content, not Master, so the bodies belong to this occurrence.
            return comp.Content.GetChildren<IDesignBody>();
        }

        /// <summary>
        /// Gets all the descendant bodies in this component.
        /// </summary>
        /// <param name="comp">The component</param>
        /// <returns>The requested set.</returns>
        public static ICollection<IDesignBody> GetAllBodies(this IComponent comp)
        {
            // Every body at any depth, read from Content unlike GetAllComponents, which reads
            // Master.
            return comp.Content.GetDescendants<IDesignBody>();
        }

        /// <summary>
        /// Gets the datum points in this component.
        /// </summary>
        /// <param name="comp">Component to get the data from.</param>
        /// <returns>The datum points as a collection of IDatumPoint objects.</returns>
        public static ICollection<IDatumPoint> GetDatumPoints(this IComponent comp)
        {
            // Same result as DatumPoints; both names are kept for callers.
            return comp.Content.GetChildren<IDatumPoint>();
        }

        /// <summary>
        /// Gets the datum planes in this component.
        /// </summary>
        /// <param name="comp">Component to get the data from.</param>
        /// <returns>The datum planes as a collection of IDatumPlane objects.</returns>
        public static ICollection<IDatumPlane> GetDatumPlanes(this IComponent comp)
        {
            return comp.Content.GetChildren<IDatumPlane>();
        }

        /// <summary>
        /// Gets the datum lines in this component.
        /// </summary>
        /// <param name="comp">Component to get the data from.</param>
        /// <returns>The datum lines as a collection of IDatumLines objects.</returns>
        public static ICollection<IDatumLine> GetDatumLines(this IComponent comp)
        {
            return comp.Content.GetChildren<IDatumLine>();
        }

        /// <summary>
        /// Gets the coordinate systems in this component.
        /// </summary>
        /// <param name="comp">Component to get the data from.</param>
        /// <returns>The coordinate systems as a collection of ICoordinateSystem objects.</returns>
        public static ICollection<ICoordinateSystem> GetCoordinateSystems(this IComponent comp)
        {
            return comp.Content.GetChildren<ICoordinateSystem>();
        }

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="comp">The component.</param>
        /// <param name="name">The name.</param>
        public static void SetName(this IComponent comp, string name)
        {
            // Writing the Master name renames every occurrence that shares this definition.
            comp.Content.Master.Name = name;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="comp">The component.</param>
        /// <returns>The name.</returns>
        public static string GetName(this IComponent comp)
        {
            return comp.Content.Master.Name;
        }
    }
}
