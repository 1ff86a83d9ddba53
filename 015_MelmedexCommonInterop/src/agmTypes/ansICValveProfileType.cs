namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// IC Valve profile types.
    /// </summary>
    public enum ansICValveProfileType
    {
        /// <summary>
        /// The quoted texts show that values 0 to 13 cover four valve groups by quadrant, and 14 to
        /// 19 are piston, leakage and animation profiles.
        /// </summary>
        Profile1 = 0,    //"Creates Valve3 profile in first quadrant"
        Profile2 = 1,    //"Creates Valve3 profile in second quadrant"
        Profile3 = 2,    //"Creates Valve3 profile in third quadrant"
        Profile4 = 3,    //"Creates Valve3 profile in fourth quadrant"
        /// <summary>
        /// The Valve5 group has only two quadrants, so the next group begins at value 6.
        /// </summary>
        Profile5 = 4,    //"Creates Valve5 profile in first quadrant"
        Profile6 = 5,    //"Creates Valve5 profile in second quadrant"
        Profile7 = 6,    //"Creates Valve6 profile in first quadrant"
        Profile8 = 7,    //"Creates Valve6 profile in second quadrant"
        Profile9 = 8,    //"Creates Valve6 profile in third quadrant"
        Profile10 = 9,    //"Creates Valve6 profile in fourth quadrant"
        Profile11 = 10,   //"Creates Valve8 profile in first quadrant"
        Profile12 = 11,   //"Creates Valve8 profile in second quadrant"
        Profile13 = 12,   //"Creates Valve8 profile in third quadrant"
        Profile14 = 13,   //"Creates Valve8 profile in fourth quadrant"
        /// <summary>
        /// The quadrant profiles end at value 13; this is the first of the special profiles.
        /// </summary>
        Profile15 = 14,   //"Creates Piston profile"
        Profile16 = 15,   //"Creates Leakage profile on Advanced face in first quadrant"
        Profile17 = 16,   //"Creates Leakage profile on Normal face in first quadrant"
        Profile18 = 17,   //"Creates Animation valve profile in first quadrant"
        Profile19 = 18,   //"Creates animation region"
        Profile20 = 19,   //"Creates leakage boundaries with reference to piston"
    }
}
