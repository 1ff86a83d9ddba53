/*
 * Point on a design face with a fixed Point3D position and a FacePointType. It is also geometric
 * and bounded, and it carries its own color as well as a linked color.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Color = System.Drawing.Color;
namespace OblaLio{
    
    public partial interface IFacePoint : IGeometric, IBoundedGeometric, IHasMoniker<IFacePoint>, IHasLinkedColor, IHasColor {
        
        // Properties
        new IMoniker<IFacePoint> Moniker { get; }
        IMoniker<IFacePoint> GetTargetMoniker(IEvalContext sourceContext);
        /// <summary>
        /// Redeclared with new so the parent is typed as IDesignFace and can be set.
        /// </summary>
        new IDesignFace Parent { get; set; }
        Point3D Point { get; }
        FacePointType Type { get; }
    }
}
