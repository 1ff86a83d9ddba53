/*
 * Internal table that pairs each listed symbol name with a character code. Most values lie in the
 * Unicode private-use block U+F000 to U+F0FF, which has no standard characters, so how they render
 * depends on the font. RADIUS, NUMBER_OF_PLACES, PLUS, MINUS, PLUS_MINUS and DEGREE use code
 * points below 256 instead. Members are not in value order, but no two share a value, so a value
 * maps back to a single name.
 */
namespace OblaLio.Api.V13;

internal enum GDTSymbolUnicode
{
	STRAIGHTNESS = 0xF061,
	FLATNESS = 0xF062,
	CIRCULARITY = 0xF064,
	CYLINDRICITY = 0xF065,
	PROFILE_OF_A_LINE = 0xF067,
	PROFILE_OF_A_SURFACE = 0xF068,
	ANGULARITY = 0xF069,
	PERPENDICULARITY = 0xF06A,
	PARALLELISM = 0xF06B,
	POSITION = 0xF06E,
	CONCENTRICITY = 0xF06F,
	SYMMETRY = 0xF071,
	CIRCULAR_RUNOUT = 0xF075,
	TOTAL_RUNOUT = 0xF076,
	AT_MAXIMUM_MATERIAL_CONDITION = 0xF06D,
	AT_LEAST_MATERIAL_CONDITION = 0xF06C,
	PROJECTED_TOLERANCE_ZONE = 0xF070,
	FREE_STATE = 0xF066,
	TANGENT_PLANE = 0xF074,
	DIAMETER = 0xF077,
	RADIUS = 82,
	STATISTICAL_TOLERANCE = 0xF03D,
	BETWEEN = 0xF029,
	CONICAL_TAPER = 0xF040,
	SLOPE = 0xF023,
	COUNTERBORE = 0xF024,
	COUNTERSINK = 0xF025,
	DEPTH = 0xF05E,
	SQUARE = 0xF026,
	NUMBER_OF_PLACES = 88,
	PLUS = 43,
	MINUS = 45,
	PLUS_MINUS = 177,
	DEGREE = 176,
	UNILATERAL = 0xF0DE,
	REGARDLESS_OF_FEATURE_SIZE = 0xF0DF,
	SLOPE_UP_RIGHT = 0xF0F4,
	SLOPE_UP_SYMMETRIC = 0xF0F5
}
