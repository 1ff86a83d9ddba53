using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// Same cursor and caching rules as TypedSelection, with an extra face view.
    /// </summary>
    public abstract class TypedFaceSelection<TItem, TList> : Selection, IEnumerator
        where TItem : IFaceItem
        where TList : ITypedFaceSelection<TItem, TList>
    {
        protected readonly int index;
        protected IList<TItem> list;

        private int _enumeratorIndex;
        private ICollection<IDocObject> _docObjects;
        private ICollection<IDesignFace> _facesObjects;

        protected TypedFaceSelection(IList<TItem> list)
            : this(list, 0)
        {
        }

        protected TypedFaceSelection(IList<TItem> list, int index)
        {
            this.index = index;
            this.list = list;
            this._enumeratorIndex = this.index - 1;
        }

        public abstract TList Tail { get; }

        public TItem Head => list[index];

        public virtual void Dispose()
        {
            _enumeratorIndex = index - 1;
        }

        public virtual bool MoveNext()
        {
            _enumeratorIndex++;
            return _enumeratorIndex < list.Count;
        }

        public virtual void Reset()
        {
            _enumeratorIndex = index - 1;
        }

        public TItem Current => list[_enumeratorIndex];

        object IEnumerator.Current => Current;

        public override ICollection<IDocObject> Items
        {
            get
            {
                if (_docObjects != null)
                    return _docObjects;

                _docObjects = new List<IDocObject>();
                for (var i = index; i < list.Count; i++)
                {
                    var item = list[i];
                    if (item != null)
                    {
                        // The cast throws if an item is not an ISelectionItem; null items are
                        // skipped.
                        var fi = (ISelectionItem)item;
                        _docObjects.Add(fi.Object);
                    }
                }
                return _docObjects;
            }
            // Assignments are ignored; Items is always derived from the list.
            protected set {}
        }

        /// <summary>
        /// Cached on first use. Unlike Items, it does not skip null items.
        /// </summary>
        public ICollection<IDesignFace> Faces
        {
            get
            {
                if (_facesObjects != null)
                    return _facesObjects;

                _facesObjects = new List<IDesignFace>();
                // A null item throws here.
                for (var i = index; i < list.Count; i++)
                    _facesObjects.Add(list[i].Face);
                return _facesObjects;
            }
        }

        /// <summary>
        /// Both bounds are inclusive. A null max has no upper limit, and a min above max returns an
        /// empty selection.
        /// </summary>
        public IFaceSelection FilterByArea(double min, double? max)
        {
            var result = new List<IDesignFace>();
            foreach (var face in Faces)
            {
                var area = face.Area;
                if (min <= area)
                {
                    if (max.HasValue && max.Value < area)
                        continue;
                    result.Add(face);
                }
            }
            return new FaceSelection(result);
        }

        /// <summary>
        /// Returns a selection of items representing the face of maximum area in the container.
        /// In case there is more than one, all of them are returned.
        /// </summary>
        public IFaceSelection FilterMaxArea()
        {
            var masterAreaDict = new Dictionary<IDesignFace, double>();
            // Starting at 0 is safe because face areas are non-negative. An empty selection
            // returns empty.
            double maxArea = 0;
            foreach (var face in Faces)
            {
                var area = face.Area;
                // Add throws if the same face appears twice among the items.
                masterAreaDict.Add(face, area);
                if (area > maxArea)
                    maxArea = area;
            }
            var listFaces = new List<IDesignFace>();
            foreach (var kvp in masterAreaDict)
                if (Accuracy.EqualAreas(kvp.Value, maxArea))
                    listFaces.Add(kvp.Key);
            return new FaceSelection(listFaces);
        }

        /// <summary>
        /// Returns a selection of items representing the face of minimum area in the container.
        /// In case there is more than one, all of them are returned.
        /// </summary>
        public IFaceSelection FilterMinArea()
        {
            var masterAreaDict = new Dictionary<IDesignFace, double>();
            // MaxValue ensures that the first face always sets the minimum.
            double minArea = double.MaxValue;
            foreach (var face in Faces)
            {
                var area = face.Area;
                masterAreaDict.Add(face, area);
                if (area < minArea)
                    minArea = area;
            }
            var listFaces = new List<IDesignFace>();
            foreach (var kvp in masterAreaDict)
                if (Accuracy.EqualAreas(kvp.Value, minArea))
                    listFaces.Add(kvp.Key);

            return new FaceSelection(listFaces);
        }

        /// <summary>
        /// Returns a selection of items satisfying the given condition on number of edges.
        /// </summary>
        /// <param name="min">Minimum number (inclusive).</param>
        /// <param name="max">Maximum number (optional) (inclusive).</param>
        public IFaceSelection FilterByNumberEdges(int min, int? max)
        {
            var result = new List<IDesignFace>();
            foreach (var face in Faces)
            {
                // Counts every edge of the face, including inner loops.
                var edges = face.Edges.Count;
                if (min <= edges)
                {
                    if (max.HasValue && max.Value < edges)
                        continue;
                    result.Add(face);
                }
            }
            return new FaceSelection(result);
        }

        /// <summary>
        /// Returns a selection of items that has the same base color.
        /// </summary>
        /// <param name="color">The filter color to compare the items to.</param>
        public IFaceSelection FilterByColor(System.Drawing.Color color)
        {
            var result = new List<IDesignFace>();
            foreach (var face in Faces)
            {
                // The cast throws if Master is not an IHasColor; a null Master gives no match.
                if (((IHasColor)face.Master)?.GetColor(null) == color)
                    result.Add(face);
            }
            return new FaceSelection(result);
        }

        /// <summary>
        /// Returns a selection of items that has the same base color obtained from the provided selection object color.
        /// </summary>
        /// <param name="selection">An item provided to extract its color to use for filtering.</param>
        public IFaceSelection FilterByColor(ISelection selection)
        {
            // Takes the first colored master among the selection's items. If none is found, it
            // falls back to Color.Empty, which matches only faces whose color equals Color.Empty.
            return FilterByColor(((IScriptSelection)selection).Items.Select(i => i.Master)
                .OfType<IHasColor>().FirstOrDefault()?.GetColor(null) ?? System.Drawing.Color.Empty);
        }

        /// <summary>
        /// Returns a selection of items that has the same base color obtained from the provided color selection object color.
        /// </summary>
        /// <param name="hasColor">The color-typed item to use for filtering.</param>
        public IFaceSelection FilterByColor(IHasColor hasColor)
        {
            // A null color from GetColor also falls back to Color.Empty.
            return FilterByColor(hasColor.GetColor(null)?? System.Drawing.Color.Empty);
        }
    }
}
