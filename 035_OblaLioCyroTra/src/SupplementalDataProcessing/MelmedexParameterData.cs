/*
 * Creates, deletes, renames and re-values parameters driven by named selections or named script
 * parameters, keeping the model engine and the connectivity manager's assembly-parameter
 * dictionary in step. Each create attaches a definition from MelmedexParameterHelper to the
 * engine, then records the returned reference. Each delete removes the parameter from the engine,
 * then from the dictionary. Import walks the provider's driven items and passes the ones that
 * could not be created to ResetGroupTracking. The selection and script-parameter methods follow
 * the same steps.
 */
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.DSPartMgr;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Holds no state beyond the model manager and named selection data given at construction; all
    /// parameter state lives in the engine and the connectivity dictionary.
    /// </summary>
    public class MelmedexParameterData
    {
        private ICyroTra _modelManager;
        private MelmedexNamedSelectionData _namedSelectionData;
        public MelmedexParameterData(ICyroTra modelManager, MelmedexNamedSelectionData namedSelectionData)
        {
            _modelManager = modelManager;
            _namedSelectionData = namedSelectionData;
        }

        public void ImportDrivenParameters(IMelmedexAssemblyReference rootAssemblyReference, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            var reCreate = new List<INamedSelection>();
            foreach (var loadInformation in groupInformationProvider.GetDrivenParameters())
            {
                var parameterNamedSelection = loadInformation as INamedSelection;
                // Items that are not INamedSelection are skipped without being collected; only
                // items whose creation returned false go into reCreate.
                if (parameterNamedSelection == null || CreateDrivenParameter(rootAssemblyReference, parameterNamedSelection))
                {
                    continue;
                }
                reCreate.Add(parameterNamedSelection);
            }

            // Cast throws InvalidCastException if a collected item is not also an IEvaluation, and
            // ToList runs the cast before the call. An empty list is still passed when every item
            // was created.
            groupInformationProvider.ResetGroupTracking(reCreate.Cast<IEvaluation>().ToList());
        }

        public bool CreateDrivenParameter(IMelmedexAssemblyReference rootAssemblyReference, INamedSelection parameterNamedSelection)
        {
            // A null definition means nothing is attached or recorded, which the caller sees as
            // false.
            var definition = MelmedexParameterHelper.CreateParameter(parameterNamedSelection, _modelManager.GroupInformationProvider);
            if (definition == null)
            {
                return false;
            }

            var param = _modelManager.ModelManagerEngine.AttachParameter(rootAssemblyReference, definition);
            // The reference returned by AttachParameter is what later lookups and deletes match
            // on, so it is recorded right after attaching.
            _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.Add(rootAssemblyReference, param);
            return true;
        }

        public void DeleteDrivenParameter(IMelmedexAssemblyReference assemblyReference, IMelmedexParameterReference parameterReference)
        {
            // The engine is cleared first, then the dictionary, which is the reverse of the
            // creation order.
            _modelManager.ModelManagerEngine.DeleteParameter(assemblyReference, parameterReference);
            _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.Remove(assemblyReference, parameterReference);
        }

        public void UpdateDrivenParameterName(IMelmedexAssemblyReference rootAssemblyReference, INamedSelection parameterNamedSelection)
        {
            // Renaming is done by deleting the group and creating the parameter again. The bool
            // from the create call is discarded, so nothing reports when no definition could be
            // built.
            _namedSelectionData.DeleteGroup(parameterNamedSelection);
            CreateDrivenParameter(rootAssemblyReference, parameterNamedSelection);
        }

        public void UpdateDrivenParameterValue(IMelmedexAssemblyReference rootAssemblyReference, INamedSelection parameterNamedSelection)
        {
            var parameterReference = GetExistingParameterByStoredSelection(rootAssemblyReference, parameterNamedSelection);
            double newValue;
            // Nothing is set unless TryGetParameterValue yields a value for the selection.
            if (parameterNamedSelection != null && MelmedexParameterHelper.TryGetParameterValue(parameterNamedSelection, _modelManager.GroupInformationProvider, out newValue))
            {
                _modelManager.ModelManagerEngine.SetParameterValue(rootAssemblyReference, parameterReference, newValue);
            }
        }

        public void ImportDrivenScriptParameters(IMelmedexAssemblyReference rootAssemblyReference, IMelmedexGroupInformationProvider groupInformationProvider)
        {
            var reCreate = new List<INamedScriptParameter>();
            foreach (var loadInformation in groupInformationProvider.GetDrivenScriptParameters())
            {
                var namedScriptParameter = loadInformation as INamedScriptParameter;
                // Same flow as ImportDrivenParameters, applied to the provider's driven script
                // parameters.
                if (namedScriptParameter == null || CreateDrivenScriptParameter(rootAssemblyReference, namedScriptParameter))
                {
                    continue;
                }
                reCreate.Add(namedScriptParameter);
            }

            groupInformationProvider.ResetGroupTracking(reCreate.Cast<IEvaluation>().ToList());
        }

        public bool CreateDrivenScriptParameter(IMelmedexAssemblyReference rootAssemblyReference, INamedScriptParameter namedScriptParameter)
        {
            var definition = MelmedexParameterHelper.CreateParameter(namedScriptParameter, _modelManager.GroupInformationProvider);
            if (definition == null)
            {
                return false;
            }

            var param = _modelManager.ModelManagerEngine.AttachParameter(rootAssemblyReference, definition);
            _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.Add(rootAssemblyReference, param);
            return true;
        }

        public void DeleteDrivenScriptParameter(IMelmedexAssemblyReference assemblyReference, IMelmedexParameterReference parameterReference)
        {
            _modelManager.ModelManagerEngine.DeleteParameter(assemblyReference, parameterReference);
            _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.Remove(assemblyReference, parameterReference);
        }

        public void UpdateDrivenScriptParameterName(IMelmedexAssemblyReference rootAssemblyReference, INamedScriptParameter namedScriptParameter)
        {
            // The same delete-then-create rename as UpdateDrivenParameterName, and the create
            // result is discarded here as well.
            _namedSelectionData.DeleteGroup(namedScriptParameter);
            CreateDrivenScriptParameter(rootAssemblyReference, namedScriptParameter);
        }

        public void UpdateDrivenScriptParameterValue(IMelmedexAssemblyReference rootAssemblyReference, INamedScriptParameter namedScriptParameter)
        {
            var parameterReference = GetExistingParameterByStoredSelection(rootAssemblyReference, namedScriptParameter);
            double newValue;
            if (namedScriptParameter != null && MelmedexParameterHelper.TryGetParameterValue(namedScriptParameter, _modelManager.GroupInformationProvider, out newValue))
            {
                _modelManager.ModelManagerEngine.SetParameterValue(rootAssemblyReference, parameterReference, newValue);
            }
        }

        /// <summary>
        /// Scans the parameters recorded for the assembly in order and returns the first whose
        /// Moniker Equals the selection's moniker, or null when none matches.
        /// </summary>
        private IMelmedexParameterReference GetExistingParameterByStoredSelection(IMelmedexAssemblyReference assemblyReference, IStoredSelection storedSelection)
        {
            var references = _modelManager.ConnectivityManager.AssemblyParameterReferencesDictionary.GetParametersByAssemblyReference(assemblyReference);
            var selection = storedSelection.Moniker;

            foreach (var reference in references)
            {
                if (reference.Moniker.Equals(selection))
                {
                    return reference;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Pairs an engine parameter with the stored selection it was built from; both are fixed at
    /// construction.
    /// </summary>
    public class MelmedexParameterDefinition : IMelmedexParameterDefinition
    {
        private readonly IPmParameter _parameter;

        public MelmedexParameterDefinition(IPmParameter parameter, IStoredSelection drivenParameter)
        {
            _parameter = parameter;
            StoredSelection = drivenParameter;
        }

        public IPmParameter PMParameter
        {
            get
            {
                return _parameter;
            }
        }

        public IStoredSelection StoredSelection { get; private set; }
    }
}
