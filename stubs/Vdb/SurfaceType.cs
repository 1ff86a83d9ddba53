// Stand-in for the OpenVDB utilities library (VDBUtilsAPI) (native, not here): only the types the glue of 100_OblaLio names.
// The glue holds them by pointer and hands them to the library's entry points; no layout is read.

namespace VDBUtilsAPI
{
	/// <summary>
	/// The triply periodic surfaces the library fills with. The glue spells each surface two ways
	/// (kGyroid and GYROID...): the k-spellings are aliases of the upper-case members.
	/// </summary>
	internal enum SurfaceType
	{
		OTHER,
		GYROID,
		SCHWARZ_D,
		SCHWARZ_P,
		NEOVIUS,
		LIDINOID,
		kGyroid = GYROID,
		kSchwarzD = SCHWARZ_D,
		kSchwarzP = SCHWARZ_P,
		kNeovius = NEOVIUS,
		kLidinoid = LIDINOID,
	}
}
