/// <summary>
/// The drawing's length unit, as the DWG writer records it (Module1.ConvertToModelerUnits maps the program's length
/// type to it). The values are the drawing format's insertion-unit codes.
/// </summary>
internal enum ModelerUnits
{
    Inches = 1,
    Feet = 2,
    Miles = 3,
    Millimeters = 4,
    Centimeters = 5,
    Meters = 6,
    Mils = 9,
    Yards = 10,
    Angstroms = 11,
    Nanometers = 12,
    Microns = 13
}
