/*
 * Indexes the center lines of the parent drawing view by the paper-space face, edge or vertex they
 * reference, so callers can look up lines from geometry. The index is built lazily on the first
 * read of CenterLineFaces, after CheckUpdate runs. Update discards the index so the next read
 * rebuilds it. RecordUpdateState adds each center line's update state to the base state.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

// Provides access to the CenterLines displayed in a DrawingView.
// The table keeps track of the paper space geometry (faces, edges and vertices)
// referenced by the CenterLines.

namespace OblaLio
{
    public class CenterLinesTable : ImplicitEvaluation<ICenterLinesTable>, ICenterLinesTable
    {
        /// <summary>
        /// Many-to-many map from center line to its paper-space reference geometry. It is null
        /// until first read, and Update sets it back to null.
        /// </summary>
        TwoWayDictionary<ICenterLine, IGeometric> centerLineFaces;
        CachedDataState cachedDataState;

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public CenterLinesTable(IEvaluation parent) : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new CenterLinesTableMoniker<TEvaluation>(Parent.Moniker);
        }

        public IMoniker<ICenterLinesTable> Moniker
        {
            get { return GetMoniker<ICenterLinesTable>(this.Context); }
        }

        public IMoniker<ICenterLinesTable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICenterLinesTable>(sourceContext);
        }

        /// <summary>
        /// Get the CenterLines related to a face, edge or vertex
        /// </summary>
        public ICollection<ICenterLine> GetFaceCenterLines(IGeometric geometric)
        {
            // A null geometry returns the shared empty collection and never builds the map.
            if (geometric == null)
            {
                return EmptyCollection<ICenterLine>.Default;
            }
            // Geometry is stored on the value side, so the center lines are found as the keys
            // mapped to it.
            return CenterLineFaces.GetKeys(geometric);
        }

        /// <summary>
        /// Gets the first CenterLine associated with the face geometry.
        /// </summary>
        public ICenterLine GetFirstFaceCenterLine(IGeometric geometric)
        {
            ICollection<ICenterLine> centerLines = GetFaceCenterLines(geometric);
            // An empty result gives null rather than an exception from taking a first member.
            if (centerLines.Count > 0)
            {
                return centerLines.GetFirstMember<ICenterLine>();
            }
            return null;
        }

        TwoWayDictionary<ICenterLine, IGeometric> CenterLineFaces
        {
            get
            {
                CheckUpdate();
                if (centerLineFaces == null)
                {
                    centerLineFaces = new TwoWayDictionary<ICenterLine, IGeometric>(TwoWayDictionaryType.KeysHaveMultipleValuesAndValuesHaveMultipleKeys);
                    foreach (ICenterLine centerLine in Parent.GetChildren<ICenterLine>())
                    {
                        // Lines with no reference geometry, invalid geometry or cross geometry are
                        // left out of the map, so lookups never return them.
                        if (centerLine.ReferenceGeometry != null && centerLine.Geometry.IsValid && !centerLine.Geometry.IsCross)
                        {
                            IGeometric geometric = centerLine.PaperSpaceReferenceGeometry;
                            centerLineFaces.Add(centerLine, geometric);
                        }
                    }
                }
                return centerLineFaces;
            }
        }

        public bool GeometricHasCenterLine(IGeometric geometric)
        {
            if (geometric == null)
            {
                return false;
            }
            // This is the same value-side lookup as GetFaceCenterLines, but it returns only a yes
            // or no.
            return CenterLineFaces.ContainsValue(geometric);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Each child center line's update state is recorded after the base state.
            foreach (ICenterLine centerLine in Parent.GetChildren<ICenterLine>())
            {
                state.AddState(centerLine.UpdateState);
            }
        }

        public void Update()
        {
            base.Update();
            // Clearing the map after the base update forces the next read to rebuild it from the
            // current children.
            centerLineFaces = null;
        }

        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws if the instance is not an ITransformInstance.
            return new CenterLinesTableOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
        }

        public bool IsDeleted
        {
            get
            {
                // Deletion comes from the parent, which must implement IDeleteStateProvider, or
                // the cast throws.
                return ((IDeleteStateProvider)Parent).IsDeleted;
            }
        }
    }
}
