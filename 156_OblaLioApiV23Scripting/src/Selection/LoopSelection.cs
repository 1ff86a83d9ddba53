/*
 * Filters collections of face loops and represents a single loop as a selection of its edges. Each
 * LoopSelection filter walks _loops, keeps the loops that pass and returns a new LoopSelection
 * built from them, so filters chain without altering the source. LoopItem holds a loop's design
 * edges alongside the modeler Loop, and finds its owning face lazily from its first edge.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Private;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class LoopSelection : TypedSelection<ILoopItem, ILoopSelection>, ILoopSelection
    {
        /// <summary>
        /// The filters read this rather than the base list. For a tail it holds only the items from
        /// the index on.
        /// </summary>
        private readonly ICollection<ILoopItem> _loops;
        public ICollection<ILoopItem> Loops { get => this._loops; }

        public ILoopSelection FilterOuter()
        {
            // A HashSet collapses a repeated loop, whereas the max and min filters use a List
            // instead.
            var results = new HashSet<ILoopItem>();
            foreach (var i in this._loops)
            {
                if (i.IsOuter)
                {
                    results.Add(i);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterInner()
        {
            var results = new HashSet<ILoopItem>();
            foreach (var i in this._loops)
            {
                if (!i.IsOuter)
                {
                    results.Add(i);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterHasShape(GeometryType shape)
        {
            var results = new HashSet<ILoopItem>();
            foreach (var i in this._loops)
            {
                // A loop is kept when any of its edges is among its edges of the given geometry
                // type.
                var filteredSelection = i.ConvertByShape(shape);
                if (i.Edges.Any(e => filteredSelection.Items.Contains(e)))
                {
                    results.Add(i);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterByPerimeter(double min, double? max)
        {
            var results = new HashSet<ILoopItem>();
            foreach (var i in this._loops)
            {
                // Sums each edge's Shape.Length, whereas the max and min filters use
                // LoopItem.Length.
                var perimeter = 0.0;
                foreach (var edge in i.Edges)
                {
                    perimeter += edge.Shape.Length;
                }
                // A null max leaves the range open, because perimeter <= null is false. For
                // example, min 10 with max null keeps a loop whose perimeter is 25.
                if (perimeter >= min && (perimeter <= max || max == null))
                {
                    results.Add(i);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterMaxPerimeter()
        {
            // The first pass records each length and the largest; the second keeps every loop that
            // matches it, so ties survive. A loop listed twice makes Dictionary.Add throw.
            var map = new Dictionary<ILoopItem, double>();
            var max = 0.0;
            foreach (var it in this._loops)
            {
                var i = it.Length;
                map.Add(it, i);
                if (max < i)
                {
                    max = i;
                }
            }
            var results = new List<ILoopItem>();
            foreach (var i in map)
            {
                // Lengths are matched through Accuracy.EqualLengths, while the edge-count filters
                // compare with ==. Lengths 4, 7 and 7 return both loops of 7.
                if (Accuracy.EqualLengths(i.Value, max))
                {
                    results.Add(i.Key);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterMinPerimeter()
        {
            var map = new Dictionary<ILoopItem, double>();
            // Starting at double.MaxValue lets the first loop set min. An empty selection returns
            // nothing.
            var min = double.MaxValue;
            foreach (var it in this._loops)
            {
                var i = it.Length;
                map.Add(it, i);
                if (min > i)
                {
                    min = i;
                }
            }
            var results = new List<ILoopItem>();
            foreach (var i in map)
            {
                if (Accuracy.EqualLengths(i.Value, min))
                {
                    results.Add(i.Key);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterByNumberEdges(int min, int? max)
        {
            var results = new HashSet<ILoopItem>();
            foreach (var i in this._loops)
            {
                // Counts the modeler Loop's edges, whereas the max and min edge filters count the
                // item's Edges. A null max means no upper bound.
                if (i.NumberOfEdges >= min && (i.NumberOfEdges <= max || max == null))
                {
                    results.Add(i);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterMaxNumberEdges()
        {
            var map = new Dictionary<ILoopItem, int>();
            var max = 0;
            foreach (var it in this._loops)
            {
                // Counts of 3, 4 and 4 keep both four-edge loops. An empty selection leaves max at
                // 0 and returns nothing.
                var i = it.Edges.Count;
                map.Add(it, i);
                if (max < i)
                {
                    max = i;
                }
            }
            var results = new List<ILoopItem>();
            foreach (var i in map)
            {
                if (i.Value == max)
                {
                    results.Add(i.Key);
                }
            }
            return new LoopSelection(results);
        }

        public ILoopSelection FilterMinNumberEdges()
        {
            var map = new Dictionary<ILoopItem, int>();
            var min = int.MaxValue;
            foreach (var it in this._loops)
            {
                var i = it.Edges.Count;
                map.Add(it, i);
                if (min > i)
                {
                    min = i;
                }
            }
            var results = new List<ILoopItem>();
            foreach (var i in map)
            {
                if (i.Value == min)
                {
                    results.Add(i.Key);
                }
            }
            return new LoopSelection(results);
        }

        public override ILoopSelection Tail
        {
            get
            {
                // Returns null at the last item. With three items, index 1 gives a tail at index
                // 2, and index 2 gives null.
                if (this.list.Count > index + 1)
                {
                    return new LoopSelection(this.list, index + 1);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The base gets a copied list at index 0, while _loops keeps the caller's collection.
        /// </summary>
        internal LoopSelection(ICollection<ILoopItem> loops) : base(loops.ToList(), 0)
        {
            this._loops = loops;
        }

        internal LoopSelection(IList<ILoopItem> items, int index) : base(items, index)
        {
            this._loops = items.Skip(index).ToList();
        }
    }

    public class LoopItem : EdgeSelection, ILoopItem
    {
        private readonly ICollection<IDesignEdge> _edges;
        private readonly Loop _loop;
        private IDesignFace _face;

        /// <summary>
        /// Searches the first edge's faces for one whose master shape is this loop's face, and
        /// caches it. If none matches, the cache stays null, the search repeats on the next access,
        /// and a FaceItem over null is returned.
        /// </summary>
        public IFaceItem Face
        {
            get
            {
                if (this._face is null)
                {
                    return new FaceItem(this._face = this._edges.FirstOrDefault()?.Faces.FirstOrDefault(f => f.Master.Shape == this.Loop.Face));
                }
                return new FaceItem(this._face);
            }
        }
        public Loop Loop { get => this._loop; }
        public bool IsOuter { get => this._loop.IsOuter; }
        public int NumberOfEdges { get => this._loop.Edges.Count; }
        /// <summary>
        /// Sums the modeler loop's edge lengths on each access, giving zero for a loop without
        /// edges.
        /// </summary>
        public double Length
        {
            get
            {
                double result = 0;
                foreach (var edge in this._loop.Edges)
                {
                    result += edge.Length;
                }
                return result;
            }
        }

        public ICollection<IDocObject> Objects
        {
            get => this._edges.Cast<IDocObject>().ToList();
        }

        internal LoopItem(ICollection<IDesignEdge> edges, Loop loop) : base(edges)
        {
            this._edges = edges;
            this._loop = loop;
        }
    }
}
