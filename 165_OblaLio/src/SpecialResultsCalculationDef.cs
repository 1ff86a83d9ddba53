/*
 * Ties a special-results calculation in the document to a live Apollo monitor and its data
 * calculator. It also keeps the monikers of the evaluations the calculation refers to. Domain work
 * runs in one direction: referenced evaluations are resolved, turned into a new calculation domain
 * by GetNewCalcDomain, and compared with the calculator's current domain by ShouldUpdateDomain.
 * The calculator manager assigns the new domain only when that comparison reports a difference.
 * Display state (visibility, screen position, collapse) is kept in fields, so it outlives the
 * monitor and survives serialization, and UpdateMonitorProperties later pushes it onto the
 * monitor. Most members check for a null monitor first and fall back to cached or default values.
 */
namespace OblaLio
{
    using ApolloAdapter;
    using ApolloSolutionDefinitionManaged;
    using Serialization;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Numerics;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using System.Linq;

    /// <summary>
    /// Derives from DefinitionWithUpdate, so the document's update pass drives Update. Undo support
    /// comes from calling Backup before each change to refMonikers, region, names or the monitor.
    /// </summary>
    [Serializable]
    public class SpecialResultsCalculationDef : DefinitionWithUpdate, ISpecialResultsCalculationDef
    {
        /// <summary>
        /// Shared by all instances and assigned once by the static constructor. UpdateWorkerKey
        /// hands it to the update machinery, which pairs it with the worker that
        /// CreateDefinitionUpdateWorker builds.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        /// <summary>
        /// Holds the calculator id restored by SetObjectData. GetObjectData writes it back only
        /// while there is no monitor; otherwise it writes the live calculator's Id.
        /// </summary>
        private uint dataCalculatorId;
        /// <summary>
        /// Set only by SetObjectData and read only through SavedName.
        /// </summary>
        private string savedName = null;
        /// <summary>
        /// Set only by SetObjectData and read only through SavedDomainType. The live DomainType
        /// property computes its value from the monitor instead.
        /// </summary>
        private ExtensibleEnum<CalculationDomainType> savedDomainType;
        /// <summary>
        /// The calculator reached through this monitor holds the calculation domain and settings.
        /// DeleteMonitor and Dispose set it to null, and most members test it before use.
        /// </summary>
        protected IApolloMonitor monitor;
        /// <summary>
        /// A non-null region makes a volume domain report as Region rather than Volume, both in
        /// GetDomainType and in DomainType.
        /// </summary>
        protected SpecialResultsCalcRegion region;
        /// <summary>
        /// The constructors, SetObjectData and UpdateLocation replace this list with a new
        /// instance; Update edits it in place. EvalMonikers returns this same instance, so a caller
        /// holding it sees in-place edits but not replacements.
        /// </summary>
        private ICollection<IMoniker> refMonikers = new System.Collections.ObjectModel.Collection<IMoniker>();
        /// <summary>
        /// Cached visibility, true by default. UpdateMonitorProperties copies it to the monitor,
        /// and the Visible setter keeps it current even when there is no monitor.
        /// </summary>
        private bool visible = true;
        /// <summary>
        /// Cached screen position, also written to the serialized data through ScreenPosition.
        /// UpdateMonitorProperties applies it to the monitor once.
        /// </summary>
        private Point? screenPosition = null;
        /// <summary>
        /// Starts true and is cleared by the first UpdateMonitorProperties call that finds a
        /// monitor. It is never set back, so the cached position is applied at most once per
        /// instance.
        /// </summary>
        private bool updateScreenPosition = true;
        /// <summary>
        /// Cached collapse state. IsCollapsed returns it when there is no monitor, and
        /// UpdateMonitorProperties pushes it onto chart-control monitors.
        /// </summary>
        private bool isCollapsed;
        /// <summary>
        /// Checks the monitor before reading evals. Each evaluation then adds its moniker in order,
        /// so two evaluations give a list of two monikers that replaces the field initializer's
        /// empty collection.
        /// </summary>
        public SpecialResultsCalculationDef(ISpecialResultsSolutionDef parent, ICollection<IEvaluation> evals, IApolloMonitor monitor)
            : base(parent)
        {
            if (monitor == null)
                throw new ArgumentNullException("monitor");
            this.refMonikers = evals.Select(e => (IMoniker)e.Moniker).ToList();
            this.monitor = monitor;
        }

        /// <summary>
        /// Used by Clone. The moniker list is copied into a new List, so adding to or removing from
        /// the clone's list leaves the source untouched. The monitor reference is shared between
        /// the two objects. Only these two fields are carried over here; the display fields and
        /// region keep their initializer values.
        /// </summary>
        protected SpecialResultsCalculationDef(SpecialResultsCalculationDef other)
            : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            this.refMonikers = new List<IMoniker>(other.refMonikers);
            this.monitor = other.monitor;
        }

        /// <summary>
        /// Returns false for every incoming document, whatever newDoc holds.
        /// </summary>
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            return false;
            }

        /// <summary>
        /// Runs once before first use of the type, so UpdateWorkerKey never returns an unassigned
        /// key.
        /// </summary>
        static SpecialResultsCalculationDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        /// <summary>
        /// A fresh worker is created on each call; the key returned by UpdateWorkerKey comes from
        /// the same DefaultDefinitionUpdateWorkerWithNoPostUpdate type.
        /// </summary>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return definitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Keeps the moniker list valid after document changes. With no monitor it reports success
        /// and does nothing. A failed base update deletes the monitor, with Backup, and reports
        /// failure. Otherwise each moniker that no longer resolves, or whose owning part is
        /// deleted, is replaced by the document's survivors for it. Example: monikers [A, B], with
        /// A's part deleted and survivors [A1, A2], become [B, A1, A2]. The method returns true
        /// whether or not the list changed.
        /// </summary>
        public override bool Update()
        {
            if (monitor == null)
                return true;
            if (!base.Update())
            {
                DeleteMonitor();
                return false;
            }
            // The context is resolved after base.Update, so monikers resolve against the updated
            // document.
            var thisDoc = Document;
            var context = DocManager.Instance.GetContext(thisDoc);
            if (DomainType == CalculationDomainType.Volume || DomainType == CalculationDomainType.Region)
                // volume type and region type updates are handled via Region Controller, do nothing here.
                return true;
            // Removals and additions are gathered first and applied after the loop, because
            // changing refMonikers while enumerating it would invalidate the enumerator.
            ICollection<IMoniker> newMonikers = new System.Collections.ObjectModel.Collection<IMoniker>();
            ICollection<IMoniker> toRemove = new System.Collections.ObjectModel.Collection<IMoniker>();
            foreach (var moniker in refMonikers)
            {
                // Survivors are fetched for every moniker but are used only when the moniker is
                // dropped below.
                ICollection<IMoniker> survivors = thisDoc.GetSurvivors(moniker);
                var eval = moniker.Resolve(context);
                if ((eval == null) || eval.GetParent<IPart>().IsDeleted)
                {
                    // A dropped moniker with null survivors is removed without any replacement.
                    if (survivors != null)
                    {
                        foreach (var survivor in survivors)
                            newMonikers.Add(survivor);
                    }
                    toRemove.Add(moniker);
                }
            }
            // Backup runs once, before any mutation, so undo restores the whole prior list. An
            // unchanged list makes no undo entry.
            if ((toRemove.Any()) || (newMonikers.Any()))
            {
                Backup();
            }
            // Removals run before additions, so a survivor equal to a removed moniker is added
            // back and not deleted again.
            foreach (var moniker in toRemove)
                refMonikers.Remove(moniker);
            foreach (var resolved in newMonikers)
                refMonikers.Add(resolved);
            return true;
        }

        /// <summary>
        /// The cast assumes CreateEvaluation produced the evaluation, since that method builds a
        /// SpecialResultsCalculation for this definition.
        /// </summary>
        public ISpecialResultsCalculation GetEvaluation(IEvalContext context)
        {
            return (ISpecialResultsCalculation)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Called by the evaluation framework for each context; the evaluation reads its data
            // back from this definition.
            return new SpecialResultsCalculation(context, this);
        }

        public override IDefinition Clone()
        {
            // Goes through the protected copy constructor, so the clone gets its own moniker list
            // but shares the monitor.
            return new SpecialResultsCalculationDef(this);
        }

        /// <summary>
        /// Leaves the fields unset. Deserialization fills them afterwards through SetObjectData
        /// from the versioned data object.
        /// </summary>
        protected internal SpecialResultsCalculationDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Writes the state that SetObjectData reads back. ScreenPosition and IsCollapsed are
        /// written through their properties, so a live monitor's values take priority over the
        /// cached fields; without a monitor the position written is null. visible is always taken
        /// from the cached field. SetType tags the record so that reading it back goes through
        /// SpecialResultsCalculationDef_v1.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // With a live monitor, the calculator's current Id is written; otherwise the Id
            // restored earlier is written again.
            info.AddValue("dataCalculatorId", Monitor == null ? dataCalculatorId : Monitor.Calculator.Id);
            info.AddValue("refMonikers", refMonikers.ToArray());
            info.AddValue("screenPosition", ScreenPosition);
            info.AddValue("visible", visible);
            info.AddValue("isCollapsed", IsCollapsed);
            DeserializationProxy.SetType(info, typeof(Serialization.SpecialResultsCalculationDef_v1));
        }

        /// <summary>
        /// Fills the fields from a version-1 data object after the proxy constructor has run. The
        /// moniker list becomes a new List in array order, and the monitor stays unset.
        /// </summary>
        internal void SetObjectData(Serialization.SpecialResultsCalculationDef_v1 data)
        {
            this.savedName = data.name;
            this.savedDomainType = data.domainType;
            this.dataCalculatorId = data.dataCalculatorId;
            this.refMonikers = new List<IMoniker>();
            for (int i = 0; i < data.refMonikers.Length; i++)
                refMonikers.Add(data.refMonikers[i]);
            this.screenPosition = data.screenPosition;
            // A missing visible flag counts as visible, which matches the field initializer.
            if (data.visible.HasValue)
                visible = data.visible.Value;
            else
                visible = true;
            isCollapsed = data.isCollapsed;
        }

        /// <summary>
        /// Static entry point that casts the calculation's definition to this type and applies the
        /// settings. The cast throws InvalidCastException for any other definition type. Unlike
        /// UpdateCalculator, it ignores the result and does not call SetModified.
        /// </summary>
        public static void UpdateApolloCalculator(ISpecialResultsCalculation calc, IntegrantType integrantType, DiscreteOperatorType discreteOperator, StatisticalOperatorType statOperator, ComponentType componentType, Vector3 direction, string calcName)
        {
            ((SpecialResultsCalculationDef)calc.Definition).UpdateCalculatorInternal(integrantType, discreteOperator, statOperator, componentType, direction, calcName);
        }

        /// <summary>
        /// Returns Undefined for a null calculator; otherwise it classifies the calculator's first
        /// domain.
        /// </summary>
        public static ExtensibleEnum<CalculationDomainType> GetDomainType(IApolloDataCalculator dataCalculator, SpecialResultsCalcRegion region)
        {
            if (dataCalculator == null)
                return CalculationDomainType.Undefined;
            return GetDomainType(dataCalculator.GetCalculationDomain(), region);
        }

        /// <summary>
        /// Classifies the second domain of a difference calculator. Any calculator that is not an
        /// IApolloDiffCalculator, including null, gives Undefined.
        /// </summary>
        public static ExtensibleEnum<CalculationDomainType> GetDiffDomainType(IApolloDataCalculator dataCalculator, SpecialResultsCalcRegion region)
        {
            var diffCalc = dataCalculator as IApolloDiffCalculator;
            if (diffCalc == null)
                return CalculationDomainType.Undefined;
            return GetDomainType(diffCalc.GetCalculationDomain2(), region);
        }

        /// <summary>
        /// Tests the domain interfaces in a fixed order, and the first match wins. A surface domain
        /// becomes FacesOfBody if any of its locations uses SurfaceLocationWrapper.AllSurfaces.
        /// Example: locations (3, AllSurfaces) and (4, 7) give FacesOfBody, while (4, 7) alone
        /// gives Surface. A volume domain becomes Region when a region is passed and Volume when it
        /// is null.
        /// </summary>
        private static ExtensibleEnum<CalculationDomainType> GetDomainType(IApolloCalculatorDomain domain, SpecialResultsCalcRegion region)
        {
            if (domain is IApolloSurfaceDomain)
            {
                var surfDomain = domain as IApolloSurfaceDomain;
                if (surfDomain.GetSurfaceLocations().Select(l => l.SurfaceId).Contains(SurfaceLocationWrapper.AllSurfaces))
                    return CalculationDomainType.FacesOfBody;
                else
                    return CalculationDomainType.Surface;
            }
            if (domain is IApolloPartDomain)
                return CalculationDomainType.Body;
            if (domain is IApolloPointDomain)
                return CalculationDomainType.Point;
            if (domain is IApolloPolylineDomain)
                return CalculationDomainType.Curve;
            if (domain is IApolloPolygonGroupDomain)
                return CalculationDomainType.Polygon;
            if (domain is IApolloPlaneDomain)
                return CalculationDomainType.Plane;
            if (domain is IApolloVolumeDomain)
                return region != null ? CalculationDomainType.Region : CalculationDomainType.Volume;
            return CalculationDomainType.Undefined;
        }

        /// <summary>
        /// Returns the restored id, which can differ from Monitor.Calculator.Id once a monitor is
        /// attached.
        /// </summary>
        public uint SavedId
        {
            get
            {
                return dataCalculatorId;
            }
        }

        public string SavedName
        {
            get
            {
                return savedName;
            }
        }
        public ExtensibleEnum<CalculationDomainType> SavedDomainType
        {
            get
            {
                return savedDomainType;
            }
        }

        /// <summary>
        /// The getter returns an empty string without a monitor. The setter ignores the value when
        /// there is no monitor, when the name is unchanged, or when it cannot reach the eval
        /// context, the parent solution definition or that solution's evaluation.
        /// </summary>
        public string Name
        {
            get
            {
                return monitor == null ? string.Empty : monitor.Name;
            }
            set
            {
                if (monitor == null) return;
                if (monitor == null || monitor.Name == value)
                    return;
                var context = DocManager.GetEvalContext(base.Document);
                if (context == null)
                    return;
                var solutionDef = GetParent<ISpecialResultsSolutionDef>();
                if (solutionDef == null)
                    return;
                var solutionEval = context.GetEvaluation(solutionDef);
                if (solutionEval == null)
                    return;
                // The parent solution's evaluation is passed on so the new name can be made unique
                // among its calculators.
                SetName((ISpecialResultsSolution)solutionEval, value);
            }
        }

        /// <summary>
        /// Backup runs first so undo restores the old name. The requested name goes through
        /// GetUniqueNameCalculatorName, so the stored name can differ from newName. The monitor and
        /// its calculator both get the resulting string, and SetModified then marks the document
        /// changed.
        /// </summary>
        private void SetName(ISpecialResultsSolution parentSolution, string newName)
        {
            Backup();
            this.monitor.Name = this.monitor.Calculator.Name = SpecialResultsCalculationNameHelper.GetUniqueNameCalculatorName(parentSolution, newName);
            SetModified();
        }
        /// <summary>
        /// The getter reads the monitor's location, not the cached field, and is null without a
        /// monitor. The setter always updates the cache and moves the monitor only when one exists,
        /// the value is non-null and the location differs. Setting null clears the cache but leaves
        /// the monitor where it is.
        /// </summary>
        public Point? ScreenPosition
        {
            get
            {
                return monitor == null ? null : new Point?(monitor.Location);
            }
            set
            {
                if (screenPosition != value)
                {
                    screenPosition = value;
                }
                if (monitor == null || value == null || monitor.Location == value.Value)
                    return;
                this.monitor.Location = value.Value;
            }
        }

        /// <summary>
        /// Without a monitor this falls back to the DPI-scaled default chart size.
        /// </summary>
        public Size Size
        {
            get
            {
                return monitor == null ? DefaultChartSize : monitor.Size;
            }
        }

        /// <summary>
        /// Returns the cached flag. Visible, by contrast, reports the monitor's state and is false
        /// whenever there is no monitor.
        /// </summary>
        public bool CachedVisible
        {
            get
            {
                return visible;
            }
        }

        /// <summary>
        /// Expects a monitor to be present. Only the monitor is changed, and the cached flag is
        /// left as it was, so the next UpdateMonitorProperties call sets the monitor back to the
        /// cached value unless overlay suppression is on.
        /// </summary>
        public void Hide()
        {
            monitor.Visible = false;
        }

        /// <summary>
        /// The setter updates the cache even without a monitor, so the value is applied later by
        /// UpdateMonitorProperties and written out by GetObjectData.
        /// </summary>
        public bool Visible
        {
            get
            {
                return monitor == null ? false : monitor.Visible;
            }
            set
            {
                if (visible != value)
                {
                    visible = value;
                }
                if (monitor == null || monitor.Visible == value)
                    return;
                monitor.Visible = value;
            }
        }

        /// <summary>
        /// The getter prefers the monitor's state and uses the cache only without a monitor. The
        /// setter always writes the cache first, then mirrors it to the monitor if one exists.
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                if (monitor == null)
                    return isCollapsed;
                return monitor.IsCollapsed;
            }
            set
            {
                isCollapsed = value;
                if (monitor == null)
                    return;
                monitor.IsCollapsed = isCollapsed;
            }
        }
        /// <summary>
        /// Syncs the cached display state onto the monitor; it has no effect while there is no
        /// monitor. The suppress-overlay command-line flag hides the monitor whatever the cache
        /// says. Collapse state is pushed only to monitors that are chart controls.
        /// </summary>
        public void UpdateMonitorProperties(Rectangle visibleSceneArea)
        {
            if (this.monitor != null)
            {
                if (CommandLine.Instance.DiscoveryLiveSuppressOverlay)
                {
                    // Always hide the monitor with checkbox off.
                    monitor.Visible = false;
                }
                else
                {
                    // Show/Hide the monitor.
                    if (monitor.Visible != this.visible)
                        monitor.Visible = this.visible;
                }
                // Only the first call that has a monitor gets here with updateScreenPosition set.
                // Later position changes go straight to the monitor through the ScreenPosition
                // setter.
                if (updateScreenPosition && this.screenPosition.HasValue)
                {
                    if (monitor.Location != this.screenPosition.Value)
                    {
                        // The cached position is applied to the monitor, then KeepInScene clamps it
                        // into the scene.
                        monitor.Location = this.screenPosition.Value;
                        this.KeepInScene(visibleSceneArea);
                    }
                }
                // Cleared even when no position was cached, so a cached position that arrives
                // after the first call is not applied here.
                updateScreenPosition = false;
            }
            if (monitor != null && monitor.IsChartControl() && (monitor.IsCollapsed != isCollapsed))
            {
                monitor.IsCollapsed = isCollapsed;
            }
        }
        /// <summary>
        /// Clamps the monitor into the scene rectangle, whose size is used with an origin of 0,0.
        /// Example: scene 800x600, monitor 300x200 at (700, -20). The right-edge test gives (500,
        /// -20), and the top test keeps X = 500, giving (500, 0). The result goes through the
        /// ScreenPosition setter, so the cache and the monitor are updated together.
        /// </summary>
        public void KeepInScene(Rectangle sceneRectangle)
        {
            // ScreenPosition has a value only when a monitor exists, so Monitor is non-null in the
            // rest of the method.
            if (!ScreenPosition.HasValue)
                return;

            Size s = Monitor.Size;
            int width = s.Width;
            int height = s.Height;
            Point p = ScreenPosition.Value;
            Point? newP = null;

            if (p.X < 0)
                newP = new Point(0, p.Y);
            // This runs after the left-edge test, so when both hold the right-edge result replaces
            // the left-edge one.
            if (p.X + width > sceneRectangle.Width)
                newP = new Point(sceneRectangle.Width - width, p.Y);
            // The Y tests keep any X already adjusted above. The bottom test runs last, so it wins
            // over the top test when both hold.
            if (p.Y < 0)
                newP = new Point(newP.HasValue ? newP.Value.X : p.X, 0);
            if (p.Y + height > sceneRectangle.Height)
                newP = new Point(newP.HasValue ? newP.Value.X : p.X,
                    sceneRectangle.Height - height);

            // The setter is called only when a clamp applied, which avoids moving a monitor that
            // is already inside the scene.
            if (newP != null)
                ScreenPosition = newP;
        }

        /// <summary>
        /// Places the monitor at DPI-scaled offsets from the right and bottom edges of the visible
        /// area. Example: with Right 1920, Bottom 1080 and a ScaleDpiValue that returns its input
        /// unchanged, the result is (1470, 805).
        /// </summary>
        public static Point GetDefaultPosition(Rectangle visibleSceneArea)
        {
            return new Point(visibleSceneArea.Right - ApplicationHelper.Instance.ScaleDpiValue(450), visibleSceneArea.Bottom - ApplicationHelper.Instance.ScaleDpiValue(275));
        }

        /// <summary>
        /// Each dimension is scaled separately, so a library default of 400x250 at a DPI factor of
        /// 1.5 would become 600x375.
        /// </summary>
        public static Size DefaultChartSize
        {
            get
            {
                // ApolloAdapter opens monitors with ApolloMonitor.DefaultChartSize. This should be used when available.
                Size defaultChartSize = ApolloMonitor.DefaultChartSize;
                return new Size(
                    ApplicationHelper.Instance.ScaleDpiValue(defaultChartSize.Width),
                    ApplicationHelper.Instance.ScaleDpiValue(defaultChartSize.Height));
            }
        }

        /// <summary>
        /// Scaled in the same way as DefaultChartSize, but from the library's probe size.
        /// </summary>
        public static Size DefaultProbeSize
        {
            get
            {
                Size defaultProbeSize = ApolloMonitor.DefaultProbeSize;
                return new Size(
                    ApplicationHelper.Instance.ScaleDpiValue(defaultProbeSize.Width),
                    ApplicationHelper.Instance.ScaleDpiValue(defaultProbeSize.Height));
            }
        }

        /// <summary>
        /// Marks the document modified only when the settings were actually applied, which requires
        /// the monitor's calculator to be a data calculator.
        /// </summary>
        public void UpdateCalculator(IntegrantType integrantType, DiscreteOperatorType discreteOperator, StatisticalOperatorType statOperator, ComponentType componentType, Vector3 direction, string calcName)
        {
            if (UpdateCalculatorInternal(integrantType, discreteOperator, statOperator, componentType, direction, calcName))
                SetModified();
        }

        /// <summary>
        /// Builds settings that keep the calculator's current result type and replace every other
        /// setting with the given arguments. The name is assigned as given, without the uniqueness
        /// step used by SetName, and no Backup is taken. Returns false and changes nothing when
        /// there is no monitor or no data calculator.
        /// </summary>
        private bool UpdateCalculatorInternal(IntegrantType integrantType, DiscreteOperatorType discreteOperator, StatisticalOperatorType statOperator, ComponentType componentType, Vector3 direction, string calcName)
        {
            IApolloDataCalculator dataCalc = monitor?.Calculator as IApolloDataCalculator;
            if (dataCalc == null)
                return false;
            // ResultType is read from the existing calculator, so this method cannot change the
            // quantity being calculated.
            var currentSettings = ApolloDataCalculatorSettings.Create(dataCalc.ResultType, discreteOperator, statOperator, integrantType, direction, componentType);
            dataCalc.ApplySettings(currentSettings);
            monitor.Name = dataCalc.Name = calcName;
            // Use the Vector display type only for vector calculators
            if (dataCalc.StatisticalOperator != StatisticalOperatorType.Vector)
                monitor.SetDisplayType(ApolloMonitor.DispType.Regular);
            else
                monitor.SetDisplayType(ApolloMonitor.DispType.Vector);
            return true;
        }

        /// <summary>
        /// Returns the live collection, not a copy. Callers that edit it change this definition's
        /// references directly.
        /// </summary>
        public ICollection<IMoniker> EvalMonikers
        {
            get
            {
                var toreturn = refMonikers;
                return toreturn;
            }
        }

        /// <summary>
        /// Returns a list of all the surface locations of the evaluations referenced by this Calculation.
        /// </summary>
        public ICollection<Tuple<uint, uint>> SurfaceLocations
        {
            // Reads the calculator's surface domain, not refMonikers. Each tuple is (PartId,
            // SurfaceId), and AllSurfaces entries appear as they are. The result is empty when
            // there is no monitor, no data calculator or no surface domain.
            get
            {
                var locs = new List<Tuple<uint, uint>>();
                if (monitor == null)
                    return locs;
                IApolloDataCalculator dataCalculator = monitor.Calculator as IApolloDataCalculator;
                if (dataCalculator == null)
                    return locs;

                var surfaceDomain = dataCalculator.GetCalculationDomain() as IApolloSurfaceDomain;
                if (surfaceDomain == null)
                    return locs;

                foreach (var surfaceLocation in surfaceDomain.GetSurfaceLocations())
                    locs.Add(new Tuple<uint, uint>(surfaceLocation.PartId, surfaceLocation.SurfaceId));

                return locs;
            }
        }

        /// <summary>
        /// Returns the point location for this Calculation.
        /// Returns a null value if this Calculation does not have a home location.
        /// </summary>
        public Point3D? Location
        {
            // A point domain yields its point, and a polyline domain yields its first point. An
            // empty polyline, any other domain, or no monitor yields null. UpdateCalcDomain uses
            // this value as the anchor point when the domain is rebuilt.
            get
            {
                if (monitor == null)
                    return null;
                IApolloDataCalculator dataCalculator = monitor.Calculator as IApolloDataCalculator;
                if (dataCalculator == null)
                    return null;
                var domain = dataCalculator.GetCalculationDomain();
                if (domain is IApolloPointDomain)
                {
                    var domainPoint = domain as IApolloPointDomain;
                    return new Point3D(domainPoint.Point.X, domainPoint.Point.Y, domainPoint.Point.Z);
                }
                if (domain is IApolloPolylineDomain)
                {
                    var polyline = domain as IApolloPolylineDomain;
                    var domainPoints = polyline.GetPoints().ToArray();
                    if (domainPoints.Length > 0)
                    {
                        Vector3 point3D = domainPoints[0];
                        return new Point3D(point3D.X, point3D.Y, point3D.Z);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the plane frame associated to the current calculator.
        /// </summary>
        public IFrame PlaneFrame
        {
            // Only plane domains produce a frame. It is built from the domain's point as origin
            // and its normal as direction; every other case returns null.
            get
            {
                if (monitor == null)
                    return null;
                IApolloDataCalculator dataCalculator = monitor.Calculator as IApolloDataCalculator;
                if (dataCalculator == null)
                    return null;

                if (dataCalculator.GetCalculationDomain() is IApolloPlaneDomain)
                {
                    var domain = dataCalculator.GetCalculationDomain() as IApolloPlaneDomain;
                    Direction normal = new Direction(domain.Normal.X, domain.Normal.Y, domain.Normal.Z);
                    var o = new Point3D(domain.Point.X, domain.Point.Y, domain.Point.Z);
                    return new OblaLio.Geometry.Frame(o, normal);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the calc region associated to the current calculator, or null if there is none.
        /// </summary>
        public SpecialResultsCalcRegion Region
        {
            get
            {
                return region;
            }
        }

        /// <summary>
        /// Update the region on this calculator; allow to save state for undo.
        /// </summary>
        public void SetRegion(IFrame frame, double radius, bool apply)
        {
            // Backup runs only when apply is true, so a preview call can replace the region
            // without creating an undo entry. The calculator's domain is not reassigned here; only
            // DomainType's Volume/Region answer changes.
            if (apply)
                Backup();
            region = new SpecialResultsCalcRegion(frame, radius);
        }

        /// <summary>
        /// Clear the region saved on this calculator; save state for undo.
        /// </summary>
        public void ClearRegion()
        {
            // Once cleared, a volume domain reports Volume again.
            Backup();
            region = null;
        }

        /// <summary>
        /// Returns the domain type of the current calculator.
        /// </summary>
        public ExtensibleEnum<CalculationDomainType> DomainType
        {
            // Classifies from the monitor's calculator and the current region. A Surface result
            // becomes FacesOfBody when every referenced moniker resolves to an INominalBody.
            // Because All returns true for an empty sequence, a surface domain with no monikers
            // also reports FacesOfBody.
            get
            {
                if (monitor == null)
                    return CalculationDomainType.Undefined;
                var domain = GetDomainType(monitor.Calculator as IApolloDataCalculator, region);
                if (domain == CalculationDomainType.Surface)
                {
                    var context = DocManager.GetEvalContext(Document);
                    if (refMonikers.Select(m => m.Resolve(context)).All((b) => b is INominalBody))
                    {
                        return CalculationDomainType.FacesOfBody;
                    }
                    else
                    {
                        return domain;
                    }
                }
                else
                {
                    return domain;
                }
            }
        }

        public IApolloMonitor Monitor
        {
            get
            {
                return monitor;
            }
        }

        /// <summary>
        /// Replaces the reference only. The previous monitor is not disposed, and neither Backup
        /// nor SetModified is called.
        /// </summary>
        public void SetMonitor(IApolloMonitor setMonitor)
        {
            monitor = setMonitor;
        }
     
        /// <summary>
        /// Backup runs before removal so undo can restore the monitor. The calculator is
        /// unregistered from the manager before either object is disposed. The monitor field is
        /// cleared afterwards.
        /// </summary>
        public void DeleteMonitor()
        {
            // Does nothing when there is no monitor. The calculator is reached through Monitor, so
            // it is removed and disposed before the monitor itself is disposed.
            if (Monitor != null)
            {
                Backup();
                // The calculator gets disposed as well.
                ApolloInputManager.Instance.CurrentDocument.CalculatorManager.RemoveCalculator(Monitor.Calculator);
                Monitor.Calculator.Dispose();
                Monitor.Dispose();
                monitor = null;
            }
        }

        /// <summary>
        /// Unlike DeleteMonitor, this takes no Backup and does not remove the calculator from the
        /// manager. A second call returns early because the field is already null.
        /// </summary>
        public void Dispose()
        {
            if (monitor == null)
                return;
            this.monitor.Dispose();
            monitor = null;
        }

        /// <summary>
        /// Backup runs before the references change, so undo restores the old list. The old list
        /// instance is emptied before being replaced, so a caller still holding the EvalMonikers
        /// result sees it empty. SetModified runs even if the domain ends up unchanged.
        /// </summary>
        public void UpdateLocation(ICollection<IEvaluation> newRefEvals, Point3D? clickedPoint = null)
        {
            Backup();
            refMonikers.Clear();
            refMonikers = newRefEvals.Select(e => (IMoniker)e.Moniker).ToList();
            UpdateCalcDomainImpl(clickedPoint);
            SetModified();
        }

        public virtual void UpdateCalcDomain()
        {
            // Reuses the current domain's own anchor from Location, so rebuilding a curve domain
            // keeps its starting point.
            UpdateCalcDomainImpl(Location);
        }
        /// <summary>
        /// Rebuilds the domain from the current monikers. Without a data calculator on the monitor
        /// it returns before touching the calculator manager.
        /// </summary>
        protected virtual void UpdateCalcDomainImpl(Point3D? clickedPoint)
        {
            var viewContext = DocManager.Instance.GetContext(Document);
            var cm = ApolloInputManager.Instance.CurrentDocument.CalculatorManager;
            var dataCalculator = monitor == null ? null : monitor.Calculator as IApolloDataCalculator;
            if (dataCalculator == null)
                return;
            UpdateDomain(viewContext, cm, dataCalculator, clickedPoint);
        }
        /// <summary>
        /// A null clickedPoint falls back to Location. GetNewCalcDomain may return null;
        /// ShouldUpdateDomain then returns false for every domain type, so a null domain is never
        /// assigned. The newLocations output is not used here, only the boolean.
        /// </summary>
        private void UpdateDomain(IEvalContext evalContext, IApolloCalcManager calculatorManager, IApolloDataCalculator calculator, Point3D? clickedPoint)
        {
            // Save current Domain BEFORE UpdateSelection; otherwise newer domain could overwrite the current domain.
            var currentDomain = calculator.GetCalculationDomain();
            IApolloCalculatorDomain newCalcDomain = null;
            newCalcDomain = GetNewCalcDomain(evalContext, EvalMonikers, clickedPoint ?? Location, (CalculationDomainType)DomainType);
            ICollection <LocationBase> newLocations;
            if (ShouldUpdateDomain((CalculationDomainType)DomainType, currentDomain, newCalcDomain, out newLocations))
            {
                calculatorManager.AssignDomain(calculator, newCalcDomain);
            }
        }

        /// <summary>
        /// Returns true only when newDomain has the interface the domain type expects and differs
        /// from existingDomain. newLocations is filled only for the FacesOfBody, Body and Surface
        /// cases that return true, and is null everywhere else.
        /// </summary>
        protected bool ShouldUpdateDomain(CalculationDomainType domainType, IApolloCalculatorDomain existingDomain, IApolloCalculatorDomain newDomain, out ICollection<LocationBase> newLocations)
        {
            newLocations = null;
            switch (domainType)
            {
                case CalculationDomainType.FacesOfBody:
                    {
                        IApolloSurfaceDomain newSurfaceDomain = newDomain as IApolloSurfaceDomain;
                        if (newSurfaceDomain == null)
                            return false;

                        List<SurfaceLocationWrapper> existingLocations = new List<SurfaceLocationWrapper>();
                        IApolloSurfaceDomain existingSurfaceDomain = existingDomain as IApolloSurfaceDomain;
                        if (existingSurfaceDomain != null)
                            existingLocations = existingSurfaceDomain.GetSurfaceLocations().ToList();

                        ICollection<SurfaceLocationWrapper> possibleNewLocations = newSurfaceDomain.GetSurfaceLocations().ToList();

                        if (possibleNewLocations.Count == 0)
                            return false; // Don't wipe out if the selection was empty
                        // Example: existing [(3, AllSurfaces)] and new [(3, AllSurfaces)] compare
                        // equal, so nothing is reassigned.
                        if (CollectionHelper.Equals(existingLocations, possibleNewLocations))
                        {
                            return false;
                        }

                        // The locations are wrapped in a Set of the LocationBase type so the out
                        // parameter has one type across all cases.
                        newLocations = new Set<LocationBase>(possibleNewLocations);
                        return true;
                    }
                case CalculationDomainType.Body:
                    {
                        var newPartDomain = newDomain as IApolloPartDomain;
                        if (newPartDomain == null)
                            return false;

                        List<PartLocationWrapper> existingLocations = new List<PartLocationWrapper>();
                        IApolloPartDomain existingPartDomain = existingDomain as IApolloPartDomain;
                        if (existingPartDomain != null)
                            existingLocations = existingPartDomain.GetPartLocations().ToList();

                        ICollection<PartLocationWrapper> possibleNewLocations = newPartDomain.GetPartLocations().ToList();

                        if (possibleNewLocations.Count == 0)
                            return false; // Don't wipe out if the selection was empty
                        if (CollectionHelper.Equals(existingLocations, possibleNewLocations))
                        {
                            // Domain matches what we want :)
                            return false;
                        }

                        newLocations = new Set<LocationBase>(possibleNewLocations);
                        return true;
                    }
                case CalculationDomainType.Volume:
                case CalculationDomainType.Region:
                    {
                        // Volume will not update via UpdateSelection since it does not respond to an actual selection change.
                        // Volumes creation or change will be handled via Region Controller.
                        return false;
                    }
                case CalculationDomainType.Plane:
                    {
                        var newPlaneDomain = newDomain as IApolloPlaneDomain;
                        if (newPlaneDomain == null)
                            return false;

                        IApolloPlaneDomain existingPlaneDomain = existingDomain as IApolloPlaneDomain;
                        // object.Equals(a, b) compares through the domain's Equals override, or by
                        // reference if it has none. A missing existing plane domain leads to false
                        // rather than an assignment.
                        if ((existingPlaneDomain != null) && !Equals(existingPlaneDomain, newPlaneDomain))
                        {
                            // update the domain of the ApolloDataCalculator directly.
                            return true;
                        }

                        // Domain matches what we want :)
                        return false;
                    }
                case CalculationDomainType.Point:
                    {
                        var newPointDomain = newDomain as IApolloPointDomain;
                        if (newPointDomain == null)
                            return false;

                        IApolloPointDomain existingPointDomain = existingDomain as IApolloPointDomain;
                        // As in the plane case, the domain is replaced only when an existing point
                        // domain exists and differs.
                        if ((existingPointDomain != null) && !Equals(existingPointDomain, newPointDomain))
                        {
                            // update the domain of the ApolloDataCalculator directly.
                            return true;
                        }

                        // Domain matches what we want :)
                        return false;
                    }
                case CalculationDomainType.Curve:
                    {
                        var newPolylineDomain = newDomain as IApolloPolylineDomain;
                        if (newPolylineDomain == null)
                            return false;

                        var exisPolylineDomain = existingDomain as IApolloPolylineDomain;
                        var existingLocations = exisPolylineDomain.GetPoints().ToList();
                        var possibleNewLocations = newPolylineDomain.GetPoints().ToList();


                        // Any difference in the polyline point lists, including count or order as
                        // judged by CollectionHelper.Equals, triggers the update.
                        if (!CollectionHelper.Equals(existingLocations, possibleNewLocations))
                        {
                            // update the domain of the ApolloDataCalculator directly.
                            return true;
                        }

                        // Domain matches what we want :)
                        return false;
                    }
                case CalculationDomainType.Polygon:
                    {
                        var newPolygonDomain = newDomain as IApolloPolygonGroupDomain;
                        if (newPolygonDomain == null)
                            return false;

                        var exisPolygonDomain = existingDomain as IApolloPolygonGroupDomain;
                        var possibleNewLocations = newPolygonDomain.GetPolygons().ToList();

                        // Updating is necessary if target calc and new values differ.
                        if (!((exisPolygonDomain.Origin.Equals(newPolygonDomain.Origin)
                               && exisPolygonDomain.DirX.Equals(newPolygonDomain.DirX)
                               && exisPolygonDomain.DirY.Equals(newPolygonDomain.DirY)
                               && Equals(exisPolygonDomain, newPolygonDomain))))
                        {
                            // update the origin/dirx/diry and domain of the ApolloDataCalculator directly.
                            return true;
                        }

                        // Domain matches what we want :)
                        return false;
                    }
                case CalculationDomainType.Surface:
                    {
                        IApolloSurfaceDomain newSurfaceDomain = newDomain as IApolloSurfaceDomain;
                        if (newSurfaceDomain == null)
                            return false;

                        List<SurfaceLocationWrapper> existingLocations = new List<SurfaceLocationWrapper>();
                        IApolloSurfaceDomain existingSurfaceDomain = existingDomain as IApolloSurfaceDomain;
                        if (existingSurfaceDomain != null)
                            existingLocations = existingSurfaceDomain.GetSurfaceLocations().ToList();

                        List<SurfaceLocationWrapper> possibleNewLocations = newSurfaceDomain.GetSurfaceLocations().ToList();

                        if (possibleNewLocations.Count == 0)
                            return false; // Don't wipe out if the selection was empty
                        if (CollectionHelper.Equals(existingLocations, possibleNewLocations))
                        {
                            // Domain matches what we want :)
                            return false;
                        }

                        newLocations = new Set<LocationBase>(possibleNewLocations);
                        return true;
                    }
                case CalculationDomainType.Undefined:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Resolves each moniker once against evalContext, then hands the evaluations to the public
        /// overload.
        /// </summary>
        protected static IApolloCalculatorDomain GetNewCalcDomain(IEvalContext evalContext, ICollection<IMoniker> evalMonikers, Point3D? location, CalculationDomainType domainType)
        {
            // Convert to IEvaluation just once for all the helpers that follow.
            var evaluations = evalMonikers.Select(m => m.Resolve(evalContext)).ToList();
            return GetNewCalcDomain(evalContext, evaluations, location, domainType);
        }

        /// <summary>
        /// Returns an SPP calculation domain type based on recognized evaluation types.
        /// If the evaluation types are unrecognized, returns null.
        /// </summary>
        public static IApolloCalculatorDomain GetNewCalcDomain(IEvalContext evalContext, ICollection<IEvaluation> evals, Point3D? location, CalculationDomainType domainType)
        {
            // Gets the root part for the design we are in
            IDesign design = Design.GetDesign(evalContext);
            // rootDef is the key into SpecialResultsBodyTable and SpecialResultsFaceTable for
            // every id lookup below.
            var rootDef = design.RootPart.Definition;
            switch (domainType)
            {
                case CalculationDomainType.FacesOfBody:
                    {
                        // We have to handle the possibility that the objects (Bodies) is an Occurrence.
                        // In this case, faces and other geometry are reported as occurrences.
                        // If any objects are occurrences then we need to update our location lists, and grab the master faces
                        // To construct the SurfaceLocationWrappers that we need.
                        // Component occurrences will be fine without any special code.
                        HashSet<INominalBody> facesOfBodyBodies = new HashSet<INominalBody>();
                        HashSet<IMesh> facesOfBodyMeshes = new HashSet<IMesh>();
                        // Sorts an evaluation into bodies or meshes. Anything else is ignored, and
                        // the HashSets drop duplicates reached twice, such as directly and through
                        // a named selection.
                        Action<IEvaluation> handleEvaluation = e =>
                        {
                            var body = e as INominalBody;
                            if (body != null)
                            {
                                facesOfBodyBodies.Add(body);
                            }
                            else
                            {
                                var mesh = e as IMesh;
                                if (mesh != null)
                                    facesOfBodyMeshes.Add(mesh);
                            }
                        };
                        // This can happen when clicking out of a Monitor by dragging outside of it, without selection preview.
                        foreach (IEvaluation eval in evals)
                        {
                            if (eval.IsAlive())
                            {
                                // We can get a selection instead of a body (e.g. "All Bodies" selection)
                                var namedSel = eval as INamedSelection;
                                if (namedSel != null)
                                {
                                    foreach (var selectedEval in namedSel.PrimarySelection)
                                    {
                                        handleEvaluation(selectedEval);
                                    }
                                }
                                else
                                {
                                    handleEvaluation(eval);
                                }
                            }
                        }
                        // No live body or mesh was found, directly or inside a named selection, so
                        // no domain is built.
                        if (!facesOfBodyBodies.Any() && !facesOfBodyMeshes.Any())
                            return null;

                        // Gathered once and reused for every body's face lookup.
                        var volumeBodies = design.RootPart.WalkAllBodies.OfType<INominalVolumeBodyInfo>().ToList();
                        ICollection<SurfaceLocationWrapper> locs = new List<SurfaceLocationWrapper>();
                        foreach (var body in facesOfBodyBodies)
                        {
                            uint bodyId;
                            // Maps each face to its volume-body counterpart and drops faces that
                            // have none. A non-empty result means the body is recorded face by
                            // face.
                            var volumeBodyFaces = body.Faces.Select((face) => SpecialResultsNominalHelper.GetVolumeEvaluation(face, volumeBodies)).Where((item) => item != null).ToList();
                            if (volumeBodyFaces.Any())
                            {
                                foreach (INominalFace face in volumeBodyFaces)
                                {
                                    if (SpecialResultsBodyTable.TryGetBodyId(rootDef, face.Parent, out bodyId))
                                    {
                                        uint faceId;
                                        var masterFace = face.GetMaster();
                                        // The location is added only when the face lookup
                                        // succeeds, as in the Surface case.
                                        if (SpecialResultsFaceTable.TryGetFaceId(rootDef, masterFace, out faceId))
                                            locs.Add(new SurfaceLocationWrapper(bodyId, faceId));
                                    }
                                }
                            }
                            else
                            {
                                // A body without volume faces is recorded as one location for the
                                // whole body, using AllSurfaces. Example: body id 5 becomes (5,
                                // AllSurfaces), which GetDomainType later reads back as
                                // FacesOfBody.
                                if (SpecialResultsBodyTable.TryGetBodyId(rootDef, body, out bodyId))
                                {
                                    locs.Add(new SurfaceLocationWrapper(bodyId, SurfaceLocationWrapper.AllSurfaces));
                                }
                            }
                        }

                        // Meshes always cover the whole body and use AllSurfaces when their id is
                        // found.
                        foreach (var mesh in facesOfBodyMeshes)
                        {
                            uint bodyId;
                            if (SpecialResultsBodyTable.TryGetBodyId(rootDef, mesh, out bodyId))
                            {
                                locs.Add(new SurfaceLocationWrapper(bodyId, SurfaceLocationWrapper.AllSurfaces));
                            }
                        }

                        // Every id lookup failed, so the method returns null rather than an empty
                        // domain.
                        if (!locs.Any())
                            return null;
                       
                        return ApolloCalculatorDomainFactory.CreateSurfaceCalcDomain(locs);
                    }
                case CalculationDomainType.Body:
                    {
                        // Only live bodies and meshes count, and the HashSet means a body listed
                        // twice is looked up once.
                        HashSet<IEvaluation> validBodies = new HashSet<IEvaluation>();
                        foreach (IEvaluation eval in evals)
                        {
                            if (eval.IsAlive())
                            {
                                if ((eval is INominalBody) || (eval is IMesh))
                                {
                                    validBodies.Add(eval);
                                }
                            }
                        }
                        if (!validBodies.Any())
                            return null;
                        ICollection<PartLocationWrapper> locs = new List<PartLocationWrapper>();
                        foreach (IEvaluation eval in validBodies)
                        {
                            uint bodyId;
                            if (SpecialResultsBodyTable.TryGetBodyId(rootDef, eval, out bodyId))
                            {
                                locs.Add(new PartLocationWrapper(bodyId));
                            }
                        }
                        // None of the valid bodies had an id in the body table.
                        if (!locs.Any())
                            return null;
                        return ApolloCalculatorDomainFactory.CreatePartCalcDomain(locs);
                    }
                case CalculationDomainType.Volume:
                case CalculationDomainType.Region:
                    {
                        // Volume and Region domains are built with no reference to evals or
                        // location.
                        return ApolloCalculatorDomainFactory.CreateVolumeCalcDomain();
                    }
                case CalculationDomainType.Plane:
                    {
                        // Checking for the first living datum plane
                        var plane1 = evals.OfType<IDatum>().FirstOrDefault(p => p.IsAlive());
                        if (plane1 == null)
                            return null;
                        var frame = plane1.Frame;
                        var direction = frame.DirZ;
                        Vector3 normal = new Vector3((float)direction.X, (float)direction.Y, (float)direction.Z);
                        return ApolloCalculatorDomainFactory.CreatePlaneCalcDomain(new Vector3((float)frame.Origin.X, (float)frame.Origin.Y, (float)frame.Origin.Z), normal);
                    }
                case CalculationDomainType.Point:
                    {
                        // A datum point takes priority. Otherwise the start point of the first
                        // live segment's trimmed curve is used, provided the curve can be trimmed.
                        Point3D? point = null;
                        // Checking for the first living datum point
                        var datumPoint = evals.OfType<IDatumPoint>().FirstOrDefault(p => p.IsAlive());
                        if (datumPoint != null)
                            point = datumPoint.Point;
                        if (point == null)
                        {
                            var segment = evals.OfType<ISegment>().FirstOrDefault(s => s.IsAlive());
                            if (segment != null && segment.TryGetTrimmedCurve(out var trimmedCurve))
                                point = trimmedCurve.StartPoint;
                        }
                        if (point == null)
                            return null; // no point to evaluate at
                        return ApolloCalculatorDomainFactory.CreatePointCalcDomain(point.Value.X, point.Value.Y, point.Value.Z);
                    }
                case CalculationDomainType.Curve:
                    {
                        ICollection<IEvaluation> _;
                        // location is passed through to TryGetEvenlySpacedPoints, and its first
                        // out value is discarded. A false result means there are no points, and no
                        // domain is built.
                        if (!SpecialResultsCalculation.TryGetEvenlySpacedPoints(evals, out _, location, out Point3D[] points))
                            return null; // no points to evaluate at

                        // Each point is narrowed to float in its original order, so the polyline
                        // keeps the order the helper produced.
                        var newPoints = new Vector3[points.Count()];
                        int j = 0;
                        foreach (var p in points)
                            newPoints[j++] = new Vector3((float)p.X, (float)p.Y, (float)p.Z);

                        return ApolloCalculatorDomainFactory.CreatePolyLineCalcDomain(newPoints);
                    }
                case CalculationDomainType.Polygon:
                    {
                        IFrame frame;
                        // Takes the first face that has planar geometry; liveness is not checked
                        // here. The helper returns the polygons and sets the frame whose origin
                        // and X/Y directions define the domain.
                        var rawPolygons = SpecialResultsCalculation.GetApolloPolygons(evals.OfType<INominalFace>().FirstOrDefault(f => f.GetGeometry<IPlane>() != null), out frame);
                        if (rawPolygons == null || !rawPolygons.Any() || frame == null)
                            return null; // no polygons to evaluate at

                        return ApolloCalculatorDomainFactory.CreatePolygonGroupDomain(
                            new Vector3((float)frame.Origin.X, (float)frame.Origin.Y, (float)frame.Origin.Z),
                            new Vector3((float)frame.DirX.X, (float)frame.DirX.Y, (float)frame.DirX.Z),
                            new Vector3((float)frame.DirY.X, (float)frame.DirY.Y, (float)frame.DirY.Z), rawPolygons);
                    }
                case CalculationDomainType.Surface:
                    {
                        ISet<INominalBody> bodies = new HashSet<INominalBody>();
                        ISet<INominalFace> faces = new HashSet<INominalFace>();
                        ISet<IPersistentMeshPoint> meshPoints = new HashSet<IPersistentMeshPoint>();
                        // Sorts each evaluation into bodies, faces or persistent mesh points;
                        // anything else is ignored.
                        Action<IEvaluation> handleEvaluation = e =>
                        {
                            var body = e as INominalBody;
                            if (body != null)
                            {
                                bodies.Add(body);
                                return;
                            }

                            var face = e as INominalFace;
                            if (face != null)
                            {
                                faces.Add(face);
                                return;
                            }

                            var meshPoint = e as IPersistentMeshPoint;
                            if (meshPoint != null)
                            {
                                meshPoints.Add(meshPoint);
                            }
                        };

                        // This can happen when clicking out of a Monitor by dragging outside of it, without selection preview.
                        foreach (IEvaluation eval in evals)
                        {
                            if (eval.IsAlive())
                            {
                                // We can get a selection instead of a body (e.g. "All Bodies" selection)
                                var namedSel = eval as INamedSelection;
                                if (namedSel != null)
                                {
                                    foreach (var selectedEval in namedSel.PrimarySelection)
                                    {
                                        handleEvaluation(selectedEval);
                                    }
                                }
                                else
                                {
                                    handleEvaluation(eval);
                                }
                            }
                        }
                        // Bodies are expanded into all their faces, so here a whole body becomes
                        // one location per face rather than the AllSurfaces entry used by
                        // FacesOfBody.
                        if (bodies.Any())
                            faces.AddUnique(bodies.SelectMany(b => b.Faces));

                        var volumeBodies = design.RootPart.WalkAllBodies.OfType<INominalVolumeBodyInfo>().ToList();
                        ICollection<SurfaceLocationWrapper> locs = new List<SurfaceLocationWrapper>();
                        foreach (var face in faces)
                        {
                            var effectiveFace = face;
                            // A face with a volume-body counterpart is replaced by it before the
                            // lookups, so the ids refer to the volume body's face.
                            var maybeVolumeBody = SpecialResultsNominalHelper.GetVolumeEvaluation(effectiveFace, volumeBodies);
                            if (maybeVolumeBody != null)
                                effectiveFace = maybeVolumeBody as INominalFace;
                            uint bodyId;
                            if (SpecialResultsBodyTable.TryGetBodyId(rootDef, effectiveFace.Parent, out bodyId))
                            {
                                uint faceId;
                                INominalFace masterFace = effectiveFace.GetMaster();
                                // Ids come from the master face, so an occurrence face maps to the
                                // same face id as its master.
                                if (SpecialResultsFaceTable.TryGetFaceId(rootDef, masterFace, out faceId))
                                {
                                    locs.Add(new SurfaceLocationWrapper(bodyId, faceId));
                                }
                            }
                        }
                        foreach (var meshPoint in meshPoints)
                        {
                            uint bodyId = 0;
                            uint faceId = 0;
                            // Both lookups must succeed; a mesh point whose body or face id is
                            // missing adds nothing.
                            if (SpecialResultsBodyTable.TryGetBodyId(rootDef, meshPoint.Parent, out bodyId)
                                && SpecialResultsFaceTable.TryGetFaceId(rootDef, meshPoint, out faceId))
                            {
                                locs.Add(new SurfaceLocationWrapper(bodyId, faceId));
                            }
                        }
                        if (!locs.Any())
                            return null;

                        return ApolloCalculatorDomainFactory.CreateSurfaceCalcDomain(locs);
                    }
                // Undefined and any unlisted type produce no domain, which UpdateDomain then
                // leaves unassigned.
                case CalculationDomainType.Undefined:
                default:
                    return null;
            }
        }
    }
}
