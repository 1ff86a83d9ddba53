namespace DwgOdaSub
{
	/// <summary>
	/// The program's own native DWG reader and writer (DwgOdaSubUtil, over the ODA DWG toolkit) whose bodies are not
	/// in the repository; only the managed glue around them is. With no toolkit here no drawing is read or written:
	/// the constructor leaves the block as it is, WriteToAcad answers false, ReadFromAcad -1 (failed, as 126's glue
	/// answers), OutputExtents gives no extents, and the object id container (bz) holds no id to destroy.
	/// </summary>
	internal unsafe partial class Module1
	{
		/// <summary>DwgOdaSubUtil's constructor (InitializeSub).</summary>
		internal static DwgOdaSubUtil* ebx(DwgOdaSubUtil* self)
		{
			return self;
		}

		/// <summary>DwgOdaSubUtil's write of the model to a DWG or DXF file (WriteToAcad).</summary>
		internal static bool ecj(DwgOdaSubUtil* self, void* pUtil, char* fileName, char* version, bool binary, AcadVariables* vars, bool saveAsBlackAndWhite, bool associateDimsOnExport)
		{
			return false;
		}

		/// <summary>DwgOdaSubUtil's read of a DWG or DXF file (ReadFromAcad).</summary>
		internal static int ebz(DwgOdaSubUtil* self, char* fileName, char* layoutName, bool discoverLayouts, bool binary, double* factor, bool isInserting, bool allowCPConversion, bool importHatch, bool centerImportedModel, bool importHiddenEntities)
		{
			return -1;
		}

		/// <summary>DwgOdaSubUtil's extents of what was read (OutputExtents): max and min are left as they are.</summary>
		internal static void ecl(DwgOdaSubUtil* self, double* max, double* min)
		{
		}

		/// <summary>The first object id of the container (fbx): it holds none.</summary>
		internal static OdDbObjectId* fdg(bz* self)
		{
			return null;
		}

		/// <summary>The end of the container's object ids (fbx): it holds none.</summary>
		internal static OdDbObjectId* fdf(bz* self)
		{
			return null;
		}

		/// <summary>Destroys the object ids from first to last (fbx): there are none.</summary>
		internal static void fct(bz* self, OdDbObjectId* first, OdDbObjectId* last)
		{
		}
	}
}
