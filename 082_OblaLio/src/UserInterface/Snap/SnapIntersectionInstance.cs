/*
 * Combines several snaps that hold at the same point into one. Create flattens any nested
 * intersections and drops duplicates. It keeps only parts that accept the point, returning null
 * for none, the lone part for one, or a new intersection otherwise. Each stored part is a clone
 * moved to the shared point. Rendering, naming and hit testing all go over the stored parts, and
 * both conversions convert each part and move it again to the converted point.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

using OblaLio.Properties;

#endregion

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// SnapInstance for when the cursor is hovered over an intersection.
    /// </summary>
    public class SnapIntersectionInstance : SnapInstance
    {
        private readonly IList<SnapInstance> instances;

        /// <summary>
        /// Creates a snap instance for the intersection of two existing snaps.  Manages removing duplicates and checking individual instances for validity.
        /// </summary>
        /// <param name="snapPoint"></param>
        /// <param name="instances">The snaps which are intersecting</param>
        /// <returns></returns>
        public static SnapInstance Create(Point3D snapPoint, params SnapInstance[] instances)
        {
            var validInstances = new List<SnapInstance>();
            // Nested intersections are expanded, so the result only ever holds plain parts.
            foreach (var instance in instances)
            {
                foreach (var part in GetInstances(instance))
                {
                    // The test runs on a clone, so the caller's instance keeps its own snap point.
                    // Duplicates are found through the list's Contains, which relies on Equals.
                    if (!validInstances.Contains(part) && part.Clone().TrySetSnapPoint(snapPoint))
                    {
                        validInstances.Add(part);
                    }
                }
            }
            if (validInstances.Count == 0)
            {
                return null;
            }
            if (validInstances.Count == 1)
            {
                // A single valid part is returned as itself, not wrapped, so callers may get a
                // non-intersection instance back.
                return validInstances.GetSingleMember();
            }
            return new SnapIntersectionInstance(snapPoint, validInstances);
        }

        private static IEnumerable<SnapInstance> GetInstances(SnapInstance instance)
        {
            var intersection = instance as SnapIntersectionInstance;
            if (intersection == null)
            {
                // A plain instance becomes a one-element sequence. An intersection is expanded
                // recursively, with repeats removed.
                return CollectionHelper.Create(instance);
            }
            var list = new List<SnapInstance>();
            foreach (var part in intersection.instances)
            {
                foreach (var item in GetInstances(part))
                {
                    if (!list.Contains(item))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private SnapIntersectionInstance(Point3D snapPoint, ICollection<SnapInstance> instances)
            : base(snapPoint, SnapCategory.Intersect(instances.ConvertAll(i => i.Category)))
        {
            this.instances = new SnapInstance[instances.Count];
            var i = 0;
            foreach (var instance in instances)
            {
                this.instances[i] = instance.Clone();
                // The result of TrySetSnapPoint is ignored here; Create has already checked that
                // each part accepts the point.
                this.instances[i].TrySetSnapPoint(snapPoint);
                i++;
            }
        }

        /// <summary>
        /// The snap point is already transformed. Each part is converted by its own rules and then
        /// moved to the converted point, with the result again ignored. The toContext flag chooses
        /// between context and window conversion.
        /// </summary>
        private SnapIntersectionInstance(SnapIntersectionInstance instance, Point3D newSnapPoint, IInteractionContext context, bool toContext) : base(newSnapPoint, instance.Category)
        {
            instances = new SnapInstance[instance.instances.Count];
            var i = 0;
            foreach (var part in instance.instances)
            {
                if (toContext)
                {
                    instances[i] = part.ConvertToContext(context);
                }
                else
                {
                    instances[i] = part.ConvertToWindow(context);
                }
                instances[i].TrySetSnapPoint(SnapPoint);
                i++;
            }
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            foreach (var part in instances)
            {
                part.Render(render, renderMode);
            }
        }

        public override SnapInstance Clone()
        {
            // Cloning goes through the main constructor, so every part is cloned again and reset
            // to the snap point.
            return new SnapIntersectionInstance(SnapPoint, instances);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            return new SnapIntersectionInstance(this, context.TransformToContext * SnapPoint, context, true);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapIntersectionInstance(this, context.TransformToWindow * SnapPoint, context, false);
        }

        public override string Name
        {
            get
            {
                // Each non-empty part name is counted, and repeats are shown with their count. Two
                // endpoint parts and one grid part give the entries "Endpoint (2)" and "Grid" for
                // the list.
                var dict = new Dictionary<string, int>();
                foreach (var part in instances)
                {
                    var name = part.Name;
                    if (!string.IsNullOrEmpty(name))
                    {
                        int count;
                        if (dict.TryGetValue(name, out count))
                        {
                            dict[name] = count + 1;
                        }
                        else
                        {
                            dict[name] = 1;
                        }
                    }
                }
                return StringHelper.CreateList(dict.ConvertAll(n => n.Value == 1 ? n.Key : string.Format("{0} ({1})", n.Key, n.Value)));
            }
        }

        /// <summary>
        /// Matching uses each stored part's Equals and does not look inside the parts.
        /// </summary>
        public bool Contains(SnapInstance other)
        {
            foreach (var instance in instances)
            {
                if (instance.Equals(other))
                {
                    return true;
                }
            }
            return false;
        }

        public IList<SnapInstance> Instances
        {
            // Callers get a read-only view, so the parts cannot be replaced from outside.
            get { return instances.AsReadOnly<SnapInstance>(); }
        }

        public override bool CheckWithinHitDistance(Point3D cursorPoint, double defaultHitDistance)
        {
            // The result counts as within hit distance unless TestAll gives false for the parts'
            // own checks.
            var result = instances.TestAll(i => i.CheckWithinHitDistance(cursorPoint, defaultHitDistance));
            return result != false;
        }
    }
}
