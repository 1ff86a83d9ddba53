/*
 * Consecutive values zero to ten, each distinct, so one is chosen rather than combined; Default
 * equals a fresh field's zero.
 */
using System;

namespace DxWrapper
{
    namespace Direct3D
    {
        public enum Precision
        {
            Default = 0,
            String = 1,
            Character = 2,
            Stroke = 3,
            Tt = 4,
            Device = 5,
            Raster = 6,
            TtOnly = 7,
            Outline = 8,
            ScreenOutline = 9,
            PsOnly = 10
        }
    }
}
