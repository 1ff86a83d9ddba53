/*
 * Technique is internal to this assembly; both enums start at 0, with Empty or None.
 */
namespace Preview
{
    internal enum Technique
    {
        Empty = 0,
        Flat,
        Plastic,
        Metal,
        Sketch,
        Hatch,
        Custom,
        SetPoint
    }
  
    public enum ViewNavigationType
    {
        None = 0,
        Rotate = 1,
        Pan = 2,
        Zoom = 3
    }
  
}
