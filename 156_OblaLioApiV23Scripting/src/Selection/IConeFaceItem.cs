using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// ISelectionItem created from IModelerSurface corresponding to IFace.
    /// </summary>
    public interface IConeFaceItem : IFaceItem, IScriptSelectionBase
    {
        ///<summary> Returns the Cone if this surface is a Cone</summary>
        Cone Cone { get; }
        ///<summary> Returns the Apex if this surface is a Cone</summary>
        Point Origin { get; }
        ///<summary> Returns the Axis if this surface is a Cone</summary>
        Line Axis { get; }
        ///<summary> Returns the HalfAngle if this surface is a Cone </summary>
        double HalfAngle { get; }
        ///<summary> Returns the Radius if this surface is a Cone </summary>
        double Radius { get; }
    }
}
