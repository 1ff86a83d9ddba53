// Stand-in for the simulation suite's part manager (the class DSPartMgr that Melmedex.Common.Interop.DSPartMgr.DSPartMgr
// wraps), a native server of the suite, which is not here. It does the plain work its callers ask for: it keeps the
// assemblies attached to it (each for a CAD file, its parts and parameters empty, since no CAD reader is here), saves
// them to its database file and loads them back, takes preferences, counts no messages and raises no progress.
// Members that no caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.WBPlugInPM;

namespace Ans.ComponentSystem.Servers
{
    [Guid("bce7e2ec-c6cc-40d1-a79b-1f2acf2b9283")]
    internal class DSPartMgr : IPmPartMgr
    {
        private readonly List<PmAssembly> _assemblies = new List<PmAssembly>();
        private readonly Dictionary<ePrefType, object> _preferences = new Dictionary<ePrefType, object>();
        private readonly PmPreferenceObject _preferenceObject = new PmPreferenceObject();
        private readonly AnsDelegate _onProgress = new AnsDelegate();
        private uint _nextId = 1;

        /// <summary>Starts the manager empty: no assembly is attached.</summary>
        void IPmPartMgr.Initialize()
        {
            _assemblies.Clear();
            _nextId = 1;
        }

        IPmAssemblyColl IPmPartMgr.Assemblies { get => new PmAssemblyColl(_assemblies); }

        object IPmPartMgr.OnProgress { get => _onProgress; }

        IPmPreferenceObject IPmPartMgr.PreferenceObject { get => _preferenceObject; }

        void IPmPartMgr.SetPref(ePrefType ePrefVal, object vPrefVal) => _preferences[ePrefVal] = vPrefVal;

        /// <summary>Attaches an assembly for the CAD file; the plug-in that would read it (bsGPIName) is not here, so
        /// the assembly has no parts.</summary>
        IPmAssembly IPmPartMgr.AttachAssembly(string bsGPIName, string bsDocName)
        {
            if (!File.Exists(bsDocName))
            {
                throw new FileNotFoundException("The CAD file is not there.", bsDocName);
            }
            var assembly = new PmAssembly(_nextId++, bsDocName);
            _assemblies.Add(assembly);
            return assembly;
        }

        IPmAssembly IPmPartMgr.get_AssemblyById(uint uiId)
        {
            return _assemblies.FirstOrDefault(a => a.Id == uiId) ?? throw new ArgumentException("No assembly has the id " + uiId + ".", nameof(uiId));
        }

        /// <summary>Nothing to rebuild: the assembly's parts come from its CAD file, which no reader here reads.</summary>
        void IPmPartMgr.RefreshAssembly2(IPmAssembly piAsm, eParamUpdateMethod eUpdateMethod, int bForce)
        {
        }

        /// <summary>The database file: one line an assembly, its id and its CAD file, separated by a tab.</summary>
        void IPmPartMgr.SaveToFile(string bsFilename, int bUseMarks, eEntityState eStateFlags)
        {
            File.WriteAllLines(bsFilename, _assemblies.Select(a => a.Id + "\t" + a.CADFile));
        }

        void IPmPartMgr.LoadFromFile(string bsFilename)
        {
            _assemblies.Clear();
            foreach (string line in File.ReadAllLines(bsFilename))
            {
                string[] fields = line.Split('\t');
                _assemblies.Add(new PmAssembly(uint.Parse(fields[0]), fields[1]));
            }
            _nextId = _assemblies.Count == 0 ? 1 : _assemblies.Max(a => a.Id) + 1;
        }

        uint IPmPartMgr.NumberErrorMessages() => 0;
        uint IPmPartMgr.NumberWarningMessages() => 0;
        string IPmPartMgr.GetErrorMessage(int iIndex) => throw new ArgumentOutOfRangeException(nameof(iIndex), "There are no error messages.");
        string IPmPartMgr.GetWarningMessage(int iIndex) => throw new ArgumentOutOfRangeException(nameof(iIndex), "There are no warning messages.");

        IPmComponentColl IPmPartMgr.RootComponents { get => throw new NotSupportedException(); }
        object IPmPartMgr.PreferenceManager { set => throw new NotSupportedException(); }
        int IPmPartMgr.ReleaseHold { set => throw new NotSupportedException(); }
        object IPmPartMgr.BRepCache { get => throw new NotSupportedException(); }
        object IPmPartMgr.ParameterManager { set => throw new NotSupportedException(); }
        uint IPmPartMgr.NumberPartsAddedOnRefresh { get => throw new NotSupportedException(); }
        uint IPmPartMgr.NumberPartsLostOnRefresh { get => throw new NotSupportedException(); }
        object IPmPartMgr.OnError { get => throw new NotSupportedException(); }
        object IPmPartMgr.OnWarning { get => throw new NotSupportedException(); }
        string IPmPartMgr.LastErrorMessages { get => throw new NotSupportedException(); }
        string IPmPartMgr.LastWarningMessages { get => throw new NotSupportedException(); }
        object IPmPartMgr.OnFirstStageComplete { get => throw new NotSupportedException(); }
        double IPmPartMgr.ImportTime { get => throw new NotSupportedException(); }
        double IPmPartMgr.FacetMemoryUsage { get => throw new NotSupportedException(); }
        void IPmPartMgr.Save(object piStgOrStrm, int bUseMarks, eEntityState eStateFlags) => throw new NotSupportedException();
        void IPmPartMgr.Resume(object piStgOrStrm) => throw new NotSupportedException();
        IPmAssembly IPmPartMgr.get_AssemblyByName(string bsName) => throw new NotSupportedException();
        void IPmPartMgr.CancelOperation() => throw new NotSupportedException();
        void IPmPartMgr.DeleteAssembly(uint uiAsmId) => throw new NotSupportedException();
        ePartComparison IPmPartMgr.CompareParts(uint uiPartId1, uint uiPartId2) => throw new NotSupportedException();
        string IPmPartMgr.GetLocalizedString(string bsSourceTable, string bsStringId) => throw new NotSupportedException();
        void IPmPartMgr.LoadStringTable(string bsSourceTable, string bsTableLocation) => throw new NotSupportedException();
        void IPmPartMgr.WriteLogFile(string bsLogFilename) => throw new NotSupportedException();
        void IPmPartMgr.UpdateAssembly(IPmAssembly piAsm, int bForceUpdate, int bUpdatingForEdit) => throw new NotSupportedException();
        object IPmPartMgr.GetPref(ePrefType ePrefVal) => throw new NotSupportedException();
        void IPmPartMgr.UpdateForCloning(IPmAssembly piAsm) => throw new NotSupportedException();
        void IPmPartMgr.OnTerminate() => throw new NotSupportedException();
        void IPmPartMgr.CleanCache() => throw new NotSupportedException();
        IPmPart IPmPartMgr.get_PartById(uint uiId) => throw new NotSupportedException();
        void IPmPartMgr.AttachAttribute(uint uiPartId, uint uiRefId) => throw new NotSupportedException();
        int IPmPartMgr.VerifyReference(uint uiPartId, uint uiRefId) => throw new NotSupportedException();
        int IPmPartMgr.UpdateCoordinateSystems(IAnsCoordinateSystemColl piCSysColl) => throw new NotSupportedException();
        int IPmPartMgr.UpdateCoordinateSystem(IAnsCoordinateSystem piCSys) => throw new NotSupportedException();
        int IPmPartMgr.DidLastUpdateChangeAssemblyComponents() => throw new NotSupportedException();
        void IPmPartMgr.LoadFromFile2(string bsFilename, int bKeepTopoRefs) => throw new NotSupportedException();
        void IPmPartMgr.SelectiveAssemblyUpdateByID(IPmAssembly piAsm, IAnsUINTColl piPartIds, eParamUpdateMethod ePassCurrPs) => throw new NotSupportedException();
        void IPmPartMgr.SelectiveAssemblyUpdateByName(IPmAssembly piAsm, IAnsBSTRColl piPartNames, eParamUpdateMethod ePassCurrPs) => throw new NotSupportedException();
        void IPmPartMgr.UpdatePartCADMAP(object piBRepCreator, IPmPart piPart) => throw new NotSupportedException();
        IPmAssembly IPmPartMgr.DuplicateAssembly(IPmAssembly piAsm) => throw new NotSupportedException();
        uint IPmPartMgr.SourceReferenceId(uint uiCopyId) => throw new NotSupportedException();
        uint IPmPartMgr.OffsetReferenceId(uint uiSourceId) => throw new NotSupportedException();
        void IPmPartMgr.ClearOffsetMaps() => throw new NotSupportedException();
        void IPmPartMgr.ResumeASim(object piStgOrStrm) => throw new NotSupportedException();
        void IPmPartMgr.LoadFromFileASim(string bsFilename) => throw new NotSupportedException();
        void IPmPartMgr.ReInstancePart(uint uiPart1ID, uint uiPart2ID) => throw new NotSupportedException();
        void IPmPartMgr.RemovePartById(uint uiPartID) => throw new NotSupportedException();
        string IPmPartMgr.ConvertAssembly(string bsGPIName, string bsDocName, eOutputFileType eFileType) => throw new NotSupportedException();
        void IPmPartMgr.UpdateFromFile(string bsPMDBFile) => throw new NotSupportedException();
        void IPmPartMgr.UpdateAssemblyFromFile(uint uiAssemblyId, string bsPMDBFile) => throw new NotSupportedException();
        void IPmPartMgr.SaveLightweight(object piStgOrStrm, int bUseMarks, eEntityState eStateFlags) => throw new NotSupportedException();
        IAnsUINTUINTPairColl IPmPartMgr.LoadFromFile3(string bsFilename) => throw new NotSupportedException();
        IAnsUINTUINTPairColl IPmPartMgr.UpdateFromFile2(string bsPMDBFile) => throw new NotSupportedException();
        IAnsUINTUINTPairColl IPmPartMgr.UpdateAssemblyFromFile2(uint uiAssemblyId, string bsPMDBFile) => throw new NotSupportedException();
        IPmPart IPmPartMgr.AddBoxToAssembly(string bsName, IPmAssembly piAssembly, IAnsXYZ piP1, IAnsXYZ piP2) => throw new NotSupportedException();
        void IPmPartMgr.UpdateBoxPrimitive(uint uiPartId, IAnsXYZ piP1, IAnsXYZ piP2) => throw new NotSupportedException();
        IPmPart IPmPartMgr.CreateAndAddPart(IPmAssembly piParentAsm, object piBRepCreator) => throw new NotSupportedException();
        IPmPart IPmPartMgr.CreateAndAddInstancePart(IPmAssembly piParentAsm, IPmPart piInstancePart) => throw new NotSupportedException();
        IPmAssembly IPmPartMgr.CreateAndAddRootAssembly() => throw new NotSupportedException();
        IPmAssembly IPmPartMgr.CreateAndAddAssembly(IPmAssembly piParentAsm) => throw new NotSupportedException();
        void IPmPartMgr.SaveToMultiPlatformStream(IAnsMultiplatformStream piMultiPlatformStream, IAnsUINTColl piComponentsToSave, IPmSaveOptions piFlags) => throw new NotSupportedException();
        void IPmPartMgr.LoadFromMultiPlatformStream(IAnsMultiplatformStream piMultiPlatformStream) => throw new NotSupportedException();
        void IPmPartMgr.SaveToDSStream(IHasDSStream piDSStream, IAnsUINTColl piComponentsToSave, IPmSaveOptions piFlags) => throw new NotSupportedException();
        void IPmPartMgr.LoadFromDSStream(IHasDSStream piDSStream) => throw new NotSupportedException();
        void IPmPartMgr.GetPartIdForRefId(uint uiRefId, out uint puiPartId) => throw new NotSupportedException();
    }
}
