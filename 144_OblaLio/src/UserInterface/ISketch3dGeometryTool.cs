
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks the tools that sketch 3D geometry (the three-point cylinder tool and its kind).
    /// </summary>
    internal interface ISketch3dGeometryTool
    {
    }
}
