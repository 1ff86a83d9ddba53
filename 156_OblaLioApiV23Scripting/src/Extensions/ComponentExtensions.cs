using System.Collections.Generic;

using Scripting = OblaLio.Api.V23.Scripting;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// The attribute limits script IntelliSense to this class's methods, so scripts see only the
    /// extension calls and not the type itself.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.MethodsOnly)]
    /// <summary>
    /// Useful extensions for Component.
    /// </summary>
    public static class ComponentExtensions
    {
        
        /// <summary>
        /// Gets the sub components of the IComponent
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of sub components</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var subComps = parentComp.GetComponents();
        /// </code>
        /// </example>
        public static ICollection<IComponent> GetComponents(this IComponent comp)
        {
            // Only direct children are returned; use GetAllComponents to include nested levels.
            // Each call builds its result from the component's current content.
            return comp.Content.GetChildren<IComponent>();
        }

        /// <summary>
        /// Gets all the sub components of the IComponent
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of sub components</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var subComps = parentComp.GetAllComponents();
        /// </code>
        /// </example>
        public static ICollection<IComponent> GetAllComponents(this IComponent comp)
        {
            // GetDescendants walks every nesting level below this component, so a deep assembly
            // can return a large collection.
            return comp.Content.GetDescendants<IComponent>();
        }

        /// <summary>
        /// Gets the bodies that are in the component (does not return bodies in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of design bodies</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var bodies = comp.GetBodies();
        /// </code>
        /// </example>
        public static ICollection<IDesignBody> GetBodies(this IComponent comp)
        {
            // Children only: bodies owned by sub components are not included here.
            return comp.Content.GetChildren<IDesignBody>();
        }
        /// <summary>
        /// Gets all the bodies that are in the component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of design bodies</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var bodies = comp.GetAllBodies();
        /// </code>
        /// </example>
        public static ICollection<IDesignBody> GetAllBodies(this IComponent comp)
        {
            // Includes bodies at every depth below the component, not just its direct content.
            return comp.Content.GetDescendants<IDesignBody>();
        }

        /// <summary>
        /// Gets the curves that are in the component (does not return curves in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of design curves</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var curves = comp.GetCurves();
        /// </code>
        /// </example>
        public static ICollection<IDesignCurve> GetCurves(this IComponent comp)
        {
            // Only curves owned directly by this component's content are returned.
            return comp.Content.GetChildren<IDesignCurve>();
        }
        /// <summary>
        /// Gets all the curves that are in the component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of design curves</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var curves = comp.GetAllCurves();
        /// </code>
        /// </example>
        public static ICollection<IDesignCurve> GetAllCurves(this IComponent comp)
        {
            // Collects curves from this component and all nested components.
            return comp.Content.GetDescendants<IDesignCurve>();
        }

        /// <summary>
        /// Gets the datum points that are in the component (does not return datum points in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of datum points</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var datumPoints = comp.GetDatumPoints();
        /// </code>
        /// </example>
        public static ICollection<IDatumPoint> GetDatumPoints(this IComponent comp)
        {
            // Direct children only; nested datum points need GetAllDatumPoints.
            return comp.Content.GetChildren<IDatumPoint>();
        }

        /// <summary>
        /// Gets the datum planes that are in the component (does not return datum planes in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of datum planes</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var datumPlanes = comp.GetDatumPlanes();
        /// </code>
        /// </example>
        public static ICollection<IDatumPlane> GetDatumPlanes(this IComponent comp)
        {
            // Direct children only; nested datum planes need GetAllDatumPlanes.
            return comp.Content.GetChildren<IDatumPlane>();
        }

        /// <summary>
        /// Gets the datum lines that are in the component (does not return datum lines in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of datum lines</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var datumLines = comp.GetDatumLines();
        /// </code>
        /// </example>
        public static ICollection<IDatumLine> GetDatumLines(this IComponent comp)
        {
            // Direct children only; nested datum lines need GetAllDatumLines.
            return comp.Content.GetChildren<IDatumLine>();
        }

        /// <summary>
        /// Gets the coordinate systems that are in the component (does not return coordinate systems in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of coodinate systems</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var coodSystems = comp.GetCoordinateSystems();
        /// </code>
        /// </example>
        public static ICollection<ICoordinateSystem> GetCoordinateSystems(this IComponent comp)
        {
            // Direct children only; nested coordinate systems need GetAllCoordinateSystems.
            return comp.Content.GetChildren<ICoordinateSystem>();
        }

        /// <summary>
        /// Gets all the datum points that are in the component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of datum points</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var datumPoints = comp.GetAllDatumPoints();
        /// </code>
        /// </example>
        public static ICollection<IDatumPoint> GetAllDatumPoints(this IComponent comp)
        {
            // Descendant search covers every sub component level.
            return comp.Content.GetDescendants<IDatumPoint>();
        }

        /// <summary>
        /// Gets all the datum planes that are in the  component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of datum planes</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var datumPlanes = comp.GetAllDatumPlanes();
        /// </code>
        /// </example>
        public static ICollection<IDatumPlane> GetAllDatumPlanes(this IComponent comp)
        {
            // Descendant search covers every sub component level.
            return comp.Content.GetDescendants<IDatumPlane>();
        }

        /// <summary>
        /// Gets all the datum lines that are in the component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of datum lines</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var datumLines = comp.GetAllDatumLines();
        /// </code>
        /// </example>
        public static ICollection<IDatumLine> GetAllDatumLines(this IComponent comp)
        {
            // Descendant search covers every sub component level.
            return comp.Content.GetDescendants<IDatumLine>();
        }

        /// <summary>
        /// Gets all the coordinate systems that are in the component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of coordinate systems</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var coordinateSystems = comp.GetAllCoordinateSystems();
        /// </code>
        /// </example>
        public static ICollection<ICoordinateSystem> GetAllCoordinateSystems(this IComponent comp)
        {
            // Descendant search covers every sub component level.
            return comp.Content.GetDescendants<ICoordinateSystem>();
        }

        /// <summary>
        /// Gets the mesh bodies that are in the component (does not return mesh bodies in sub components)
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of design mesh bodies</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var meshBodies = comp.GetMeshBodies();
        /// </code>
        /// </example>
        public static ICollection<IDesignMesh> GetMeshBodies(this IComponent comp)
        {
            // Children only, so meshes inside sub components are skipped.
            return comp.Content.GetChildren<IDesignMesh>();
        }

        /// <summary>
        /// Gets all the mesh bodies that are in the component including those in sub components and sub sub etc.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns>A collection of design mesh bodies</returns>
        /// <example>
        /// <code>
        /// //Extension methods are called on an instance of the component containing the methods
        /// var meshBodies = comp.GetAllMeshBodies();
        /// </code>
        /// </example>
        public static ICollection<IDesignMesh> GetAllMeshBodies(this IComponent comp)
        {
            // Walks the whole subtree below the component for mesh bodies.
            return comp.Content.GetDescendants<IDesignMesh>();
        }

        /// <summary>
        /// Updates the instance name in the UI tree
        /// </summary>
        /// <param name="comp"></param>
        /// <param name="name"></param>
        public static void SetInstanceName(this IComponent comp, string name)
        {
            // Renaming needs IHasName; a component without it is left unchanged and no error is
            // raised.
            var hasName = comp as IHasName;
            if (hasName == null) return;

            // The name is assigned as given, with no check for null or empty text.
            hasName.Name = name;
        }
        /// <summary>
        /// Gets the name of the instance in the UI tree.
        /// </summary>
        /// <param name="comp"></param>
        /// <returns></returns>
        public static string GetInstanceName(this IComponent comp)
        {
            // Reads Name straight from the component, whereas SetInstanceName writes through
            // IHasName.
            return comp.Name;
        }
 

    }
}
