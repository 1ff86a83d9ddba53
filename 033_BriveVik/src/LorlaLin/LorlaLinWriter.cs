using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Melmedex.Common.Interop.AnsMeshingDriver;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.IcemGateway;

namespace LorlaLin
{
    /// <summary>
    /// Writes the mesher's data to files through the mesh engine's own writers: the region mesh as an
    /// assembly mesh (.acmo), the part manager (.pmdb), the meshing state (.mshst), a Fluent mesh
    /// (.msh) and the mesh modeling file (.amm) that packs the first three together.
    /// </summary>
    public static class LorlaLinWriter
    {
        const string AssemblyMeshEntry = "AssemblyMesh.acmo";
        const string PartManagerEntry = "PartManager.pmdb";
        const string MeshStateEntry = "MeshState.mshst";
        const string EngineeringTopologyMeshEntry = "EngineeringTopology.uns";
        const string InfoSuffix = ".info";

        public static void WriteAssemblyMeshData(string filePath, IRegionMeshConfig regionMesh)
        {
            regionMesh.SaveToFile(filePath, MeshFileTypeEnum.MESH_FILE_TYPE_ACMO);
        }

        /// <summary>
        /// Writes every part of the part manager, and beside it (filePath + ".info") the assembly
        /// exported, the export's id and, when given, the unstructured mesh file and the parts of the
        /// engineering topology.
        /// </summary>
        public static void WritePartManagerData(string filePath, IPmPartMgr partManager, uint assemblyId, string unsMeshFileForEngineeringTopology, Guid uniqueGuid, ICollection<uint> partIdsForEngineeringTopology)
        {
            partManager.SaveToFile(filePath, 0, eEntityState.kEntityStateAllStates);

            List<string> lines = new List<string>
            {
                "AssemblyId=" + assemblyId,
                "UniqueGuid=" + uniqueGuid.ToString("D"),
            };
            if (!string.IsNullOrEmpty(unsMeshFileForEngineeringTopology))
            {
                lines.Add("EngineeringTopologyMesh=" + Path.GetFileName(unsMeshFileForEngineeringTopology));
            }
            if (partIdsForEngineeringTopology != null)
            {
                lines.Add("EngineeringTopologyPartIds=" + string.Join(",", partIdsForEngineeringTopology.Select(id => id.ToString())));
            }
            File.WriteAllLines(filePath + InfoSuffix, lines);
        }

        public static void WriteMeshStateEngine(string filePath, IMeshingStateEngine meshStateEngine)
        {
            meshStateEngine.SaveToFile(filePath);
        }

        /// <summary>
        /// Writes the assembly mesh as a binary Fluent mesh file; true when the translator reports no
        /// error.
        /// </summary>
        public static bool WriteMSH(string filePath, MSHOptions options)
        {
            IPmPartMgr partManager = options.PartManager;
            if (partManager == null && options.ModelManager != null)
            {
                partManager = options.ModelManager.PartManager;
            }
            if (options.AssemblyMesh == null || partManager == null)
            {
                return false;
            }

            IIGTranslator translator = new IGTranslator();
            uint namedSelectionElements = 0;
            string namedSelectionNames = string.Empty;
            int errorCode = 0;
            translator.ACMO2Fluent3(options.AssemblyMesh, partManager, filePath,
                0, ref namedSelectionElements, ref namedSelectionNames,
                0,                                      // iASCII: binary
                1,                                      // iDeriveZoneTypeFromName
                0,                                      // iAssemblyMeshingMethod
                options.CreateCellBasedFile ? 1 : 0,    // iFluentFormatMeshType
                0,                                      // iFilterNonCellFaces
                ref errorCode);
            return errorCode == 0 && File.Exists(filePath);
        }

        /// <summary>
        /// Writes the pieces into options.TempDir, packs them into one zip archive at filePath and
        /// removes the pieces again (the UNS file stays: its owner deletes it).
        /// </summary>
        public static bool WriteAMM(string filePath, AMMOptions options)
        {
            if (options.RegionMesh == null || options.PartManager == null || options.MeshingStateEngine == null)
            {
                return false;
            }

            string directory = string.IsNullOrEmpty(options.TempDir) ? Path.GetTempPath() : options.TempDir;
            string assemblyMeshFile = Path.Combine(directory, AssemblyMeshEntry);
            string partManagerFile = Path.Combine(directory, PartManagerEntry);
            string meshStateFile = Path.Combine(directory, MeshStateEntry);
            string[] pieces = { assemblyMeshFile, partManagerFile, partManagerFile + InfoSuffix, meshStateFile };

            try
            {
                WriteAssemblyMeshData(assemblyMeshFile, options.RegionMesh);
                WritePartManagerData(partManagerFile, options.PartManager, options.AssemblyId, options.UNSMeshFileForEngineeringTopology, options.UniqueGuid, options.PartIdsForEngineeringTopology);
                WriteMeshStateEngine(meshStateFile, options.MeshingStateEngine);

                if (pieces.Any(piece => !File.Exists(piece)))
                {
                    return false;
                }

                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                using (ZipArchive archive = new ZipArchive(File.Create(filePath), ZipArchiveMode.Create))
                {
                    foreach (string piece in pieces)
                    {
                        AddEntry(archive, Path.GetFileName(piece), piece);
                    }
                    string unsFile = options.UNSMeshFileForEngineeringTopology;
                    if (!string.IsNullOrEmpty(unsFile) && File.Exists(unsFile))
                    {
                        AddEntry(archive, EngineeringTopologyMeshEntry, unsFile);
                    }
                }
                return true;
            }
            finally
            {
                foreach (string piece in pieces)
                {
                    if (File.Exists(piece))
                    {
                        File.Delete(piece);
                    }
                }
            }
        }

        static void AddEntry(ZipArchive archive, string entryName, string sourceFile)
        {
            using (Stream target = archive.CreateEntry(entryName).Open())
            using (Stream source = File.OpenRead(sourceFile))
            {
                source.CopyTo(target);
            }
        }
    }
}
