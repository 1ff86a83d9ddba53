using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Parameter study under a special-results solution: keeps design points, result values per
    /// design point, thumbnails and chart selections. Results live in two forms, monikers as read
    /// from the archive and resolved calculations built on demand, and only one of them is filled
    /// at a time.
    /// </summary>
    [Serializable]
    public class SrParameterStudyDef : DefinitionWithUpdate, ISrParameterStudyDef
    {
        /// <summary>
        /// Constructs a new parameter study definition under the given solution.
        /// </summary>
        /// <param name="parent">Must be non-null.</param>
        /// <param name="name">Name of the Parameter Study.</param>
        ///
        public SrParameterStudyDef(ISpecialResultsSolutionDef parent, string name)
            : base(parent)
        {
            this.name = name;
        }

        /// <summary>
        /// For Definiton's cloning (DefinitionWithUpdate.Clone()), deep copy
        /// needs to be done appropriately.
        /// </summary>
        /// <param name="other">Cannot be null.</param>
        protected SrParameterStudyDef(SrParameterStudyDef other)
            :base (other)
        {
            // The null check runs after base(other) has already used the argument, so it guards
            // only the copying below.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // The chart monikers are shared with the source, not copied.
            name = other.name;

            multiDimensionalSweep = other.multiDimensionalSweep;
            chartXAxisSelectedItem = other.chartXAxisSelectedItem;
            chartYAxisSelectedItem = other.chartYAxisSelectedItem;
            chartColorBySelectedItem = other.chartColorBySelectedItem;

            // Each inner dictionary is copied so that changing results in the clone leaves the
            // source untouched.
            if (other.runtimeResults != null)
            {
                runtimeResults = new Dictionary<ISpecialResultsCalculation, IDictionary<int, double>>();
                foreach (var kvp in other.runtimeResults)
                {
                    IDictionary<int, double> innerDict = new Dictionary<int, double>();
                    foreach (var innerKvp in kvp.Value)
                    {
                        innerDict.Add(innerKvp);
                    }
                    runtimeResults.Add(kvp.Key, innerDict);
                }
            }

            if (other.savedResults != null)
            {
                savedResults = new Dictionary<IMoniker<ISpecialResultsCalculation>, IDictionary<int, double>>();
                foreach (var kvp in other.savedResults)
                {
                    IDictionary<int, double> innerDict = new Dictionary<int, double>();
                    foreach (var innerKvp in kvp.Value)
                    {
                        innerDict.Add(innerKvp);
                    }
                    savedResults.Add(kvp.Key, innerDict);
                }
            }

            // Only the outer map is copied; the clone shares each design point's pair collection
            // with the source.
            foreach (KeyValuePair<int, ICollection<Pair<ISrDesignParameter, int>>> pair in other.designPoints)
            {
                designPoints.Add(pair);
            }

            foreach (KeyValuePair<int, byte[]> kvp in other.thumbnails)
            {
                thumbnails.Add(kvp);
            }
        }

        /// <summary>
        /// If false, merging is not performed.
        /// </summary>
        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // Parameter studies are never merged into another document.
            return false;
        }

        #region DefinitionUpdateWorker

        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Creates the worker used to compute updates for this definition.
        /// </summary>
        /// <returns>The worker created.</returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// A key that identifies the worker class used to compute updates for
        /// this definition.
        /// </summary>
        /// <seealso cref="DefaultDefinitionUpdateWorkerWithNoPostUpdate"/>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Invoked by the framework to perform an update of this definition.
        /// </summary>
        /// <returns>Whether the update succeeded.</returns>
        public override bool Update()
        {
            // Nothing beyond the base update is done here; any failure reported by the base is
            // passed on.
            if (!base.Update())
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Returns an <see cref="E:SolutionDef.Evaluation"/> that has been
        /// bound to a <see cref="T:EvalContext"/> with details of how the evaluation
        /// is to be performed.
        /// </summary>
        public new ISrParameterStudy GetEvaluation(IEvalContext context)
        {
            // The cast throws if the base returns an evaluation of another type; CreateEvaluation
            // always yields SrParameterStudy.
            return (ISrParameterStudy)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates a <see cref="SrParameterStudy"/>.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SrParameterStudy(context, this);
        }

        /// <summary>
        /// Creates a new <see cref="SrParameterStudyDef"/> to be
        /// the clone of  this definition.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new SrParameterStudyDef(this);
        }

        /// <summary>
        /// Used when restoring from the archive; fields are filled later by SetObjectData.
        /// </summary>
        protected internal SrParameterStudyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Ensures that serialization is version safe and that none of the
        /// transient data is inadvertently serialized.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Design points and the chart settings' targets are not part of the keys below; design
            // points are rebuilt from the parameters rather than stored.
            base.GetObjectData(info, context);

            info.AddValue("name", name);

            info.AddValue("multiDimensionalSweep", multiDimensionalSweep);
            info.AddValue("chartXAxisSelectedItem", chartXAxisSelectedItem);
            info.AddValue("chartYAxisSelectedItem", chartYAxisSelectedItem);
            info.AddValue("chartColorBySelectedItem", chartColorBySelectedItem);

            // Resolved runtime results are written when built. When Results was not read since
            // loading, the results read from the archive are written back as they are.
            if (runtimeResults != null)
            {
                //make a flattened Set containing data to be saved
                var resultsToSave = new Set<KeyValuePair<IMoniker<ISpecialResultsCalculation>, KeyValuePair<int, double>>>();
                foreach (KeyValuePair<ISpecialResultsCalculation, IDictionary<int, double>> kvp in runtimeResults)
                {
                    foreach (KeyValuePair<int, double> innerKvp in kvp.Value)
                    {
                        // Each value becomes one (calculation moniker, (design point, value))
                        // entry; a calculation with 3 design points writes 3 entries.
                        resultsToSave.Add(new KeyValuePair<IMoniker<ISpecialResultsCalculation>, KeyValuePair<int, double>>(kvp.Key.Moniker, new KeyValuePair<int, double>(innerKvp.Key, innerKvp.Value)));
                    }
                }
                info.AddValue("savedResults", resultsToSave.ToArray());
            }
            else if (savedResults != null)
            {
                var resultsToSave = new Set<KeyValuePair<IMoniker<ISpecialResultsCalculation>, KeyValuePair<int, double>>>();
                foreach (KeyValuePair<IMoniker<ISpecialResultsCalculation>, IDictionary<int, double>> kvp in savedResults)
                {
                    foreach (KeyValuePair<int, double> innerKvp in kvp.Value)
                    {
                        resultsToSave.Add(new KeyValuePair<IMoniker<ISpecialResultsCalculation>, KeyValuePair<int, double>>(kvp.Key, innerKvp));
                    }
                }
                info.AddValue("savedResults", resultsToSave.ToArray());
            }

            info.AddValue("thumbnails", thumbnails.ToArray());

            // Reading goes through SrParameterStudyDef_v1, which then hands its fields to
            // SetObjectData.
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SrParameterStudyDef_v1));
        }

        internal void SetObjectData(Serialization.SrParameterStudyDef_v1 data)
        {
            name = data.name;

            multiDimensionalSweep = data.multiDimensionalSweep;
            chartXAxisSelectedItem = data.chartXAxisSelectedItem;
            chartYAxisSelectedItem = data.chartYAxisSelectedItem;
            chartColorBySelectedItem = data.chartColorBySelectedItem;

            // Always replaced, even when the archive has no results, so Results starts from this
            // set and not from an earlier state.
            savedResults = new Dictionary<IMoniker<ISpecialResultsCalculation>, IDictionary<int, double>>();
            if (data.savedResults != null)
            {
                foreach (KeyValuePair<IMoniker<ISpecialResultsCalculation>, KeyValuePair<int, double>> innerKvp in data.savedResults)
                {
                    IDictionary<int, double> innerDict;
                    // This regroups the flattened entries by moniker. A repeated design point
                    // index under the same moniker throws at Add.
                    if (!savedResults.TryGetValue(innerKvp.Key, out innerDict)) //if a place for this solution's results DNE, create it.
                    {
                        innerDict = new Dictionary<int, double> { { innerKvp.Value.Key, innerKvp.Value.Value } };
                        savedResults.Add(innerKvp.Key, innerDict);
                    }
                    else
                    {
                        innerDict.Add(innerKvp.Value);
                    }
                }
            }

            // Thumbnails are replaced wholesale. A repeated index in the archive throws.
            thumbnails = new Dictionary<int, byte[]>();
            if (data.thumbnails != null)
            {
                foreach (KeyValuePair<int, byte[]> kvp in data.thumbnails)
                {
                    thumbnails.Add(kvp);
                }
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (name == value)
                {
                    return;
                }

                // Backup is taken only for real changes, so setting the same name records no undo
                // state.
                Backup();
                name = value;
            }
        }
        private string name;

        public IList<ISrDesignParameter> Parameters
        {
            // Resolved on every read. The result is empty when the document has no context or
            // evaluation, and parameters that are no longer alive are dropped.
            get
            {
                var context = DocManager.Instance.GetContext(Document);
                if (context == null)
                {
                    return CollectionHelper.ToList(EmptyCollection<ISrDesignParameter>.Default);
                }

                var psEvaluation = GetEvaluation(context);

                if (psEvaluation == null)
                {
                    return CollectionHelper.ToList(EmptyCollection<ISrDesignParameter>.Default);
                }

                return psEvaluation.GetChildren<ISrDesignParameter>().Where(p => NominalHelper.IsAlive(p)).ToList();
            }
        }

        public IDictionary<int, ICollection<Pair<ISrDesignParameter, int>>> DesignPoints { get { return designPoints; } }

        /// <summary>
        /// Dictionary of Design Points:
        ///
        /// Design Point Index -> Collection (<Design Parameter> -> <value index>)
        /// </summary>
        private IDictionary<int, ICollection<Pair<ISrDesignParameter, int>>> designPoints = new Dictionary<int, ICollection<Pair<ISrDesignParameter, int>>>();

        /// <summary>
        /// Lists all Result indexed by Design Point. Includes Result evaluation.
        /// </summary>
        public IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> Results
        {
            get
            {
                // Resolved only once. A calculation whose moniker does not resolve is dropped for
                // good. While there is no context, saved results are not cached, so they are
                // resolved on a later read.
                if (runtimeResults == null) //if results are not runtime cached, regenerate from saved results.
                {
                    var context = DocManager.Instance.GetContext(Document);
                    if (context == null && savedResults != null)
                    {
                        return new Dictionary<ISpecialResultsCalculation, IDictionary<int, double>>();
                    }
                    runtimeResults = new Dictionary<ISpecialResultsCalculation, IDictionary<int, double>>();
                    if (savedResults != null && context != null)
                    {
                        foreach (var compositeKey in savedResults)
                        {
                            var calcsInArchive = compositeKey.Key.Resolve(context);
                            if (calcsInArchive != null)
                            {
                                // The inner dictionary is shared with savedResults, not copied.
                                runtimeResults.Add(calcsInArchive, compositeKey.Value);
                            }
                        }
                    }
                }
                return runtimeResults;
            }
        }

        /// <summary>
        /// Lists all Results and their raw values as previously stored in the archive.
        ///
        /// Result Calculation Moniker -> Design Point Index -> Result Value
        /// </summary>
        private IDictionary<IMoniker<ISpecialResultsCalculation>, IDictionary<int, double>> savedResults;

        /// <summary>
        /// Runtime Results includes Result calculations and entries for each results at each design point.
        /// This is not saved to the archive.
        /// </summary>
        private IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> runtimeResults;

        /// <summary>
        /// For some Design Point Index, this is a Png associated with a thumbnail for the results.
        /// </summary>
        public IDictionary<int, byte[]> Thumbnails { get { return thumbnails; } }
        private IDictionary<int, byte[]> thumbnails = new Dictionary<int, byte[]>();

        public bool MultiDimensionalSweep
        {
            get { return multiDimensionalSweep; }
            set
            {
                if (multiDimensionalSweep == value)
                {
                    return;
                }

                Backup();
                multiDimensionalSweep = value;
            }
        }
        private bool multiDimensionalSweep = true;


        public IMoniker<IEvaluation> ChartXAxisSelectedItem
        {
            get { return chartXAxisSelectedItem; }
            set
            {
                // Unlike Name and MultiDimensionalSweep, chart selections take no Backup, so they
                // are not part of undo.
                if (chartXAxisSelectedItem == value)
                {
                    return;
                }

                chartXAxisSelectedItem = value;
            }
        }

        public IMoniker<IEvaluation> ChartYAxisSelectedItem
        {
            get { return chartYAxisSelectedItem; }
            set
            {
                if (chartYAxisSelectedItem == value)
                {
                    return;
                }

                chartYAxisSelectedItem = value;
            }
        }

        public IMoniker<IEvaluation> ChartColorBySelectedItem
        {
            get { return chartColorBySelectedItem; }
            set
            {
                if (chartColorBySelectedItem == value)
                {
                    return;
                }

                chartColorBySelectedItem = value;
            }
        }

        private IMoniker<IEvaluation> chartXAxisSelectedItem;
        private IMoniker<IEvaluation> chartYAxisSelectedItem;
        private IMoniker<IEvaluation> chartColorBySelectedItem;

        public void RebuildDesignPoints()
        {
            // Callers holding DesignPoints see this same dictionary cleared and refilled.
            designPoints.Clear();

            // With one parameter or none, every combination is the same set as one point per
            // value, so the simpler build below is used.
            if (MultiDimensionalSweep && Parameters.Count > 1)
            {
                BuildAllDesignPointCombos();
                return;
            }

            // Design points here are keyed by value index. Parameters that share an index share a
            // point; with values 1..3 and 1..2 you get point 1 {A1,B1}, point 2 {A2,B2} and point
            // 3 {A3}.
            foreach (var param in Parameters)
            {
                foreach (var kvp in param.Values)
                {
                    var index = kvp.Key;
                    var pair = new Pair<ISrDesignParameter, int>(param, index);

                    ICollection<Pair<ISrDesignParameter, int>> pairCollection;
                    if (!designPoints.TryGetValue(index, out pairCollection))
                    {
                        designPoints.Add(index, new Set<Pair<ISrDesignParameter, int>> { pair });
                    }
                    else
                    {
                        pairCollection.Add(pair);
                    }
                }
            }
        }

        public void BuildAllDesignPointCombos()
        {
            // This assumes value indices for every parameter run from 1 upward with no gaps. The
            // counters start at 1 and wrap when the next index is missing.
            var count = 1;
            var paramOncePtr = new Dictionary<ISrDesignParameter, int>();
            var estDesignPoints = 1;

            foreach (var param in Parameters)
            {
                // The product of the value counts; with 3 and 2 values this gives 6 points,
                // numbered 1..6. Any parameter with no values makes the product 0, so no points
                // are built.
                estDesignPoints *= param.Values.Count;
                paramOncePtr.Add(param, 1);
            }
            for (int i = 0; i < estDesignPoints; i++)
            {
                designPoints.Add(count++, new Set<Pair<ISrDesignParameter, int>>());
            }

            // Odometer walk. The last parameter changes fastest, and a parameter moves forward
            // only when every parameter after it has wrapped. For A{1,2} and B{1,2,3} the points
            // are A1B1, A1B2, A1B3, A2B1 and so on.
            foreach (var designPoint in designPoints)
            {
                ISrDesignParameter paramOnceMarker = null;
                IList<Pair<ISrDesignParameter, int>> dpOrderList = new List<Pair<ISrDesignParameter, int>>();
                // Parameters is evaluated again on every pass, so its order must stay stable
                // throughout the build.
                foreach (var param in Parameters.Reverse())
                {
                    if (paramOnceMarker == null)
                    {
                        paramOnceMarker = param;
                    }
                    dpOrderList.Add(new Pair<ISrDesignParameter, int>(param, paramOncePtr[param]));
                    if (param == paramOnceMarker)
                    {
                        paramOncePtr[param]++;
                        if (!param.Values.ContainsKey(paramOncePtr[param]))
                        {
                            paramOncePtr[param] = 1;
                            paramOnceMarker = null;
                        }
                    }
                }
                // The pairs were collected last to first; this puts them back in parameter order.
                foreach (var dpOrdered in dpOrderList.Reverse())
                {
                    designPoint.Value.Add(dpOrdered);
                }
            }
        }
    }
}
