using OblaLio.Serialization;
using System.Collections.Generic;

namespace OblaLio.Drawing {
    /// <summary>
    /// Represents the <see cref="IDrawingViewDef.CrossSection">CrossSection</see> of a
    /// <see cref="IDrawingView">DrawingView</see>.
    /// </summary>
    /// <remarks>
    /// This class is read-only. Use <see cref="ICrossSectionInfoDef">ICrossSectionInfoDef</see> to modify
    /// cross-section information.
    /// </remarks>
    /// <seealso cref="ICrossSectionInfoDef">ICrossSectionInfoDef</seealso>
    public class CrossSectionInfo : Evaluation, ICrossSectionInfo, OblaLio.UserInterface.IsSkipCrossCutProvider  {
        /// <summary>
        /// Creates a <see cref="ICrossSectionInfo">CrossSectionInfo</see> object.
        /// </summary>
        /// <param name="parent">
        /// The <see cref="IDrawingView">DrawingView</see> on whose behalf this cross-section is evaluated.
        /// </param>
        /// <param name="subject">
        /// The <see cref="ICrossSection">CrossSection</see> evaluated in the context of the specified view.
        /// </param>
        /// <returns>
        /// The created <see cref="ICrossSectionInfo">CrossSectionInfo</see> object.
        /// </returns>
        public static ICrossSectionInfo Create(IDrawing parent, ICrossSection subject) {
            // Both arguments are checked before use, because the definition is built from the
            // parent's definition and the subject's moniker, and either one being null would fail
            // later and far from the cause.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("subject", subject);
            // A new definition is created on every call. The evaluation returned is the one that
            // definition yields in the parent's context, so two calls never share settings.
            CrossSectionInfoDef def = new CrossSectionInfoDef(parent.Definition, subject.Moniker);
            return def.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// This is a weak table seeded with a capacity of 100, so cached intersections do not keep
        /// their bodies alive.
        /// </summary>
        private OblaLio.Collections.WeakDictionary<INominalBody, ICrossSectionBodyIntersection> intersectionTable =
            new OblaLio.Collections.WeakDictionary<INominalBody, ICrossSectionBodyIntersection>(
                OblaLio.Collections.CompactionPolicy.Instance, 100);

        /// <summary>
        /// The resolved subject is cached together with the definition update state it was resolved
        /// at. The cache is valid only while both match.
        /// </summary>
        ICrossSection cachedSubject;
        ObjectId defUpdateStateOfSubject;

        EvaluationDictionary<INominalBody, OblaLio.UserInterface.IHatchCosmetics> versionedDict;
        EvaluationDictionary<INominalBody, OblaLio.UserInterface.IHatchCosmetics> unversionedDict;

        protected internal CrossSectionInfo(IEvalContext context, ICrossSectionInfoDef def)
            : base(context, def) {
        }


        /// <summary>
        /// Gets a <see cref="IMoniker">Moniker</see> that targets a ICrossSectionInfo.
        /// </summary>
        /// <param name="sourceContext">
        /// The <see cref="IEvalContext">IEvalContext</see> of the source ICrossSectionInfo.
        /// </param>
        /// <returns>
        /// The new ICrossSectionInfo <see cref="IMoniker">IMoniker</see>.
        /// </returns>
        /// <lowlevel />
        /// <wizard nokeywords="true" signature="true" />
        public IMoniker<ICrossSectionInfo> GetTargetMoniker(IEvalContext sourceContext) {
            return GetMoniker<ICrossSectionInfo>(sourceContext);
        }

        /// <summary>
        /// Gets the <see cref="IMoniker">Moniker</see> that targets this ICrossSectionInfo.
        /// </summary>
        /// <lowlevel />
        /// <wizard nokeywords="true" signature="true" />
        public new IMoniker<ICrossSectionInfo> Moniker {
            get {
                return GetMoniker<ICrossSectionInfo>(Context);
            }
        }

        public new ICrossSectionInfoDef Definition {
            get {
                return (ICrossSectionInfoDef)base.Definition;
            }
        }

        IEvaluation IEvaluation.Parent {
            get { return Parent; }
            set { Parent = value; }
        }

        /// <summary>
        /// Records the update state to store in ICrossSectionInfoDef.
        /// </summary>
        /// <remarks>
        /// The ICrossSectionInfoDef's update state is changed every time it is updated
        /// (see <see cref="Evaluation.Update">Update</see>).
        /// When the transaction ends, the update state
        /// currently recorded is stored in the definition.
        /// </remarks>
        new public void RecordUpdateState(IUpdateState state) {
            base.RecordUpdateState(state);
        }

        new public void Update() {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return null;
        }

        public ICrossSection Subject {
            get {
                // We can't use the Definition's cachedModeling, because it
                // doesn't handle Drawings in components.
                ObjectId updateState = Definition.UpdateState;
                // The cache is reused only when the state is unchanged and a subject was resolved.
                // A null result is resolved again on every call rather than cached.
                if ((updateState == defUpdateStateOfSubject) && (cachedSubject != null))
                    return cachedSubject;
                // The cache is cleared first, so that a null moniker, or one that resolves to
                // nothing, leaves null rather than a stale subject.
                cachedSubject = null;
                IMoniker<ICrossSection> subject = Definition.Subject;
                if (subject != null)
                    cachedSubject = subject.Resolve(Context);
                // The state is recorded after resolving, so the next call with the same state
                // returns this result.
                defUpdateStateOfSubject = updateState;
                return cachedSubject;
            }
            set {
                // A null value throws here, because its moniker is read before the definition sees
                // it.
                Definition.Subject = value.Moniker;
            }
        }

        public bool IsTotalSection {
            // A view is a total section exactly when SideFlip has a value, whether true or false.
            // A null SideFlip means an area section.
            get { return Definition.SideFlip != null; }
        }

        public bool IsAreaSection {
            get { return !IsTotalSection; }
        }

        public bool? SideFlip {
            get { return Definition.SideFlip; }
            set { Definition.SideFlip = value; }
        }

        /// <summary>
        /// Gets the state of the view's rendering.
        /// </summary>
        /// <remarks>
        /// The rendering-update state may advance independently of
        /// <see cref="IDefinition.UpdateState">IDefinition.UpdateState</see>.
        /// The rendering is ready when this value
        /// <see cref="ObjectId.AreEqual()">equals</see>
        /// <see cref="IDrawingView.UpdateState">IDrawingView.UpdateState</see>.
        /// </remarks>
        public ObjectId RenderingUpdateState {
            get { return Definition.RenderingUpdateState; }
        }

        #region hatch rules
        IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> GetVersionedDictionary() {
            return Definition.VersionedHatchCosmeticsTable;
        }

        public IDictionary<INominalBody, OblaLio.UserInterface.IHatchCosmetics> VersionedHatchCosmeticsTable {
            get {
                // The dictionary is built once and kept. It reads the definition's table through a
                // delegate on each access, so it follows later changes to that table.
                if (versionedDict == null) {
                    IDrawing drawing = GetParent<IDrawing>();
                    BodyToLocateHatchCosmeticsTask task =
                        new BodyToLocateHatchCosmeticsTask(drawing);
                    versionedDict = new EvaluationDictionary<INominalBody, OblaLio.UserInterface.IHatchCosmetics>(this.Context,
                        GetVersionedDictionary, task.GetBody);
                }
                return versionedDict;
            }
        }

        /// <summary>
        /// Captures the drawing so that the dictionary's key mapping can call the static locator
        /// with a one-argument delegate.
        /// </summary>
        class BodyToLocateHatchCosmeticsTask {
            private readonly IDrawing drawing;
            public BodyToLocateHatchCosmeticsTask(IDrawing drawing) {
                this.drawing = drawing;
            }
            public TEvaluation GetBody<TEvaluation>(TEvaluation nomBody) where TEvaluation: class, IEvaluation {
                return BodyToLocateHatchCosmetics(drawing, nomBody);
            }
        }

        IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> GetUnversionedDictionary() {
            return Definition.UnversionedHatchCosmeticsTable;
        }

        /// <summary>
        /// Gets the set of hatch rules applicable to a given nominal body.
        /// </summary>
        /// <remarks>
        /// Keys are bodies, and values are <see cref="OblaLio.UserInterface.IHatchCosmetics">IHatchCosmetics</see>
        /// for use with the drawing, which are user-specified rules that supersede the hatch settings of drawing
        /// annotations for each body.
        /// </remarks>
        public IDictionary<INominalBody, OblaLio.UserInterface.IHatchCosmetics> UnversionedHatchCosmeticsTable {
            get {
                if (unversionedDict == null) {
                    IDrawing drawing = GetParent<IDrawing>();
                    BodyToLocateHatchCosmeticsTask task =
                        new BodyToLocateHatchCosmeticsTask(drawing);
                    unversionedDict = new EvaluationDictionary<INominalBody, OblaLio.UserInterface.IHatchCosmetics>(this.Context,
                        GetUnversionedDictionary, task.GetBody);
                }
                return unversionedDict;
            }
        }

        /// <summary>
        /// Uses the drawing that is the current parent at call time, unlike the task, which keeps
        /// the drawing it was built with.
        /// </summary>
        TEvaluation BodyToLocateHatchCosmetics<TEvaluation>(TEvaluation nomBody)
                where TEvaluation : class, IEvaluation {
            return BodyToLocateHatchCosmetics<TEvaluation>(GetParent<IDrawing>(), nomBody);
        }

        static TEvaluation BodyToLocateHatchCosmetics<TEvaluation>(IDrawing drawing, TEvaluation nomBody)
                where TEvaluation : class, IEvaluation {
            // The body is moved to model space first, so that a thread can be recognised and
            // swapped for its threaded body before the final conversion.
            nomBody = DrawingViewHelper.ConvertToModelSpace(nomBody);
            if (nomBody is INominalThread) {
                // If the threaded body cannot be evaluated, the thread itself is kept as the key,
                // so the lookup still returns a result instead of failing.
                try {
                    INominalBody nomThreadedBody = ((INominalThread)nomBody).ThreadedBody;
                    if (nomThreadedBody != null) {
                        nomBody = (TEvaluation)nomThreadedBody;
                    }
                } catch(System.Exception) {
                    // for some reason, we are not able to evaluate this threaded body,
                    // although it didn't fail when doing normal section operation.
                    // We'll ignore this error and consider the thread itself as the body to take the hatch cosmetics.
                }
            }

            // The last conversion is made against the drawing, so the key matches how entries are
            // stored in the table.
            return DrawingViewHelper.ConvertToModelOrStandardComponentSpace(drawing, nomBody);
        }

        /// <summary>
        /// Gets a value indicating whether a given body's cross section should show
        /// hatch lines and fill patterns.
        /// </summary>
        /// <param name="nomBody">
        /// The subject body.
        /// </param>
        /// <returns>
        /// True if the body's cross section should show hatch lines and fill patterns, or False
        /// if it shouldn't.
        /// </returns>
        /// <remarks>
        /// Drawings are able to write the body's hatch fill pattern,
        /// or draw hatch lines over the body's cross section.
        /// </remarks>
        public bool ShouldDisplayHatchFilling(INominalBody nomBody) {
            // sections of non-solid bodies shouldn't be hatched
            if (nomBody.Type != DesignBodyType.Solid)
                return false;

            // A missing entry, and an entry whose value is null, both count as "hatch". Only an
            // entry that sets IgnoreHatchLines suppresses it.
            OblaLio.UserInterface.IHatchCosmetics hc;
            INominalBody nomBodyForHc = BodyToLocateHatchCosmetics<INominalBody>(nomBody);

            return !(UnversionedHatchCosmeticsTable.TryGetValue(nomBodyForHc, out hc)
                && hc != null && hc.IgnoreHatchLines);
        }

        /// <summary>
        /// Gets a value indicating whether a given body should be excluded from sectioning.
        /// </summary>
        /// <param name="nomBody">
        /// The subject body.
        /// </param>
        /// <returns>
        /// True if the body is excluded from the cross section of the drawing view, or False
        /// if it isn't.
        /// </returns>
        /// <remarks>
        /// Note that this method returns true only when the drawing author had previously excluded
        /// this body on the subject drawing view.
        /// </remarks>
        public bool ExcludeBodyFromSectioning(INominalBody nomBody) {
            OblaLio.UserInterface.IHatchCosmetics hc;
            // The same body mapping as for hatching is used, so that threads share their threaded
            // body's exclusion rule.
            INominalBody nomBodyForHc = BodyToLocateHatchCosmetics<INominalBody>(nomBody);

            return UnversionedHatchCosmeticsTable.TryGetValue(nomBodyForHc, out hc)
                && hc != null && hc.Exclude;
        }

        public bool IsSkipCrossCut(INominalBody nomBodyOcc, IPart part,
            IComponent[] path, IPart rootPart) {
            OblaLio.UserInterface.IHatchCosmetics hc;
            // Unlike ExcludeBodyFromSectioning, this looks up the occurrence body as given, with
            // no mapping. The part, path and root arguments are not used.
            return UnversionedHatchCosmeticsTable.TryGetValue(nomBodyOcc, out hc) && hc != null && hc.Exclude;
        }

        public int DefaultHatchAlgorithmVersion {
            get {
                return Definition.DefaultHatchAlgorithmVersion;
            }
        }
        #endregion

        /// <summary>
        /// Gets the version of OblaLio that created this element.
        /// </summary>
        /// <wizard nokeywords="true" signature="true" />
        public BuildVersion.MajorReleaseVersions CreatedInVersion {
            get { return Definition.CreatedInVersion; }
        }

        protected override StringFormat StringFormat {
            get {
                StringFormat format = base.StringFormat;
                if (!IsDeleted) {
                    // Parent and Subject are left out during a document update, because resolving
                    // Subject may change its cache or touch definitions that are in the middle of
                    // an update.
                    if (!InDocumentUpdate) {
                        format.AddProperty("View", Parent);
                        format.AddProperty("Subject", Subject);
                    }
                    if (SideFlip != null)
                        format.AddProperty("SideFlip", SideFlip);
                }
                return format;
            }
        }
    }
}
