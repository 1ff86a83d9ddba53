/*
 * Holds an ordered list of part items, built from parts or from script smart variables, and
 * narrows them with filters on component, body, face and edge counts, surface area and volume.
 * Each filter returns a new PartSelection instead of changing this one, and Tail steps through the
 * items by index. The smart-variable overload resolves each variable inside a temporary search
 * context that it restores in a finally block.
 */
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Represents a collection of one or more parts.
    /// </summary>
    public sealed class PartSelection : TypedSelection<IPartItem, IPartSelection>, IPartSelection
    {
        /// <summary>
        /// Selects one or more parts.
        /// </summary>
        /// <param name="parts">The parts to select.</param>
        internal PartSelection(ICollection<IPart> parts) : base(parts.Select(f => new PartItem(f)).ToList<IPartItem>(),0)
        {
            // Parts keeps only those members of the base Items that are IPart.
            Parts = Items.OfType<IPart>().ToList();
        }

        internal PartSelection(IList<IPartItem> items, int index) : base(items, index)
        {
            Parts = Items.OfType<IPart>().ToList();
        }

        [CanRenderPrimitiveMethod]
        public static PartSelection Create(IPart parts)
        {
            return new PartSelection(new List<IPart> { parts });
        }
        
        [CanRenderPrimitiveMethod]
        public static PartSelection Create(IEnumerable<IPart> parts)
        {
            return new PartSelection(parts.ToList());
        }

        [CanRenderPrimitiveMethod]
        public static PartSelection Create(params IPart[] partObjects)
        {
            return new PartSelection(partObjects);
        }

        [CanRenderPrimitiveMethod]
        public static PartSelection Create(params ISmartVariableWrapper[] smartVariableWrappers)
        {
            return Create(smartVariableWrappers.Select(s => s.SmartVariable).ToArray());
        }

        [CanRenderPrimitiveMethod]
        public static PartSelection Create(params IScriptSmartVariable[] smartVariables)
        {
            var result = new List<IPart>();

            var resolveManager = SmartVariableResolveManager.Instance;
            // The current context is saved so the finally block can put it back, even when a value
            // is not a part and the method throws.
            var previousContext = resolveManager.CurrentContext;

            try
            {
                resolveManager.CurrentContext = new SearchContext();

                foreach (var smartVariable in smartVariables)
                {
                    object value = smartVariable.Item;
                    // A collection value contributes every element, each of which must be an
                    // IPart; an empty collection adds nothing and raises no error. Any non-part
                    // value throws EmptySelectionException and discards the parts gathered so far.
                    if (value is System.Collections.ICollection collection)
                    {
                        foreach (var variable in collection)
                        {
                            if (!(variable is IPart part))
                            {
                                throw new EmptySelectionException();
                            }

                            result.Add(part);
                        }
                    }
                    else
                    {
                        if (!(value is IPart part))
                        {
                            throw new EmptySelectionException();
                        }

                        result.Add(part);
                    }
                }
            }
            finally
            {
                resolveManager.CurrentContext = previousContext;
            }

            return new PartSelection(result);
        }

        public ICollection<IPart> Parts { get; }

        public IPartSelection FilterByNumberComponents(int min, int? max)
        {
            // The HashSet drops repeated parts, while the other filters use lists that keep them.
            var resultList = new HashSet<IPart>();
            foreach (var item in Parts)
            {
                var comp = item.GetAllComponents();
                if (comp != null && comp.Count >= min)
                {
                    var count = item.GetAllComponents().Count;
                    // A null max means no upper bound: count <= null is false in C#, so the null
                    // test alone admits the part. Example: min 2, max null, a part with 3
                    // components passes; with max 2 it fails.
                    if (count <= max || max == null)
                    {
                        resultList.Add(item);
                    }
                }
            }
            return new PartSelection(resultList);
        }

        public IPartSelection FilterByNumberBodies(int min, int? max)
        {
            var resultList = new List<IPart>();
            foreach (var item in Parts)
            {
                var bodies = item.GetAllBodies();
                if (bodies != null && bodies.Count >= min)
                {
                    var count = item.GetAllBodies().Count;
                    if (count <= max || max == null)
                    {
                        resultList.Add(item);
                    }
                }
            }
            return new PartSelection(resultList);
        }

        public IPartSelection FilterByNumberFaces(int min, int? max)
        {
            var resultList = new List<IPart>();
            foreach (var item in Parts)
            {
                if (DoNumFaces(item, min, max)) resultList.Add(item);
            }
            return new PartSelection(resultList);
        }

        public IPartSelection FilterByNumberEdges(int min, int? max)
        {
            var resultList = new List<IPart>();
            foreach (var item in Parts)
            {
                if (DoNumEdges(item, min, max)) resultList.Add(item);
            }
            return new PartSelection(resultList);
        }

        public IPartSelection FilterBySurfaceArea(double min, double? max)
        {
            var resultList = new List<IPart>();
            foreach (var item in Parts)
            {
                if (item.FilterSurf(min, max)) resultList.Add(item);
            }
            return new PartSelection(resultList);
        }

        public IPartSelection FilterMaxSurfaceArea()
        {
            // Cast throws InvalidCastException if the extension returns anything that is not an
            // IPart.
            return new PartSelection(Items.MaxSurf().Cast<IPart>().ToList());
        }

        public IPartSelection FilterMinSurfaceArea()
        {
            return new PartSelection(Items.MinSurf().Cast<IPart>().ToList());
        }

        public IPartSelection FilterByVolume(double min, double? max)
        {
            var resultList = new List<IPart>();
            foreach (var item in Parts)
            {
                if (item.FilterVol(min, max)) resultList.Add(item);
            }
            return new PartSelection(resultList);
        }

        public IPartSelection FilterMaxVolume()
        {
            return new PartSelection(Items.MaxVol().Cast<IPart>().ToList());
        }

        public IPartSelection FilterMinVolume()
        {
            return new PartSelection(Items.MinVol().Cast<IPart>().ToList());
        }

        /// <summary>
        /// Tail shares the item list and starts one position later, returning null when the current
        /// index is already the last.
        /// </summary>
        public override IPartSelection Tail => list.Count > (index + 1) ? new PartSelection(list, index + 1) : null;
        }
}
