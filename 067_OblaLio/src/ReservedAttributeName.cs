/*
 * Reserved attribute names as static readonly strings, each starting with "@".
 */
namespace OblaLio
{
	public static class ReservedAttributeName
	{
		public static readonly string Id = "@id";
		public static readonly string PartNumber = "@Part_Number";
		public static readonly string InBom = "@In_BOM";
		public static readonly string CurveTableUserSelectedOrder = "@4EB7E2E1-7336-43E2-A063-A2D432FD25F1";
		public static readonly string ImportedBeamProfile = "@Imported_Beam_Profile";
		public static readonly string feedrateAttrName = "@Feedrate";
	}
}
