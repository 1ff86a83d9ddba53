using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary> ISelectionItem created from IModelerCurve corresponding to IWireShape
    /// </summary>
    public interface ICircleCurveItem : ICurveItem, IScriptSelectionBase
    {
            ///<summary> Returns the Circle if this curve is a Circle</summary>
            Circle Circle { get; }
            ///<summary> Returns the Radius if this curve is a Circle</summary>
            double Radius { get; }
            ///<summary> Returns the Origin if this curve is a Circle</summary>
            Point Origin { get; }
            /// <summary> Returns the Plane of the Circle </summary>
            Plane Plane { get; }
            /// <summary> Returns the Axis of the circle </summary>
            Line Axis { get; }
    }
}
