using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>A coordinate system object</summary>
    /// 
    /// <since>4.1</since>
    public interface ICoordinateSystem : IGeometric, IBoundedGeometric, IHasMoniker<ICoordinateSystem>, IHasOccurrenceVisibilityThatWasMissingBeforeR4, IHasOccurrenceVisibility, IHasVisibility, IHasLayer, IFramedEvaluation, IHasDrawMethods, IHasSuppressState, ITransformable
    {
        #region Base

        /// <summary>Gets the object's moniker</summary>
        /// 
        /// <returns>The moniker</returns>
        /// 
        /// <since>4.1</since>
        new IMoniker<ICoordinateSystem> Moniker { get; }

        /// <summary>Retrieves a moniker designating the object in a different context</summary>
        /// 
        /// <param name="sourceContext">An evaluation context in which monikers are valid</param>
        /// <returns>The target moniker</returns>
        /// 
        /// <since>4.1</since>
        new IMoniker<ICoordinateSystem> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>Gets the evaluation's persistent definition</summary>
        /// 
        /// <since>4.1</since>
        new ICoordinateSystemDef Definition { get; }

        #endregion

        #region Frame

        /// <summary>Gets the coordinate system's frame origin</summary>
        /// 
        /// <remarks>This is the frame of the coordinate system. Points, axes, and directions are all offset and
        /// rotated relative to this frame</remarks>
        /// <returns>The global space point</returns>
        /// 
        /// <since>5.0</since>
        new Point3D Origin { get; }

        /// <summary>Gets the coordinate system's frame X direction</summary>
        /// 
        /// <remarks>This is the X direction of the coordinate system. Points, axes, and directions are all offset and
        /// rotated relative to this frame</remarks>
        /// <returns>The X direction</returns>
        /// 
        /// <since>5.0</since>
        new Direction DirX { get; }

        /// <summary>Gets the coordinate system's frame Y direction</summary>
        /// 
        /// <remarks>This is the Y direction of the coordinate system. Points, axes, and directions are all offset and
        /// rotated relative to this frame</remarks>
        /// <returns>The Y direction</returns>
        /// 
        /// <since>5.0</since>
        new Direction DirY { get; }

        /// <summary>Gets the coordinate system's frame Z direction</summary>
        /// 
        /// <remarks>This is the Z direction of the coordinate system. Points, axes, and directions are all offset and
        /// rotated relative to this frame</remarks>
        /// <returns>The Z direction</returns>
        /// 
        /// <since>5.0</since>
        new Direction DirZ { get; }

        /// <summary>Gets the coordinate system's transform matrix</summary>
        /// 
        /// <returns>The transform matrix</returns> 
        /// 
        /// <since>5.0</since>
        Matrix TransformToFrame { get; }

        #endregion

        /// <summary>Gets a specified coordinate system axis</summary>
        /// 
        /// <param name = "id">The identifier associated with the axis</param>
        /// <returns>The specified axis</returns>
        /// 
        /// <since>4.1</since>
        ICoordinateSystemAxis GetAxis(AxisId id);

        /// <summary>Gets whether the coordinate system is the base gloal CS</summary>
        /// 
        /// <returns>True if the CS is the base global CS, false otherwise</returns>
        /// 
        /// <since>4.1</since>
        bool IsDefault { get; }

        /// <summary>Gets or sets whether a coordinate system is left handed</summary>
        /// 
        /// <returns>True if the CS is left-handed, false otherwise</returns>
        /// 
        /// <since>5.0</since>
        bool IsLeftHanded { get; set; }
    }
}
