using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The dividers a fractional drawing scale is written with: numerator, divider, denominator
    /// ("1:2", "1 / 4"). A user's divider keeps the spaces typed around it; scales are read back
    /// with the trimmed dividers, the spaces being matched apart.
    /// </summary>
    public static class FractionalScaleDividers
    {
        /// <summary>The divider of a scale whose settings name none.</summary>
        public static readonly string DefaultFractionalDivider = ":";

        /// <summary>The dividers the settings know, with and without spaces around them.</summary>
        public static readonly IEnumerable<string> StandardFractionalDividers = Array.AsReadOnly(new[] { ":", " : ", "/", " / " });

        /// <summary>The standard dividers without their spaces, each once, in the order above.</summary>
        public static readonly IEnumerable<string> TrimmedStandardFractionalDividers = Array.AsReadOnly(StandardFractionalDividers.Select(divider => divider.Trim()).Distinct().ToArray());
    }
}
