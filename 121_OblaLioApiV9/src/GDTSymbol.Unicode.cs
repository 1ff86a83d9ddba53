/*
 * Maps names of geometric dimensioning and tolerancing symbols to integer character codes. The
 * members are not in numeric order, so code must convert by value and not by declaration position.
 * RADIUS, NUMBER_OF_PLACES, PLUS and MINUS take their values from character literals.
 */
namespace OblaLio.Api.V9
{
  internal enum GDTSymbolUnicode
  {
    STRAIGHTNESS = 61537,
    FLATNESS = 61538,
    CIRCULARITY = 61540,
    CYLINDRICITY = 61541,
    PROFILE_OF_A_LINE = 61543,
    PROFILE_OF_A_SURFACE = 61544,
    ANGULARITY = 61545,
    PERPENDICULARITY = 61546,
    PARALLELISM = 61547,
    POSITION = 61550,
    CONCENTRICITY = 61551,
    SYMMETRY = 61553,
    CIRCULAR_RUNOUT = 61557,
    TOTAL_RUNOUT = 61558,
    AT_MAXIMUM_MATERIAL_CONDITION = 61549,
    AT_LEAST_MATERIAL_CONDITION = 61548,
    PROJECTED_TOLERANCE_ZONE = 61552,
    FREE_STATE = 61542,
    TANGENT_PLANE = 61556,
    DIAMETER = 61559, //Identical to PHI
    RADIUS = (int)'R',
    STATISTICAL_TOLERANCE = 61501,
    BETWEEN = 61481,  //STOL
    CONICAL_TAPER = 61504,  //conicalTaper
    SLOPE = 61475,  //slopeTaper
    COUNTERBORE = 61476, // also = CBORE
    COUNTERSINK = 61477,
    DEPTH = 61534, //DEP_up_down
    SQUARE = 61478,
    NUMBER_OF_PLACES = (int)'X',
    PLUS = (int)'+',
    MINUS = (int)'-',
    PLUS_MINUS = 177,
    DEGREE = 176,
    UNILATERAL = 61662,
    REGARDLESS_OF_FEATURE_SIZE = 61663,
    SLOPE_UP_RIGHT = 61684,
    SLOPE_UP_SYMMETRIC = 61685
  }
}
