#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using global::OblaLio.Api.V16;
    using Geometry;

    /// <summary>
    /// General extension methods for API Copies of Part
    /// </summary>
    public static class PartExtensions
    {
        /// <summary>
        /// Gets all of the bodies within a Part
        /// </summary>
        /// <param name="part">the part</param>
        /// <returns>The collection of bodies within the part</returns>
        public static ICollection<IDesignBody> GetAllBodies(this IPart part)
        {
            // Descendants cover nested components, unlike GetBodies, which returns only direct
            // children.
            return ((IDocObject)part).GetDescendants<IDesignBody>();
        }

        /// <summary>
        /// Gets the top bodies within a Part
        /// </summary>
        /// <param name="part">the part</param>
        /// <returns>the children bodies</returns>
        public static ICollection<IDesignBody> GetBodies(this IPart part)
        {
            return ((IDocObject)part).GetChildren<IDesignBody>();
        }

        /// <summary>
        /// Gets all of the components within a Part
        /// </summary>
        /// <param name="part">The part</param>
        /// <returns>The collection of IComponent</returns>
        public static ICollection<IComponent> GetAllComponents(this IPart part)
        {
            return ((IDocObject)part).GetDescendants<IComponent>();
        }

        /// <summary>
        /// Gets the top level components within a Part
        /// </summary>
        /// <param name="part">The part</param>
        /// <returns>The collection of IComponent</returns>
        public static ICollection<IComponent> GetComponents(this IPart part)
        {
            return ((IDocObject)part).GetChildren<IComponent>();
        }

        /// <summary>
        /// Get the name of the part
        /// </summary>
        /// <param name="part">The part</param>
        /// <returns>The name</returns>
        public static string GetName(this IPart part)
        {
            // The name comes from the master, so every occurrence of the part reports the same
            // name.
            return part.Master.DisplayName;
        }

        /// <summary>
        /// clears all bodies from the part's design space
        /// </summary>
        /// <param name="part">the part</param>
        public static void ClearAll(this IPart part)
        {
            // Each kind of content is deleted in its own loop; the order is kept as written.
            foreach (IDesignBody body in part.Bodies)
            {
                body.Delete();
            }

            foreach (IComponent component in part.Components)
            {
                component.Delete();
            }

            foreach (ICoordinateSystem coordinateSystem in part.CoordinateSystems)
            {
                coordinateSystem.Delete();
            }

            foreach (IDatumFeature datumFeature in part.DatumFeatures)
            {
                datumFeature.Delete();
            }

            foreach (IBeam beam in part.Beams)
            {
                beam.Delete();
            }

            // Curves are reached through the curve-parent interface instead of directly on the
            // part.
            foreach (IDesignCurve curve in ((IDesignCurveParent)part).Curves)
            {
                curve.Delete();
            }

            foreach (IDatumLine line in part.DatumLines)
            {
                line.Delete();
            }

            foreach (IDatumPlane plane in part.DatumPlanes)
            {
                plane.Delete();
            }

            foreach (IDatumPoint point in part.DatumPoints)
            {
                point.Delete();
            }

            foreach (IDesignMesh mesh in part.Meshes)
            {
                mesh.Delete();
            }
        }
    }
}
