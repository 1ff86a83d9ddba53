// Stand-in for the simulation suite's exporter of the part manager's assemblies (the class BrExport that
// Melmedex.Common.Interop.PMExporter.BrExport wraps), a native server of the suite over its modeler, which is not here.
// It takes its settings; with no modeler to write the model, an export writes nothing and its error code stays 0.
// Members that no caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.exportTypes;
using Melmedex.Common.Interop.PMExporter;

namespace Ans.ComponentSystem.Servers
{
    [Guid("5ce6480e-9dab-4b80-bb1d-936db01b0675")]
    internal class BrExport : IBrExport
    {
        public string ExportName { get; set; }
        public int ExportStructure { get; set; }
        public int Healing { get; set; }
        public int Cleaning { get; set; }
        public int Frustrum { get; set; }
        public uint Version { get; set; }
        public int GeomSimplification_DoCurves { get; set; }
        public int GeomSimplification_DoSurfaces { get; set; }
        public eXpFileFormat FileFormat { get; set; }

        /// <summary>No modeler is here to write the assembly's model: nothing is written, and nothing fails.</summary>
        void IBrExport.ExportAssembly(object piAsm, eXpExpOut eType, double exportUnit)
        {
        }

        int IBrExport.ErrorCode { get => 0; }

        object IBrExport.PartManager { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        string IBrExport.DocName { set => throw new NotSupportedException(); }
        eXpExpOut IBrExport.Output { set => throw new NotSupportedException(); }
        eXpExpType IBrExport.Type { set => throw new NotSupportedException(); }
        IAnsUINTColl IBrExport.PartList { get => throw new NotSupportedException(); }
        IAnsBSTRColl IBrExport.FailedBodies { get => throw new NotSupportedException(); }
        int IBrExport.GeomSimplification { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        ansCleanLevel IBrExport.CleanLevel { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        IAnsBSTRColl IBrExport.PartiallyImportedBodies { get => throw new NotSupportedException(); }
        IAnsBSTRColl IBrExport.FaceByFaceImportedBodies { get => throw new NotSupportedException(); }
        int IBrExport.LargeModelSupportEnabled { set => throw new NotSupportedException(); }
        uint IBrExport.FeatureVersion { set => throw new NotSupportedException(); }
        int IBrExport.LineBodies { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.AutoHealing { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.TolerantStitch { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        double IBrExport.TolerantStitch_Tolerance { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.TolerantStitch_StopAfterError { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        double IBrExport.GeomSimplification_Tolerance { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        double IBrExport.GeomSimplification_MaxRadius { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.TightenGaps { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        double IBrExport.TightenGaps_Tolerance { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.CheckLevel { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.BodyTypeChangeAllowed { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        int IBrExport.ExportAsNURBS { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        void IBrExport.Export(eXpExpOut expType) => throw new NotSupportedException();
        void IBrExport.ExportPart(object piPart, eXpExpOut eType) => throw new NotSupportedException();
        void IBrExport.ExportEntity(object piTopo, object piParentPart, eXpExpOut eType) => throw new NotSupportedException();
        void IBrExport.ExportEntities(int nEntities, ref uint entityArray, object piParentPart, eXpExpOut eType) => throw new NotSupportedException();
        void IBrExport.ExportBodies(int nBodies, ref uint bodyArray, object piParentPart, eXpExpOut eType) => throw new NotSupportedException();
        void IBrExport.GetPartAttDef(out uint pPartAttDef) => throw new NotSupportedException();
        ITrimmedSurface IBrExport.ExportFaceAsBody(object piFace, eXpExpOut expType, int unitType) => throw new NotSupportedException();
        void IBrExport.ExportPart2(object piPart, eXpExpOut eType, double exportUnit) => throw new NotSupportedException();
    }
}
