/*
 * Base for dimensioning schemes that show editable dimensions for a pattern. Update resets the
 * scheme, takes the first selected member as seed, finds the master pattern, the transform from
 * the component and a pattern origin, then lets the subclass create dimensions and restores focus.
 * Dimensions are grouped into lockable sets that share one LockOrder, and focusing a dimension in
 * a set shows the lock dialog for that set. Edits are sent as ModifyPatternCommand through
 * ExecuteCommand, skipped in view-only mode. Reset releases sets, dimensions and dialog so the
 * scheme can be reused, and Dispose calls it.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Annotations;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public abstract class PatternDimensioningScheme : DimensioningScheme
    {
        IPatternBase pattern;                // the default (top-most) pattern
        IPatternMemberBase selectedMember;   // one of the members that is selected
        /// <summary>
        /// Update assigns the collection it receives, so this refers to the caller's collection.
        /// </summary>
        protected ICollection<IPatternMemberBase> allSelectedMembers = new List<IPatternMemberBase>();
        /// <summary>
        /// Passed to every set made in AddLockableDimensionSet and used by LockSpacing and Order,
        /// so it must be assigned before those run.
        /// </summary>
        protected LockOrder lockOrder;
        protected List<LockableDimensionSet> lockableDimensionSets = new List<LockableDimensionSet>();
        /// <summary>
        /// Created in Update only after the origin lookup and scale check succeed; null before that
        /// and after Reset.
        /// </summary>
        LockDialog lockDialog;
        /// <summary>
        /// When true, new dimensions are informational and Update sets no focus.
        /// </summary>
        protected bool createInformational;
        protected PatternDimensioningScheme(RootUIObject rootObject) : base(rootObject)
        {
            rootObject.ClearAll();      // remove hover highlighting and leftover UI
        }

        public abstract void SetCount(int newCount, ISelectionToolProxy toolProxy);
        protected abstract bool CreateDimensions(IPatternBase masterPattern, Matrix transform, Point3D origin,
                                                        ISelectionToolProxy curToolProxy, int? index);
        public abstract bool TryGetSelectionToolProxyAction(UIDimension focusedDimension, out SelectionToolProxyAction action);
        protected abstract UIDimension GetDrivingDimension(SelectionToolProxyAction patternDrivingDimensionAction);
        public abstract void SetOverallDimension(double newValue, ISelectionToolProxy toolProxy);
        public abstract void SetSpacingDimension(double newValue, ISelectionToolProxy toolProxy);

        /// <summary>
        /// Turns on the spacing lock in the shared lock order with no third argument.
        /// </summary>
        public void LockSpacing()
        {
            this.lockOrder.SetLock(LockableDimensionType.Spacing, true, null);
        }

        /// <summary>
        /// Linear search over every set and its dimensions; returns the first set holding dimension
        /// with its entry in the out value, or null with a null out value.
        /// </summary>
        LockableDimensionSet FindContainingSet(UIDimension dimension, out LockableDimension lockableDimensionOut)
        {
            while (true)
            {
                lockableDimensionOut = null;
                foreach (LockableDimensionSet set in lockableDimensionSets)
                {
                    foreach (LockableDimension lockableDimension in set.Dimensions)
                    {
                        if (lockableDimension.Dimension == dimension)
                        {
                            lockableDimensionOut = lockableDimension;
                            return set;
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// On focus gain the dialog is hidden and then shown again for the focused dimension's set
        /// and type; losing focus does nothing, and a dimension outside every set leaves the dialog
        /// hidden.
        /// </summary>
        void DimensionTextChangedFocusHandler(UIObject sender, bool gotFocus)
        {
            while (true)
            {
                if (!gotFocus)
                    return;

                lockDialog.HideDialog();
                LockableDimension lockableDimension;
                LockableDimensionSet set = this.FindContainingSet(sender as UIDimension, out lockableDimension);
                if (set != null)
                    lockDialog.ShowDialog(set, lockableDimension.Type);
                return;
            }
        }
        /// <summary>
        /// Adds the lockable dimension set to the list of sets monitored by the scheme and return the
        /// new set.
        /// </summary>
        /// <param name="dimensions">The dimensions that make up the set.</param>
        /// <returns>A new lockable dimension set representing the specified dimensions.</returns>
        protected LockableDimensionSet AddLockableDimensionSet(IList<LockableDimension> dimensions)
        {
            // Each dimension is also added to the scheme, which hooks the focus handler on it.
            LockableDimensionSet set = new LockableDimensionSet(dimensions, this.lockOrder);
            lockableDimensionSets.Add(set);
            foreach (LockableDimension lockableDimension in dimensions)
                this.AddDimension(lockableDimension.Dimension);
            return set;
        }
        /// <summary>
        /// Overrides <see cref="DimensioningScheme"/> to add the <see cref="DimensionTextChangedFocusHandler"/> event handler.
        /// </summary>
        /// <param name="dimension">The dimension to add.</param>
        protected override void AddDimension(UIDimension dimension)
        {
            // Null dimensions are skipped, so a set may hold entries without a dimension.
            if (dimension == null)
                return;
            base.AddDimension(dimension);
            dimension.ChangedFocusEvent += this.DimensionTextChangedFocusHandler;
            // Unhooks the handler once the dimension is disposed, so the dimension stops calling
            // into this scheme.
            dimension.Disposed += delegate {
                dimension.ChangedFocusEvent -= this.DimensionTextChangedFocusHandler;
            };
        }
        public IPatternBase SelectedPattern
        {
            get { return pattern; }
            protected set { pattern = value; }
        }

        protected IPatternMemberBase SelectedMember
        {
            get { return selectedMember; }
            set { selectedMember = value; }
        }
        /// <summary>
        /// Gets the dimension that currently has the UI focus.
        /// </summary>
        public UIDimension FocusedDimension
        {
            get
            {
                UIObject obj = rootObject.FocusedObject;
                if (obj == null)
                    return null;
                // Focus may rest on a child such as the dimension text, so the nearest UIDimension
                // parent is returned.
                return obj.GetParent<UIDimension>();
            }
        }

        /// <summary>
        /// Update reads this before Reset so focus can return to the same position among the new
        /// dimensions.
        /// </summary>
        protected int FocusedDimensionIndex
        {
            get
            {
                UIDimension focusedDimension = FocusedDimension;
                if (focusedDimension == null)
                    return -1;
                return this.Dimensions.IndexOf(focusedDimension);
            }
        }
        /// <summary>
        /// Sets the dimensioning scheme to the state just prior to construction. The scheme is still valid and
        /// can be reused.
        /// </summary>
        protected virtual void Reset()
        {
            // first release the wrappers themselves, then the dimensions, because the wrappers contain the dimensions
            this.pattern = null;
            this.selectedMember = null;

            foreach (LockableDimensionSet set in lockableDimensionSets)
                set.Dispose();
            this.lockableDimensionSets.Clear();
            RemoveAllDimensions();
            // The dialog is disposed and cleared so the next Update creates a fresh one.
            if (this.lockDialog != null)
            {
                this.lockDialog.Dispose();
                this.lockDialog = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Reset runs only from Dispose, and the base disposal runs even if Reset throws.
                if (disposing)
                    this.Reset();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Returns false for null or empty members, an origin index of -1, or failed dimension
        /// creation, which resets again. Returns true without creating dimensions when the
        /// transform scale is not 1, e.g. a component scaled by 2 shows no dimensions yet counts as
        /// handled.
        /// </summary>
        public bool Update(ICollection<IPatternMemberBase> patternMembers, GraphicsScene view, bool createInformational, ISelectionToolProxy curToolProxy, SelectionToolProxyAction patternDrivingDimensionAction)
        {
            // Read before Reset removes the current dimensions.
            int focusedDimensionIndex = this.FocusedDimensionIndex;
            this.Reset();
            if (patternMembers == null || patternMembers.Count == 0)
                return false;
            this.createInformational = createInformational;
            allSelectedMembers = patternMembers;
            // The first member becomes the seed, and its pattern becomes SelectedPattern.
            IPatternMemberBase seedMember = CollectionHelper.GetFirstMember(patternMembers);
            this.pattern = seedMember.Pattern;
            this.selectedMember = seedMember;

            // get the master pattern
            IPatternBase masterPattern = this.pattern.GetMaster<IPatternBase>();

            // get transform from the component
            IPart parentOfPattern = (this.pattern as IEvaluation).GetParentOrSelf<IPart>();
            Matrix transform = TransformOcc.GetTransformFromMaster(parentOfPattern);

            Point3D origin = Point3D.Origin;
            // Stays null when a custom object pattern supplies the origin.
            int? index = null;
            // Check if we have a custom pattern defining our origin first as that overrides everything else
            if (!CustomObjectPatternHelper.TryGetCustomObjectPatternOrigin(masterPattern, ref origin))
            {
                // If we are a generator pattern then we don't want to respond to cylindrical patterns as otherwise you couldn't
                // replace the pattern seed with a generator pattern. Let TryGetPatternOrigin handle whether we are valid
                bool forceCylindricalCheck = !(this is PatternArrayDimensioningScheme);
                index = masterPattern.TryGetPatternOrigin(forceCylindricalCheck, out origin);
                if (index == -1)
                    return false;
            }

            if (!Accuracy.EqualDoubles(transform.Scale, 1.0))
                return true;

            this.lockDialog = new LockDialog(view, "LockDialog");

            if (!CreateDimensions(masterPattern, transform, origin, curToolProxy, index))
            {
                this.Reset();
                return false;
            }

            // The dialog receives the tool proxy only after dimensions exist.
            lockDialog.ToolProxy = curToolProxy;

            // Runs only for non-informational dimensions when LegacyBehavior.IsCurrent(1.122)
            // holds. Focus goes to the driving dimension for the action, else to the index focused
            // before Update, else to the first dimension; e.g. with index 2 focused before, focus
            // returns there if at least three dimensions exist.
            if (!createInformational && LegacyBehavior.IsCurrent(1.122))
            {
                UIDimension uiDimension = GetDrivingDimension(patternDrivingDimensionAction);
                if(uiDimension != null)
                {
                    rootObject.SetFocus(uiDimension.DimensionText);
                }
                else if(focusedDimensionIndex >= 0 && focusedDimensionIndex < this.Dimensions.Count && this.Dimensions[focusedDimensionIndex] != null)
                {
                    rootObject.SetFocus(this.Dimensions[focusedDimensionIndex].DimensionText);
                }
                else if(this.Dimensions.Count > 0)
                {
                    rootObject.SetFocus(this.Dimensions[0].DimensionText);
                }
            }
            return true;
        }
        protected UIDimension CreateLinearDistanceDimension(IPlane plane, Point3D startPoint, Point3D endPoint, bool noOffset)
        {
            // Measured from startPoint to the target endPoint, drawn with a ruler, and
            // informational when the current Update asked for it.
            return new PatternUIDimension(rootObject, noOffset, new ShortestDistanceUIDimensionGeometry(startPoint))
            {
                IsInformational = this.createInformational,
                TargetPoint = endPoint,
                DrawRuler = true,
            };
        }
        protected UIDimension CreateLinearCountDimension(IPlane plane, Point3D startPoint, Point3D endPoint, int count, int offset)
        {
            // Keeps the center by passing keepCenter as true.
            return CreateLinearCountDimension(plane, startPoint, endPoint, count, offset, true);
        }
        protected UIDimension CreateLinearCountDimension(IPlane plane, Point3D startPoint, Point3D endPoint, int count, int offset, bool keepCenter)
        {
            return new CountUIDimension(rootObject, count, offset, startPoint, endPoint, keepCenter)
            {
                IsInformational = createInformational,
            };
        }
        protected void ExecuteCommand(PatternGenerator2D oldGenerator, PatternGenerator2D newGenerator, int oldSeedIndex, int newSeedIndex, Matrix transform, PatternCommandSelection select)
        {
            // The command is built before the view-only check, and nothing is executed in
            // view-only mode.
            ICommand command = new ModifyPatternCommand(InteractionWindow.ActiveWindow, pattern, oldSeedIndex,
                                     newSeedIndex, transform, newGenerator, select);
            if (License.Instance.IsViewOnly)
                return;
            Session.Current.ExecuteCommand(command);
        }

        protected void ExecuteCommand(PatternGenerator2D oldGenerator, PatternGenerator2D newGenerator, int oldSeedIndex, int newSeedIndex)
        {
            // Keeps the same selection by default; no selection for IPattern or
            // IEvaluationPattern, or for IPart when LegacyBehavior.IsCurrent(1.268) holds. The
            // identity transform is passed on.
            PatternCommandSelection select = PatternCommandSelection.SelectSame;
            
            if (pattern is IPattern || pattern is IEvaluationPattern)
            {
                select = PatternCommandSelection.DontSelect;
            }
            
            if (LegacyBehavior.IsCurrent(1.268) && pattern is IPart)
            {
                select = PatternCommandSelection.DontSelect;
            }

            ExecuteCommand(oldGenerator, newGenerator, oldSeedIndex, newSeedIndex, Matrix.Identity, select);
        }

        protected void ExecuteCommand(PatternGenerator2D oldGenerator, PatternGenerator2D newGenerator, IPatternMemberBase seedMember)
        {
            // The old seed index is the seed's position in its pattern's member list, and the new
            // generator maps it to the seed index in the new layout.
            int oldSeedIndex = seedMember.Pattern.Members.IndexOf(seedMember);
            int newSeedIndex = newGenerator.GetNewSeedIndex(oldGenerator, oldSeedIndex);
            ExecuteCommand(oldGenerator, newGenerator, oldSeedIndex, newSeedIndex);
        }

        public LockOrder Order
        {
            get
            {
                return lockOrder;
            }
        }
    }
}
