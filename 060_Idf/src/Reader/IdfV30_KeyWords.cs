/*
 * Holds the section markers of the IDF 3.0 format as shared read-only strings for comparison
 * against input lines. Each section has an opening marker that starts with a dot and a matching
 * closing marker with an END_ prefix, for example .PLACEMENT and .END_PLACEMENT. The pairs cover
 * the header, board outline, notes, placement, drilled holes, keepout, outline, electrical and
 * mechanical sections.
 */
namespace Idf.Reader
{
	public static class IdfV30_KeyWords
	{
		/// <summary>
		/// Declared static readonly rather than const, so other assemblies read these values at run
		/// time instead of copying them in at compile time.
		/// </summary>
		public static readonly string HEADER = ".HEADER";
		public static readonly string END_HEADER = ".END_HEADER";
		/// <summary>
		/// Unlike every other entry, this has no leading dot and no END_ partner.
		/// </summary>
		public static readonly string BoardFileVersion = "BoardFileVersion";

		public static readonly string BOARD_OUTLINE = ".BOARD_OUTLINE";
		public static readonly string END_BOARD_OUTLINE = ".END_BOARD_OUTLINE";

		public static readonly string NOTES = ".NOTES";
		public static readonly string END_NOTES = ".END_NOTES";

		public static readonly string PLACEMENT = ".PLACEMENT";
		public static readonly string END_PLACEMENT = ".END_PLACEMENT";

		public static readonly string DRILLED_HOLES = ".DRILLED_HOLES";
		public static readonly string END_DRILLED_HOLES = ".END_DRILLED_HOLES";

		public static readonly string PLACE_REGION = ".PLACE_REGION";
		public static readonly string END_PLACE_REGION = ".END_PLACE_REGION";

		public static readonly string PLACE_KEEPOUT = ".PLACE_KEEPOUT";
		public static readonly string END_PLACE_KEEPOUT = ".END_PLACE_KEEPOUT";

		public static readonly string VIA_KEEPOUT = ".VIA_KEEPOUT";
		public static readonly string END_VIA_KEEPOUT = ".END_VIA_KEEPOUT";

		public static readonly string ROUTE_KEEPOUT = ".ROUTE_KEEPOUT";
		public static readonly string END_ROUTE_KEEPOUT = ".END_ROUTE_KEEPOUT";

		public static readonly string PLACE_OUTLINE = ".PLACE_OUTLINE";
		public static readonly string END_PLACE_OUTLINE = ".END_PLACE_OUTLINE";

		public static readonly string ROUTE_OUTLINE = ".ROUTE_OUTLINE";
		public static readonly string END_ROUTE_OUTLINE = ".END_ROUTE_OUTLINE";

		public static readonly string OTHER_OUTLINE = ".OTHER_OUTLINE";
		public static readonly string END_OTHER_OUTLINE = ".END_OTHER_OUTLINE";

		public static readonly string ELECTRICAL = ".ELECTRICAL";
		public static readonly string END_ELECTRICAL = ".END_ELECTRICAL";

		public static readonly string MECHANICAL = ".MECHANICAL";
		public static readonly string END_MECHANICAL = ".END_MECHANICAL";

	}
}
