using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Keeps one change tracker per document for the Melmedex modeler: StartTracking takes the
    /// first snapshot of the document's objects, GetChanges reports what was added, changed and
    /// deleted since the last call, Reset takes a new snapshot (after an undo or redo the modeler
    /// restores its own state).
    /// </summary>
    internal class MelmedexChangeTrackerManager
    {
        private readonly Dictionary<IDocument, MelmedexGroupChangeTracker> _trackers = new Dictionary<IDocument, MelmedexGroupChangeTracker>();

        public void StartTracking(IDocument document)
        {
            if (document == null || _trackers.ContainsKey(document))
            {
                return;
            }

            var tracker = new MelmedexGroupChangeTracker(document);
            tracker.Reset();
            _trackers.Add(document, tracker);
        }

        public void Reset(IDocument document)
        {
            MelmedexGroupChangeTracker tracker;
            if (document != null && _trackers.TryGetValue(document, out tracker))
            {
                tracker.Reset();
            }
        }

        public IMelmedexGroupInformationProvider GetGroupChangeTracker(IDocument document)
        {
            MelmedexGroupChangeTracker tracker;
            if (document == null || !_trackers.TryGetValue(document, out tracker))
            {
                StartTracking(document);
                _trackers.TryGetValue(document, out tracker);
            }

            return tracker;
        }

        public MelmedexDetectedChanges GetChanges(IDocument document)
        {
            MelmedexGroupChangeTracker tracker = (MelmedexGroupChangeTracker)GetGroupChangeTracker(document);
            if (tracker == null)
            {
                return new MelmedexDetectedChanges(new List<IEvaluation>(), new List<IEvaluation>(), new List<IEvaluation>());
            }

            return tracker.GetChanges();
        }

        /// <summary>
        /// The tracker of one document; it also answers the modeler's questions about the
        /// document's groups (named selections, driven parameters, script parameters).
        /// </summary>
        private class MelmedexGroupChangeTracker : IMelmedexGroupInformationProvider
        {
            private readonly IDocument _document;
            private ObjectTracker<IEvaluation> _objectTracker;
            private readonly HashSet<IEvaluation> _groupsToReport = new HashSet<IEvaluation>();

            public MelmedexGroupChangeTracker(IDocument document)
            {
                _document = document;
            }

            public void Reset()
            {
                _objectTracker = new ObjectTracker<IEvaluation>(_document);
                _objectTracker.Initialize();
                _groupsToReport.Clear();
            }

            public MelmedexDetectedChanges GetChanges()
            {
                var added = new List<IEvaluation>();
                var deleted = new List<IEvaluation>();
                var changed = new List<IEvaluation>();
                _objectTracker.GetChanges(added, deleted, changed);

                // Groups whose tracking was restarted are reported as added again.
                foreach (IEvaluation group in _groupsToReport)
                {
                    if (!group.IsDeleted && !added.Contains(group))
                    {
                        changed.Remove(group);
                        added.Add(group);
                    }
                }

                _groupsToReport.Clear();
                return new MelmedexDetectedChanges(added, changed, deleted);
            }

            public ICollection<IEvaluation> GetNamedSelections()
            {
                return GetGroups<INamedSelection>().Cast<IEvaluation>().ToList();
            }

            public ICollection<IEvaluation> GetDrivenParameters()
            {
                var drivenParameters = new List<IEvaluation>();
                foreach (INamedSelection namedSelection in GetGroups<INamedSelection>())
                {
                    double value;
                    DimensionType dimensionType;
                    DimensionValueType dimensionValueType;
                    if (TryGetDimensionValue(namedSelection, out value, out dimensionType, out dimensionValueType))
                    {
                        drivenParameters.Add(namedSelection);
                    }
                }

                return drivenParameters;
            }

            public ICollection<IEvaluation> GetDrivenScriptParameters()
            {
                return GetGroups<INamedScriptParameter>().Cast<IEvaluation>().ToList();
            }

            public bool TryGetDimensionValue(IEvaluation eval, out double value, out DimensionType dimensionType, out DimensionValueType dimensionValueType)
            {
                value = 0;
                dimensionType = DimensionType.Linear;
                dimensionValueType = DimensionValueType.Device;

                INamedSelection namedSelection = eval as INamedSelection;
                if (namedSelection != null)
                {
                    return ApplicationManager.Application.TryGetNamedSelectionValue(namedSelection, out value, out dimensionType, out dimensionValueType, true);
                }

                INamedScriptParameter scriptParameter = eval as INamedScriptParameter;
                if (scriptParameter != null)
                {
                    value = scriptParameter.Value;
                    if (scriptParameter.UnitType == NamedScriptParameterUnitType.Angle)
                    {
                        dimensionType = DimensionType.Angular;
                    }

                    return true;
                }

                return false;
            }

            public void ResetGroupTracking(ICollection<IEvaluation> evals)
            {
                foreach (IEvaluation eval in evals)
                {
                    _groupsToReport.Add(eval);
                }
            }

            private IEnumerable<T> GetGroups<T>() where T : class, IEvaluation
            {
                IPart rootPart = OblaLio.CyroTra.Utilities.StaticUtilities.GetRootPartFromDocument(_document);
                if (rootPart == null)
                {
                    return Enumerable.Empty<T>();
                }

                return rootPart.GetChildren<IStoredSelectionTable>().SelectMany(table => table.GetChildren<T>());
            }
        }
    }
}
