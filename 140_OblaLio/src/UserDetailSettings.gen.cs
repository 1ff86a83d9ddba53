///////////////////////////////////////////////////////////////////////////// //
// *********************  GENERATED CODE  **************************
///////////////////////////////////////////////////////////////////////////// //

using System;
using OblaLio.Xml.Serialization;
using Tkey = System.String;
using Tvalue = OblaLio.LineStyleAssignment;

namespace OblaLio
{
    /// <summary>
    /// Values are stored as bytes. Hole deviations lie strictly between METRIC_Holes and
    /// METRIC_Shafts, and shaft deviations lie between METRIC_Shafts and METRIC_END.
    /// </summary>
    [XmlImmutableNotExtensibleEnumerationAttribute]
    public enum FundamentalDeviation : byte
    {
        Undefined = 0,
        /// <summary>
        /// METRIC_START, METRIC_Holes, METRIC_Shafts and METRIC_END are range markers, not
        /// deviations. Renumbering any member moves these bounds.
        /// </summary>
        METRIC_START = 1,
        METRIC_Holes = 2,
        H_A = 3,
        H_B = 4,
        H_C = 5,
        H_CD = 6,
        H_D = 7,
        H_E = 8,
        H_EF = 9,
        H_F = 10,
        H_FG = 11,
        H_G = 12,
        H_H = 13,
        H_JS = 14,
        H_J = 15,
        H_K = 16,
        H_M = 17,
        H_N = 18,
        H_P = 19,
        H_R = 20,
        H_S = 21,
        H_T = 22,
        H_U = 23,
        H_V = 24,
        H_X = 25,
        H_Y = 26,
        H_Z = 27,
        H_ZA = 28,
        H_ZB = 29,
        H_ZC = 30,

        /// <summary>
        /// This marks the start of the shaft range. For example, S_a is 32 and S_zc is 59.
        /// </summary>
        METRIC_Shafts = 31,
        S_a = 32,
        S_b = 33,
        S_c = 34,
        S_cd = 35,
        S_d = 36,
        S_e = 37,
        S_ef = 38,
        S_f = 39,
        S_fg = 40,
        S_g = 41,
        S_h = 42,
        S_js = 43,
        S_j = 44,
        S_k = 45,
        S_m = 46,
        S_n = 47,
        S_p = 48,
        S_r = 49,
        S_s = 50,
        S_t = 51,
        S_u = 52,
        S_v = 53,
        S_x = 54,
        S_y = 55,
        S_z = 56,
        S_za = 57,
        S_zb = 58,
        S_zc = 59,

        METRIC_END = 60,
        None = Undefined,
        JS = H_JS,
    }

    public enum ImportMethod
    {
        UseFacewiseConnections = 0,
        ImportFacesIndependently = 1,
    }

    public enum GradientType
    {
        Undefined = 0,
        /// <summary>
        /// The member name is spelled Lienar, and that spelling is the identifier callers must use.
        /// </summary>
        Lienar = 1,
        Radial = 2,
        /// <summary>
        /// The cockpit theme's name for the linear gradient it runs bottom to top.
        /// </summary>
        Vertical = Lienar,
        /// <summary>
        /// A linear gradient running left to right (the special results legend reads the first
        /// colour as the one behind it); no drawing of this program gives it, so it has a number
        /// of its own.
        /// </summary>
        HorizontalLeftToRight = 3,
    }

}
