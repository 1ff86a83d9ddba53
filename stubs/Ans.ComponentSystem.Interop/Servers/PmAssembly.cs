// Stand-in for the simulation suite's assembly of the part manager (the class behind IPmAssembly), a native server of
// the suite, which is not here. It keeps its id, its CAD file and its preferences; its parts and parameters are empty,
// since no CAD reader is here to fill them. Members that no caller uses throw NotSupportedException (the interface
// makes the class declare them).
using System;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;

namespace Ans.ComponentSystem.Servers
{
    internal class PmAssembly : IPmAssembly
    {
        private readonly PmPreferenceObject _preferenceObject = new PmPreferenceObject();

        public PmAssembly(uint id, string cadFile)
        {
            Id = id;
            CADFile = cadFile;
        }

        /// <summary>The id the part manager gives the assembly (its get_AssemblyById).</summary>
        public uint Id { get; }

        public string CADFile { get; set; }

        IPmPreferenceObject IPmAssembly.PreferenceObject { get => _preferenceObject; }
        IPmParameterColl IPmAssembly.Parameters { get => new PmParameterColl(); }
        IPmPartColl IPmAssembly.get_Parts(int bRecursive) => new PmPartColl();

        string IPmAssembly.Name { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        eEntityState IPmAssembly.EntityState { get => throw new NotSupportedException(); }
        string IPmAssembly.CADSource { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        IPmAttributeColl IPmAssembly.get_AttributesByName(ePMAttributeType eAttriType, string bsName) => throw new NotSupportedException();
        IPmAssemblyColl IPmAssembly.get_Assemblies(int bRecursive) => throw new NotSupportedException();
        void IPmAssembly.AddParameter(IPmParameter piParam) => throw new NotSupportedException();
        void IPmAssembly.CreateAndAddAttribute(ePMAttributeType eAttriType, string bsName, out IPmAttribute ppiAttri) => throw new NotSupportedException();
        void IPmAssembly.SetRefKey(uint uiKeySize, byte[] pKey) => throw new NotSupportedException();
        AnsUINTColl IPmAssembly.GetPartIds(int flag) => throw new NotSupportedException();
    }
}
