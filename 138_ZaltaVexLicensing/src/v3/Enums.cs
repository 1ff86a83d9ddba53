/*
 * Holds the small option, flag and code enumerations shared by licence settings, forms, network
 * messages and OS checks. Several are [Flags] sets whose named combinations are just the OR of
 * other members. Many values are spaced apart rather than consecutive, so compare members by
 * value, never by declaration order.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;

    internal enum ShowFormOption
    {
        Always = 1,
        AfterExpires = 3,
        BeforeExpires = 2,
        Never = 0
    }

    internal enum HtmlLocation
    {
        Bottom = 1,
        Inline = 2,
        Top = 0
    }

    [Flags]
    internal enum ServiceTypes
    {
        /// <summary>
        /// AnyServerOrService 14 is WebServer 2 | XmlWebService 4 | NTService 8, and
        /// WebServerOrXmlService 6 is 2 | 4. NotService 1 and Custom 0x10 belong to neither
        /// combination.
        /// </summary>
        AnyServerOrService = 14,
        Custom = 0x10,
        NotSet = 0,
        NotService = 1,
        NTService = 8,
        WebServer = 2,
        WebServerOrXmlService = 6,
        XmlWebService = 4
    }

    [Flags]
    internal enum CopyRestrictions
    {
        /// <summary>
        /// NoCopying 3 sets the two lowest bits and NoCopyingOrUninstall 7 adds bit 4. A test of
        /// (value &amp; NoCopying) == NoCopying therefore holds for both, since 7 &amp; 3 = 3.
        /// </summary>
        NoCopying = 3,
        NoCopyingOrUninstall = 7,
        None = 0
    }

    [Flags]
    internal enum SaveLocations
    {
        NotSet = 0,
        OriginalLocation = 1,
        SharedFolder = 2
    }

    internal enum SoundEvent
    {
        NoSound = 1,
        NotSet = 0,
        SystemAsterisk = 2,
        SystemDefault = 0x100,
        SystemExclamation = 4,
        SystemExit = 8,
        SystemHand = 0x10,
        SystemNotification = 0x20,
        SystemQuestion = 0x40,
        SystemStart = 0x80
    }

    [Flags]
    internal enum LocationDispositions
    {
        Embedded = 2,
        FileSystem = 1,
        NotSet = 0,
        Shared = 4
    }

    internal enum LocationState
    {
        Unknown,
        Altered,
        Unaltered
    }

    [Flags]
    internal enum SerialNumberFlags
    {
        Flag1 = 1,
        Flag2 = 2,
        Flag3 = 4,
        Flag4 = 8,
        Flag5 = 0x10,
        Flag6 = 0x20,
        Flag7 = 0x40,
        Flag8 = 0x80,
        None = 0
    }

    [Flags]
    internal enum MessageBoxExOptions
    {
        /// <summary>
        /// Default and SupportButtons are the same value, 14, which is CopyButton 2 | PrintButton 4
        /// | EmailButton 8.
        /// </summary>
        AllowRememberChoice = 1,
        CopyButton = 2,
        Default = 14,
        DontUseHistory = 0x20,
        EmailButton = 8,
        None = 0,
        PrintButton = 4,
        ScrollableMessage = 0x100,
        SupportButtons = 14
    }

    internal enum EdgeScaling
    {
        Stretch,
        Tile
    }

    internal enum GradientStyle
    {
        Linear,
        Reflected,
        Radial
    }

    internal enum UseLimitType
    {
        AtATime,
        Cumulative
    }

    internal enum MachineType
    {
        Any,
        Desktop,
        Laptop
    }

    [Flags]
    internal enum OSEditions
    {
        /// <summary>
        /// The bitness bits (0x10000, 0x20000) and edition bits (Home, Professional) sit apart from
        /// the low role bits, so one value can hold all three. For example, Workstation |
        /// Professional | SixtyFourBit = 0x210001.
        /// </summary>
        ThirtyTwoBit = 0x20000,
        SixtyFourBit = 0x10000,
        DomainController = 0x10,
        Home = 0x100000,
        MediaCenter = 8,
        NotSet = 0,
        Professional = 0x200000,
        Server = 2,
        TabletPC = 4,
        Workstation = 1
    }

    internal enum OSProduct
    {
        NotSet = 0,
        Unknown = 0x1000,
        Windows2000 = 80,
        Windows2003 = 0x52,
        Windows32s = 0x30,
        Windows9x = 0x40,
        WindowsCE = 0x10,
        WindowsNT = 0x41,
        WindowsVista = 0x60,
        WindowsXP = 0x51
    }

    internal enum PeekResult
    {
        Invalid = 2,
        NeedsUser = 4,
        Unknown = 0,
        Valid = 8
    }

    internal enum CustomFieldType
    {
        Checkbox = 2,
        Custom = 0x10,
        Header = 4,
        MultiLine = 1,
        Password = 5,
        Text = 0
    }

    internal enum PersistentDataLocationType
    {
        /// <summary>
        /// SharedOrUser 3 equals User 1 | Shared 2 in value, even though this enum is not marked
        /// [Flags].
        /// </summary>
        NotSet = 0,
        Shared = 2,
        SharedOrUser = 3,
        User = 1
    }

    internal enum NetworkMessageCommand
    {
        /// <summary>
        /// Welcome through NotManaged occupy 0x40 to 0x44. Locate through ReleaseConfirm lie
        /// between 1 and 8, with 2, 5 and 6 unused.
        /// </summary>
        Allowed = 0x42,
        Denied = 0x41,
        InUse = 3,
        Locate = 1,
        NotManaged = 0x44,
        NotSet = 0,
        /// <summary>
        /// NetworkMessage's spelling of NotSet: no command yet.
        /// </summary>
        Undefined = NotSet,
        Reconnect = 0x43,
        ReleaseConfirm = 8,
        ReleaseUse = 7,
        RequestUse = 4,
        Welcome = 0x40
    }

    internal enum TriBoolValue
    {
        /// <summary>
        /// Default is 2 rather than 0, so a zero-initialised field reads as No, not Default.
        /// </summary>
        Default = 2,
        No = 0,
        Yes = 1
    }
}
