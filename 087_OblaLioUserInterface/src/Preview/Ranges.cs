/*
 * Byte-backed style, finish and mesh enums, a body kind, a Start and Count pair, and length units.
 */
using System;

namespace Preview
{
    public enum FillStyle : byte
    {
        Empty = 0,
        Opaque = 1,
        OpaqueMetal = 2,
        Transparent = 3,
        Default = 4
    }
    public enum RenderingStyle : byte
    {
        Empty = 0,
        Default = 1,
        /// <summary>
        /// Default and Plastic share the value 1, so once stored the two cannot be told apart.
        /// </summary>
        Plastic = 1,
        Metallic = 2,
        Sketch = 3,
        Hatch = 4
    }
    public enum FinishStyle : byte
    {
        Empty = 0,
        Matte = 1,
        LowGloss = 2,
        MediumGloss = 3,
        HighGloss = 4
    }
    public enum MeshStatus : byte
    {
        Empty = 0,
        RegularMesh = 1,
        TexturedMesh = 2
    }
  
    public enum DesignBodyType : byte
    {
        Solid = 0,
        OpenForm = 1,
        Layout = 2
    }
    /// <summary>
    /// A default Range has Start 0 and Count 0.
    /// </summary>
    public struct Range
    {
        public Int32 Start;
        public Int32 Count;
    }
    /// <summary>
    /// Not byte-backed: runs from INCHES at 0 to M at 5.
    /// </summary>
    public enum LengthType
    {
        INCHES,	    
        FEET,			
        FEETANDINCH,	
        MM,				
        CM,				
        M	           
    }
}
