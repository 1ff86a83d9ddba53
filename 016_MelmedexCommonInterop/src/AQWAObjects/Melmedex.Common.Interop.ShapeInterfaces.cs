/*
 * Declares a table of named colour constants and five COM interfaces through which managed code
 * drives shape objects provided by a COM component: an annulus, a 3D arrow, a box, a truncated
 * cone and a cylinder. Callers cast a COM object to one of these interfaces, set its geometry,
 * colour and translucency through setters and methods, and call Draw with a 3D stream object. The
 * declarations fix no order between these calls. The colour constants are ints while every colour
 * setter takes a uint, so an enum member has to be cast before it is assigned. Some colour names
 * share a value, such as kColorAqua and kColorCyan, or kColorCoralBright and kColorOrange, so
 * ToString on such a value can return either name. None of the interfaces inherits from another,
 * so the members common to all shapes are repeated in each one, and code handling several kinds of
 * shape needs each specific interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Predefined colours.
    /// </summary>
    public enum _eColorList
    {
        /// <summary>
        /// Color_AlmondBlanched
        /// </summary>
        kColorAlmondBlanched = 13434111,
        /// <summary>
        /// Color_Aqua
        /// </summary>
        kColorAqua = 16776960,
        /// <summary>
        /// Color_Aquamarine
        /// </summary>
        kColorAquamarine = 9686112,
        /// <summary>
        /// Color_AquamarineLight
        /// </summary>
        kColorAquamarineLight = 12844911,
        /// <summary>
        /// Color_AquamarineMed
        /// </summary>
        kColorAquamarineMed = 10079283,
        /// <summary>
        /// Color_Beige
        /// </summary>
        kColorBeige = 13432566,
        /// <summary>
        /// Color_Bisque
        /// </summary>
        kColorBisque = 12841983,
        /// <summary>
        /// Color_Black
        /// </summary>
        kColorBlack = 0,
        /// <summary>
        /// Color_Blue
        /// </summary>
        kColorBlue = 16711680,
        /// <summary>
        /// Color_BlueCadet
        /// </summary>
        kColorBlueCadet = 10461039,
        /// <summary>
        /// Color_BlueCadet3
        /// </summary>
        kColorBlueCadet3 = 9477999,
        /// <summary>
        /// Color_BlueCornFlower
        /// </summary>
        kColorBlueCornFlower = 7287603,
        /// <summary>
        /// Color_BlueCornFlowerLight
        /// </summary>
        kColorBlueCornFlowerLight = 16553571,
        /// <summary>
        /// Color_BlueDark
        /// </summary>
        kColorBlueDark = 10223616,
        /// <summary>
        /// Color_BlueDarkSlate
        /// </summary>
        kColorBlueDarkSlate = 10433388,
        /// <summary>
        /// Color_BlueLight
        /// </summary>
        kColorBlueLight = 16764057,
        /// <summary>
        /// Color_BlueMed
        /// </summary>
        kColorBlueMed = 13382451,
        /// <summary>
        /// Color_BlueMidnight
        /// </summary>
        kColorBlueMidnight = 15938367,
        /// <summary>
        /// Color_BlueNavy
        /// </summary>
        kColorBlueNavy = 10433331,
        /// <summary>
        /// Color_BlueNeon
        /// </summary>
        kColorBlueNeon = 16727100,
        /// <summary>
        /// Color_BlueSky
        /// </summary>
        kColorBlueSky = 13408563,
        /// <summary>
        /// Color_BlueSteel
        /// </summary>
        kColorBlueSteel = 10447923,
        /// <summary>
        /// Color_BlueViolet
        /// </summary>
        kColorBlueViolet = 15940761,
        /// <summary>
        /// Color_Brass
        /// </summary>
        kColorBrass = 3380934,
        /// <summary>
        /// Color_Bronze
        /// </summary>
        kColorBronze = 6515100,
        /// <summary>
        /// Color_Brown
        /// </summary>
        kColorBrown = 3750294,
        /// <summary>
        /// Color_BrownDark
        /// </summary>
        kColorBrownDark = 3354726,
        /// <summary>
        /// Color_BrownFaded
        /// </summary>
        kColorBrownFaded = 12635382,
        /// <summary>
        /// Color_Chartruse
        /// </summary>
        kColorChartruse = 65391,
        /// <summary>
        /// Color_Chocolate
        /// </summary>
        kColorChocolate = 1010115,
        /// <summary>
        /// Color_ChocolateBaker
        /// </summary>
        kColorChocolateBaker = 406380,
        /// <summary>
        /// Color_ChocolateSemiSweet
        /// </summary>
        kColorChocolateSemiSweet = 3552108,
        /// <summary>
        /// Color_Copper
        /// </summary>
        kColorCopper = 3367881,
        /// <summary>
        /// Color_CopperDarkGreen
        /// </summary>
        kColorCopperDarkGreen = 7300665,
        /// <summary>
        /// Color_CopperGreen
        /// </summary>
        kColorCopperGreen = 6713187,
        /// <summary>
        /// Color_Coral
        /// </summary>
        kColorCoral = 6320127,
        /// <summary>
        /// Color_CoralBright
        /// </summary>
        kColorCoralBright = 28671,
        /// <summary>
        /// Color_Cornsilk
        /// </summary>
        kColorCornsilk = 13433343,
        /// <summary>
        /// Color_Crimson
        /// </summary>
        kColorCrimson = 3933132,
        /// <summary>
        /// Color_Cyan
        /// </summary>
        kColorCyan = 16776960,
        /// <summary>
        /// Color_CyanDark
        /// </summary>
        kColorCyanDark = 10263552,
        /// <summary>
        /// Color_Firebrick
        /// </summary>
        kColorFirebrick = 3355551,
        /// <summary>
        /// Color_Fushia
        /// </summary>
        kColorFushia = 16711935,
        /// <summary>
        /// Color_Gold
        /// </summary>
        kColorGold = 52479,
        /// <summary>
        /// Color_GoldBright
        /// </summary>
        kColorGoldBright = 641481,
        /// <summary>
        /// Color_GoldOld
        /// </summary>
        kColorGoldOld = 3983046,
        /// <summary>
        /// Color_Goldenrod
        /// </summary>
        kColorGoldenrod = 6343884,
        /// <summary>
        /// Color_GoldenrodDark
        /// </summary>
        kColorGoldenrodDark = 825033,
        /// <summary>
        /// Color_GoldenrodMed
        /// </summary>
        kColorGoldenrodMed = 10484217,
        /// <summary>
        /// Color_Gray
        /// </summary>
        kColorGray = 9474192,
        /// <summary>
        /// Color_GrayDarkSlate
        /// </summary>
        kColorGrayDarkSlate = 4144959,
        /// <summary>
        /// Color_GrayDark
        /// </summary>
        kColorGrayDark = 6710886,
        /// <summary>
        /// Color_GrayLight
        /// </summary>
        kColorGrayLight = 10066329,
        /// <summary>
        /// Color_GrayLighter
        /// </summary>
        kColorGrayLighter = 12632256,
        /// <summary>
        /// Color_Green
        /// </summary>
        kColorGreen = 36864,
        /// <summary>
        /// Color_GreenDark
        /// </summary>
        kColorGreenDark = 25344,
        /// <summary>
        /// Color_GreenForest
        /// </summary>
        kColorGreenForest = 4144959,
        /// <summary>
        /// Color_GreenPale
        /// </summary>
        kColorGreenPale = 10472607,
        /// <summary>
        /// Color_GreenYellow
        /// </summary>
        kColorGreenYellow = 3394713,
        /// <summary>
        /// Color_Khaki
        /// </summary>
        kColorKhaki = 7315359,
        /// <summary>
        /// Color_KhakiLight
        /// </summary>
        kColorKhakiLight = 7128780,
        /// <summary>
        /// Color_Lime
        /// </summary>
        kColorLime = 65280,
        /// <summary>
        /// Color_Magenta
        /// </summary>
        kColorMagenta = 16711935,
        /// <summary>
        /// Color_MagentaDark
        /// </summary>
        kColorMagentaDark = 10223820,
        /// <summary>
        /// Color_Maroon
        /// </summary>
        kColorMaroon = 144,
        /// <summary>
        /// Color_Maroon3
        /// </summary>
        kColorMaroon3 = 7091103,
        /// <summary>
        /// Color_Navy
        /// </summary>
        kColorNavy = 9437184,
        /// <summary>
        /// Color_Olive
        /// </summary>
        kColorOlive = 37008,
        /// <summary>
        /// Color_OliveDark
        /// </summary>
        kColorOliveDark = 4156518,
        /// <summary>
        /// Color_OliveDarker
        /// </summary>
        kColorOliveDarker = 4144959,
        /// <summary>
        /// Color_Orange
        /// </summary>
        kColorOrange = 28671,
        /// <summary>
        /// Color_OrangeLight
        /// </summary>
        kColorOrangeLight = 40191,
        /// <summary>
        /// Color_Orchid
        /// </summary>
        kColorOrchid = 13394124,
        /// <summary>
        /// Color_OrchidDark
        /// </summary>
        kColorOrchidDark = 13382553,
        /// <summary>
        /// Color_Pink
        /// </summary>
        kColorPink = 16358649,
        /// <summary>
        /// Color_PinkDusty
        /// </summary>
        kColorPinkDusty = 10461132,
        /// <summary>
        /// Color_Purple
        /// </summary>
        kColorPurple = 9437328,
        /// <summary>
        /// Color_PurpleDark
        /// </summary>
        kColorPurpleDark = 6882966,
        /// <summary>
        /// Color_Quartz
        /// </summary>
        kColorQuartz = 15976905,
        /// <summary>
        /// Color_Red
        /// </summary>
        kColorRed = 255,
        /// <summary>
        /// Color_RedDark
        /// </summary>
        kColorRedDark = 156,
        /// <summary>
        /// Color_RedOrange
        /// </summary>
        kColorRedOrange = 13311,
        /// <summary>
        /// Color_RoseDusty
        /// </summary>
        kColorRoseDusty = 6513558,
        /// <summary>
        /// Color_Salmon
        /// </summary>
        kColorSalmon = 3355503,
        /// <summary>
        /// Color_Scarlet
        /// </summary>
        kColorScarlet = 394908,
        /// <summary>
        /// Color_Sienna
        /// </summary>
        kColorSienna = 3370143,
        /// <summary>
        /// Color_Silver
        /// </summary>
        kColorSilver = 16382454,
        /// <summary>
        /// Color_SkySummer
        /// </summary>
        kColorSkySummer = 13615161,
        /// <summary>
        /// Color_Tan
        /// </summary>
        kColorTan = 6329292,
        /// <summary>
        /// Color_TanDark
        /// </summary>
        kColorTanDark = 4155798,
        /// <summary>
        /// Color_Teal
        /// </summary>
        kColorTeal = 9474048,
        /// <summary>
        /// Color_Thistle
        /// </summary>
        kColorThistle = 13225929,
        /// <summary>
        /// Color_Turquoise
        /// </summary>
        kColorTurquoise = 16382364,
        /// <summary>
        /// Color_TurquoiseDark
        /// </summary>
        kColorTurquoiseDark = 12635904,
        /// <summary>
        /// Color_Violet
        /// </summary>
        kColorViolet = 16711833,
        /// <summary>
        /// Color_VioletBlue
        /// </summary>
        kColorVioletBlue = 13369446,
        /// <summary>
        /// Color_VioletRed
        /// </summary>
        kColorVioletRed = 10040268,
        /// <summary>
        /// Color_White
        /// </summary>
        kColorWhite = 16777215,
        /// <summary>
        /// Color_WhiteAntique
        /// </summary>
        kColorWhiteAntique = 13040889,
        /// <summary>
        /// Color_WoodCurly
        /// </summary>
        kColorWoodCurly = 9882063,
        /// <summary>
        /// Color_WoodDark
        /// </summary>
        kColorWoodDark = 3370902,
        /// <summary>
        /// Color_WoodLight
        /// </summary>
        kColorWoodLight = 9880569,
        /// <summary>
        /// Color_WoodMed
        /// </summary>
        kColorWoodMed = 6525078,
        /// <summary>
        /// Color_Yellow
        /// </summary>
        kColorYellow = 65535,
        /// <summary>
        /// Color_Pastel_GrayLight
        /// </summary>
        kColorPastelGrayLight = 14606046,
        /// <summary>
        /// Color_Pastel_BlueLight
        /// </summary>
        kColorPastelBlueLight = 15454648,
        /// <summary>
        /// Color_Pastel_GreenLight
        /// </summary>
        kColorPastelGreenLight = 12118981,
        /// <summary>
        /// Color_Pastel_Peach
        /// </summary>
        kColorPastelPeach = 10605055,
        /// <summary>
        /// Color_Pastel_GreenMint
        /// </summary>
        kColorPastelGreenMint = 15398865,
        /// <summary>
        /// Color_Pastel_YellowBright
        /// </summary>
        kColorPastelYellowBright = 10220799,
        /// <summary>
        /// Color_Pastel_Pastel_SilverLight
        /// </summary>
        kColorPastelPastelSilverLight = 15458014,
        /// <summary>
        /// Color_Pastel_YellowPale
        /// </summary>
        kColorPastelYellowPale = 11986404,
        /// <summary>
        /// Color_Pastel_GrayDark
        /// </summary>
        kColorPastelGrayDark = 11184810,
        /// <summary>
        /// Color_Pastel_BlueDark
        /// </summary>
        kColorPastelBlueDark = 11901826,
        /// <summary>
        /// Color_Pastel_GreenDark
        /// </summary>
        kColorPastelGreenDark = 8566159,
        /// <summary>
        /// Color_Pastel_Brown
        /// </summary>
        kColorPastelBrown = 7183825,
        /// <summary>
        /// Color_Pastel_Aqua
        /// </summary>
        kColorPastelAqua = 11911836,
        /// <summary>
        /// Color_Pastel_Gold
        /// </summary>
        kColorPastelGold = 6799565,
        /// <summary>
        /// Color_Pastel_SilverDark
        /// </summary>
        kColorPastelSilverDark = 11905192,
        /// <summary>
        /// Color_Pastel_Bronze
        /// </summary>
        kColorPastelBronze = 11579778,
    }
}

namespace Melmedex.Common.Interop.AQWAShapes
{
    /// <summary>
    /// The Guid is the interface ID the runtime requests from the COM object when a reference is
    /// cast to IAnnulus, so it must stay equal to the one the component exposes; casting an object
    /// that does not support it throws InvalidCastException. InterfaceIsDual lets callers bind
    /// early through the vtable, where the slots follow the member declaration order after the
    /// IDispatch methods, or late through IDispatch by DispId. Members must therefore be neither
    /// reordered nor renumbered.
    /// </summary>
    [ComImport()]
    [Guid("342b7f36-29a1-41ec-88d6-11d0ab32ca19")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnnulus
    {
        /// <summary>
        /// Draw has DispId 100 in all five interfaces, so late-bound code can call it on any shape
        /// by that id. The stream argument is marshalled as a COM interface pointer.
        /// </summary>
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        /// <summary>
        /// IsSea is the only property in any of the five interfaces that has both a getter and a
        /// setter. DispIds run 100, 102, 104 and skip 101 and 103 in every interface; late binding
        /// finds members by these numbers, so the gaps are kept rather than closed.
        /// </summary>
        [DispId(102)]
        bool IsSea
        {
            [DispId(102)] get;
            // [param: In] targets the setter's implicit value parameter; for a bool passed by
            // value it only restates the default direction.
            [DispId(102)] [param: In] set;
        }

        /// <summary>
        /// Colour is write-only, so the current colour cannot be read back through this interface,
        /// and callers that need it must keep their own copy. Every _eColorList constant is
        /// non-negative and at most 16777215, so an explicit cast to uint leaves its value
        /// unchanged.
        /// </summary>
        [DispId(104)]
        uint Colour
        {
            [DispId(104)] [param: In] set;
        }

        /// <summary>
        /// XMin through ZMax, DispIds 105 to 110, are read-only and share those ids in all five
        /// interfaces; nothing here sets them directly, so their values come from the implementing
        /// object.
        /// </summary>
        [DispId(105)]
        double XMin
        {
            [DispId(105)] get;
        }

        [DispId(106)]
        double XMax
        {
            [DispId(106)] get;
        }

        [DispId(107)]
        double YMin
        {
            [DispId(107)] get;
        }

        [DispId(108)]
        double YMax
        {
            [DispId(108)] get;
        }

        [DispId(109)]
        double ZMin
        {
            [DispId(109)] get;
        }

        [DispId(110)]
        double ZMax
        {
            [DispId(110)] get;
        }

        /// <summary>
        /// set_Radius is an ordinary method with two arguments, not a property setter, so C# calls
        /// it as a method. In IAnnulus it holds DispId 111, which the other four interfaces use for
        /// Size. ICylinder declares a set_Radius with the same parameters under DispId 114, so a
        /// late-bound call by number does not carry over between shape kinds.
        /// </summary>
        [DispId(111)]
        void set_Radius([In] double inner, [In] double outer);

        /// <summary>
        /// Translucency is write-only and has DispId 112 in every interface. The managed side
        /// applies no range to it; the double is passed to the component as given.
        /// </summary>
        [DispId(112)]
        double Translucency
        {
            [DispId(112)] [param: In] set;
        }

        /// <summary>
        /// DispId 113 is SetXYZ here and in IArrow3D and IConeTrunc, but set_NormalTop in IBox and
        /// set_Ends in ICylinder.
        /// </summary>
        [DispId(113)]
        void SetXYZ([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// Set sends all six doubles in one call in the order x, y, z, n1, n2, n3. The component
        /// receives them by position, so arguments swapped at a call site still compile and go
        /// through unchanged.
        /// </summary>
        [DispId(114)]
        void Set([In] double x, [In] double y, [In] double z, [In] double n1, [In] double n2, [In] double n3);
    }

    /// <summary>
    /// IArrow3D repeats the IAnnulus members up to DispId 110 and then differs: 111 is a write-only
    /// Size, and it adds SetVector, Direction, Ends and Reverse. Sharing member names with the
    /// other interfaces does not make an object castable between them, because each cast is checked
    /// against its own Guid.
    /// </summary>
    [ComImport()]
    [Guid("cf3b0162-5d98-4a49-babd-ebfe1e15f24b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IArrow3D
    {
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        [DispId(102)]
        bool IsSea
        {
            [DispId(102)] get;
            [DispId(102)] [param: In] set;
        }

        [DispId(104)]
        uint Colour
        {
            [DispId(104)] [param: In] set;
        }

        /// <summary>
        /// Each bounds read is a separate property-get call into the component, returning a double
        /// by value.
        /// </summary>
        [DispId(105)]
        double XMin
        {
            [DispId(105)] get;
        }

        [DispId(106)]
        double XMax
        {
            [DispId(106)] get;
        }

        [DispId(107)]
        double YMin
        {
            [DispId(107)] get;
        }

        [DispId(108)]
        double YMax
        {
            [DispId(108)] get;
        }

        [DispId(109)]
        double ZMin
        {
            [DispId(109)] get;
        }

        [DispId(110)]
        double ZMax
        {
            [DispId(110)] get;
        }

        /// <summary>
        /// Size is write-only and always has DispId 111 wherever it appears, which is here and in
        /// IBox, IConeTrunc and ICylinder; IAnnulus has no Size.
        /// </summary>
        [DispId(111)]
        double Size
        {
            [DispId(111)] [param: In] set;
        }

        [DispId(112)]
        double Translucency
        {
            [DispId(112)] [param: In] set;
        }

        [DispId(113)]
        void SetXYZ([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// SetVector sits at DispId 114, which holds a different member in each of the other four
        /// interfaces.
        /// </summary>
        [DispId(114)]
        void SetVector([In] double rx, [In] double ry, [In] double rz);

        /// <summary>
        /// Direction passes a KAqwaShapePlane value together with an angle, both as in-parameters.
        /// </summary>
        [DispId(115)]
        void Direction([In] KAqwaShapePlane plane, [In] double angle);

        /// <summary>
        /// Like ICylinder.set_Ends, Ends has no [In] on its parameters; doubles passed by value are
        /// marshalled in only anyway, so the call behaves the same. The two points go as x1, y1, z1
        /// followed by x2, y2, z2.
        /// </summary>
        [DispId(116)]
        void Ends(double x1, double y1, double z1, double x2, double y2, double z2);

        /// <summary>
        /// Reverse is write-only, so whether an arrow is reversed cannot be read back through
        /// IArrow3D.
        /// </summary>
        [DispId(117)]
        bool Reverse
        {
            [DispId(117)] [param: In] set;
        }
    }

    /// <summary>
    /// IBox shares DispIds 100 to 112 with IArrow3D, including Size at 111, but has no SetXYZ. From
    /// 113 on it takes two normals, a centre and three dimensions, each through a three-argument
    /// method.
    /// </summary>
    [ComImport()]
    [Guid("1871d8da-83c4-47ad-b00a-440e7657b351")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBox
    {
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        [DispId(102)]
        bool IsSea
        {
            [DispId(102)] get;
            [DispId(102)] [param: In] set;
        }

        [DispId(104)]
        uint Colour
        {
            [DispId(104)] [param: In] set;
        }

        [DispId(105)]
        double XMin
        {
            [DispId(105)] get;
        }

        [DispId(106)]
        double XMax
        {
            [DispId(106)] get;
        }

        [DispId(107)]
        double YMin
        {
            [DispId(107)] get;
        }

        [DispId(108)]
        double YMax
        {
            [DispId(108)] get;
        }

        [DispId(109)]
        double ZMin
        {
            [DispId(109)] get;
        }

        [DispId(110)]
        double ZMax
        {
            [DispId(110)] get;
        }

        [DispId(111)]
        double Size
        {
            [DispId(111)] [param: In] set;
        }

        [DispId(112)]
        double Translucency
        {
            [DispId(112)] [param: In] set;
        }

        /// <summary>
        /// Each normal is passed as three separate doubles; nothing on the managed side combines or
        /// validates them before the call.
        /// </summary>
        [DispId(113)]
        void set_NormalTop([In] double TopX, [In] double TopY, [In] double TopZ);

        [DispId(114)]
        void set_NormalSide([In] double SideX, [In] double SideY, [In] double SideZ);

        /// <summary>
        /// set_Centre, at DispId 115, is where IBox takes a position, since its DispId 113 is used
        /// by set_NormalTop.
        /// </summary>
        [DispId(115)]
        void set_Centre([In] double X, [In] double Y, [In] double Z);

        /// <summary>
        /// set_Dimensions takes w, h and l in that order. All three are doubles passed by value, so
        /// a mixed-up argument order compiles and reaches the component unchanged.
        /// </summary>
        [DispId(116)]
        void set_Dimensions([In] double w, [In] double h, [In] double l);
    }

    /// <summary>
    /// IConeTrunc matches the layout of IArrow3D through SetXYZ at DispId 113. It then adds a
    /// nine-argument Set and is the only one of the five interfaces with a second colour setter.
    /// </summary>
    [ComImport()]
    [Guid("1caf92a7-0b4d-4296-a5ad-ad9abbfb9add")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConeTrunc
    {
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        [DispId(102)]
        bool IsSea
        {
            [DispId(102)] get;
            [DispId(102)] [param: In] set;
        }

        [DispId(104)]
        uint Colour
        {
            [DispId(104)] [param: In] set;
        }

        [DispId(105)]
        double XMin
        {
            [DispId(105)] get;
        }

        [DispId(106)]
        double XMax
        {
            [DispId(106)] get;
        }

        [DispId(107)]
        double YMin
        {
            [DispId(107)] get;
        }

        [DispId(108)]
        double YMax
        {
            [DispId(108)] get;
        }

        [DispId(109)]
        double ZMin
        {
            [DispId(109)] get;
        }

        [DispId(110)]
        double ZMax
        {
            [DispId(110)] get;
        }

        [DispId(111)]
        double Size
        {
            [DispId(111)] [param: In] set;
        }

        [DispId(112)]
        double Translucency
        {
            [DispId(112)] [param: In] set;
        }

        [DispId(113)]
        void SetXYZ([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// Set takes a point x, y, z, three values n1 to n3, then Size, D1 and D2, all by position.
        /// Its Size argument shares its name with the Size property at DispId 111.
        /// </summary>
        [DispId(114)]
        void Set([In] double x, [In] double y, [In] double z, [In] double n1, [In] double n2, [In] double n3, [In] double Size, [In] double D1, [In] double D2);

        /// <summary>
        /// SecondColour is write-only and, like Colour, a uint, so _eColorList members need the
        /// same cast. DispId 115 is Direction in IArrow3D and set_Centre in IBox.
        /// </summary>
        [DispId(115)]
        uint SecondColour
        {
            [DispId(115)] [param: In] set;
        }
    }

    /// <summary>
    /// ICylinder has the same members as IBox up to DispId 112. It then defines the cylinder
    /// through set_Ends at 113 and set_Radius at 114.
    /// </summary>
    [ComImport()]
    [Guid("c781e5ff-5ddd-44ed-936a-6609eb3d8702")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICylinder
    {
        [DispId(100)]
        void Draw([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);

        [DispId(102)]
        bool IsSea
        {
            [DispId(102)] get;
            [DispId(102)] [param: In] set;
        }

        [DispId(104)]
        uint Colour
        {
            [DispId(104)] [param: In] set;
        }

        [DispId(105)]
        double XMin
        {
            [DispId(105)] get;
        }

        [DispId(106)]
        double XMax
        {
            [DispId(106)] get;
        }

        [DispId(107)]
        double YMin
        {
            [DispId(107)] get;
        }

        [DispId(108)]
        double YMax
        {
            [DispId(108)] get;
        }

        [DispId(109)]
        double ZMin
        {
            [DispId(109)] get;
        }

        [DispId(110)]
        double ZMax
        {
            [DispId(110)] get;
        }

        [DispId(111)]
        double Size
        {
            [DispId(111)] [param: In] set;
        }

        [DispId(112)]
        double Translucency
        {
            [DispId(112)] [param: In] set;
        }

        /// <summary>
        /// set_Ends takes two points as six doubles without [In], which changes nothing for
        /// by-value doubles. Despite the set_ prefix, C# still calls it as a method.
        /// </summary>
        [DispId(113)]
        void set_Ends(double x1, double y1, double z1, double x2, double y2, double z2);

        /// <summary>
        /// set_Radius takes inner and outer values as IAnnulus.set_Radius does, but sits at DispId
        /// 114 instead of 111. In ICylinder, 111 is Size, so a cylinder exposes both Size and this
        /// pair of radii.
        /// </summary>
        [DispId(114)]
        void set_Radius([In] double inner, [In] double outer);
    }
}
