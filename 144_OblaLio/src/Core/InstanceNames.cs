/*
 * String constants naming the minimal and overlay ribbon instances.
 */
using System;

namespace OblaLio.Core
{
    public static class InstanceNames
    {
        public const String MinimalRibbon = "MinimalRibbon";
        public const String OverlayRibbon = "OverlayRibbon";
    }
}
