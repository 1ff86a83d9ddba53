/*
 * Packs three StandardVectorCode values into one int, one per three-bit slot: primary in bits 0 to
 * 2, secondary in bits 3 to 5, tertiary in bits 6 to 8, placed by the shifts in
 * StandardVectorTripleCodeShift. A slot is read by masking and shifting back, and a triple is
 * built by ORing one member from each slot.
 */
using System;

namespace OblaLio
{
    /// <summary>
    /// Define triple of indexes for the standard vector system
    /// allows selecting precise orientation as well as vector systems
    /// e.g. quasi fault direction and system internal direction
    /// <see cref="IDatumReferenceFrame"/></summary>
    [Flags]
    public enum StandardVectorTripleCode
    {
        /// <summary>
        /// Zero: every slot empty.
        /// </summary>
        None = 0,

        PrimaryDirX    = (int)StandardVectorCode.DirX,
        PrimaryDirY    = (int)StandardVectorCode.DirY,
        PrimaryDirZ    = (int)StandardVectorCode.DirZ,
        PrimaryMinusDirX   = (int)StandardVectorCode.MinusDirX,
        PrimaryMinusDirY   = (int)StandardVectorCode.MinusDirY,
        PrimaryMinusDirZ   = (int)StandardVectorCode.MinusDirZ,
        /// <summary>
        /// Three bits hold any code 0 to 7; each minus code is its plus code with bit 2 set, e.g.
        /// MinusDirY 6 = DirY 2 + 4. Only one code may be ORed into a slot, since DirX | DirY gives
        /// 3, which is DirZ.
        /// </summary>
        PrimaryMask        = 0x07,

        SecondaryDirX    = (int)StandardVectorCode.DirX    << (int)StandardVectorTripleCodeShift.Secondary,
        SecondaryDirY    = (int)StandardVectorCode.DirY    << (int)StandardVectorTripleCodeShift.Secondary,
        SecondaryDirZ    = (int)StandardVectorCode.DirZ    << (int)StandardVectorTripleCodeShift.Secondary,
        SecondaryMinusDirX   = (int)StandardVectorCode.MinusDirX   << (int)StandardVectorTripleCodeShift.Secondary,
        SecondaryMinusDirY   = (int)StandardVectorCode.MinusDirY   << (int)StandardVectorTripleCodeShift.Secondary,
        SecondaryMinusDirZ   = (int)StandardVectorCode.MinusDirZ   << (int)StandardVectorTripleCodeShift.Secondary,
        /// <summary>
        /// 7 &lt;&lt; 3 = 56; (code &amp; SecondaryMask) &gt;&gt; 3 gives back the secondary code.
        /// </summary>
        SecondaryMask       = PrimaryMask << (int)StandardVectorTripleCodeShift.Secondary,

        TertiaryDirX    = (int)StandardVectorCode.DirX  << (int)StandardVectorTripleCodeShift.Tertiary,
        TertiaryDirY    = (int)StandardVectorCode.DirY  << (int)StandardVectorTripleCodeShift.Tertiary,
        TertiaryDirZ    = (int)StandardVectorCode.DirZ  << (int)StandardVectorTripleCodeShift.Tertiary,
        TertiaryMinusDirX   = (int)StandardVectorCode.MinusDirX << (int)StandardVectorTripleCodeShift.Tertiary,
        TertiaryMinusDirY   = (int)StandardVectorCode.MinusDirY << (int)StandardVectorTripleCodeShift.Tertiary,
        TertiaryMinusDirZ   = (int)StandardVectorCode.MinusDirZ << (int)StandardVectorTripleCodeShift.Tertiary,
        /// <summary>
        /// 7 &lt;&lt; 6 = 448; e.g. PrimaryDirX | SecondaryDirY | TertiaryDirZ = 1 + 16 + 192 =
        /// 209.
        /// </summary>
        TertiaryMask        = PrimaryMask << (int)StandardVectorTripleCodeShift.Tertiary,
    }
}
