/*
 * Assigns a bidirectional class to each UTF-16 code unit and reorders a paragraph's characters
 * from logical into visual order. GetBidiClass answers codes 32 to 126 from a precomputed array,
 * then other codes from a small locked dictionary, and otherwise by binary search over the sorted
 * bidiGroups ranges, with ON for codes in no range. RunUnicodeBidirectionalAlgorithm builds a
 * UnicodeBidirectionalAlgorithm for an ITextParagraph and runs it. Run resolves embedding levels,
 * removes explicit codes, resolves weak, neutral and implicit types for each level run, reinserts
 * the codes and computes a visual-to-logical mapping for each line. It then rewrites the
 * paragraph's BidiChar array in visual order, mirroring paired characters that resolved to R. The
 * algorithm reads the BidiClass already stored on each BidiChar and does not call GetBidiClass
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Annotations
{
    // BidirectionalText class quick searching bidi codes using bidi Groups
    public static class BidirectionalText
    {
        // list of groups
        // the order is important because the searching using binary search
        private static readonly BidiGroup[] bidiGroups =
        {
            new BidiGroup(0x0000, 0x0008, BidiClass.BN),
            new BidiGroup(0x0009, 0x0009, BidiClass.S),
            new BidiGroup(0x000A, 0x000A, BidiClass.B),
            new BidiGroup(0x000B, 0x000B, BidiClass.S),
            new BidiGroup(0x000C, 0x000C, BidiClass.WS),
            new BidiGroup(0x000D, 0x000D, BidiClass.B),
            new BidiGroup(0x000E, 0x001B, BidiClass.BN),
            new BidiGroup(0x001C, 0x001E, BidiClass.B),
            new BidiGroup(0x001F, 0x001F, BidiClass.S),
            new BidiGroup(0x0020, 0x0020, BidiClass.WS),
            new BidiGroup(0x0021, 0x0022, BidiClass.ON),
            new BidiGroup(0x0023, 0x0025, BidiClass.ET),
            new BidiGroup(0x0026, 0x002A, BidiClass.ON),
            new BidiGroup(0x002B, 0x002B, BidiClass.ES),
            new BidiGroup(0x002C, 0x002C, BidiClass.CS),
            new BidiGroup(0x002D, 0x002D, BidiClass.ES),
            new BidiGroup(0x002E, 0x002F, BidiClass.CS),
            new BidiGroup(0x0030, 0x0039, BidiClass.EN),
            new BidiGroup(0x003A, 0x003A, BidiClass.CS),
            new BidiGroup(0x003B, 0x0040, BidiClass.ON),
            new BidiGroup(0x0041, 0x005A, BidiClass.MIN),
            new BidiGroup(0x005B, 0x0060, BidiClass.ON),
            new BidiGroup(0x0061, 0x007A, BidiClass.MIN),
            new BidiGroup(0x007B, 0x007E, BidiClass.ON),
            new BidiGroup(0x007F, 0x0084, BidiClass.BN),
            new BidiGroup(0x0085, 0x0085, BidiClass.B),
            new BidiGroup(0x0086, 0x009F, BidiClass.BN),
            new BidiGroup(0x00A0, 0x00A0, BidiClass.CS),
            new BidiGroup(0x00A1, 0x00A1, BidiClass.ON),
            new BidiGroup(0x00A2, 0x00A5, BidiClass.ET),
            new BidiGroup(0x00A6, 0x00A9, BidiClass.ON),
            new BidiGroup(0x00AA, 0x00AA, BidiClass.MIN),
            new BidiGroup(0x00AB, 0x00AC, BidiClass.ON),
            new BidiGroup(0x00AD, 0x00AD, BidiClass.BN),
            new BidiGroup(0x00AE, 0x00AF, BidiClass.ON),
            new BidiGroup(0x00B0, 0x00B1, BidiClass.ET),
            new BidiGroup(0x00B2, 0x00B3, BidiClass.EN),
            new BidiGroup(0x00B4, 0x00B4, BidiClass.ON),
            new BidiGroup(0x00B5, 0x00B5, BidiClass.MIN),
            new BidiGroup(0x00B6, 0x00B8, BidiClass.ON),
            new BidiGroup(0x00B9, 0x00B9, BidiClass.EN),
            new BidiGroup(0x00BA, 0x00BA, BidiClass.MIN),
            new BidiGroup(0x00BB, 0x00BF, BidiClass.ON),
            new BidiGroup(0x00C0, 0x00D6, BidiClass.MIN),
            new BidiGroup(0x00D7, 0x00D7, BidiClass.ON),
            new BidiGroup(0x00D8, 0x00F6, BidiClass.MIN),
            new BidiGroup(0x00F7, 0x00F7, BidiClass.ON),
            new BidiGroup(0x00F8, 0x02B8, BidiClass.MIN),
            new BidiGroup(0x02B9, 0x02BA, BidiClass.ON),
            new BidiGroup(0x02BB, 0x02C1, BidiClass.MIN),
            new BidiGroup(0x02C2, 0x02CF, BidiClass.ON),
            new BidiGroup(0x02D0, 0x02D1, BidiClass.MIN),
            new BidiGroup(0x02D2, 0x02DF, BidiClass.ON),
            new BidiGroup(0x02E0, 0x02E4, BidiClass.MIN),
            new BidiGroup(0x02E5, 0x02ED, BidiClass.ON),
            new BidiGroup(0x02EE, 0x02EE, BidiClass.MIN),
            new BidiGroup(0x02EF, 0x02FF, BidiClass.ON),
            new BidiGroup(0x0300, 0x036F, BidiClass.NSM),
            new BidiGroup(0x0374, 0x0375, BidiClass.ON),
            new BidiGroup(0x037A, 0x037D, BidiClass.MIN),
            new BidiGroup(0x037E, 0x0385, BidiClass.ON),
            new BidiGroup(0x0386, 0x0386, BidiClass.MIN),
            new BidiGroup(0x0387, 0x0387, BidiClass.ON),
            new BidiGroup(0x0388, 0x03F5, BidiClass.MIN),
            new BidiGroup(0x03F6, 0x03F6, BidiClass.ON),
            new BidiGroup(0x03F7, 0x0482, BidiClass.MIN),
            new BidiGroup(0x0483, 0x0489, BidiClass.NSM),
            new BidiGroup(0x048A, 0x0589, BidiClass.MIN),
            new BidiGroup(0x058A, 0x058A, BidiClass.ON),
            new BidiGroup(0x0591, 0x05BD, BidiClass.NSM),
            new BidiGroup(0x05BE, 0x05BE, BidiClass.R),
            new BidiGroup(0x05BF, 0x05BF, BidiClass.NSM),
            new BidiGroup(0x05C0, 0x05C0, BidiClass.R),
            new BidiGroup(0x05C1, 0x05C2, BidiClass.NSM),
            new BidiGroup(0x05C3, 0x05C3, BidiClass.R),
            new BidiGroup(0x05C4, 0x05C5, BidiClass.NSM),
            new BidiGroup(0x05C6, 0x05C6, BidiClass.R),
            new BidiGroup(0x05C7, 0x05C7, BidiClass.NSM),
            new BidiGroup(0x05D0, 0x05F4, BidiClass.R),
            new BidiGroup(0x0600, 0x060B, BidiClass.AL),
            new BidiGroup(0x060C, 0x060C, BidiClass.CS),
            new BidiGroup(0x060D, 0x060D, BidiClass.AL),
            new BidiGroup(0x060E, 0x060F, BidiClass.ON),
            new BidiGroup(0x0610, 0x0615, BidiClass.NSM),
            new BidiGroup(0x061B, 0x064A, BidiClass.AL),
            new BidiGroup(0x064B, 0x065E, BidiClass.NSM),
            new BidiGroup(0x0660, 0x0669, BidiClass.AN),
            new BidiGroup(0x066A, 0x066A, BidiClass.ET),
            new BidiGroup(0x066B, 0x066C, BidiClass.AN),
            new BidiGroup(0x066D, 0x066F, BidiClass.AL),
            new BidiGroup(0x0670, 0x0670, BidiClass.NSM),
            new BidiGroup(0x0671, 0x06D5, BidiClass.AL),
            new BidiGroup(0x06D6, 0x06DC, BidiClass.NSM),
            new BidiGroup(0x06DD, 0x06DD, BidiClass.AL),
            new BidiGroup(0x06DE, 0x06E4, BidiClass.NSM),
            new BidiGroup(0x06E5, 0x06E6, BidiClass.AL),
            new BidiGroup(0x06E7, 0x06E8, BidiClass.NSM),
            new BidiGroup(0x06E9, 0x06E9, BidiClass.ON),
            new BidiGroup(0x06EA, 0x06ED, BidiClass.NSM),
            new BidiGroup(0x06EE, 0x06EF, BidiClass.AL),
            new BidiGroup(0x06F0, 0x06F9, BidiClass.EN),
            new BidiGroup(0x06FA, 0x070D, BidiClass.AL),
            new BidiGroup(0x070F, 0x070F, BidiClass.BN),
            new BidiGroup(0x0710, 0x0710, BidiClass.AL),
            new BidiGroup(0x0711, 0x0711, BidiClass.NSM),
            new BidiGroup(0x0712, 0x072F, BidiClass.AL),
            new BidiGroup(0x0730, 0x074A, BidiClass.NSM),
            new BidiGroup(0x074D, 0x07A5, BidiClass.AL),
            new BidiGroup(0x07A6, 0x07B0, BidiClass.NSM),
            new BidiGroup(0x07B1, 0x07B1, BidiClass.AL),
            new BidiGroup(0x07C0, 0x07EA, BidiClass.R),
            new BidiGroup(0x07EB, 0x07F3, BidiClass.NSM),
            new BidiGroup(0x07F4, 0x07F5, BidiClass.R),
            new BidiGroup(0x07F6, 0x07F9, BidiClass.ON),
            new BidiGroup(0x07FA, 0x07FA, BidiClass.R),
            new BidiGroup(0x0901, 0x0902, BidiClass.NSM),
            new BidiGroup(0x0903, 0x0939, BidiClass.MIN),
            new BidiGroup(0x093C, 0x093C, BidiClass.NSM),
            new BidiGroup(0x093D, 0x0940, BidiClass.MIN),
            new BidiGroup(0x0941, 0x0948, BidiClass.NSM),
            new BidiGroup(0x0949, 0x094C, BidiClass.MIN),
            new BidiGroup(0x094D, 0x094D, BidiClass.NSM),
            new BidiGroup(0x0950, 0x0950, BidiClass.MIN),
            new BidiGroup(0x0951, 0x0954, BidiClass.NSM),
            new BidiGroup(0x0958, 0x0961, BidiClass.MIN),
            new BidiGroup(0x0962, 0x0963, BidiClass.NSM),
            new BidiGroup(0x0964, 0x097F, BidiClass.MIN),
            new BidiGroup(0x0981, 0x0981, BidiClass.NSM),
            new BidiGroup(0x0982, 0x09B9, BidiClass.MIN),
            new BidiGroup(0x09BC, 0x09BC, BidiClass.NSM),
            new BidiGroup(0x09BD, 0x09C0, BidiClass.MIN),
            new BidiGroup(0x09C1, 0x09C4, BidiClass.NSM),
            new BidiGroup(0x09C7, 0x09CC, BidiClass.MIN),
            new BidiGroup(0x09CD, 0x09CD, BidiClass.NSM),
            new BidiGroup(0x09CE, 0x09E1, BidiClass.MIN),
            new BidiGroup(0x09E2, 0x09E3, BidiClass.NSM),
            new BidiGroup(0x09E6, 0x09F1, BidiClass.MIN),
            new BidiGroup(0x09F2, 0x09F3, BidiClass.ET),
            new BidiGroup(0x09F4, 0x09FA, BidiClass.MIN),
            new BidiGroup(0x0A01, 0x0A02, BidiClass.NSM),
            new BidiGroup(0x0A03, 0x0A39, BidiClass.MIN),
            new BidiGroup(0x0A3C, 0x0A3C, BidiClass.NSM),
            new BidiGroup(0x0A3E, 0x0A40, BidiClass.MIN),
            new BidiGroup(0x0A41, 0x0A4D, BidiClass.NSM),
            new BidiGroup(0x0A59, 0x0A6F, BidiClass.MIN),
            new BidiGroup(0x0A70, 0x0A71, BidiClass.NSM),
            new BidiGroup(0x0A72, 0x0A74, BidiClass.MIN),
            new BidiGroup(0x0A81, 0x0A82, BidiClass.NSM),
            new BidiGroup(0x0A83, 0x0AB9, BidiClass.MIN),
            new BidiGroup(0x0ABC, 0x0ABC, BidiClass.NSM),
            new BidiGroup(0x0ABD, 0x0AC0, BidiClass.MIN),
            new BidiGroup(0x0AC1, 0x0AC8, BidiClass.NSM),
            new BidiGroup(0x0AC9, 0x0ACC, BidiClass.MIN),
            new BidiGroup(0x0ACD, 0x0ACD, BidiClass.NSM),
            new BidiGroup(0x0AD0, 0x0AE1, BidiClass.MIN),
            new BidiGroup(0x0AE2, 0x0AE3, BidiClass.NSM),
            new BidiGroup(0x0AE6, 0x0AEF, BidiClass.MIN),
            new BidiGroup(0x0AF1, 0x0AF1, BidiClass.ET),
            new BidiGroup(0x0B01, 0x0B01, BidiClass.NSM),
            new BidiGroup(0x0B02, 0x0B39, BidiClass.MIN),
            new BidiGroup(0x0B3C, 0x0B3C, BidiClass.NSM),
            new BidiGroup(0x0B3D, 0x0B3E, BidiClass.MIN),
            new BidiGroup(0x0B3F, 0x0B3F, BidiClass.NSM),
            new BidiGroup(0x0B40, 0x0B40, BidiClass.MIN),
            new BidiGroup(0x0B41, 0x0B43, BidiClass.NSM),
            new BidiGroup(0x0B47, 0x0B4C, BidiClass.MIN),
            new BidiGroup(0x0B4D, 0x0B56, BidiClass.NSM),
            new BidiGroup(0x0B57, 0x0B71, BidiClass.MIN),
            new BidiGroup(0x0B82, 0x0B82, BidiClass.NSM),
            new BidiGroup(0x0B83, 0x0BBF, BidiClass.MIN),
            new BidiGroup(0x0BC0, 0x0BC0, BidiClass.NSM),
            new BidiGroup(0x0BC1, 0x0BCC, BidiClass.MIN),
            new BidiGroup(0x0BCD, 0x0BCD, BidiClass.NSM),
            new BidiGroup(0x0BD7, 0x0BF2, BidiClass.MIN),
            new BidiGroup(0x0BF3, 0x0BF8, BidiClass.ON),
            new BidiGroup(0x0BF9, 0x0BF9, BidiClass.ET),
            new BidiGroup(0x0BFA, 0x0BFA, BidiClass.ON),
            new BidiGroup(0x0C01, 0x0C39, BidiClass.MIN),
            new BidiGroup(0x0C3E, 0x0C40, BidiClass.NSM),
            new BidiGroup(0x0C41, 0x0C44, BidiClass.MIN),
            new BidiGroup(0x0C46, 0x0C56, BidiClass.NSM),
            new BidiGroup(0x0C60, 0x0CB9, BidiClass.MIN),
            new BidiGroup(0x0CBC, 0x0CBC, BidiClass.NSM),
            new BidiGroup(0x0CBD, 0x0CCB, BidiClass.MIN),
            new BidiGroup(0x0CCC, 0x0CCD, BidiClass.NSM),
            new BidiGroup(0x0CD5, 0x0CE1, BidiClass.MIN),
            new BidiGroup(0x0CE2, 0x0CE3, BidiClass.NSM),
            new BidiGroup(0x0CE6, 0x0CEF, BidiClass.MIN),
            new BidiGroup(0x0CF1, 0x0CF2, BidiClass.ON),
            new BidiGroup(0x0D02, 0x0D40, BidiClass.MIN),
            new BidiGroup(0x0D41, 0x0D43, BidiClass.NSM),
            new BidiGroup(0x0D46, 0x0D4C, BidiClass.MIN),
            new BidiGroup(0x0D4D, 0x0D4D, BidiClass.NSM),
            new BidiGroup(0x0D57, 0x0DC6, BidiClass.MIN),
            new BidiGroup(0x0DCA, 0x0DCA, BidiClass.NSM),
            new BidiGroup(0x0DCF, 0x0DD1, BidiClass.MIN),
            new BidiGroup(0x0DD2, 0x0DD6, BidiClass.NSM),
            new BidiGroup(0x0DD8, 0x0E30, BidiClass.MIN),
            new BidiGroup(0x0E31, 0x0E31, BidiClass.NSM),
            new BidiGroup(0x0E32, 0x0E33, BidiClass.MIN),
            new BidiGroup(0x0E34, 0x0E3A, BidiClass.NSM),
            new BidiGroup(0x0E3F, 0x0E3F, BidiClass.ET),
            new BidiGroup(0x0E40, 0x0E46, BidiClass.MIN),
            new BidiGroup(0x0E47, 0x0E4E, BidiClass.NSM),
            new BidiGroup(0x0E4F, 0x0EB0, BidiClass.MIN),
            new BidiGroup(0x0EB1, 0x0EB1, BidiClass.NSM),
            new BidiGroup(0x0EB2, 0x0EB3, BidiClass.MIN),
            new BidiGroup(0x0EB4, 0x0EBC, BidiClass.NSM),
            new BidiGroup(0x0EBD, 0x0EC6, BidiClass.MIN),
            new BidiGroup(0x0EC8, 0x0ECD, BidiClass.NSM),
            new BidiGroup(0x0ED0, 0x0F17, BidiClass.MIN),
            new BidiGroup(0x0F18, 0x0F19, BidiClass.NSM),
            new BidiGroup(0x0F1A, 0x0F34, BidiClass.MIN),
            new BidiGroup(0x0F35, 0x0F35, BidiClass.NSM),
            new BidiGroup(0x0F36, 0x0F36, BidiClass.MIN),
            new BidiGroup(0x0F37, 0x0F37, BidiClass.NSM),
            new BidiGroup(0x0F38, 0x0F38, BidiClass.MIN),
            new BidiGroup(0x0F39, 0x0F39, BidiClass.NSM),
            new BidiGroup(0x0F3A, 0x0F3D, BidiClass.ON),
            new BidiGroup(0x0F3E, 0x0F6A, BidiClass.MIN),
            new BidiGroup(0x0F71, 0x0F7E, BidiClass.NSM),
            new BidiGroup(0x0F7F, 0x0F7F, BidiClass.MIN),
            new BidiGroup(0x0F80, 0x0F84, BidiClass.NSM),
            new BidiGroup(0x0F85, 0x0F85, BidiClass.MIN),
            new BidiGroup(0x0F86, 0x0F87, BidiClass.NSM),
            new BidiGroup(0x0F88, 0x0F8B, BidiClass.MIN),
            new BidiGroup(0x0F90, 0x0FBC, BidiClass.NSM),
            new BidiGroup(0x0FBE, 0x0FC5, BidiClass.MIN),
            new BidiGroup(0x0FC6, 0x0FC6, BidiClass.NSM),
            new BidiGroup(0x0FC7, 0x102C, BidiClass.MIN),
            new BidiGroup(0x102D, 0x1030, BidiClass.NSM),
            new BidiGroup(0x1031, 0x1031, BidiClass.MIN),
            new BidiGroup(0x1032, 0x1037, BidiClass.NSM),
            new BidiGroup(0x1038, 0x1038, BidiClass.MIN),
            new BidiGroup(0x1039, 0x1039, BidiClass.NSM),
            new BidiGroup(0x1040, 0x1057, BidiClass.MIN),
            new BidiGroup(0x1058, 0x1059, BidiClass.NSM),
            new BidiGroup(0x10A0, 0x135A, BidiClass.MIN),
            new BidiGroup(0x135F, 0x135F, BidiClass.NSM),
            new BidiGroup(0x1360, 0x138F, BidiClass.MIN),
            new BidiGroup(0x1390, 0x1399, BidiClass.ON),
            new BidiGroup(0x13A0, 0x1676, BidiClass.MIN),
            new BidiGroup(0x1680, 0x1680, BidiClass.WS),
            new BidiGroup(0x1681, 0x169A, BidiClass.MIN),
            new BidiGroup(0x169B, 0x169C, BidiClass.ON),
            new BidiGroup(0x16A0, 0x1711, BidiClass.MIN),
            new BidiGroup(0x1712, 0x1714, BidiClass.NSM),
            new BidiGroup(0x1720, 0x1731, BidiClass.MIN),
            new BidiGroup(0x1732, 0x1734, BidiClass.NSM),
            new BidiGroup(0x1735, 0x1751, BidiClass.MIN),
            new BidiGroup(0x1752, 0x1753, BidiClass.NSM),
            new BidiGroup(0x1760, 0x1770, BidiClass.MIN),
            new BidiGroup(0x1772, 0x1773, BidiClass.NSM),
            new BidiGroup(0x1780, 0x17B6, BidiClass.MIN),
            new BidiGroup(0x17B7, 0x17BD, BidiClass.NSM),
            new BidiGroup(0x17BE, 0x17C5, BidiClass.MIN),
            new BidiGroup(0x17C6, 0x17C6, BidiClass.NSM),
            new BidiGroup(0x17C7, 0x17C8, BidiClass.MIN),
            new BidiGroup(0x17C9, 0x17D3, BidiClass.NSM),
            new BidiGroup(0x17D4, 0x17DA, BidiClass.MIN),
            new BidiGroup(0x17DB, 0x17DB, BidiClass.ET),
            new BidiGroup(0x17DC, 0x17DC, BidiClass.MIN),
            new BidiGroup(0x17DD, 0x17DD, BidiClass.NSM),
            new BidiGroup(0x17E0, 0x17E9, BidiClass.MIN),
            new BidiGroup(0x17F0, 0x180A, BidiClass.ON),
            new BidiGroup(0x180B, 0x180D, BidiClass.NSM),
            new BidiGroup(0x180E, 0x180E, BidiClass.WS),
            new BidiGroup(0x1810, 0x18A8, BidiClass.MIN),
            new BidiGroup(0x18A9, 0x18A9, BidiClass.NSM),
            new BidiGroup(0x1900, 0x191C, BidiClass.MIN),
            new BidiGroup(0x1920, 0x1922, BidiClass.NSM),
            new BidiGroup(0x1923, 0x1926, BidiClass.MIN),
            new BidiGroup(0x1927, 0x192B, BidiClass.NSM),
            new BidiGroup(0x1930, 0x1931, BidiClass.MIN),
            new BidiGroup(0x1932, 0x1932, BidiClass.NSM),
            new BidiGroup(0x1933, 0x1938, BidiClass.MIN),
            new BidiGroup(0x1939, 0x193B, BidiClass.NSM),
            new BidiGroup(0x1940, 0x1945, BidiClass.ON),
            new BidiGroup(0x1946, 0x19D9, BidiClass.MIN),
            new BidiGroup(0x19DE, 0x19FF, BidiClass.ON),
            new BidiGroup(0x1A00, 0x1A16, BidiClass.MIN),
            new BidiGroup(0x1A17, 0x1A18, BidiClass.NSM),
            new BidiGroup(0x1A19, 0x1A1F, BidiClass.MIN),
            new BidiGroup(0x1B00, 0x1B03, BidiClass.NSM),
            new BidiGroup(0x1B04, 0x1B33, BidiClass.MIN),
            new BidiGroup(0x1B34, 0x1B34, BidiClass.NSM),
            new BidiGroup(0x1B35, 0x1B35, BidiClass.MIN),
            new BidiGroup(0x1B36, 0x1B3A, BidiClass.NSM),
            new BidiGroup(0x1B3B, 0x1B3B, BidiClass.MIN),
            new BidiGroup(0x1B3C, 0x1B3C, BidiClass.NSM),
            new BidiGroup(0x1B3D, 0x1B41, BidiClass.MIN),
            new BidiGroup(0x1B42, 0x1B42, BidiClass.NSM),
            new BidiGroup(0x1B43, 0x1B6A, BidiClass.MIN),
            new BidiGroup(0x1B6B, 0x1B73, BidiClass.NSM),
            new BidiGroup(0x1B74, 0x1DBF, BidiClass.MIN),
            new BidiGroup(0x1DC0, 0x1DFF, BidiClass.NSM),
            new BidiGroup(0x1E00, 0x1FBC, BidiClass.MIN),
            new BidiGroup(0x1FBD, 0x1FBD, BidiClass.ON),
            new BidiGroup(0x1FBE, 0x1FBE, BidiClass.MIN),
            new BidiGroup(0x1FBF, 0x1FC1, BidiClass.ON),
            new BidiGroup(0x1FC2, 0x1FCC, BidiClass.MIN),
            new BidiGroup(0x1FCD, 0x1FCF, BidiClass.ON),
            new BidiGroup(0x1FD0, 0x1FDB, BidiClass.MIN),
            new BidiGroup(0x1FDD, 0x1FDF, BidiClass.ON),
            new BidiGroup(0x1FE0, 0x1FEC, BidiClass.MIN),
            new BidiGroup(0x1FED, 0x1FEF, BidiClass.ON),
            new BidiGroup(0x1FF2, 0x1FFC, BidiClass.MIN),
            new BidiGroup(0x1FFD, 0x1FFE, BidiClass.ON),
            new BidiGroup(0x2000, 0x200A, BidiClass.WS),
            new BidiGroup(0x200B, 0x200D, BidiClass.BN),
            new BidiGroup(0x200E, 0x200E, BidiClass.MIN),
            new BidiGroup(0x200F, 0x200F, BidiClass.R),
            new BidiGroup(0x2010, 0x2027, BidiClass.ON),
            new BidiGroup(0x2028, 0x2028, BidiClass.WS),
            new BidiGroup(0x2029, 0x2029, BidiClass.B),
            new BidiGroup(0x202A, 0x202A, BidiClass.LRE),
            new BidiGroup(0x202B, 0x202B, BidiClass.RLE),
            new BidiGroup(0x202C, 0x202C, BidiClass.PDF),
            new BidiGroup(0x202D, 0x202D, BidiClass.LRO),
            new BidiGroup(0x202E, 0x202E, BidiClass.RLO),
            new BidiGroup(0x202F, 0x202F, BidiClass.CS),
            new BidiGroup(0x2030, 0x2034, BidiClass.ET),
            new BidiGroup(0x2035, 0x2043, BidiClass.ON),
            new BidiGroup(0x2044, 0x2044, BidiClass.CS),
            new BidiGroup(0x2045, 0x205E, BidiClass.ON),
            new BidiGroup(0x205F, 0x205F, BidiClass.WS),
            new BidiGroup(0x2060, 0x206F, BidiClass.BN),
            new BidiGroup(0x2070, 0x2070, BidiClass.EN),
            new BidiGroup(0x2071, 0x2071, BidiClass.MIN),
            new BidiGroup(0x2074, 0x2079, BidiClass.EN),
            new BidiGroup(0x207A, 0x207B, BidiClass.ES),
            new BidiGroup(0x207C, 0x207E, BidiClass.ON),
            new BidiGroup(0x207F, 0x207F, BidiClass.MIN),
            new BidiGroup(0x2080, 0x2089, BidiClass.EN),
            new BidiGroup(0x208A, 0x208B, BidiClass.ES),
            new BidiGroup(0x208C, 0x208E, BidiClass.ON),
            new BidiGroup(0x2090, 0x2094, BidiClass.MIN),
            new BidiGroup(0x20A0, 0x20B5, BidiClass.ET),
            new BidiGroup(0x20D0, 0x20EF, BidiClass.NSM),
            new BidiGroup(0x2100, 0x2101, BidiClass.ON),
            new BidiGroup(0x2102, 0x2102, BidiClass.MIN),
            new BidiGroup(0x2103, 0x2106, BidiClass.ON),
            new BidiGroup(0x2107, 0x2107, BidiClass.MIN),
            new BidiGroup(0x2108, 0x2109, BidiClass.ON),
            new BidiGroup(0x210A, 0x2113, BidiClass.MIN),
            new BidiGroup(0x2114, 0x2114, BidiClass.ON),
            new BidiGroup(0x2115, 0x2115, BidiClass.MIN),
            new BidiGroup(0x2116, 0x2118, BidiClass.ON),
            new BidiGroup(0x2119, 0x211D, BidiClass.MIN),
            new BidiGroup(0x211E, 0x2123, BidiClass.ON),
            new BidiGroup(0x2124, 0x2124, BidiClass.MIN),
            new BidiGroup(0x2125, 0x2125, BidiClass.ON),
            new BidiGroup(0x2126, 0x2126, BidiClass.MIN),
            new BidiGroup(0x2127, 0x2127, BidiClass.ON),
            new BidiGroup(0x2128, 0x2128, BidiClass.MIN),
            new BidiGroup(0x2129, 0x2129, BidiClass.ON),
            new BidiGroup(0x212A, 0x212D, BidiClass.MIN),
            new BidiGroup(0x212E, 0x212E, BidiClass.ET),
            new BidiGroup(0x212F, 0x2139, BidiClass.MIN),
            new BidiGroup(0x213A, 0x213B, BidiClass.ON),
            new BidiGroup(0x213C, 0x213F, BidiClass.MIN),
            new BidiGroup(0x2140, 0x2144, BidiClass.ON),
            new BidiGroup(0x2145, 0x2149, BidiClass.MIN),
            new BidiGroup(0x214A, 0x214D, BidiClass.ON),
            new BidiGroup(0x214E, 0x214E, BidiClass.MIN),
            new BidiGroup(0x2153, 0x215F, BidiClass.ON),
            new BidiGroup(0x2160, 0x2184, BidiClass.MIN),
            new BidiGroup(0x2190, 0x2211, BidiClass.ON),
            new BidiGroup(0x2212, 0x2212, BidiClass.ES),
            new BidiGroup(0x2213, 0x2213, BidiClass.ET),
            new BidiGroup(0x2214, 0x2335, BidiClass.ON),
            new BidiGroup(0x2336, 0x237A, BidiClass.MIN),
            new BidiGroup(0x237B, 0x2394, BidiClass.ON),
            new BidiGroup(0x2395, 0x2395, BidiClass.MIN),
            new BidiGroup(0x2396, 0x2487, BidiClass.ON),
            new BidiGroup(0x2488, 0x249B, BidiClass.EN),
            new BidiGroup(0x249C, 0x24E9, BidiClass.MIN),
            new BidiGroup(0x24EA, 0x26AB, BidiClass.ON),
            new BidiGroup(0x26AC, 0x26AC, BidiClass.MIN),
            new BidiGroup(0x26AD, 0x27FF, BidiClass.ON),
            new BidiGroup(0x2800, 0x28FF, BidiClass.MIN),
            new BidiGroup(0x2900, 0x2B23, BidiClass.ON),
            new BidiGroup(0x2C00, 0x2CE4, BidiClass.MIN),
            new BidiGroup(0x2CE5, 0x2CFF, BidiClass.ON),
            new BidiGroup(0x2D00, 0x2DDE, BidiClass.MIN),
            new BidiGroup(0x2E00, 0x2FFB, BidiClass.ON),
            new BidiGroup(0x3000, 0x3000, BidiClass.WS),
            new BidiGroup(0x3001, 0x3004, BidiClass.ON),
            new BidiGroup(0x3005, 0x3007, BidiClass.MIN),
            new BidiGroup(0x3008, 0x3020, BidiClass.ON),
            new BidiGroup(0x3021, 0x3029, BidiClass.MIN),
            new BidiGroup(0x302A, 0x302F, BidiClass.NSM),
            new BidiGroup(0x3030, 0x3030, BidiClass.ON),
            new BidiGroup(0x3031, 0x3035, BidiClass.MIN),
            new BidiGroup(0x3036, 0x3037, BidiClass.ON),
            new BidiGroup(0x3038, 0x303C, BidiClass.MIN),
            new BidiGroup(0x303D, 0x303F, BidiClass.ON),
            new BidiGroup(0x3041, 0x3096, BidiClass.MIN),
            new BidiGroup(0x3099, 0x309A, BidiClass.NSM),
            new BidiGroup(0x309B, 0x309C, BidiClass.ON),
            new BidiGroup(0x309D, 0x309F, BidiClass.MIN),
            new BidiGroup(0x30A0, 0x30A0, BidiClass.ON),
            new BidiGroup(0x30A1, 0x30FA, BidiClass.MIN),
            new BidiGroup(0x30FB, 0x30FB, BidiClass.ON),
            new BidiGroup(0x30FC, 0x31B7, BidiClass.MIN),
            new BidiGroup(0x31C0, 0x31CF, BidiClass.ON),
            new BidiGroup(0x31F0, 0x321C, BidiClass.MIN),
            new BidiGroup(0x321D, 0x321E, BidiClass.ON),
            new BidiGroup(0x3220, 0x3243, BidiClass.MIN),
            new BidiGroup(0x3250, 0x325F, BidiClass.ON),
            new BidiGroup(0x3260, 0x327B, BidiClass.MIN),
            new BidiGroup(0x327C, 0x327E, BidiClass.ON),
            new BidiGroup(0x327F, 0x32B0, BidiClass.MIN),
            new BidiGroup(0x32B1, 0x32BF, BidiClass.ON),
            new BidiGroup(0x32C0, 0x32CB, BidiClass.MIN),
            new BidiGroup(0x32CC, 0x32CF, BidiClass.ON),
            new BidiGroup(0x32D0, 0x3376, BidiClass.MIN),
            new BidiGroup(0x3377, 0x337A, BidiClass.ON),
            new BidiGroup(0x337B, 0x33DD, BidiClass.MIN),
            new BidiGroup(0x33DE, 0x33DF, BidiClass.ON),
            new BidiGroup(0x33E0, 0x33FE, BidiClass.MIN),
            new BidiGroup(0x33FF, 0x33FF, BidiClass.ON),
            new BidiGroup(0x3400, 0x4DB5, BidiClass.MIN),
            new BidiGroup(0x4DC0, 0x4DFF, BidiClass.ON),
            new BidiGroup(0x4E00, 0xA48C, BidiClass.MIN),
            new BidiGroup(0xA490, 0xA721, BidiClass.ON),
            new BidiGroup(0xA800, 0xA801, BidiClass.MIN),
            new BidiGroup(0xA802, 0xA802, BidiClass.NSM),
            new BidiGroup(0xA803, 0xA805, BidiClass.MIN),
            new BidiGroup(0xA806, 0xA806, BidiClass.NSM),
            new BidiGroup(0xA807, 0xA80A, BidiClass.MIN),
            new BidiGroup(0xA80B, 0xA80B, BidiClass.NSM),
            new BidiGroup(0xA80C, 0xA824, BidiClass.MIN),
            new BidiGroup(0xA825, 0xA826, BidiClass.NSM),
            new BidiGroup(0xA827, 0xA827, BidiClass.MIN),
            new BidiGroup(0xA828, 0xA82B, BidiClass.ON),
            new BidiGroup(0xA840, 0xA873, BidiClass.MIN),
            new BidiGroup(0xA874, 0xA877, BidiClass.ON),
            new BidiGroup(0xAC00, 0xFB17, BidiClass.MIN),
            new BidiGroup(0xFB1D, 0xFB1D, BidiClass.R),
            new BidiGroup(0xFB1E, 0xFB1E, BidiClass.NSM),
            new BidiGroup(0xFB1F, 0xFB28, BidiClass.R),
            new BidiGroup(0xFB29, 0xFB29, BidiClass.ES),
            new BidiGroup(0xFB2A, 0xFB4F, BidiClass.R),
            new BidiGroup(0xFB50, 0xFD3D, BidiClass.AL),
            new BidiGroup(0xFD3E, 0xFD3F, BidiClass.ON),
            new BidiGroup(0xFD50, 0xFDFC, BidiClass.AL),
            new BidiGroup(0xFDFD, 0xFDFD, BidiClass.ON),
            new BidiGroup(0xFE00, 0xFE0F, BidiClass.NSM),
            new BidiGroup(0xFE10, 0xFE19, BidiClass.ON),
            new BidiGroup(0xFE20, 0xFE23, BidiClass.NSM),
            new BidiGroup(0xFE30, 0xFE4F, BidiClass.ON),
            new BidiGroup(0xFE50, 0xFE50, BidiClass.CS),
            new BidiGroup(0xFE51, 0xFE51, BidiClass.ON),
            new BidiGroup(0xFE52, 0xFE52, BidiClass.CS),
            new BidiGroup(0xFE54, 0xFE54, BidiClass.ON),
            new BidiGroup(0xFE55, 0xFE55, BidiClass.CS),
            new BidiGroup(0xFE56, 0xFE5E, BidiClass.ON),
            new BidiGroup(0xFE5F, 0xFE5F, BidiClass.ET),
            new BidiGroup(0xFE60, 0xFE61, BidiClass.ON),
            new BidiGroup(0xFE62, 0xFE63, BidiClass.ES),
            new BidiGroup(0xFE64, 0xFE68, BidiClass.ON),
            new BidiGroup(0xFE69, 0xFE6A, BidiClass.ET),
            new BidiGroup(0xFE6B, 0xFE6B, BidiClass.ON),
            new BidiGroup(0xFE70, 0xFEFC, BidiClass.AL),
            new BidiGroup(0xFEFF, 0xFEFF, BidiClass.BN),
            new BidiGroup(0xFF01, 0xFF02, BidiClass.ON),
            new BidiGroup(0xFF03, 0xFF05, BidiClass.ET),
            new BidiGroup(0xFF06, 0xFF0A, BidiClass.ON),
            new BidiGroup(0xFF0B, 0xFF0B, BidiClass.ES),
            new BidiGroup(0xFF0C, 0xFF0C, BidiClass.CS),
            new BidiGroup(0xFF0D, 0xFF0D, BidiClass.ES),
            new BidiGroup(0xFF0E, 0xFF0F, BidiClass.CS),
            new BidiGroup(0xFF10, 0xFF19, BidiClass.EN),
            new BidiGroup(0xFF1A, 0xFF1A, BidiClass.CS),
            new BidiGroup(0xFF1B, 0xFF20, BidiClass.ON),
            new BidiGroup(0xFF21, 0xFF3A, BidiClass.MIN),
            new BidiGroup(0xFF3B, 0xFF40, BidiClass.ON),
            new BidiGroup(0xFF41, 0xFF5A, BidiClass.MIN),
            new BidiGroup(0xFF5B, 0xFF65, BidiClass.ON),
            new BidiGroup(0xFF66, 0xFFDC, BidiClass.MIN),
            new BidiGroup(0xFFE0, 0xFFE1, BidiClass.ET),
            new BidiGroup(0xFFE2, 0xFFE4, BidiClass.ON),
            new BidiGroup(0xFFE5, 0xFFE6, BidiClass.ET),
            new BidiGroup(0xFFE8, 0xFFFD, BidiClass.ON),
        };

        // decimal codes of most frequently used characters
        // 32 = space
        private static readonly int minFrequentlyUsedCode = 32;
        /// <summary>
        /// Together with minFrequentlyUsedCode this sets an inclusive range, so frequentlyUsedChars
        /// gets 126 - 32 + 1 = 95 slots and code c is stored at index c - 32. Both bounds must stay
        /// declared above frequentlyUsedChars: static field initializers run in textual order, and
        /// a bound declared later would still be 0 when the array length is computed.
        /// </summary>
        private static readonly int maxFrequentlyUsedCode = 126;

        // most frequently used groups, using its values for better performance
        private static readonly BidiClass[] frequentlyUsedChars = new BidiClass[maxFrequentlyUsedCode - minFrequentlyUsedCode + 1];

        // When bidiClassQuickShearchDictionary holds 256 items no more items are added to it.
        // It cannot grow forever since we don't want to eat memory/take up to much time to search
        // each time we try to get char's bidi class.
        // We do this instead of useing some caching algotithms in order to improve performance
        // by extreamly reduce the search time.
        private static Dictionary<ushort, BidiClass> bidiClassQuickShearchDictionary =
            new Dictionary<ushort, BidiClass>();

        // Initializing quick search container
        static BidirectionalText()
        {
            // Fills the fast-path array once, inside the type initializer, before any static
            // member can be used. Each code in 32..126 is searched as a one-code probe group. The
            // probe's class argument is never read by the comparer.
            for (int i = minFrequentlyUsedCode; i <= maxFrequentlyUsedCode; i++)
            {
                BidiGroup group = new BidiGroup((ushort)i, (ushort)i, BidiClass.ON);
                // Array.BinarySearch with the range comparer returns the index of the group that
                // contains i, or a negative value when i falls in a gap between groups. This
                // depends on bidiGroups being sorted ascending and free of overlaps. The table is
                // ready here because field initializers run before the static constructor body.
                int index = Array.BinarySearch(bidiGroups, group, BidiGroup.BidiGroupsComparer);
                // Gaps map to ON, the same default that GetBidiClass uses for its slow path.
                // Example: i = 0x41 lies in the group 0x0041–0x005A, so slot 0x41 - 32 = 33 holds
                // MIN.
                frequentlyUsedChars[i - minFrequentlyUsedCode] = index < 0 ? BidiClass.ON : bidiGroups[index].BidiClass;
            }
        }

        /// <summary>
        /// The body is empty. Calling it only forces the type initializer to run, so the fast-path
        /// array is built at a moment the caller chooses rather than on the first GetBidiClass
        /// call.
        /// </summary>
        public static void InitBidirectionalText()
        {
            // ha ha there is really nothing to do here
        }

        /// <summary>
        /// Looks up a single UTF-16 code unit. A surrogate half is looked up as its own code and is
        /// never combined with its partner into one code point.
        /// </summary>
        public static BidiClass GetBidiClass(char c)
        {
            // Convert.ToUInt16 on a char returns its code unit unchanged. The ushort form is the
            // dictionary key; the int copy is used for the range check and the array offset.
            ushort charCode = Convert.ToUInt16(c);
            int iCharCode = charCode;
            // Codes 32..126 are answered without taking the lock, because frequentlyUsedChars is
            // written only in the static constructor and only read afterwards.
            if (iCharCode >= minFrequentlyUsedCode && iCharCode <= maxFrequentlyUsedCode)
            {
                return frequentlyUsedChars[iCharCode - minFrequentlyUsedCode];
            }

            // Every other code goes through a lock on the dictionary itself, so the lookup, the
            // search and the insert form one step per caller. Callers on different threads are
            // serialized here even when their code is already cached.
            lock (bidiClassQuickShearchDictionary)
            {
                // A cached code skips the binary search entirely.
                if (bidiClassQuickShearchDictionary.ContainsKey(charCode))
                {
                    return bidiClassQuickShearchDictionary[charCode];
                }
                // The probe has low == high == charCode, so an overlap with a group means the code
                // lies inside that group.
                BidiGroup group = new BidiGroup(charCode, charCode, BidiClass.ON);
                int index = Array.BinarySearch(bidiGroups, group, BidiGroup.BidiGroupsComparer);
                // A code in a gap between groups resolves to ON and is not cached. Repeated
                // lookups of such a code therefore search the table each time.
                if (index < 0)
                {
                    return BidiClass.ON;
                }

                // Once 256 distinct codes are stored, new codes are still resolved correctly but
                // are no longer added. No entry is ever removed, so the first 256 cached codes
                // stay in the dictionary for as long as the type is loaded.
                if (bidiClassQuickShearchDictionary.Count < 256)
                {
                    // Add cannot hit a duplicate key: ContainsKey returned false for this code
                    // under the same lock.
                    bidiClassQuickShearchDictionary.Add(charCode, bidiGroups[index].BidiClass);
                }
                return bidiGroups[index].BidiClass;
            }
        }

        /// <summary>
        /// Governing bi-directional (Hebrew, Arabic etc.) text rendering
        /// </summary>
        /// <param name="paragraph">The paragraph to render</param>
        public static void RunUnicodeBidirectionalAlgorithm(ITextParagraph paragraph)
        {
            // Creates a new algorithm object on every call and runs it at once. The object is not
            // kept, so its Reordering mapping is dropped afterwards. The lasting effect is what
            // Run writes into the BidiChar array taken from paragraph.BidiText.
            UnicodeBidirectionalAlgorithm.InitUnicodeBidirectionalAlgorithm(paragraph).Run();
        }

        /// <summary>
        /// One inclusive range [low, high] of code units that share a class. The type also serves
        /// as the comparer for Array.BinarySearch over such ranges.
        /// </summary>
        private class BidiGroup : IComparer<BidiGroup>
        {
            /// <summary>
            /// Inclusive lower bound. A single-code group has low == high.
            /// </summary>
            private ushort low;
            /// <summary>
            /// Inclusive upper bound. Groups in the table do not overlap, and gaps between them
            /// mean "no class listed".
            /// </summary>
            private ushort high;
            // the bidi class value to returne if the char is found in this group
            private BidiClass bidiClass;
            /// <summary>
            /// A shared instance used only for its Compare method. Compare reads nothing from this
            /// instance, so its own range and class are irrelevant. As a static field of the nested
            /// class, it is created when BidiGroup is first used.
            /// </summary>
            public static BidiGroup BidiGroupsComparer = new BidiGroup(0, 0, BidiClass.ON);

            /// <summary>
            /// Read by the static constructor and by GetBidiClass once a group has been located.
            /// </summary>
            public BidiClass BidiClass
            {
                get
                {
                    return bidiClass;
                }
            }

            /// <summary>
            /// No range check is made, so a group with low greater than high would never match any
            /// probe.
            /// </summary>
            public BidiGroup(ushort low, ushort high, BidiClass bidiClass)
            {
                this.low = low;
                this.high = high;
                this.bidiClass = bidiClass;
            }

            // compare this char code to the code in the middle of an array
            public int Compare(BidiGroup x, BidiGroup y)
            {
                // Overlapping ranges compare as equal; otherwise the result follows position:
                // positive when y lies wholly below x, zero when they overlap, negative when y
                // lies wholly above x. Example: probe 0x0100 against group 0x00F8–0x02B8 is
                // neither wholly below nor wholly above, so the result is 0.
                if (y.high < x.low)
                {
                    // the char can be found in a group with higher char codes
                    return 1;
                }
                // This line is reached only when y.high >= x.low, so y.low <= x.high completes the
                // overlap test.
                if (y.low <= x.high)
                {
                    // found the groupt
                    return 0;
                }

                // the char can be found in a group with lower char codes
                return -1;
            }
        }

        /// <summary>
        /// Holds the state of one bidirectional pass over one paragraph: the original and working
        /// classes, the levels, the embedding values and the final visual-to-logical mapping.
        /// Instances are created only by InitUnicodeBidirectionalAlgorithm and are filled in by
        /// Run. Every per-character array except linebreaks is sized to the full text length.
        /// </summary>
        private class UnicodeBidirectionalAlgorithm
        {
            /// <summary>
            /// Kept so that Reorder can reach the runs and re-read their text when it computes the
            /// displayed codes.
            /// </summary>
            private ITextParagraph paragraph;
            /// <summary>
            /// Serves as both input and output: the constructor reads its classes, and Reorder
            /// overwrites its elements in visual order.
            /// </summary>
            private BidiChar[] text;
            /// <summary>
            /// Maps visual index to logical index. GetReordering fills it near the end of Run;
            /// before Run it is null.
            /// </summary>
            private int[] reordering;
            /// <summary>
            /// Classes as read at construction and never changed afterwards. removeExplicitCodes,
            /// reinsertExplicitCodes and getLevels rely on it to find the positions that held
            /// explicit codes, BN, B or S, even after resultTypes was rewritten.
            /// </summary>
            private BidiClass[] initialTypes;
            /// <summary>
            /// Ascending, exclusive end offsets of the lines. getLevels and
            /// computeMultilineReordering treat the span from the previous entry, or 0, up to
            /// linebreaks[j] as one line.
            /// </summary>
            private int[] linebreaks;
            /// <summary>
            /// Values from processEmbeddings, with 0x80 set on overridden positions. The array is
            /// compacted and re-expanded together with resultTypes and resultLevels.
            /// </summary>
            private int[] embeddings;
            /// <summary>
            /// Holds 0 or 1 once resolved. -1 means the level is taken from the text by
            /// determineParagraphEmbeddingLevel.
            /// </summary>
            private int paragraphEmbeddingLevel;
            /// <summary>
            /// Starts as the full length, drops to the compacted length after removeExplicitCodes,
            /// and is restored by reinsertExplicitCodes. Loops bounded by it therefore see only the
            /// current, possibly compacted, view of the arrays.
            /// </summary>
            private int textLength;
            /// <summary>
            /// Working classes, rewritten in stages: overrides first, then W1–W7, then N1–N2. After
            /// reinsertion, Reorder reads them to decide mirroring.
            /// </summary>
            private BidiClass[] resultTypes;
            /// <summary>
            /// One level per position. Allocated in Run, raised by I1–I2, and completed for removed
            /// codes by reinsertExplicitCodes.
            /// </summary>
            private int[] resultLevels;

            // if one of these surrounders found in a RTL text, we need to repalce it to its mirrorred surrounder
            private static readonly Dictionary<ushort, ushort> bidiMirrors =
                new Dictionary<ushort, ushort>()
                {
                    {0x0028,0x0029},
                    {0x0029,0x0028},
                    {0x003c,0x003e},
                    {0x003e,0x003c},
                    {0x005b,0x005d},
                    {0x005d,0x005b},
                    {0x007b,0x007d},
                    {0x007d,0x007b},
                    {0x00ab,0x00bb},
                    {0x00bb,0x00ab},
                    {0x0f3a,0x0f3b},
                    {0x0f3b,0x0f3a},
                    {0x0f3c,0x0f3d},
                    {0x0f3d,0x0f3c},
                    {0x169b,0x169c},
                    {0x169c,0x169b},
                    {0x2018,0x2019},
                    {0x2019,0x2018},
                    {0x201c,0x201d},
                    {0x201d,0x201c},
                    {0x2039,0x203a},
                    {0x203a,0x2039},
                    {0x2045,0x2046},
                    {0x2046,0x2045},
                    {0x207d,0x207e},
                    {0x207e,0x207d},
                    {0x208d,0x208e},
                    {0x208e,0x208d},
                    {0x2208,0x220b},
                    {0x2209,0x220c},
                    {0x220a,0x220d},
                    {0x220b,0x2208},
                    {0x220c,0x2209},
                    {0x220d,0x220a},
                    {0x2215,0x29f5},
                    {0x223c,0x223d},
                    {0x223d,0x223c},
                    {0x2243,0x22cd},
                    {0x2252,0x2253},
                    {0x2253,0x2252},
                    {0x2254,0x2255},
                    {0x2255,0x2254},
                    {0x2264,0x2265},
                    {0x2265,0x2264},
                    {0x2266,0x2267},
                    {0x2267,0x2266},
                    {0x2268,0x2269},
                    {0x2269,0x2268},
                    {0x226a,0x226b},
                    {0x226b,0x226a},
                    {0x226e,0x226f},
                    {0x226f,0x226e},
                    {0x2270,0x2271},
                    {0x2271,0x2270},
                    {0x2272,0x2273},
                    {0x2273,0x2272},
                    {0x2274,0x2275},
                    {0x2275,0x2274},
                    {0x2276,0x2277},
                    {0x2277,0x2276},
                    {0x2278,0x2279},
                    {0x2279,0x2278},
                    {0x227a,0x227b},
                    {0x227b,0x227a},
                    {0x227c,0x227d},
                    {0x227d,0x227c},
                    {0x227e,0x227f},
                    {0x227f,0x227e},
                    {0x2280,0x2281},
                    {0x2281,0x2280},
                    {0x2282,0x2283},
                    {0x2283,0x2282},
                    {0x2284,0x2285},
                    {0x2285,0x2284},
                    {0x2286,0x2287},
                    {0x2287,0x2286},
                    {0x2288,0x2289},
                    {0x2289,0x2288},
                    {0x228a,0x228b},
                    {0x228b,0x228a},
                    {0x228f,0x2290},
                    {0x2290,0x228f},
                    {0x2291,0x2292},
                    {0x2292,0x2291},
                    {0x2298,0x29b8},
                    {0x22a2,0x22a3},
                    {0x22a3,0x22a2},
                    {0x22a6,0x2ade},
                    {0x22a8,0x2ae4},
                    {0x22a9,0x2ae3},
                    {0x22ab,0x2ae5},
                    {0x22b0,0x22b1},
                    {0x22b1,0x22b0},
                    {0x22b2,0x22b3},
                    {0x22b3,0x22b2},
                    {0x22b4,0x22b5},
                    {0x22b5,0x22b4},
                    {0x22b6,0x22b7},
                    {0x22b7,0x22b6},
                    {0x22c9,0x22ca},
                    {0x22ca,0x22c9},
                    {0x22cb,0x22cc},
                    {0x22cc,0x22cb},
                    {0x22cd,0x2243},
                    {0x22d0,0x22d1},
                    {0x22d1,0x22d0},
                    {0x22d6,0x22d7},
                    {0x22d7,0x22d6},
                    {0x22d8,0x22d9},
                    {0x22d9,0x22d8},
                    {0x22da,0x22db},
                    {0x22db,0x22da},
                    {0x22dc,0x22dd},
                    {0x22dd,0x22dc},
                    {0x22de,0x22df},
                    {0x22df,0x22de},
                    {0x22e0,0x22e1},
                    {0x22e1,0x22e0},
                    {0x22e2,0x22e3},
                    {0x22e3,0x22e2},
                    {0x22e4,0x22e5},
                    {0x22e5,0x22e4},
                    {0x22e6,0x22e7},
                    {0x22e7,0x22e6},
                    {0x22e8,0x22e9},
                    {0x22e9,0x22e8},
                    {0x22ea,0x22eb},
                    {0x22eb,0x22ea},
                    {0x22ec,0x22ed},
                    {0x22ed,0x22ec},
                    {0x22f0,0x22f1},
                    {0x22f1,0x22f0},
                    {0x22f2,0x22fa},
                    {0x22f3,0x22fb},
                    {0x22f4,0x22fc},
                    {0x22f6,0x22fd},
                    {0x22f7,0x22fe},
                    {0x22fa,0x22f2},
                    {0x22fb,0x22f3},
                    {0x22fc,0x22f4},
                    {0x22fd,0x22f6},
                    {0x22fe,0x22f7},
                    {0x2308,0x2309},
                    {0x2309,0x2308},
                    {0x230a,0x230b},
                    {0x230b,0x230a},
                    {0x2329,0x232a},
                    {0x232a,0x2329},
                    {0x2768,0x2769},
                    {0x2769,0x2768},
                    {0x276a,0x276b},
                    {0x276b,0x276a},
                    {0x276c,0x276d},
                    {0x276d,0x276c},
                    {0x276e,0x276f},
                    {0x276f,0x276e},
                    {0x2770,0x2771},
                    {0x2771,0x2770},
                    {0x2772,0x2773},
                    {0x2773,0x2772},
                    {0x2774,0x2775},
                    {0x2775,0x2774},
                    {0x27c3,0x27c4},
                    {0x27c4,0x27c3},
                    {0x27c5,0x27c6},
                    {0x27c6,0x27c5},
                    {0x27d5,0x27d6},
                    {0x27d6,0x27d5},
                    {0x27dd,0x27de},
                    {0x27de,0x27dd},
                    {0x27e2,0x27e3},
                    {0x27e3,0x27e2},
                    {0x27e4,0x27e5},
                    {0x27e5,0x27e4},
                    {0x27e6,0x27e7},
                    {0x27e7,0x27e6},
                    {0x27e8,0x27e9},
                    {0x27e9,0x27e8},
                    {0x27ea,0x27eb},
                    {0x27eb,0x27ea},
                    {0x2983,0x2984},
                    {0x2984,0x2983},
                    {0x2985,0x2986},
                    {0x2986,0x2985},
                    {0x2987,0x2988},
                    {0x2988,0x2987},
                    {0x2989,0x298a},
                    {0x298a,0x2989},
                    {0x298b,0x298c},
                    {0x298c,0x298b},
                    {0x298d,0x2990},
                    {0x298e,0x298f},
                    {0x298f,0x298e},
                    {0x2990,0x298d},
                    {0x2991,0x2992},
                    {0x2992,0x2991},
                    {0x2993,0x2994},
                    {0x2994,0x2993},
                    {0x2995,0x2996},
                    {0x2996,0x2995},
                    {0x2997,0x2998},
                    {0x2998,0x2997},
                    {0x29b8,0x2298},
                    {0x29c0,0x29c1},
                    {0x29c1,0x29c0},
                    {0x29c4,0x29c5},
                    {0x29c5,0x29c4},
                    {0x29cf,0x29d0},
                    {0x29d0,0x29cf},
                    {0x29d1,0x29d2},
                    {0x29d2,0x29d1},
                    {0x29d4,0x29d5},
                    {0x29d5,0x29d4},
                    {0x29d8,0x29d9},
                    {0x29d9,0x29d8},
                    {0x29da,0x29db},
                    {0x29db,0x29da},
                    {0x29f5,0x2215},
                    {0x29f8,0x29f9},
                    {0x29f9,0x29f8},
                    {0x29fc,0x29fd},
                    {0x29fd,0x29fc},
                    {0x2a2b,0x2a2c},
                    {0x2a2c,0x2a2b},
                    {0x2a2d,0x2a2e},
                    {0x2a2e,0x2a2d},
                    {0x2a34,0x2a35},
                    {0x2a35,0x2a34},
                    {0x2a3c,0x2a3d},
                    {0x2a3d,0x2a3c},
                    {0x2a64,0x2a65},
                    {0x2a65,0x2a64},
                    {0x2a79,0x2a7a},
                    {0x2a7a,0x2a79},
                    {0x2a7d,0x2a7e},
                    {0x2a7e,0x2a7d},
                    {0x2a7f,0x2a80},
                    {0x2a80,0x2a7f},
                    {0x2a81,0x2a82},
                    {0x2a82,0x2a81},
                    {0x2a83,0x2a84},
                    {0x2a84,0x2a83},
                    {0x2a8b,0x2a8c},
                    {0x2a8c,0x2a8b},
                    {0x2a91,0x2a92},
                    {0x2a92,0x2a91},
                    {0x2a93,0x2a94},
                    {0x2a94,0x2a93},
                    {0x2a95,0x2a96},
                    {0x2a96,0x2a95},
                    {0x2a97,0x2a98},
                    {0x2a98,0x2a97},
                    {0x2a99,0x2a9a},
                    {0x2a9a,0x2a99},
                    {0x2a9b,0x2a9c},
                    {0x2a9c,0x2a9b},
                    {0x2aa1,0x2aa2},
                    {0x2aa2,0x2aa1},
                    {0x2aa6,0x2aa7},
                    {0x2aa7,0x2aa6},
                    {0x2aa8,0x2aa9},
                    {0x2aa9,0x2aa8},
                    {0x2aaa,0x2aab},
                    {0x2aab,0x2aaa},
                    {0x2aac,0x2aad},
                    {0x2aad,0x2aac},
                    {0x2aaf,0x2ab0},
                    {0x2ab0,0x2aaf},
                    {0x2ab3,0x2ab4},
                    {0x2ab4,0x2ab3},
                    {0x2abb,0x2abc},
                    {0x2abc,0x2abb},
                    {0x2abd,0x2abe},
                    {0x2abe,0x2abd},
                    {0x2abf,0x2ac0},
                    {0x2ac0,0x2abf},
                    {0x2ac1,0x2ac2},
                    {0x2ac2,0x2ac1},
                    {0x2ac3,0x2ac4},
                    {0x2ac4,0x2ac3},
                    {0x2ac5,0x2ac6},
                    {0x2ac6,0x2ac5},
                    {0x2acd,0x2ace},
                    {0x2ace,0x2acd},
                    {0x2acf,0x2ad0},
                    {0x2ad0,0x2acf},
                    {0x2ad1,0x2ad2},
                    {0x2ad2,0x2ad1},
                    {0x2ad3,0x2ad4},
                    {0x2ad4,0x2ad3},
                    {0x2ad5,0x2ad6},
                    {0x2ad6,0x2ad5},
                    {0x2ade,0x22a6},
                    {0x2ae3,0x22a9},
                    {0x2ae4,0x22a8},
                    {0x2ae5,0x22ab},
                    {0x2aec,0x2aed},
                    {0x2aed,0x2aec},
                    {0x2af7,0x2af8},
                    {0x2af8,0x2af7},
                    {0x2af9,0x2afa},
                    {0x2afa,0x2af9},
                    {0x2e02,0x2e03},
                    {0x2e03,0x2e02},
                    {0x2e04,0x2e05},
                    {0x2e05,0x2e04},
                    {0x2e09,0x2e0a},
                    {0x2e0a,0x2e09},
                    {0x2e0c,0x2e0d},
                    {0x2e0d,0x2e0c},
                    {0x2e1c,0x2e1d},
                    {0x2e1d,0x2e1c},
                    {0x3008,0x3009},
                    {0x3009,0x3008},
                    {0x300a,0x300b},
                    {0x300b,0x300a},
                    {0x300c,0x300d},
                    {0x300d,0x300c},
                    {0x300e,0x300f},
                    {0x300f,0x300e},
                    {0x3010,0x3011},
                    {0x3011,0x3010},
                    {0x3014,0x3015},
                    {0x3015,0x3014},
                    {0x3016,0x3017},
                    {0x3017,0x3016},
                    {0x3018,0x3019},
                    {0x3019,0x3018},
                    {0x301a,0x301b},
                    {0x301b,0x301a},
                    {0x301d,0x301e},
                    {0x301e,0x301d},
                    {0xfe59,0xfe5a},
                    {0xfe5a,0xfe59},
                    {0xfe5b,0xfe5c},
                    {0xfe5c,0xfe5b},
                    {0xfe5d,0xfe5e},
                    {0xfe5e,0xfe5d},
                    {0xfe64,0xfe65},
                    {0xfe65,0xfe64},
                    {0xff08,0xff09},
                    {0xff09,0xff08},
                    {0xff1c,0xff1e},
                    {0xff1e,0xff1c},
                    {0xff3b,0xff3d},
                    {0xff3d,0xff3b},
                    {0xff5b,0xff5d},
                    {0xff5d,0xff5b},
                    {0xff5f,0xff60},
                    {0xff60,0xff5f},
                    {0xff62,0xff63},
                    {0xff63,0xff62}
                };

            /// <summary>
            /// Initialize bi-directional text rendering engine (Hebrew, Arabic etc.)
            /// </summary>
            /// <param name="paragraph">Paragraph of text to render</param>
            /// <returns>BidirectionalText intance for the specified paragraph</returns>
            public static UnicodeBidirectionalAlgorithm
                InitUnicodeBidirectionalAlgorithm(ITextParagraph paragraph)
            {
                // This is the only way to build an instance, because the constructor is private.
                return new UnicodeBidirectionalAlgorithm(paragraph);
            }

            /// <summary>
            /// Gets a mapping from visualOrder to logicalOrder
            /// </summary>
            public int[] Reordering
            {
                // Null until Run has completed. After that, entry v is the logical index of the
                // character shown at visual position v.
                get { return reordering; }
            }

            /**
             * Create the Bidirectional object.  This object
             * can be reused to reorder text until
             * the base direction or text changes.
             */

            private UnicodeBidirectionalAlgorithm(ITextParagraph paragraph)
            {
                this.paragraph = paragraph;
                // RightToLeft forces level 1. Otherwise -1 leaves the level open, and Run scans
                // the text for its first strong class. A left-to-right setting is therefore never
                // forced: text whose first strong class is R or AL still gets level 1.
                this.paragraphEmbeddingLevel = paragraph.Properties.RightToLeft ? 1 : -1;
                // The assignment copies only the array reference, so Reorder writes into the same
                // array object that BidiText returned.
                this.text = paragraph.BidiText;
                this.linebreaks = paragraph.LineBreaks;
                // Captured before any compaction. resultLevels, embeddings and both type arrays
                // all share this full length.
                this.textLength = text.Length;
                this.initialTypes = new BidiClass[textLength];
                this.resultTypes = new BidiClass[textLength];

                // Both arrays start out equal. initialTypes stays fixed, while resultTypes is
                // rewritten by each later step.
                for (int i = 0; i < textLength; i++)
                {
                    resultTypes[i] = initialTypes[i] = text[i].BidiClass;
                }
            }

            /**
             * Perform the Unicode Bidirectional Algorithm.  This carries out
             * steps I.1 through 2, III.1 through 2, L1, and L2.
             */

            public void Run()
            {
                // The steps must run in this order. The paragraph level seeds every later step.
                // Explicit levels must be known before codes are removed. Weak types must be
                // resolved before neutral types and implicit levels. The codes must be reinserted
                // before reordering, because GetReordering and Reorder index the full-length
                // arrays.
                if (paragraphEmbeddingLevel == -1)
                {
                    // Only reached when the constructor left -1, that is, when RightToLeft was
                    // false.
                    determineParagraphEmbeddingLevel();
                }

                // Sized to the full length before removeExplicitCodes shrinks textLength, so the
                // same array later holds the re-expanded levels.
                resultLevels = new int[textLength];

                /* EXPLICIT LEVELS AND DIRECTIONS */
                for (int i = 0; i < textLength; i++)
                    resultLevels[i] = this.paragraphEmbeddingLevel;

                /* Identify the explicit embedding codes in the text and extend or override the
                 * level runs in the embeddings array.  Set the direction type of these codes to
                 * BN and strip them from the text.  The state of the stack needs to be retained
                 * between calls in the case of embedded objects. */

                determineExplicitEmbeddingLevels();

                /* Remove RLE, LRE, RLO, LRO, PDF, and BN for the next steps.  Keep a count of
                 * the number of codes removed. */

                textLength = removeExplicitCodes();

                {
                    /* I.1 - I.2 IDENTIFY RUN LIMITS AND RESOLVE WEAK TYPES IN EACH RUN */

                    int runStart = 0, runLimit;
                    // The level shared by every position of the current level run.
                    int currentEmbeddingLevel;
                    // The class that stands in for whatever precedes the run.
                    BidiClass sor;

                    // Seeds sor for the first run: with no earlier run, the paragraph level counts
                    // as the neighbour.
                    int previousEmbeddingLevel = paragraphEmbeddingLevel;

                    // Walks maximal runs of equal level in the compacted arrays. Each run is
                    // resolved on its own and learns about its neighbours only through sor and
                    // eor.
                    while (runStart < textLength)
                    {
                        // Every run has at least one position, because runLimit starts at runStart
                        // + 1.
                        currentEmbeddingLevel = resultLevels[runStart];

                        // sor takes the direction of the higher of the two adjacent levels.
                        // Example: paragraph level 0 and a first run at level 1 give max(0, 1) =
                        // 1, so sor is R. A following run back at level 0 gets R as well, from
                        // max(1, 0).
                        sor = typeForLevel(Math.Max(previousEmbeddingLevel, currentEmbeddingLevel));

                        runLimit = runStart + 1;

                        // Extends the run while the level stays the same. It stops at the first
                        // position with a different level, or at the compacted end.
                        while (runLimit < textLength && resultLevels[runLimit] == currentEmbeddingLevel)
                            runLimit++;

                        // eor is built the same way from the next run's level. After the last run,
                        // the paragraph level is used instead.
                        BidiClass tempTypeForLimit = typeForLevel(Math.Max(runLimit < textLength
                            ? resultLevels[runLimit] : paragraphEmbeddingLevel, currentEmbeddingLevel));

                        // These three calls must stay in this order. Each asserts the classes left
                        // by the one before, and resolveImplicitLevels expects only MIN, R, EN and
                        // AN.
                        resolveWeakTypes(runStart, runLimit, currentEmbeddingLevel, sor, tempTypeForLimit);
                        resolveNeutralTypes(runStart, runLimit, currentEmbeddingLevel, sor, tempTypeForLimit);
                        resolveImplicitLevels(runStart, runLimit, currentEmbeddingLevel, sor, tempTypeForLimit);

                        // Becomes the left neighbour level when sor is computed for the next run.
                        previousEmbeddingLevel = currentEmbeddingLevel;

                        // Runs tile the compacted text with no gaps, so the loop ends exactly at
                        // textLength.
                        runStart = runLimit;
                    }
                }


                /* Insert explicit codes and BN and adjust the length of the text */

                textLength = reinsertExplicitCodes(textLength);

                // create refordering array
                GetReordering();
                // governing the bidirectionl text
                Reorder();
            }

            /**
             * 3.3.1 The Paragraph embeding Level
             *
             * Determine the paragraph embedding level. Rule P2, P3.
             *
             * The em is the strongest character. Rule L3.
             */

            private void determineParagraphEmbeddingLevel()
            {
                // ON means "nothing found yet", since the scan stops only on MIN, AL or R. The
                // scan covers the whole text, including characters that sit between explicit
                // embedding codes.
                BidiClass strongType = BidiClass.ON;    // for the setence.. we don't know yet

                for (int i = 0; i < textLength; i++)
                {
                    BidiClass t = text[i].BidiClass;
                    // EN and AN are not strong here, so text such as digits followed by R still
                    // resolves to level 1.
                    if (t == BidiClass.MIN || t == BidiClass.AL || t == BidiClass.R)
                    {
                        strongType = t;
                        break;
                    }
                }

                // Text with no strong character, including empty text, defaults to level 0.
                if (strongType == BidiClass.ON)     // no strong type found
                {
                    paragraphEmbeddingLevel = 0;    // set default
                    return;
                }

                // Only MIN leads to 0 at this point. AL and R both fall through to level 1.
                if (strongType == BidiClass.MIN)
                {
                    paragraphEmbeddingLevel = 0;
                    return;
                }
                paragraphEmbeddingLevel = 1;
            }

            /**
             * 3.3.2 Explicit Levels and Directions
             *
             * This implements rules X1-X8.
             */

            private void determineExplicitEmbeddingLevels()
            {
                // processEmbeddings reads resultTypes, which still equal initialTypes at this
                // point, and returns one value per position.
                embeddings = processEmbeddings(resultTypes, paragraphEmbeddingLevel);

                // Runs over the full length, because removeExplicitCodes has not compacted
                // anything yet.
                for (int i = 0; i < textLength; i++)
                {
                    int emLevel = embeddings[i];

                    // Bit 0x80 marks a position inside an LRO or RLO, so its class is forced to
                    // the override direction. Example: 0x83 clears to level 3, which is odd, so
                    // the type becomes R.
                    if ((emLevel & 0x80) != 0)        /* X9 - overridden */
                    {
                        emLevel &= ~0x80;
                        resultTypes[i] = typeForLevel(emLevel);
                    }

                    // resultLevels keep the level without the flag, while embeddings keep the
                    // flag.
                    resultLevels[i] = emLevel;
                }
            }

            /**
             * 3.3.3 Removing Embedding and Override Marks
             *
             * This method removes the embedding controls from the text
             * data structures in accordance with
             * X9 of the U.A.X. #9 algoritm.  The result is an array
             * that is shorter than text and levels containing only the
             * embedding codes that should be retained in the result text.
             * For single line text those are Types (resultTypes), levels
             * (resultLevels), and text (text)
             * The method returns the new length of the text, resultLevels, and
             * resulTypes arrays.
             */

            private int removeExplicitCodes()
            {
                // j is the write index and never exceeds i, so copying forward in place never
                // overwrites a value that has not been read yet. Example: classes MIN, RLE, R, PDF
                // keep positions 0 and 2, move position 2 to index 1, and return 2.
                int j = 0;
                for (int i = 0; i < textLength; i++)
                {
                    // The decision uses initialTypes, so a code is removed even if an override
                    // replaced its entry in resultTypes.
                    BidiClass code = initialTypes[i];
                    if (code == BidiClass.LRE || code == BidiClass.RLE || code == BidiClass.LRO
                        || code == BidiClass.RLO || code == BidiClass.PDF || code == BidiClass.BN)
                    {
                        /* do nothing */
                    }
                    else
                    {
                        // embeddings, resultTypes and resultLevels are moved together, so index j
                        // refers to the same character in all three.
                        embeddings[j] = embeddings[i];
                        resultTypes[j] = resultTypes[i];
                        resultLevels[j] = resultLevels[i];

                        j++;
                    }
                }

                // Entries at j and beyond keep stale values. reinsertExplicitCodes later
                // overwrites every position.
                return j;
            }

            /**
             * 3.3.4 Resolving Weak Types
             *
             * This method setps an array of BiDi type classes to their resolved
             * weak BiDi type classes according to the BiDi. algorithm stated
             * steps W1-W7
             */

            private void resolveWeakTypes(int start, int limit, int level, BidiClass sor, BidiClass eor)
            {
                // The range [start, limit) is one level run of the compacted arrays, and sor and
                // eor stand in for the classes just outside it. Explicit codes and BN are already
                // removed, so they are not in the allowed list.
                assertOnly(start, limit, new[] { 
                    BidiClass.MIN, BidiClass.R, BidiClass.AL, BidiClass.EN,
                    BidiClass.ES, BidiClass.ET, BidiClass.AN, BidiClass.CS,
                    BidiClass.B, BidiClass.S, BidiClass.WS, BidiClass.ON, BidiClass.NSM
                });


                /* W1 - examine each non-spacing mark (NSM) in the level run, and change the type of the
                 * NSM to the type of the previous character.  If the NSM is at the start of the level run,
                 * it will get the type of sor.
                 */

                BidiClass prevType = sor;
                // W1 is done in one forward pass. prevType tracks the last class that was not NSM,
                // so a chain of marks all take the same base class. Example: sor R followed by NSM
                // NSM MIN becomes R R MIN.
                for (int i = start; i < limit; i++)
                {
                    BidiClass t = resultTypes[i];
                    if (t == BidiClass.NSM)
                    {
                        resultTypes[i] = prevType;
                    }
                    else
                    {
                        prevType = t;
                    }
                }

                /* W2 - search backward from each instance of a European number until the
                 *      first strong type (R, L, AL, or sor) is found.  If an AL is
                 *      found, change the type of the European number to Arabic number.
                 */
                for (int i = start; i < limit; i++)
                {
                    if (resultTypes[i] == BidiClass.EN)
                    {
                        // The backward search stops at start and never consults sor. sor is always
                        // MIN or R, so it could not turn the number into AN in any case.
                        for (int j = i - 1; j >= start; j--)
                        {
                            BidiClass t = resultTypes[j];
                            if (t == BidiClass.MIN || t == BidiClass.R || t == BidiClass.AL)
                            {
                                // Example: AL WS EN gives AN for the number, while MIN EN keeps
                                // EN. The loop breaks on the first strong class either way.
                                if (t == BidiClass.AL)
                                {
                                    resultTypes[i] = BidiClass.AN;
                                }

                                break;
                            }
                        }
                    }
                }

                /* W3 - change all ALs to R */
                for (int i = start; i < limit; i++)
                {
                    // This must follow W2, which still needs to see AL. After this point no AL
                    // remains in the run.
                    if (resultTypes[i] == BidiClass.AL)
                    {
                        resultTypes[i] = BidiClass.R;
                    }
                }

                /* W4 - A single European separator between two European numbers changes to a European
                 *      number.  A single common separator between two numbers of the same type changes
                 *      to that type.
                 */
                for (int i = start + 1; i < (limit - 1); i++)
                {
                    // Only interior positions are examined, so a separator at the first or last
                    // position of the run stays unchanged and becomes ON in W6. The pass runs left
                    // to right over values already changed. Example: EN CS EN becomes EN EN EN; AN
                    // ES AN is left alone because only CS joins Arabic numbers.
                    if (resultTypes[i] == BidiClass.ES || resultTypes[i] == BidiClass.CS)
                    {
                        // The neighbours are read from resultTypes after W1–W3, so an NSM after a
                        // number already carries the number's class.
                        BidiClass prevSepType = resultTypes[i - 1];
                        BidiClass succSepType = resultTypes[i + 1];
                        if (prevSepType == BidiClass.EN && succSepType == BidiClass.EN)
                        {
                            resultTypes[i] = BidiClass.EN;
                        }
                        else if (resultTypes[i] == BidiClass.CS && prevSepType == BidiClass.AN
                            && succSepType == BidiClass.AN)
                        {
                            resultTypes[i] = BidiClass.AN;
                        }
                    }
                }

                /* W5 - A sequence of European terminators adjacent to European numbers changes to all
                 * European numbers.
                 */
                for (int i = start; i < limit; i++)
                {
                    if (resultTypes[i] == BidiClass.ET)
                    {
                        // findRunLimit returns the first index after this block of ET, or limit if
                        // the block reaches the end of the run.
                        int runstart = i;
                        int runLimit = findRunLimit(runstart, limit, new[] { BidiClass.ET });
                        // The class before the block is sor when the block starts the run. If it
                        // is not EN, the class after the block is used, which is eor when the
                        // block ends the run. Example: ET ET EN gives sor before and EN after, so
                        // all three become EN.
                        BidiClass t = runstart == start ? sor : resultTypes[runstart - 1];
                        if (t != BidiClass.EN)
                        {
                            t = runLimit == limit ? eor : resultTypes[runLimit];
                        }

                        // A block with EN on neither side keeps ET here, and W6 turns it into ON.
                        if (t == BidiClass.EN)
                        {
                            setTypes(runstart, runLimit, BidiClass.EN);
                        }

                        /* continue at the end of the run */
                        i = runLimit;
                    }
                }


                /* W6 - Any remaining separators and terminators are changed to Other Neutral.  */

                for (int i = start; i < limit; i++)
                {
                    // Also catches ES and CS left unchanged by W4, and ET blocks left unchanged by
                    // W5.
                    BidiClass t = resultTypes[i];
                    if (t == BidiClass.ES || t == BidiClass.ET || t == BidiClass.CS)
                    {
                        resultTypes[i] = BidiClass.ON;
                    }
                }

                /* W7 - search backwards from each instance of a European number until the
                 *      first strong type (R, L, AL, or sor) is found.  If an L is found,
                 *      then change the type of the European number to L.
                 */
                for (int i = start; i < limit; i++)
                {
                    if (resultTypes[i] == BidiClass.EN)
                    {
                        // W7 starts from sor, so an EN with no strong class before it in the run
                        // takes the run-start direction. Example: with sor MIN, EN alone becomes
                        // MIN; after an R in the run it stays EN. AL cannot appear here because W3
                        // removed it.
                        BidiClass prevStrongType = sor;
                        for (int j = i - 1; j >= start; j--)
                        {
                            BidiClass t = resultTypes[j];
                            // Only MIN and R count as strong now. The search passes over numbers
                            // and neutrals on its way back.
                            if (t == BidiClass.MIN || t == BidiClass.R)
                            {
                                prevStrongType = t;
                                break;
                            }
                        }

                        if (prevStrongType == BidiClass.MIN)
                        {
                            resultTypes[i] = BidiClass.MIN;
                        }
                    }
                }
            }

            /**
             * 3.3.5 Resolving Neutral Types
             *
             * This method setps an array of BiDi type classes to their resolved
             * neutral BiDi type classes according to the BiDi. algorithm stated
             * steps N1-N2.
             */

            private void resolveNeutralTypes(int start, int limit, int level, BidiClass sor, BidiClass eor)
            {
                // This runs after resolveWeakTypes, so separators, terminators, marks and AL are
                // gone. B, S, WS and ON are the neutrals resolved here.
                assertOnly(start, limit, new[] { BidiClass.MIN, BidiClass.R, BidiClass.EN, BidiClass.AN,
                    BidiClass.B, BidiClass.S, BidiClass.WS, BidiClass.ON});

                /* Process the text in level run order. */
                for (int i = start; i < limit; i++)
                {
                    BidiClass t = resultTypes[i];
                    // Any of the four neutral classes opens a block. The block then extends over
                    // every following neutral, whichever of the four it is.
                    if (t == BidiClass.WS || t == BidiClass.ON || t == BidiClass.B || t == BidiClass.S)
                    {
                        /* find the limits of the block of neutrals */
                        int runstart = i;
                        // runLimit is the first non-neutral index after the block, or limit if the
                        // block reaches the end of the run.
                        int runLimit = findRunLimit(runstart, limit, new[]
                        {
                            BidiClass.B, BidiClass.S, BidiClass.WS, BidiClass.ON
                        });

                        /* Determine the BiDiClass type to resolve to */

                        BidiClass before, after;

                        /* NOTE: we should check for B and S and treat them as a sor or eor, but the
                         * UBA spec recommends treating those as a neutral.
                         */

                        if (runstart == start)
                            before = sor;
                        else
                        {
                            before = resultTypes[runstart - 1];

                            // Numbers count as R when a neighbour is judged, so a neutral between
                            // R and EN sides with R.
                            switch (before)
                            {
                                case BidiClass.AN:
                                case BidiClass.EN:
                                    before = BidiClass.R; break;
                            }
                        }

                        // At the end of the run, eor stands in for the next class.
                        if (runLimit == limit)
                            after = eor;
                        else
                        {
                            after = resultTypes[runLimit];

                            switch (after)
                            {
                                case BidiClass.AN:
                                case BidiClass.EN:
                                    after = BidiClass.R; break;
                            }
                        }

                        BidiClass resolvedType;

                        // Example at level 0: MIN WS MIN gives MIN; R ON EN gives R because EN
                        // counts as R; MIN WS R has different sides, so the block takes the
                        // level's own direction, which is MIN at level 0.
                        if (before == after)        /* N1 */
                            resolvedType = before;
                        else            /* N2 */
                            resolvedType = typeForLevel(level);

                        // The whole block gets one class. Jumping i to runLimit skips the position
                        // just after the block, which is never neutral.
                        setTypes(runstart, runLimit, resolvedType);
                        i = runLimit;
                    }
                }
            }

            /// <summary>
            /// Applies I1 and I2 to one level run; every position in the run starts from the same
            /// level. The highest explicit level, 61, and level 60 both end at most at 62, which is
            /// why computeReordering treats 63 as out of range.
            /// </summary>
            private void resolveImplicitLevels(int start, int limit, int level, BidiClass sor, BidiClass eor)
            {
                assertOnly(start, limit, new[] {
                    BidiClass.MIN,  BidiClass.R, BidiClass.EN, BidiClass.AN,
                });

                // Example at level 0: MIN stays 0, R becomes 1, and EN or AN becomes 2. At level
                // 1: R stays 1, while MIN, EN and AN become 2.
                if ((level & 0x1) == 0)       /* I1 - even */
                {
                    for (int i = start; i < limit; i++)
                    {
                        BidiClass t = resultTypes[i];

                        // MIN on an even level keeps the run's level unchanged.
                        if (t == BidiClass.MIN)
                        {

                        }
                        else if (t == BidiClass.R)
                        {
                            resultLevels[i] += 1;
                        }
                        else                      /* BidiClass.EN || BidiClass.AN */
                        {
                            resultLevels[i] += 2;
                        }
                    }
                }
                else                    /* I2 - odd */
                {
                    // On an odd level, only R keeps its level. Every other remaining class (MIN,
                    // EN or AN) goes up by one.
                    for (int i = start; i < limit; i++)
                        if (resultTypes[i] != BidiClass.R)
                            resultLevels[i] += 1;
                }
            }

            /**
             * 3.4 L1 ad L2
             *
             * This method reinserts the explicit codes and BN removed earlier into the embeddings,
             * resultTypes and resultLevels arrays.  Each reinserted code takes the level of the
             * character before it, or the paragraph embedding level at the start of the text.
             *
             * The method returns the length of the original text.
             */

            private int reinsertExplicitCodes(int textLength)
            {
                // Walks the full-length arrays from the end while textLength counts down through
                // the compacted data. Each kept character sits at or after its compacted index, so
                // copying backwards never reads a slot that was already overwritten. Example: MIN,
                // RLE, R compacted to MIN, R gives i = 2 taking index 1, i = 1 marked -1, and i =
                // 0 taking index 0.
                for (int i = initialTypes.Length; --i >= 0;)
                {
                    BidiClass code = initialTypes[i];
                    if (code == BidiClass.LRE || code == BidiClass.RLE || code == BidiClass.LRO
                        || code == BidiClass.RLO || code == BidiClass.PDF || code == BidiClass.BN)
                    {
                        // A removed position gets embedding 0, its original class and level -1.
                        // The -1 is a marker that the passes below replace.
                        embeddings[i] = 0;
                        resultTypes[i] = code;
                        resultLevels[i] = -1;
                    }
                    else
                    {
                        // Moves the compacted cursor back by one for each kept position. When i
                        // reaches 0, textLength has counted down to 0.
                        textLength -= 1;
                        embeddings[i] = embeddings[textLength];
                        resultTypes[i] = resultTypes[textLength];
                        resultLevels[i] = resultLevels[textLength];
                    }
                }

                // now every char in resultLevels has a value
                // The conditions incorporate previously reset values
                // through the use of the loop counter

                if (resultLevels[0] == -1)
                {
                    // A removed code at position 0 has no character before it, so it takes the
                    // paragraph level.
                    resultLevels[0] = paragraphEmbeddingLevel;
                }

                // A forward pass, so a chain of removed codes all inherit from the nearest kept
                // character before them. Continuing the example, position 1 gets the level of
                // position 0.
                for (int i = 1; i < (initialTypes.Length); i++)
                {
                    if (resultLevels[i] == -1)
                        resultLevels[i] = resultLevels[i - 1];
                }

                // Restores the full length that Run stores back into textLength.
                return initialTypes.Length;  // The length of the result array
            }

            /**
             * Called from the resolve methods to check that only the types allowed in
             * that function are present.  The result of the check is not used.
             *
             * @param start first index from resultTypes[] to check
             * @param limit limit index from resultTypes[]
             * @param codes an array of valid type codes
             */
            private void assertOnly(int start, int limit, BidiClass[] codes)
            {
                // The loop stops at the first class not listed in codes, leaving ok false. No
                // array is changed.
                bool ok = true;
                BidiClass t = BidiClass.ON;

                for (int i = start; ok && i < limit; i++)
                {
                    t = resultTypes[i];
                    ok = false;

                    foreach (var valid in codes)
                    {
                        if (t == valid)
                        {
                            ok = true;
                            break;
                        }
                    }
                }
            }

            /**
             * Called from resolveWeakTypes() to find a list of types that must be retained.
             *
             *
             * @param index position of text from which to start the scan.
             * @param limit position in text at which to stop processing.
             * @param validSet types that are permissible in the limited run.
             * @return index of the type after the limit of the run.
             */
            private int findRunLimit(int index, int limit, BidiClass[] validSet)
            {
                // Decrementing first lets the pre-increment in the loop test start at index
                // itself. Example: types ET ET EN from index 0 with the set {ET} return 2; an
                // index already equal to limit returns limit.
                index--;
                while (++index < limit)
                {
                    BidiClass t = resultTypes[index];
                    bool found = false;
                    // A linear scan over a set of at most four classes.
                    foreach (var valid in validSet)
                    {
                        if (t == valid)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        // The returned index is the first position whose class is not in the set.
                        return index;           /* didn't find the type */
                    }
                }

                return limit;               /* ran off the end */
            }

            /**
             * Called from resolveWeakTypes to set a range of types to a new value.
             *
             * @param start first index of the range to change to newType.
             * @param limit limit index of the range to change to newType.
             * @param newType new BiDi type class value to assign to the range.
             */
            private void setTypes(int start, int limit, BidiClass newType)
            {
                // The range is half-open, so the entry at limit itself is left unchanged.
                for (int i = start; i < limit; i++)
                {
                    resultTypes[i] = newType;
                }
            }

            /*  Computes the embedding level of each character from the explicit embedding
             *  and override codes (rules X2 - X8).  Levels of overridden characters carry
             *  the 0x80 flag.
             */
            private static int[] processEmbeddings(BidiClass[] resultTypes, int paragraphEmbeddingLevel)
            {
                // Pushes only while the new level stays below 62, so explicit levels range from
                // the paragraph level up to 61.
                const int MAX_DEPTH = 62;
                int stackTop = 0;

                // Works over the full, uncompacted length; the caller passes resultTypes before
                // any removal.
                int textLength = resultTypes.Length;
                int[] embeddings = new int[textLength];
                // Each accepted push raises the level by at least one from a level of at least 0,
                // so at most 61 entries are ever stored. That fits in 62 slots.
                int[] stack = new int[MAX_DEPTH];
                // Counts LRE or LRO codes refused at level 60, where an RLE or RLO to 61 would
                // still fit.
                int overflowAlmostRTLCount = 0;
                // Counts every other refused code. While it is nonzero, every further embedding
                // code is refused too.
                int overflowRTLCount = 0;
                int embeddingLevel = paragraphEmbeddingLevel;
                // embedding level including the override flag
                int currentLevel = paragraphEmbeddingLevel;
                int newLevel;

                for (int i = 0; i < textLength; i++)
                {
                    // Each position first gets the current value. The cases below change it only
                    // for embedding codes and B; classes without a case, such as MIN or EN, keep
                    // it.
                    embeddings[i] = currentLevel;

                    switch (resultTypes[i])
                    {
                        case BidiClass.R:
                        case BidiClass.AL:
                            // Same effect as falling out of the switch.
                            continue;

                        // X2
                        // X3
                        // X4
                        // X5
                        case BidiClass.LRE:
                        case BidiClass.LRO:
                        case BidiClass.RLE:
                        case BidiClass.RLO:

                            // Once any code has overflowed, later embedding codes are refused
                            // without a new level even being computed.
                            if (overflowRTLCount == 0)
                            {
                                if (resultTypes[i] == BidiClass.RLE || resultTypes[i] == BidiClass.RLO) // X4, X5a, X5b
                                {
                                    // Example: embeddingLevel 0 gives (1 & ~1) + 1 = 1, level 1
                                    // gives (2 & ~1) + 1 = 3, and level 2 gives 3.
                                    newLevel = ((embeddingLevel + 1) & ~1) + 1; // least odd number greater than embeddingLevel
                                }
                                else                                 // X2, X3, X5c
                                {
                                    // Example: embeddingLevel 0 gives 2, level 1 gives 3 & ~1 = 2,
                                    // and level 2 gives 4.
                                    newLevel = ((embeddingLevel + 2) & ~1);     // least even number greater than embeddingLevel
                                }

                                if (newLevel < MAX_DEPTH)
                                {
                                    // Saves currentLevel with any override flag, so a PDF restores
                                    // both the level and the override state.
                                    stack[stackTop] = currentLevel;
                                    ++stackTop;
                                    embeddingLevel = newLevel;

                                    if (resultTypes[i] == BidiClass.LRO || resultTypes[i] == BidiClass.RLO)
                                    {
                                        // The flag marks the overridden positions that
                                        // determineExplicitEmbeddingLevels forces to one
                                        // direction.
                                        currentLevel = newLevel | 0x80;
                                    }
                                    else
                                    {
                                        currentLevel = newLevel;
                                    }

                                    // The code itself takes the new level, overwriting the value
                                    // assigned at the top of the loop.
                                    embeddings[i] = currentLevel;
                                    continue;
                                }

                                // Example: at level 60, LRE asks for 62 and lands here. At level
                                // 61, any code asks for 62 or 63 and goes on to overflowRTLCount.
                                if (embeddingLevel == (MAX_DEPTH - 2))
                                {
                                    ++overflowAlmostRTLCount;
                                    continue;
                                }
                            }
                            ++overflowRTLCount;
                            continue;

                        // X7
                        case BidiClass.PDF:

                            // Unmatched overflow codes are closed first. Next come near-overflow
                            // codes, unless the level is 61: that means an RLE or RLO to 61 was
                            // pushed after them, and this PDF closes that push. The stack is
                            // popped last. A PDF with nothing open changes nothing.
                            if (overflowRTLCount > 0)
                            {
                                --overflowRTLCount;
                            }
                            else if ((overflowAlmostRTLCount > 0) && (embeddingLevel != (MAX_DEPTH - 1)))
                            {
                                --overflowAlmostRTLCount;
                            }
                            else if (stackTop > 0)
                            {
                                --stackTop;
                                currentLevel = stack[stackTop];
                                // Masking with 0x7F removes the override flag to recover the bare
                                // level.
                                embeddingLevel = currentLevel & 0x7F;
                            }

                            continue;

                        // X8
                        case BidiClass.B:

                            // A paragraph separator closes every open embedding and overflow, and
                            // the separator itself takes the paragraph level.
                            stackTop = 0;
                            overflowRTLCount = 0;
                            overflowAlmostRTLCount = 0;
                            embeddingLevel = paragraphEmbeddingLevel;
                            currentLevel = paragraphEmbeddingLevel;
                            embeddings[i] = paragraphEmbeddingLevel;
                            continue;
                    }
                }

                return embeddings;
            }
            /// <summary>
            /// Even levels map to MIN and odd levels to R. Used for sor, eor, override classes and
            /// N2.
            /// </summary>
            private static BidiClass typeForLevel(int level)
            {
                return (((level & 0x1) == 0) ? BidiClass.MIN : BidiClass.R); /* bit 0 set -> RTL, so clear is LTR */
            }
            /// <summary>
            /// The levels are adjusted in a copy, so resultLevels itself keeps the resolved values.
            /// </summary>
            private void GetReordering()
            {
                int[] levels = getLevels();
                reordering = computeMultilineReordering(levels);
            }
            private int[] getLevels()
            {
                // The copy has the full length, because Run calls this only after
                // reinsertExplicitCodes.
                int[] result = new int[resultLevels.Length];

                System.Array.Copy(resultLevels, result, resultLevels.Length);

                // First part of L1: each B or S goes to the paragraph level, as does the
                // whitespace run directly before it. Example at paragraph level 0: levels 1 1 1
                // for R WS S become 1 0 0.
                for (int i = 0; i < result.Length; ++i)
                {
                    // Uses initialTypes, so explicit codes and BN, which isWhitespace counts as
                    // whitespace, are reset along with spaces.
                    BidiClass t = initialTypes[i];
                    if (t == BidiClass.B || t == BidiClass.S)
                    {
                        result[i] = paragraphEmbeddingLevel;

                        for (int j = i - 1; j >= 0; --j)
                        {
                            if (isWhitespace(initialTypes[j]))
                            {
                                result[j] = paragraphEmbeddingLevel;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                // Second part of L1: trailing whitespace at the end of each line drops to the
                // paragraph level. The backward scan stops at the line's last non-whitespace
                // character or at the line's start.
                int start = 0;
                for (int j = 0; j < linebreaks.Length; ++j)
                {
                    int limit = linebreaks[j];
                    for (int k = limit - 1; k >= start; --k)
                    {
                        if (isWhitespace(initialTypes[k]))
                        {

                            result[k] = paragraphEmbeddingLevel;

                        }
                        else
                        {
                            break;
                        }
                    }

                    // The next line begins where this one ended.
                    start = limit;
                }

                return result;
            }
            /// <summary>
            /// Each line is reordered on its own: its levels are copied out, reversed locally and
            /// shifted back by start, so characters never move across a line break. Positions at or
            /// after the last entry of linebreaks get no mapping in this loop and keep 0.
            /// </summary>
            private int[] computeMultilineReordering(int[] levels)
            {
                int[] result = new int[levels.Length];

                int start = 0;
                for (int j = 0; j < linebreaks.Length; ++j)
                {
                    int limit = linebreaks[j];

                    // A break equal to the previous one gives an empty line and an empty local
                    // order.
                    int[] templevels = new int[limit - start];
                    System.Array.Copy(levels, start, templevels, 0, templevels.Length);

                    int[] temporder = computeReordering(templevels);
                    for (int k = 0; k < temporder.Length; ++k)
                    {
                        // Example: for a line starting at 5 whose local order is 1, 0, positions 5
                        // and 6 map to 6 and 5.
                        result[start + k] = temporder[k] + start;
                    }

                    start = limit;
                }

                return result;
            }
            /// <summary>
            /// Implements L2 on the levels of one line and returns result[visual] = logical,
            /// starting from the identity order.
            /// </summary>
            private static int[] computeReordering(int[] levels)
            {
                int lineStart = 0, lineEnd = levels.Length;
                int[] result = new int[lineEnd - lineStart];

                // initialize order
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = i;
                }

                //
                // Arrange text in each run. A run of text has the same embedding level.
                // The following algorithm changes idx values which are initially in
                // strict ascending order to be in the correct order.
                //

                // find highest level and lowest odd level


                int highestLevel = 0;
                // 63 is above any level reaching this method, at most 62, so it means "no odd
                // level found". If none is found, the reversal loop never runs and the order stays
                // the identity; with only even levels, reversing twice would restore the identity
                // anyway.
                int lowestOddLevel = 63; // Level can't be any higher then this


                // subset that we are reordering
                for (int i = 0; i < levels.Length; ++i)
                {
                    // One pass finds both bounds, so only levels that occur in this line drive the
                    // loop.
                    int level = levels[i];

                    if (level > highestLevel)
                        highestLevel = level;

                    // this is a run of odd value
                    if ((level & 1) != 0 && level < lowestOddLevel)
                        lowestOddLevel = level;
                }

                // Example: levels 0 1 1 2 2 0 have highest level 2 and lowest odd level 1. At
                // level 2, positions 3..4 are reversed, giving 0 1 2 4 3 5. At level 1, positions
                // 1..4 are reversed, giving 0 3 4 2 1 5.
                for (int level = highestLevel; level >= lowestOddLevel; --level)
                {
                    int i = 0;
                    while (i < levels.Length)
                    {
                        // Skips positions below the current level. The run that follows covers
                        // every position at or above it, so higher runs are reversed again as part
                        // of lower ones.
                        while (i < levels.Length && levels[i] < level)
                            ++i;

                        int begin = i;

                        // look for next element below the level
                        while (i < levels.Length && levels[i] >= level)
                            ++i;

                        // end is inclusive. When no run remains, begin equals the length and end
                        // is one less, so nothing is swapped.
                        int end = i - 1;

                        // now we have a range that we have to reverse
                        for (int begin2 = begin, end2 = end; begin2 < end2; ++begin2, --end2)
                        {
                            // The swaps act on result, not on levels, so each pass reverses the
                            // order produced by the higher passes.
                            int temp = result[begin2];
                            result[begin2] = result[end2];
                            result[end2] = temp;
                        }


                        // Steps past the position that ended the run. That position is below the
                        // level, so it need not be checked again.
                        i += 1;
                    }
                }

                return result;
            }

            /// <summary>
            /// Used only by L1 in getLevels. A trailing mix of spaces, explicit codes and BN is
            /// therefore reset as one block.
            /// </summary>
            private static bool isWhitespace(BidiClass biditype)
            {
                switch (biditype)
                {
                    case BidiClass.LRE: /* ISO_8859_1 control - from UAX 9 */
                    case BidiClass.LRO:
                    case BidiClass.RLE:
                    case BidiClass.RLO:
                    case BidiClass.PDF:
                    case BidiClass.BN:  /* ISO_8859_1 control - from UAX 9 */
                    case BidiClass.WS:  /* white space - from UAX 9 */
                        return true;

                    // B and S are handled separately by getLevels, not through this method.
                    default:        /* BidiClass.L R ES ET AN CS NSM B S ON TDNEN - from UAX 9 */
                        return false;
                }
            }

            /**
             * this is a time space tradeoff in order to avoid checking if char is mirrorred
             * each time its printed we copy the text and prepear those chars to be mirrorred.
             */
            private void Reorder()
            {
                // The first pass builds a copy in logical order holding the code each character
                // should display. The second pass writes it back into text in visual order. The
                // copy is needed because the second pass reads positions in arbitrary order while
                // it overwrites text.
                BidiChar[] editedText = new BidiChar[text.Length];
                for (int i = 0; i < text.Length; i++)
                {
                    // A new BidiChar is filled field by field, so the copy does not depend on
                    // whether BidiChar is a class or a struct.
                    BidiChar tempB = new BidiChar();
                    tempB.BidiClass = text[i].BidiClass;
                    tempB.RunIndex = text[i].RunIndex;
                    tempB.IndexInRun = text[i].IndexInRun;
                    tempB.OriginX = text[i].OriginX;

                    // The run is found by RunIndex and the character by IndexInRun. For reference
                    // runs, the existing Code is kept without mirroring.
                    var run = paragraph.Runs[text[i].RunIndex] as IRegularTextRun;
                    if (run is IReferenceTextRun)
                    {
                        tempB.Code = text[i].Code;
                        editedText[i] = tempB;
                        continue;
                    }

                    // For other runs the code is read again from the run's Text, so any earlier
                    // value in Code is replaced.
                    var tempCode = Convert.ToUInt16(run.Text[text[i].IndexInRun]);
                    // Mirroring depends on the resolved type, not the original one. A character
                    // resolved to R whose code is a key in bidiMirrors is swapped for its partner.
                    // Example: a resolved R with code 0x0028 becomes 0x0029; the same code
                    // resolved to MIN stays 0x0028.
                    tempB.Code = (resultTypes[i] == BidiClass.R) &&
                                 bidiMirrors.ContainsKey(tempCode)
                    ? bidiMirrors[tempCode]
                    : tempCode;
                    editedText[i] = tempB;
                }

                // Runs over text.Length, so reordering must cover the whole text.
                for (int i = 0; i < text.Length; i++)
                {
                    // text[v] receives the character at logical index reordering[v]. Example: the
                    // order 0 3 4 2 1 5 puts the character from logical 3 at visual 1. Class, run
                    // position and OriginX move with the character unchanged.
                    text[i].BidiClass = editedText[reordering[i]].BidiClass;
                    text[i].RunIndex = editedText[reordering[i]].RunIndex;
                    text[i].IndexInRun = editedText[reordering[i]].IndexInRun;
                    text[i].OriginX = editedText[reordering[i]].OriginX;
                    text[i].Code = editedText[reordering[i]].Code;
                }
            }
        }

    }
}
