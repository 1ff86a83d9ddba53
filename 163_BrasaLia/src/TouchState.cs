/*
 * Bit flags for touch input states, combined with bitwise OR, each member on its own bit.
 */
using System;

namespace BrasaLia
{
  [Flags]
  public enum TouchState
  {
    None = 0,
    Mouse = 1,
    Down = 2,
    Hover = 4,
    Pan = 8,
    Zoom0 = 16,
    Zoom1 = 32,
    Zoom2 = 64,
    /// <summary>
    /// Zoom and Rotate each combine their three numbered bits, so (state &amp; Zoom) != 0 matches
    /// any zoom stage.
    /// </summary>
    Zoom = 16 | 32 | 64,
    Rotate0 = 128,
    Rotate1 = 256,
    Rotate2 = 512,
    Rotate = 128 | 256 | 512,
    Spin = 1024,
    DoubleClick = 2048,
    TripleClick = 4096,
    GestureDown = 8192,
    Up = 16384,
    Hover2 = 32768,
    Menu = 65536,
    Down2 = 131072,
    Down3 = 262144,
    Menu2 = 524288,
    Mouse2 = 1048576,
    Button = 2097152,
    PickBox = 4194304,
    Hover3 = 8388608,
    Down4 = 16777216,
    GestureMove = 33554432,
    Pie = 67108864,
    Hold3 = 134217728
  }
}
