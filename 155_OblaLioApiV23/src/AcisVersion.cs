
namespace OblaLio.Api.V23
{
    /// <summary>
    /// Solid-model file format versions. Values equal the version number, so a cast to int gives
    /// it; AcisVersionHelper maps each to the internal AcisVersionEnum member of the same number.
    /// </summary>
    public enum AcisVersion
    {
        V31 = 31,
        V30 = 30,
        V29 = 29,
        V28 = 28,
        V27 = 27,
        V26 = 26,
        V25 = 25,
        V24 = 24,
        V23 = 23,
        V22 = 22,
        V21 = 21,
        V20 = 20,
        V19 = 19,
        V18 = 18,
        V17 = 17,
        V16 = 16,
        V15 = 15,
        V7 = 7,
        V6 = 6
    }
}
