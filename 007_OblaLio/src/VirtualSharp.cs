/*
 * Represents an annotation evaluated from two derived curves in the context of a parent
 * evaluation. Create builds a VirtualSharpDef from the parent's definition and the two items, then
 * asks that definition for its evaluation in the parent's context. Geometry and IsValid compute
 * lazily through TryCalculateGeometry, which finds the parent plane and calls the static
 * CalculateGeometry, which in turn calls VirtualSharpHelper. Both cached results stay until Update
 * clears them. RecordUpdateState gathers the states of the parent datum, the detail settings and
 * both items' determinants, so that changes to any of them can mark this evaluation out of date.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Virtual Sharp annotation
    /// </summary>
    public class VirtualSharp : Evaluation, IVirtualSharp
    {
        /// <summary>
        /// CheckUpdate works through this object before either cached value is read.
        /// </summary>
        private CachedDataStateInDefAndEval cachedDataState;
        /// <summary>
        /// Null means not computed since the last Update. A failed computation is cached as
        /// InvalidVirtualSharpData.Instance, so it is not retried until the cache is cleared.
        /// </summary>
        private IVirtualSharpGeometry geometry;
        /// <summary>
        /// Three states: null means not yet computed, and true or false holds the last result. It
        /// is cached apart from the geometry field.
        /// </summary>
        private bool? cachedIsValid;

        /// <summary>
        /// Create a Virtual Sharp
        /// </summary>
        /// <param name="parent">Parent of the frame, cannot be null</param>
        /// <param name="itemA">First projected trimmed curve</param>
        /// <param name="itemB">Second projected trimmed curve</param>
        /// <exception cref="T:System.ArgumentException">parent is null</exception>
        /// <exception cref="T:System.ArgumentException">itemA or itemB is null</exception>
        /// <returns>Virtual sharp</returns>
        public static IVirtualSharp Create(IEvaluation parent, IDerivedGeometry itemA, IDerivedGeometry itemB)
        {
            // All three arguments are checked before any definition is built, so a null never
            // reaches VirtualSharpDef.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("itemA", itemA);
            Argument.IsNotNull("itemB", itemB);

            var definition = new VirtualSharpDef(parent.Definition, itemA, itemB);
            // The evaluation comes from the parent's context, so the returned object shares that
            // context with the parent.
            return definition.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Constructor for a Virtual Sharp evaluation.
        /// </summary>
        /// <param name="context">Evaluation context.</param>
        /// <param name="def">VirtualSharp definition.</param>
        protected internal VirtualSharp(IEvalContext context, IVirtualSharpDef def)
            : base(context, def)
        {
        }

        /// <inheritdoc cref="IHasMoniker{T}.Moniker"/>
        public IMoniker<IVirtualSharp> Moniker
        {
            // The moniker is taken in this evaluation's own context. GetTargetMoniker below takes
            // a caller-supplied source context instead.
            get { return GetMoniker<IVirtualSharp>(this.Context); }
        }


        /// <inheritdoc cref="IEvaluation.CreateOccurrence(IInstance)"/>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Produces no occurrence for any instance. The method is sealed, so subclasses cannot
            // change that.
            return null;
        }

        /// <inheritdoc cref="IHasMoniker{T}.GetTargetMoniker"/>
        public IMoniker<IVirtualSharp> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IVirtualSharp>(sourceContext);
        }


        /// <summary>
        /// Gets the Virtual Sharp definition.
        /// </summary>
        public new IVirtualSharpDef Definition
        {
            // This cast relies on the constructor having been given an IVirtualSharpDef.
            get { return (IVirtualSharpDef)base.Definition; }
        }

        /// <summary>
        /// Checks if update of the data is needed
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <inheritdoc cref="IEvaluation.RecordUpdateState"/>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            // Only a parent that is an IDatum adds its update state. Any other parent is skipped.
            var datum = this.Parent as IDatum;
            if (datum != null)
            {
                state.AddState(datum.UpdateState);
            }

            // Recording the effective detail settings' state ties this evaluation to changes in
            // those settings.
            var detailSetting = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            if (detailSetting != null)
            {
                state.AddState(detailSetting.UpdateState);
            }

            // Pick up any changes made by stretch recording.
            if (this.ItemA != null)
            {
                // Determinants are resolved in this evaluation's context. A null item adds
                // nothing.
                foreach (var determinant in this.ItemA.Determinants(this.Context))
                {
                    state.AddState(determinant.UpdateState);
                }
            }

            if (this.ItemB != null)
            {
                foreach (var determinant in this.ItemB.Determinants(this.Context))
                {
                    state.AddState(determinant.UpdateState);
                }
            }
        }

        /// <inheritdoc cref="IEvaluation.Update"/>
        public new void Update()
        {
            base.Update();

            // Both caches are cleared after the base update, so the next read of Geometry or
            // IsValid recomputes from current inputs.
            this.cachedIsValid = null;
            this.geometry = null;
        }

        /// <summary>
        /// Gets whether the virtual sharp is going to be forced to paper space.
        /// </summary>
        public bool ForcePaperSpace => Dimension.IsForcePaperSpace(Definition.CreatedInVersion, Parent);

        /// <summary>
        /// This method reads no instance state. Each failure path returns the shared invalid
        /// instance and never null, so callers can test IsValid directly.
        /// </summary>
        internal static IVirtualSharpGeometry CalculateGeometry(IEvalContext context, bool is2009SP2Behavior, IDerivedGeometry inputItemA, IDerivedGeometry inputItemB, IPlane plane, double? leftOffset, double? rightOffset, Matrix matrix0, Matrix matrix1, IDetailSettings settings, bool forcePaperSpace)
        {
            if (plane is null)
            {
                return InvalidVirtualSharpData.Instance;
            }

            // Both items must be IDerivedProjectedTrimmedCurve. Any other type, or null, yields
            // the invalid result before the helper is called.
            if (inputItemA is not IDerivedProjectedTrimmedCurve itemA || inputItemB is not IDerivedProjectedTrimmedCurve itemB)
            {
                return InvalidVirtualSharpData.Instance;
            }

            var virtualSharpGeometry = VirtualSharpHelper.CreateVirtualSharpGeometry(itemA, itemB, false, false, matrix0, matrix1, leftOffset, rightOffset, is2009SP2Behavior, settings, plane, context, forcePaperSpace);
            // A null or an invalid result from the helper both collapse into the shared invalid
            // instance.
            if (virtualSharpGeometry is null || virtualSharpGeometry.IsValid == false)
            {
                return InvalidVirtualSharpData.Instance;
            }

            return virtualSharpGeometry;
        }

        private bool TryCalculateGeometry(BuildVersion.MajorReleaseVersions createdInVersion, out IVirtualSharpGeometry vsGeometry)
        {
            // The out value is preset so that it is still set when the plane lookup fails.
            vsGeometry = InvalidVirtualSharpData.Instance;
            var settings = DetailSettingsHelper.GetSettings(this);

            // Without a parent plane no geometry is attempted, and the method reports failure.
            if (!this.TryGetPlane(out IPlane plane))
            {
                return false;
            }

            // The instance path passes no offsets and identity matrices. Only the static method's
            // other callers can supply those.
            vsGeometry = CalculateGeometry(this.Context, this.Definition.Is2009SP2Behavior, this.ItemA, this.ItemB, plane, null, null, Matrix.Identity, Matrix.Identity, settings, ForcePaperSpace);

            return vsGeometry is not null && vsGeometry.IsValid;
        }

        /// <inheritdoc cref="IVirtualSharp.Geometry"/>
        public IVirtualSharpGeometry Geometry
        {
            get
            {
                // CheckUpdate runs before the cache is consulted, on every read.
                CheckUpdate();
                if (this.geometry is null)
                {
                    // The field is preset to invalid so that it is non-null even when computation
                    // fails. A failure is therefore not recomputed on each read.
                    this.geometry = InvalidVirtualSharpData.Instance;

                    if (TryCalculateGeometry(this.Definition.CreatedInVersion, out var geometry))
                    {
                        this.geometry = geometry;
                    }

                    return this.geometry;
                }

                return this.geometry;
            }
        }

        /// <inheritdoc cref="IValidEvaluation.IsValid" />
        public bool IsValid
        {
            get
            {
                CheckUpdate();
                if (!this.cachedIsValid.HasValue)
                {
                    // Validity is computed on its own and does not fill the geometry field. A
                    // later read of Geometry computes again if that field is still null.
                    if (!TryCalculateGeometry(this.Definition.CreatedInVersion, out var geometry))
                    {
                        this.cachedIsValid = false;
                        return false;
                    }

                    this.cachedIsValid = true;
                }

                return this.cachedIsValid.Value;
            }
        }

        #region IFramedEvaluation members

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            // The explicit interface members return monikers typed as IFramedEvaluation, built the
            // same way as the IVirtualSharp ones.
            get { return this.GetMoniker<IFramedEvaluation>(this.Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }


        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(this.Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion

        #region IVirtualSharp members

        /// <inheritdoc cref="IVirtualSharp.Frame"/>
        public IFrame Frame
        {
            get
            {
                // The helper's success flag is not checked. Callers receive whatever the helper
                // wrote to frame.
                DimensionHelper.TryGetParentFrame(this, out IFrame frame);
                return frame;
            }
        }

        /// <inheritdoc cref="IVirtualSharp.ItemA"/>
        public IDerivedGeometry ItemA
        {
            // The items live on the definition. Setting one changes the definition, and the cached
            // geometry is refreshed only after Update runs.
            get { return Definition.ItemA; }
            set { Definition.ItemA = value; }
        }

        /// <inheritdoc cref="IVirtualSharp.ItemB"/>
        public IDerivedGeometry ItemB
        {
            get { return Definition.ItemB; }
            set { Definition.ItemB = value; }
        }

        /// <inheritdoc cref="IVirtualSharp.TryGetPlane(out IPlane)"/>
        public bool TryGetPlane(out IPlane plane)
        {
            // The plane comes from the parent, through the same helper family as Frame.
            return DimensionHelper.TryGetParentPlane(this, out plane);
        }

        #endregion

        public Box GetBoundingBox(Matrix transf, double extension)
        {
            // An invalid evaluation gives Box.Empty without further work.
            if (!IsValid)
            {
                return Box.Empty;
            }

            try
            {
                return Box.Empty;
            }
            catch (Exception)
            {
                return Box.Empty;
            }
        }

        public Box GetSceneBox(Matrix transf)
        {
            // A scene box is the bounding box with zero extension.
            return GetBoundingBox(transf, 0);
        }

        public CosmeticSpaceType CosmeticSpace => CosmeticSpaceType.Model;

        /// <summary>
        /// This is a no-op, in line with AreViewSpaceValuesIndependent returning true.
        /// </summary>
        public void ScaleViewSpaceValues(double scale, bool force) { }

        public bool AreViewSpaceValuesIndependent => true;

        public bool Editable => true;

        /// <summary>
        /// This overload forwards with zero extension, the same as GetSceneBox.
        /// </summary>
        public Box GetBoundingBox(Matrix transf) => GetBoundingBox(transf, 0);

        /// <inheritdoc cref="IVirtualSharp.RenderingIsClipped" />
        public bool RenderingIsClipped
        {
            get
            {
                // This is a constant and does not depend on geometry or settings.
                return true;
            }
        }
    }
}
