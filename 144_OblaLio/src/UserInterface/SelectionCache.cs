/*
 * Answers sheet-metal and lock questions about the current selection, computing each answer lazily
 * on first read and caching it until the next reset. Subclasses supply the selected parts, edges,
 * faces and the evaluations checked for locks. The base class derives from them the first part's
 * folded behavior or unfold info, the junctions, bend reliefs and end faces picked, and whether
 * any selected body is locked or any component anchored. Initialize clears every cache. It runs
 * from the constructor and from Reset, and Update calls Reset, so every answer is recomputed
 * against the selection current at its next read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal abstract class SelectionCache
    {
        protected readonly Flag updating = false;
        /// <summary>
        /// Only a switch callers can set. The SheetMetalEnabled property also reports true whenever
        /// the first selected part is an unfolded sheet-metal part.
        /// </summary>
        private bool sheetMetalEnabled = true;
        private ISheetMetalBehavior sheetMetalBehavior;
        /// <summary>
        /// Separate from the cached value so that a null result (the part is not sheet metal) is
        /// also cached and not looked up again on every read.
        /// </summary>
        private bool sheetMetalBehaviorSet = false;
        private ISheetMetalUnfoldInfo sheetMetalUnfoldInfo;
        private bool sheetMetalUnfoldInfoSet = false;
        private ICollection<ISheetMetalJunction> selectedSheetMetalJunctions = null;
        private ICollection<ISheetMetalBendRelief> selectedSheetMetalBendReliefs = null;
        private ICollection<INominalFace> selectedSheetMetalEndFaces = null;
        /// <summary>
        /// Null means not yet computed; the AnyLockedBodies and AnyAnchoredComponents getters fill
        /// these on first read.
        /// </summary>
        public bool? anyLockedBodies = null;
        public bool? anyAnchoredComponents = null;

        #region Initialization

        /// <summary>
        /// Calls the private Initialize directly, so construction does not dispatch to an
        /// overridden Reset.
        /// </summary>
        protected SelectionCache()
        {
            Initialize();
        }
        #endregion
        public abstract ICollection<IPart> SelectedParts
        {
            get;
        }
        public abstract ICollection<INominalEdge> SelectedEdges
        {
            get;
        }
        public abstract ICollection<INominalFace> SelectedFaces
        {
            get;
        }
        /// <summary>
        /// The getter consults IsUnfoldedSheetMetalPart, which never reads SheetMetalEnabled, so
        /// this property does not recurse.
        /// </summary>
        public bool SheetMetalEnabled
        {
            get { return sheetMetalEnabled || IsUnfoldedSheetMetalPart; }
            set { sheetMetalEnabled = value; }
        }
        /// <summary>
        /// Resets every lazily built collection to null and every cache flag to false, so each
        /// getter rebuilds from the subclass collections on its next read.
        /// </summary>
        private void Initialize()
        {
            selectedSheetMetalJunctions = null;
            selectedSheetMetalBendReliefs = null;
            selectedSheetMetalEndFaces = null;
            sheetMetalBehavior = null;
            sheetMetalBehaviorSet = false;
            // The unfold info object is cleared along with its flag, so it is recomputed on next
            // read and stays null if no part is selected.
            sheetMetalUnfoldInfo = null;
            sheetMetalUnfoldInfoSet = false;
            anyLockedBodies = null;
            anyAnchoredComponents = null;
            DebugOnInitialize();
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void DebugOnInitialize()
        {
        }
        private string DebugString
        {
            get { return String.Empty; }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        protected void CheckUpdating()
        {
        }
        public virtual void Reset()
        {
            Initialize();
        }

        /// <summary>
        /// The window argument is unused here; the base implementation only discards the cached
        /// answers.
        /// </summary>
        public virtual void Update( IInteractionWindow window )
        {
            Reset();
        }

        /// <summary>
        /// True only when at least one live selected item exists and every live item belongs to a
        /// body that forbids direct geometry edits. An item with no parent body, or one whose body
        /// allows edits, ends the scan with false. Null, deleted or absent items are skipped, so an
        /// empty or null sequence gives false.
        /// </summary>
        public static bool GetAllSelectedGeometryIsReadOnly( IEnumerable<IEvaluation> selections )
        {
            try
            {
                //only consider to be read only if all selected items are read only.
                bool hasFoundNotReadOnlyEvaluation = false;
                // A null sequence is treated as an empty one rather than throwing.
                foreach ( IEvaluation selection in selections ?? Collections.EmptyCollection<IEvaluation>.Default )
                {
                    if ( selection != null && !selection.IsDeleted )
                    {
                        INominalBody body = selection.GetParentOrSelf<INominalBody>();
                        if ( body == null || body.IsDirectGeometryModificationAllowed() )
                            return false;
                        //should be read only here.
                        hasFoundNotReadOnlyEvaluation = true;
                    }
                }
                return hasFoundNotReadOnlyEvaluation;
            }
            catch ( Exception )
            {
            }
            // Reached only after an exception, which counts as not read-only.
            return false;
        }
        /// <summary>
        /// Folded sheet-metal behavior of the first selected part, looked up once and cached. When
        /// no part is selected the cache is marked set with a null value.
        /// </summary>
        public ISheetMetalBehavior SheetMetalBehavior
        {
            get
            {
                // Returns before the cache flag is touched, so re-enabling sheet metal later still
                // triggers a real lookup.
                if ( !SheetMetalEnabled )
                    return null;
                if ( !sheetMetalBehaviorSet )
                {
                    if ( SelectedParts.Count > 0 )
                    {
                        IPart part = SelectedParts.GetFirstMember();
                        sheetMetalBehavior = OblaLio.SheetMetal.SheetMetalBehavior.GetBehavior( part );
                    }
                    sheetMetalBehaviorSet = true;
                }
                return sheetMetalBehavior;
            }
        }
        /// <summary>
        /// Same caching pattern as SheetMetalBehavior but ignores SheetMetalEnabled, because
        /// SheetMetalEnabled itself depends on this value.
        /// </summary>
        public ISheetMetalUnfoldInfo SheetMetalUnfoldInfo
        {
            get
            {
                if ( !sheetMetalUnfoldInfoSet )
                {
                    if ( SelectedParts.Count > 0 )
                    {
                        IPart part = SelectedParts.GetFirstMember();
                        sheetMetalUnfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo( part );
                    }
                    sheetMetalUnfoldInfoSet = true;
                }
                return sheetMetalUnfoldInfo;
            }
        }
        public bool IsSheetMetalPart
        {
            get
            {
                if ( !SheetMetalEnabled )
                    return false;
                return IsFoldedSheetMetalPart || IsUnfoldedSheetMetalPart;
            }
        }
        public bool IsFoldedSheetMetalPart
        {
            get
            {
                if ( !SheetMetalEnabled )
                    return false;
                // Reads the cached behavior, so repeated checks cost one lookup per reset.
                return SheetMetalBehavior != null;
            }
        }
        /// <summary>
        /// Non-null unfold info of the first selected part marks it as unfolded sheet metal.
        /// </summary>
        public bool IsUnfoldedSheetMetalPart
        {
            get
            {
                return SheetMetalUnfoldInfo != null;
            }
        }
        /// <summary>
        /// Junctions reached from the selected edges, then from the selected faces, built once per
        /// reset. The list is empty when sheet metal is off or the part is not folded. The disabled
        /// case returns without caching, so the collection is rebuilt if sheet metal is switched
        /// back on.
        /// </summary>
        public ICollection<ISheetMetalJunction> SelectedSheetMetalJunctions
        {
            get
            {
                if ( !SheetMetalEnabled )
                {
                    return Collections.EmptyCollection<ISheetMetalJunction>.Default;
                }
                if ( selectedSheetMetalJunctions == null )
                {
                    // A non-folded part caches the empty collection, so later reads skip the scan.
                    if ( !IsFoldedSheetMetalPart )
                    {
                        selectedSheetMetalJunctions = Collections.EmptyCollection<ISheetMetalJunction>.Default;
                        return selectedSheetMetalJunctions;
                    }
                    Collections.LazyList<ISheetMetalJunction> lazyList = new Collections.LazyList<ISheetMetalJunction>();
                    // Once a junction is found, all edges of all its faces go into this set.
                    // Another selected edge bounding the same junction faces is then skipped
                    // without a second helper lookup.
                    Collections.Set<INominalEdge> visitedEdges = new Collections.Set<INominalEdge>();
                    HashSet<ISheetMetalJunction> foundJunctions = new HashSet<ISheetMetalJunction>();
                    foreach ( INominalEdge edge in SelectedEdges )
                    {
                        if ( !edge.IsAlive() || visitedEdges.Contains( edge ) )
                            continue;
                        ISheetMetalJunction junction = SheetMetalHelper.GetJunctionFromGivenOrOtherEndEdge( edge );
                        if ( junction != null )
                        {
                            foreach ( INominalFace face in junction.Faces )
                            {
                                visitedEdges.AddRange( face.Edges );
                            }
                            foundJunctions.Add( junction );
                            lazyList.Add( junction );
                        }
                    }
                    // Junctions found through faces are deduplicated against those already found,
                    // so a junction appears once even when both its edge and its face are selected.
                    foreach ( INominalFace face in SelectedFaces )
                    {
                        if ( face != null && !face.IsDeleted )
                        {
                            ISheetMetalJunction junction;
                            // The trailing true argument is passed through to the helper
                            // unchanged; a junction is added only when HashSet.Add reports it was
                            // not already present.
                            if ( SheetMetalHelper.TryGetJunction( face, out junction, true ) && foundJunctions.Add( junction ) )
                            {
                                lazyList.Add( junction );
                            }
                        }
                    }
                    selectedSheetMetalJunctions = lazyList.List;
                }
                return selectedSheetMetalJunctions;
            }
        }
        /// <summary>
        /// Bend reliefs gathered from every live selected face, cached per reset. No deduplication
        /// is done here, so reliefs returned by more than one face appear once per face.
        /// </summary>
        public ICollection<ISheetMetalBendRelief> SelectedSheetMetalBendReliefs
        {
            get
            {
                if ( !SheetMetalEnabled )
                {
                    return Collections.EmptyCollection<ISheetMetalBendRelief>.Default;
                }
                if ( selectedSheetMetalBendReliefs == null )
                {
                    if ( !IsFoldedSheetMetalPart )
                    {
                        selectedSheetMetalBendReliefs = Collections.EmptyCollection<ISheetMetalBendRelief>.Default;
                        return selectedSheetMetalBendReliefs;
                    }
                    Collections.LazyList<ISheetMetalBendRelief> lazyList = new Collections.LazyList<ISheetMetalBendRelief>();
                    foreach ( INominalFace face in SelectedFaces )
                    {
                        if ( face.IsAlive() )
                        {
                            lazyList.AddRange( SheetMetalHelper.GetBendReliefs( face ) );
                        }
                    }
                    selectedSheetMetalBendReliefs = lazyList.List;
                }
                return selectedSheetMetalBendReliefs;
            }
        }
        /// <summary>
        /// Live selected faces that the sheet-metal geometry classes as end faces, kept in
        /// selection order and cached per reset.
        /// </summary>
        public ICollection<INominalFace> SelectedSheetMetalEndFaces
        {
            get
            {
                if ( !SheetMetalEnabled )
                {
                    return Collections.EmptyCollection<INominalFace>.Default;
                }
                if ( selectedSheetMetalEndFaces == null )
                {
                    if ( !IsFoldedSheetMetalPart )
                    {
                        selectedSheetMetalEndFaces = Collections.EmptyCollection<INominalFace>.Default;
                        return selectedSheetMetalEndFaces;
                    }
                    Collections.LazyList<INominalFace> lazyList = new Collections.LazyList<INominalFace>();
                    foreach ( INominalFace face in SelectedFaces )
                    {
                        if ( face.IsAlive() && SheetMetalGeometry.IsEndFace( face ) )
                        {
                            lazyList.Add( face );
                        }
                    }
                    selectedSheetMetalEndFaces = lazyList.List;
                }
                return selectedSheetMetalEndFaces;
            }
        }
        /// <summary>
        /// Finds where the given item was picked, checking in order the preselection point (its
        /// target compared with ==), the primary selection points, then the secondary ones. The
        /// first non-empty match wins. SelectionPoint.Empty means none of the three holds the item.
        /// </summary>
        public static SelectionPoint GetSelectionPoint( IInteractionContext context, IEvaluation eval )
        {
            {
                if ( context.PreselectionPoint.Target == eval )
                {
                    return context.PreselectionPoint;
                }
                SelectionPoint selectionPoint = SelectionPoint.FindInCollection( context.SelectionPoints, eval );
                if ( !selectionPoint.IsEmpty )
                {
                    return selectionPoint;
                }
                selectionPoint = SelectionPoint.FindInCollection( context.SecondarySelectionPoints, eval );
                if ( !selectionPoint.IsEmpty )
                {
                    return selectionPoint;
                }
                return SelectionPoint.Empty;
            }
        }
        /// <summary>
        /// True when any live evaluation from SelectionForLockedBodies either lies in a body the
        /// helper reports as locked or is a reference image whose lock flags include the Geometry
        /// bit. The scan stops at the first hit and the answer is cached until reset.
        /// </summary>
        public bool AnyLockedBodies
        {
            get
            {
                if ( !anyLockedBodies.HasValue )
                {
                    // Starts as false so that a selection with no locked item caches false after
                    // the loop.
                    anyLockedBodies = false;
                    foreach ( IEvaluation refe in SelectionForLockedBodies )
                    {
                        if ( refe.IsAlive() )
                        {
                            INominalBody body = refe.GetParentOrSelf<INominalBody>();
                            if ( body != null && NominalHelper.IsLocked(body) )
                            {
                                anyLockedBodies = true;
                                break;
                            }
                            IRefImage refImage = refe as IRefImage;
                            // Masking with the Geometry flag means other lock bits alone do not
                            // count; a lock value holding only non-geometry flags ANDs to zero and
                            // is not treated as locked.
                            if ( refe is IRefImage
                                && ( ( refImage.Lock & RefImageLock.Geometry ) == RefImageLock.Geometry ) )
                            {
                                anyLockedBodies = true;
                                break;
                            }
                        }
                    }
                }
                return anyLockedBodies.Value;
            }
        }

        /// <summary>
        /// True when any live evaluation from SelectionForLockedBodies is a component directly
        /// under a part that has an enabled anchor mating condition for it. Uses the same
        /// cache-until-reset pattern as AnyLockedBodies.
        /// </summary>
        public bool AnyAnchoredComponents
        {
            get
            {
                if ( !anyAnchoredComponents.HasValue )
                {
                    anyAnchoredComponents = false;
                    foreach ( IEvaluation refe in SelectionForLockedBodies )
                    {
                        if ( refe.IsAlive() )
                        {
                            IComponent component = refe as IComponent;
                            if ( component != null && component.Parent is IPart )
                            {
                                IPart part = (IPart)component.Parent;
                                // A disabled anchor condition is treated as no anchor.
                                IMatingCondition mateCondition = Part.GetMatingCondition( part, component, MatingConditionType.Anchor );
                                if ( mateCondition != null && mateCondition.IsEnabled )
                                {
                                    anyAnchoredComponents = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                return anyAnchoredComponents.Value;
            }
        }

        /// <summary>
        /// Items examined by both lock checks; the subclass decides what they contain.
        /// </summary>
        protected abstract ICollection<IEvaluation> SelectionForLockedBodies
        {
            get;
        }

        /// <summary>
        /// Appends DebugString to the default type name. Any exception it raises is swallowed, so
        /// ToString still returns at least the base text.
        /// </summary>
        public override string ToString()
        {
            string res = base.ToString();
            try
            {
                res += DebugString;
            }
            catch ( Exception )
            { }
            return res;
        }
    }
}
