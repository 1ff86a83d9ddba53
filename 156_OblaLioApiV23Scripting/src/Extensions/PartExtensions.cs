namespace OblaLio.Api.V23.Scripting.Extensions
{
    using Task = OblaLio.Task;
    using IComponent = OblaLio.Api.V23.IComponent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Text.RegularExpressions;

    using ScriptFoundation.Source;
    using OblaLio.Api.V23.Scripting.Extensions;
    using OblaLio.UserInterface;

    /// <summary>
    /// Helper command for adding and accessing data to and from a Part.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Hidden)]
    public static class PartExtensions
    {
        /// <summary>
        /// Gets a read only collection of all the Bodies in the children and subparts of this document.
        /// </summary>
        /// <returns>Returns a read-only collection of Bodies.</returns>
        public static ICollection<IDesignBody> GetAllBodies(this IPart part)
        {
            // Descendants cover nested subparts, unlike GetBodies, which returns direct children
            // only.
            return part.GetDescendants<IDesignBody>();
        }

        /// <summary>
        /// Gets a read only collection of all the Bodies in the children and subparts of this document that match
        /// the provided matching pattern.
        /// </summary>
        /// <returns>Returns a read-only collection of Bodies.</returns>
        public static ICollection<IDesignBody> GetAllBodies(this IPart part, string pattern)
        {
            var bodies = part.GetDescendants<IDesignBody>();
            // The result is a new mutable Collection even though the docs describe it as
            // read-only.
            ICollection<IDesignBody> returnVal = new Collection<IDesignBody>();
            foreach (var designBody in bodies)
            {
                // The pattern is a regular expression matched case-insensitively anywhere in the
                // name, so "box" also matches "Box_2". An invalid pattern throws from Regex.
                if (Regex.IsMatch(designBody.Name, pattern, RegexOptions.IgnoreCase))
                {
                    returnVal.Add(designBody);
                }
            }

            return returnVal;
        }


        /// <summary>
        /// Gets a read only collection of all the Bodies in the children and subparts of this document.
        /// </summary>
        /// <returns>Returns a read-only collection of Bodies.</returns>
        public static ICollection<IDesignBody> GetBodies(this IPart part)
        {
            return part.GetChildren<IDesignBody>();
        }

        /// <summary>
        /// Gets a read only collection of all the Bodies in the children and subparts of this document that match
        /// the provided matching pattern.
        /// </summary>
        /// <returns>Returns a read-only collection of Bodies.</returns>
        public static ICollection<IDesignBody> GetBodies(this IPart part, string pattern)
        {
            // Only direct children are searched here, not bodies in subparts.
            var bodies = part.GetChildren<IDesignBody>();
            ICollection<IDesignBody> returnVal = new Collection<IDesignBody>();
            foreach (var designBody in bodies)
            {
                if (Regex.IsMatch(designBody.Name, pattern, RegexOptions.IgnoreCase))
                {
                    returnVal.Add(designBody);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Gets a readonly collection of all Components that are descendants of this document.
        /// </summary>
        /// <returns>Returns a read-only collection of Components.</returns>
        public static ICollection<IComponent> GetAllComponents(this IPart part)
        {
            return part.GetDescendants<IComponent>();
        }

        /// <summary>
        /// Gets a readonly collection of all Components that are descendants of this document that match
        /// the provided matching pattern.
        /// </summary>
        /// <returns>Returns a read-only collection of Components.</returns>
        public static ICollection<IComponent> GetAllComponents(this IPart part, string pattern)
        {
            var components = part.GetDescendants<IComponent>();
            ICollection<IComponent> returnVal = new Collection<IComponent>();
            foreach (var designBody in components)
            {
                // Components are matched on GetName() instead of a Name property, still as a
                // case-insensitive regex.
                if (Regex.IsMatch(designBody.GetName(), pattern, RegexOptions.IgnoreCase))
                {
                    returnVal.Add(designBody);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Gets a readonly collection of all Components that are children of this document.
        /// </summary>
        /// <returns>Returns a read-only collection of Components.</returns>
        public static ICollection<IComponent> GetComponents(this IPart part)
        {
            return part.GetChildren<IComponent>();
        }

        /// <summary>
        /// Gets a readonly collection of all Components that are children of this document that match
        /// the provided matching pattern.
        /// </summary>
        /// <returns>Returns a read-only collection of Components.</returns>
        public static ICollection<IComponent> GetComponents(this IPart part, string pattern)
        {
            // Only direct child components are considered.
            var components = part.GetChildren<IComponent>();
            ICollection<IComponent> returnVal = new Collection<IComponent>();
            foreach (var designBody in components)
            {
                if (Regex.IsMatch(designBody.GetName(), pattern, RegexOptions.IgnoreCase))
                {
                    returnVal.Add(designBody);
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Clears all desgin data from the part.
        /// </summary>
        public static void ClearAllPartData(this IPart part)
        {
            // The clear is marshalled to the main thread, since it deletes design objects. The
            // overload below does no marshalling, so direct callers have to be on the right thread
            // themselves.
            ScriptHelper.ExecuteAllOnMainThread(
                new Task(
                    () =>
                    {
                        PartDataType pdtype = PartDataType.All;
                        part.ClearPartData(pdtype);
                    }));
        }

        /// <summary>
        /// Clears specific design data from the part. 
        /// </summary>
        public static void ClearPartData(this IPart part, PartDataType type)
        {
            // Each category is cleared only when all of its flag bits are set in type, so combined
            // flags clear several categories in the fixed order shown.
            if ((type & PartDataType.Bodies) == PartDataType.Bodies)
            {
                // Deleting while iterating relies on part.Bodies returning a collection that
                // tolerates removal; the same holds for every loop below.
                foreach (var designBody in part.Bodies)
                {
                    designBody.Delete();
                }
            }

            if ((type & PartDataType.Components) == PartDataType.Components)
            {
                foreach (var comp in part.Components)
                {
                    comp.Delete();
                }
            }

            if ((type & PartDataType.CoordinateSystems) == PartDataType.CoordinateSystems)
            {
                foreach (var coordSys in part.CoordinateSystems)
                {
                    coordSys.Delete();
                }
            }

            if ((type & PartDataType.DatumFeatures) == PartDataType.DatumFeatures)
            {
                foreach (var pointFeat in part.DatumFeatures)
                {
                    pointFeat.Delete();
                }
            }

            if ((type & PartDataType.Beams) == PartDataType.Beams)
            {
                foreach (var beam in part.Beams)
                {
                    beam.Delete();
                }
            }

            if ((type & PartDataType.Curves) == PartDataType.Curves)
            {
                foreach (var beam in part.Curves)
                {
                    beam.Delete();
                }
            }

            if ((type & PartDataType.DatumLines) == PartDataType.DatumLines)
            {
                foreach (var datLine in part.DatumLines)
                {
                    datLine.Delete();
                }
            }

            if ((type & PartDataType.DatumPlanes) == PartDataType.DatumPlanes)
            {
                foreach (var datPlane in part.DatumPlanes)
                {
                    datPlane.Delete();
                }
            }

            if ((type & PartDataType.DatumPoints) == PartDataType.DatumPoints)
            {
                foreach (var datPoint in part.DatumPoints)
                {
                    datPoint.Delete();
                }
            }

            if ((type & PartDataType.Meshes) == PartDataType.Meshes)
            {
                foreach (var designMesh in part.Meshes)
                {
                    designMesh.Delete();
                }
            }
        }
    }
}
