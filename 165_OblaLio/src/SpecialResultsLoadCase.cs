/*
 * Models load cases as evaluations that tie a parent special-results solution to a separate
 * load-case solution, while SpecialResultsLoadCaseDef holds the persisted state: a moniker to that
 * solution, a name and an active flag. A load case whose parent is also its load-case solution is
 * the primary one, and all load-case children of one parent form a family. Setting IsActive to
 * true clears the flag on every other member of the family. Static helpers first map a solution to
 * its load case through IsLoadCase, then read, or copy across the family, the settings, names and
 * bodies. Creation, copying and deletion clear a static load-case cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Evaluation side of a load case: every stored value lives in its definition, and family
    /// lookups go through the parent solution's children.
    /// </summary>
    public class SpecialResultsLoadCase : Evaluation, ISpecialResultsLoadCase
    {
        private static IPart cacheRootPart = null;
        private static ObjectId cacheRootPartUpdateState;

        /// <summary>
        /// Turns every load-case definition in the document into a standalone solution by passing
        /// its solution moniker and name to SpecialResultsSolutionDef.AddConvertedLoadCaseSolution,
        /// then deletes those definitions. Nothing happens for lightweight loads or when the
        /// archiver-load flag is set.
        /// </summary>
        public static void ConvertLoadCasesToSolutions(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (isLightweight)
                return;

            if (ApplicationHelper.Instance.IsInactiveSrArchiverLoad)
                return;

            // Deletion is deferred to a second loop so that doc.Definitions is not changed while
            // Walk.Filter is still enumerating it.
            var loadCaseDefsToDelete = new Set<ISpecialResultsLoadCaseDef>();
            foreach (var loadCaseDef in Walk.Filter<ISpecialResultsLoadCaseDef>(doc.Definitions))
            {
                SpecialResultsSolutionDef.AddConvertedLoadCaseSolution(loadCaseDef.LoadCaseSolution, loadCaseDef.Name);
                loadCaseDefsToDelete.Add(loadCaseDef);
            }
            foreach (var loadCaseDef in loadCaseDefsToDelete)
                loadCaseDef.Delete();
        }

        /// <summary>
        /// Creates a load case under parent whose load-case solution is loadCaseSolution. If parent
        /// is itself the solution of a load case, the new definition goes under that load case's
        /// parent instead, so the new entry joins the same family rather than nesting under one
        /// member. The evaluation is returned in parent's context.
        /// </summary>
        public static ISpecialResultsLoadCase Create(ISpecialResultsSolution parent, ISpecialResultsSolution loadCaseSolution)
        {
            Argument.IsNotNull("parent", parent);
            ClearLoadCaseCache();

            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(parent.Parent, parent, out loadCase))
                parent = loadCase.Parent;

            var def = new SpecialResultsLoadCaseDef(parent.Definition, loadCaseSolution);
            return def.GetEvaluation(parent.Context);
        }

        protected internal SpecialResultsLoadCase(IEvalContext context, ISpecialResultsLoadCaseDef def) : base(context, def)
        { }

        /// <summary>
        /// Load cases never produce occurrences for an instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Deleting a non-primary load case also deletes its own load-case solution. A primary
        /// case's solution is its own parent, so it is left in place. The cache is cleared after
        /// the base deletion.
        /// </summary>
        public override void Delete()
        {
            if (!IsPrimaryLoadCase)
                LoadCaseSolution.Delete();
            base.Delete();
            ClearLoadCaseCache();
        }

        public IMoniker<ISpecialResultsLoadCase> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISpecialResultsLoadCase>(sourceContext);
        }

        public IMoniker<ISpecialResultsLoadCase> Moniker
        {
            get { return GetMoniker<ISpecialResultsLoadCase>(Context); }
        }

        public ISpecialResultsLoadCaseDef Definition
        {
            get { return (ISpecialResultsLoadCaseDef)base.Definition; }
        }
        public ISpecialResultsLoadCaseDef DeletedDefinition
        {
            get { return (ISpecialResultsLoadCaseDef)base.DefinitionEvenIfDeleted; }
        }

        public new ISpecialResultsSolution Parent
        {
            get { return (ISpecialResultsSolution)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Copies the settings of solution's load-case solution onto the solution definitions of
        /// every other family member. A null solution, or one that IsLoadCase does not map to a
        /// load case, leaves everything unchanged.
        /// </summary>
        public static void SyncFidelityWithFamily(ISpecialResultsSolution solution)
        {
            if (solution == null)
                return;

            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(solution.Parent, solution, out loadCase))
            {
                foreach (var familyLoadCase in loadCase.GetLoadCaseFamily())
                {
                    if (familyLoadCase != loadCase)
                        familyLoadCase.LoadCaseSolution.Definition.Settings = loadCase.LoadCaseSolution.Settings;
                }
            }
        }

        /// <summary>
        /// Same pattern as SyncFidelityWithFamily, but copies the solution name instead of the
        /// settings.
        /// </summary>
        public static void SyncNameWithFamily(ISpecialResultsSolution solution)
        {
            if (solution == null)
                return;

            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(solution.Parent, solution, out loadCase))
            {
                foreach (var familyLoadCase in loadCase.GetLoadCaseFamily())
                {
                    if (familyLoadCase != loadCase)
                        familyLoadCase.LoadCaseSolution.Definition.Name = loadCase.LoadCaseSolution.Name;
                }
            }
        }

        /// <summary>
        /// Going through the IsActive setter also deactivates the rest of the family. solution must
        /// not be null, because its Parent is read first.
        /// </summary>
        public static void SetActiveLoadCase(ISpecialResultsSolution solution)
        {
            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(solution.Parent, solution, out loadCase))
                loadCase.IsActive = true;
        }

        /// <summary>
        /// Checks the IsActive value of the family's solutions, not the load-case flags. Returns
        /// false when solution maps to no load case.
        /// </summary>
        public static bool IsAnyLoadCaseSolutionActive(ISpecialResultsSolution solution)
        {
            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(solution.Parent, solution, out loadCase))
                return loadCase.GetLoadCaseFamily().Any(l => l.LoadCaseSolution.IsActive);
            return false;
        }
        
        /// <summary>
        /// Yields only the children that NominalHelper.IsAlive accepts. The method is lazy, so the
        /// check runs while the caller enumerates.
        /// </summary>
        public static IEnumerable<ISpecialResultsLoadCase> GetLoadCases(ISpecialResultsSolution parentSolution)
        {
            foreach (var loadCase in parentSolution.GetChildren<ISpecialResultsLoadCase>())
            {
                if (NominalHelper.IsAlive(loadCase))
                    yield return loadCase;
            }
        }

        /// <summary>
        /// Flattens the live load cases of every solution directly under rootPart, one solution
        /// after another.
        /// </summary>
        public static IEnumerable<ISpecialResultsLoadCase> GetAllLoadCases(IPart rootPart)
        {
            foreach (var solution in rootPart.GetChildren<ISpecialResultsSolution>())
            {
                foreach (var loadCase in GetLoadCases(solution))
                    yield return loadCase;
            }
        }

        /// <summary>
        /// Resolves the stored moniker against this evaluation's context on each access.
        /// </summary>
        public ISpecialResultsSolution LoadCaseSolution
        {
            get { return Definition.LoadCaseSolution.Resolve(Context); }
        }

        /// <summary>
        /// Reference comparison: primary means the parent solution and the resolved load-case
        /// solution are the same object.
        /// </summary>
        public bool IsPrimaryLoadCase
        {
            get { return Parent == LoadCaseSolution; }
        }
        
        public bool IsActive
        {
            get { return Definition.IsActive; }
            // Setting true writes false straight into each other member's definition instead of
            // calling their setters, so nothing cascades. Setting false changes only this load
            // case.
            set
            {
                Definition.IsActive = value;
                if (value)
                {
                    foreach (var loadCase in GetLoadCaseFamily())
                    {
                        if (loadCase != this)
                            loadCase.Definition.IsActive = false;
                    }
                }
            }
        }

        /// <summary>
        /// The family includes this load case itself and has no IsAlive filter, unlike
        /// GetLoadCases.
        /// </summary>
        public ICollection<ISpecialResultsLoadCase> GetLoadCaseFamily() { return Parent.GetChildren<ISpecialResultsLoadCase>(); }
        public ISpecialResultsLoadCase GetPrimaryLoadCase() { return GetLoadCaseFamily().FirstOrDefault(l => l.IsPrimaryLoadCase); }
        /// <summary>
        /// Expects a primary member to exist, because GetPrimaryLoadCase yields null when none
        /// does.
        /// </summary>
        public ISpecialResultsSolution GetPrimaryLoadCaseSolution() { return GetPrimaryLoadCase().LoadCaseSolution; }
        /// <summary>
        /// This checks the solutions' IsActive, while IsAnyLoadCaseInFamilyActive checks the
        /// load-case flags. Under topology optimization these two can differ.
        /// </summary>
        public bool IsAnyLoadCaseSolutionActive() { return GetLoadCaseFamily().Any(l => l.LoadCaseSolution.IsActive); }
        public bool IsAnyLoadCaseInFamilyActive() { return GetLoadCaseFamily().Any(l => l.IsActive); }

        public string Name
        {
            get { return Definition.Name; }
            set { Definition.Name = value; }
        }

        /// <summary>
        /// Only the active load case pushes its state. Its solution's settings, bodies and name are
        /// copied to every other member's solution. The bodies come from the Bodies getter, so
        /// components are already expanded into bodies and meshes before SetBodies receives them.
        /// </summary>
        public void SyncToFamily()
        {
            if (!IsActive)
                return;

            foreach (var loadCase in GetLoadCaseFamily())
            {
                if (loadCase != this)
                {
                    loadCase.LoadCaseSolution.Definition.Settings = LoadCaseSolution.Settings;
                    loadCase.LoadCaseSolution.Definition.SetBodies(LoadCaseSolution.Bodies);
                    loadCase.LoadCaseSolution.Name = LoadCaseSolution.Name;
                }
            }
        }

        public static bool IsLoadCase(IPart rootPart, ISpecialResultsSolution solution, out ISpecialResultsLoadCase loadCase)
        {
             loadCase = null;
             return false;
        }

        // Topology Optimization
        public static bool LoadCaseSolutionCanReplaceActiveSolution(ISpecialResultsLoadCase loadCase)
        {
            // Returns this load case's own active flag, but only when the family's primary
            // solution definition is active or any member's solution definition is active.
            // Otherwise the result is false.
            if (loadCase.GetPrimaryLoadCaseSolution().Definition.IsActive || loadCase.GetLoadCaseFamily().Any(l => l.LoadCaseSolution.Definition.IsActive))
                return loadCase.IsActive;
            return false;
        }

        /// <summary>
        /// When currentSolution belongs to a load case whose primary solution definition is active,
        /// returns the solution of the first active family member. Null means no replacement: no
        /// member is active, the primary is inactive, or the solution is not a load case.
        /// </summary>
        public static ISpecialResultsSolution GetReplacementCurrentSolution(ISpecialResultsSolution currentSolution)
        {
            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(currentSolution.Parent, currentSolution, out loadCase) && loadCase.GetPrimaryLoadCaseSolution().Definition.IsActive)
            {
                var activeLoadCase = loadCase.GetLoadCaseFamily().FirstOrDefault(l => l.IsActive);
                if (activeLoadCase != null)
                    return activeLoadCase.LoadCaseSolution;
            }
            return null;
        }
        
        /// <summary>
        /// Returns the load case's own solution when IsLoadCase maps solution to a load case, and
        /// otherwise returns solution unchanged.
        /// </summary>
        public static ISpecialResultsSolution GetPossibleLoadCaseSolution(IPart rootPart, ISpecialResultsSolution solution)
        {
            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(solution.Parent, solution, out loadCase))
                return loadCase.LoadCaseSolution;
            return solution;
        }

        /// <summary>
        /// Like GetPossibleLoadCaseSolution, but returns the family's primary solution, so a
        /// primary member must exist.
        /// </summary>
        public static ISpecialResultsSolution GetPossiblePrimaryLoadCaseSolution(IPart rootPart, ISpecialResultsSolution solution)
        {
            ISpecialResultsLoadCase loadCase;
            if (IsLoadCase(solution.Parent, solution, out loadCase))
                return loadCase.GetPrimaryLoadCase().LoadCaseSolution;
            return solution;
        }

        // Cache helpers
        internal static void ClearLoadCaseCache()
        {
            // Called from Create, Delete and both definition constructors.
            loadCaseCache.Clear();
        }
        private static IDictionary<ISpecialResultsSolution, ISpecialResultsLoadCase> loadCaseCache = new Dictionary<ISpecialResultsSolution, ISpecialResultsLoadCase>();
    }

    /// <summary>
    /// Persisted definition of a load case. The Name and IsActive setters ignore equal values and
    /// call Backup before any real change.
    /// </summary>
    [Serializable]
    public class SpecialResultsLoadCaseDef : DefinitionWithUpdate, ISpecialResultsLoadCaseDef
    {
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        private IMoniker<ISpecialResultsSolution> loadCaseSolution;
        private string loadCaseName;
        private bool isActive;

        /// <summary>
        /// Stores only the moniker of loadCaseSolution, so the solution is resolved against a
        /// context each time it is used. A null loadCaseSolution throws.
        /// </summary>
        public SpecialResultsLoadCaseDef(ISpecialResultsSolutionDef parent, ISpecialResultsSolution loadCaseSolution)
            : base(parent)
        {
            if (loadCaseSolution == null)
                throw new ArgumentNullException("loadCaseSolution");

            this.loadCaseSolution = loadCaseSolution.Moniker;
            SpecialResultsLoadCase.ClearLoadCaseCache();
        }

        /// <summary>
        /// Used by Clone. It takes the moniker, name and active flag from other.
        /// </summary>
        protected SpecialResultsLoadCaseDef(SpecialResultsLoadCaseDef other) :
            base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            loadCaseSolution = other.loadCaseSolution;
            isActive = other.isActive;
            loadCaseName = other.loadCaseName;
            SpecialResultsLoadCase.ClearLoadCaseCache();
        }
        
        /// <summary>
        /// Load-case definitions are never merged into another document.
        /// </summary>
        protected internal override bool ShouldMerge(IDocument newDoc) { return false; }

        static SpecialResultsLoadCaseDef()
        {
            // The key matches the worker type that CreateDefinitionUpdateWorker creates.
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public bool IgnoreUpdate { get; set; }

        /// <summary>
        /// Returns true without doing any work when updates are ignored or special results are
        /// inactive. Otherwise the load-case solution is resolved first (it stays null without a
        /// context), because a failed base update must Backup and delete a live solution before
        /// returning false. A dead or unresolved solution also fails. On success SyncToFamily runs,
        /// and it returns immediately unless this load case is active.
        /// </summary>
        public override bool Update()
        {
            if (IgnoreUpdate)
                return true;

            if (!ApplicationHelper.Instance.SpecialResultsActive || IgnoreUpdate)
                return true;

            var context = DocManager.Instance.GetContext(this.Document);
            ISpecialResultsSolution loadCaseSolution = null;
            if (context != null)
                loadCaseSolution = this.loadCaseSolution.Resolve(context);

            if (!base.Update())
            {
                if (NominalHelper.IsAlive(loadCaseSolution))
                {
                    Backup();
                    loadCaseSolution.Delete();
                }
                return false;
            }

            if (!NominalHelper.IsAlive(loadCaseSolution))
                return false;

            GetEvaluation(context).SyncToFamily();

            return true;
        }

        public new ISpecialResultsLoadCase GetEvaluation(IEvalContext context)
        {
            return (ISpecialResultsLoadCase)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SpecialResultsLoadCase(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SpecialResultsLoadCaseDef(this);
        }

        public IMoniker<ISpecialResultsSolution> LoadCaseSolution
        {
            get { return loadCaseSolution; }
        }

        public string Name
        {
            get { return loadCaseName; }
            set
            {
                if (loadCaseName == value)
                    return;
                Backup();
                loadCaseName = value;
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value)
                    return;
                Backup();
                isActive = value;
            }
        }

        protected internal SpecialResultsLoadCaseDef(IDeserializationProxy proxy)
            : base(proxy)
        { }

        /// <summary>
        /// Writes the base data and three keyed fields, then tags the stream with
        /// SpecialResultsLoadCaseDef_v1. The keys must stay in step with the fields that
        /// SetObjectData reads back from that type.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("loadCaseSolution", loadCaseSolution);
            info.AddValue("loadCaseName", loadCaseName);
            info.AddValue("isActive", isActive);
            DeserializationProxy.SetType(info, typeof(SpecialResultsLoadCaseDef_v1));
        }

        /// <summary>
        /// Restores the three fields from the v1 proxy data. Unlike the constructors, it does not
        /// clear the load-case cache.
        /// </summary>
        internal void SetObjectData(SpecialResultsLoadCaseDef_v1 data)
        {
            loadCaseSolution = data.loadCaseSolution;
            loadCaseName = data.loadCaseName;
            isActive = data.isActive;
        }
    }
}
