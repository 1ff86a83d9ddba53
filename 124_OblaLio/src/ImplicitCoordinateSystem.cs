using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the implicitly defined <see cref="ICoordinateSystem" /> for an
    /// <see cref="IPart" />. A part only has one of these.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", MessageId = "Evaluation")]
    public class ImplicitCoordinateSystem : ImplicitEvaluation<ICoordinateSystem>, ICoordinateSystem, IFramedEvaluation, IHasMasterVisibility
    {
        /// <summary>
        /// Set once in the constructor; every position, direction, bound and geometry query reads
        /// it, so the coordinate system never moves after creation.
        /// </summary>
        readonly IFrame frame;

        /// <summary>
        /// Assigned only by SetAxes during Create; null until then, so the axes must not be read
        /// before Create returns.
        /// </summary>
        ICoordinateSystemAxis axisX;
        ICoordinateSystemAxis axisY;
        ICoordinateSystemAxis axisZ;

        /// <summary>
        /// Creates an <see cref="ImplicitCoordinateSystem" />.
        /// </summary>
        /// <param name="parent">Must be an <see cref="IPart" />.</param>
        /// <returns>A new <see cref="ImplicitCoordinateSystem" />.</returns>
        public static ICoordinateSystem Create(IPart parent)
        {
            // With no frame given, the part's coordinate system coincides with the world frame.
            return Create(parent, OblaLio.Geometry.Frame.World);
        }

        /// <summary>
        /// Creates an <see cref="ImplicitCoordinateSystem" />.
        /// </summary>
        /// <param name="parent">Must be an <see cref="IPart" />.</param>
        /// <param name="frame">The frame for the coordinate system.</param>
        /// <returns>A new <see cref="ImplicitCoordinateSystem" />.</returns>
        public static ICoordinateSystem Create(IPart parent, IFrame frame)
        {
            // The system is built before its axes because each axis takes it as parent; SetAxes
            // then closes the two-way link.
            var cs = new ImplicitCoordinateSystem(parent, frame);

            var x = ImplicitCoordinateSystemAxis.Create(cs, AxisId.X);
            var y = ImplicitCoordinateSystemAxis.Create(cs, AxisId.Y);
            var z = ImplicitCoordinateSystemAxis.Create(cs, AxisId.Z);
            cs.SetAxes(x, y, z);

            return cs;
        }

        /// <summary>
        /// Private so instances come only from Create, which guarantees the three axes are
        /// attached.
        /// </summary>
        private ImplicitCoordinateSystem(IEvaluation parent, IFrame frame) : base(parent)
        {
            this.frame = frame;
        }

        /// <summary>
        /// Null when the parent is not an IPart; GetMoniker then throws, so Create's "must be an
        /// IPart" rule matters.
        /// </summary>
        IPart ParentPart
        {
            get { return Parent as IPart; }
        }

        /// <summary>
        /// Gets a <see cref="IMoniker{T}"/> for this evaluation object.
        /// </summary>
        /// <returns>The moniker.</returns>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker holds only the part's moniker, not this object, because a part has
            // exactly one such system and resolving the part finds it again.
            return new ImplicitCoordinateSystemMoniker<TEvaluation>(this.ParentPart.Moniker);
        }

        void SetAxes(ICoordinateSystemAxis x, ICoordinateSystemAxis y, ICoordinateSystemAxis z)
        {
            axisX = x;
            axisY = y;
            axisZ = z;
        }

        #region IBoundedGeometric Members

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }
        
        /// <summary>
        /// The system is bounded as a single point at its origin; the axes contribute nothing here.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom)
        {
            boundedGeom = new PointGeometryCurve(this.Origin);
            return true;
        }

        #endregion

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        #region IFramedEvaluation Members

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// Coordinate System becomes a framed evaluation.
        /// </summary>
        public IFrame Frame
        {
            get { return frame; }
        }

        #endregion

        #region IDeleteStateProvider Members

        /// <summary>
        /// Gets a value indicating if this Coordinate Systems is deleted.
        /// </summary>
        public bool IsDeleted
        {
            // Deletion state is taken from the parent part, which the cast requires to implement
            // IDeleteStateProvider.
            get { return ((IDeleteStateProvider)Parent).IsDeleted; }
        }

        #endregion

        /// <summary>
        /// Cannot be deleted -- this is a Part attribute.
        /// </summary>
        public override void Delete()
        {
        }

        /// <summary>
        /// Creates the CoordinateSystemOcc that represents this coordinate system.
        /// </summary>
        /// <param name="instance">The instance that will contain the occurrence.</param>
        /// <returns>CoordinateSystemOcc for the CoordinateSystem.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance or the cast throws InvalidCastException.
            return new CoordinateSystemOcc((ITransformInstance)instance, this);
        }

        #region ICoordinateSystem Members

        IMoniker<ICoordinateSystem> ICoordinateSystem.Moniker
        {
            get { return GetMoniker<ICoordinateSystem>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<ICoordinateSystem> ICoordinateSystem.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICoordinateSystem>(sourceContext);
        }

        ICoordinateSystemDef ICoordinateSystem.Definition
        {
            get { return (ICoordinateSystemDef)Definition; }
        }
        /// <summary>
        /// Position vector for the coordinate system, relative to the parent's
        /// World.
        /// </summary>
        public Point3D Origin
        {
            get { return Frame.Origin; }
        }

        /// <summary>
        /// X Axis direction expressed in the parent's coordinates.
        /// </summary>
        public Direction DirX
        {
            get { return Frame.DirX; }
        }

        /// <summary>
        /// Y Axis direction expressed in the parent's coordinates.
        /// </summary>
        public Direction DirY
        {
            get { return Frame.DirY; }
        }

        /// <summary>
        /// Z Axis direction expressed in the parent's coordinates.
        /// </summary>
        public Direction DirZ
        {
            get { return Frame.DirZ; }
        }
      
        /// <summary>
        /// Matrix for transforming from world coordinates to the frame of the coordinate system.
        /// </summary>
        Matrix ICoordinateSystem.TransformToFrame
        {
            // Always identity, whatever frame was passed to Create.
            get { return Matrix.Identity; }
        }

        /// <summary>
        /// Indicates if this Coordinate System is considered the "default"
        /// system for its containing Part.
        /// </summary>
        bool ICoordinateSystem.IsDefault
        {
            // Always true, so this system is always reported as its part's default.
            get { return true; }
        }

        /// <summary>
        /// Indicates whether this coordinate system is left-handed.
        /// </summary>
        public bool IsLeftHanded
        {
            get { return false; }
            // Handedness is fixed; any assignment throws.
            set { throw Error.NotSupportedException(this); }
        }

        #region IGeometric Members

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        bool IGeometric.IsReversed
        {
            get { return false; }
        }

        /// <summary>
        /// Attempts to get the geometry of this coordinate system.
        /// </summary>
        /// <param name="geometry">The geometry of the coordinate system, if it is available.</param>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Frame;
            // Frame comes from the constructor argument, so this returns false only when Create
            // received a null frame.
            return geometry != null;
        }

        /// <summary>
        /// Gets the geometric representation of this coordinate system, if available.
        /// </summary>
        /// <typeparam name="TGeometry">The type deriving from <see cref="IGeometry" />.</typeparam>
        /// <returns>
        /// The geometry of the coordinate system.
        /// </returns>
        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            // Returns null when the frame is not a TGeometry.
            return Frame as TGeometry;
        }

        /// <summary>
        /// Determines whether the geometry of this coordinate system is a specific type.
        /// </summary>
        /// <typeparam name="TGeometry">The type deriving from <see cref="IGeometry" />.</typeparam>
        /// <returns>
        ///   <c>true</c> if the geometry is of type <typeparamref name="TGeometry" />; otherwise, <c>false</c>.
        /// </returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Frame is TGeometry;
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        #endregion

        IMoniker<ICoordinateSystem> IHasMoniker<ICoordinateSystem>.Moniker
        {
            get { return GetMoniker<ICoordinateSystem>(Context); }
        }

        IMoniker<ICoordinateSystem> IHasMoniker<ICoordinateSystem>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICoordinateSystem>(sourceContext);
        }

        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                // Always true, so visibility is always overridden by this object.
                return true;
            }
        }

        /// <summary>
        /// Share the layer of the coordinate system 
        /// </summary>
        [Browsable(false)]
        public bool IsLayerReadOnly
        {
            get
            {
                return true;
            }
        }

        ILayer IHasLayer.Layer
        {
            // No layer is attached; reads give null, while writes and the other layer members
            // throw.
            get { return null; }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        bool IHasLayer.IsLocked
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        #region IBounded Members

        Box IBounded.GetBoundingBox(Matrix transf)
        {
            // A zero-size box at the transformed origin, as CoordinateSystem's.
            return new Box(transf * this.Frame.Origin);
        }

        #endregion

        #region IDrawn Members

        ICollection<IEvaluation> IHasDrawMethods.GetItemsToDraw()
        {
            // Axes are listed before the system itself, so they are drawn first; an axis is null
            // here if SetAxes never ran.
            return new IEvaluation[] {axisX, axisY, axisZ, this};
        }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// Left empty: the frame is readonly and cannot be moved through this interface.
        /// </summary>
        void ITransformable.Transform(Matrix transform)
        {
        }
        #endregion

        #region ICoordinateSystem Members

        /// <summary>
        /// Get one of the three axes.
        /// </summary>
        public ICoordinateSystemAxis GetAxis(AxisId index)
        {
            switch (index)
            {
                case AxisId.X:
                    return this.axisX;
                case AxisId.Y:
                    return this.axisY;
                case AxisId.Z:
                    return this.axisZ;
                default:
                    // Only X, Y and Z are valid; any other AxisId value throws.
                    throw new ArgumentOutOfRangeException("index");
            }
        }
        #endregion

        #region IHasExtremePoints Members

        /// <summary>
        /// Finds the closest point on this geometry to a point.
        /// </summary>
        /// <param name="point">The position vector for the point.</param>
        /// <returns>The position vector for closest point.</returns>
        public Point3D ProjectPoint(Point3D point)
        {
            // The geometry is treated as one point, so every projection lands on the origin.
            return this.Origin;
        }

        /// <summary>
        /// Determines if the point is part of this geometry.
        /// </summary>
        /// <param name="point">The position vector for the point.</param>
        /// <returns>True if the point is closer than SpaceTol, false otherwise.</returns>
        public bool ContainsPoint(Point3D point)
        {
            // Exact equality, no tolerance, whatever the summary says about SpaceTol.
            return point == this.Origin;
        }

        /// <summary>
        /// Finds the extreme point for this geometry in a direction by geometry order.
        /// </summary>
        /// <param name="dir1">Primary direction.</param>
        /// <param name="dir2">Secondary direction.</param>
        /// <param name="dir3">Tertiary direction.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns>True if there exists an extreme point in the given direction, false otherwise.</returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // A single point is its own extreme in any direction, so the directions are ignored
            // and this always succeeds.
            extremePoint = this.Origin;
            return true;
        }


        /// <summary>
        /// Finds the extreme point for this geometry in a direction by geometry order.
        /// </summary>
        /// <param name="dir1">Primary direction.</param>
        /// <param name="dir2">Secondary direction.</param>
        /// <param name="dir3">Tertiary direction.</param>
        /// <param name="modelerBehavior">The modeler behavior to use to evaluate the extreme point.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns>True if there exists an extreme point in the given direction, false otherwise.</returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // Modeler behavior is ignored for the same reason; a point has one extreme.
            extremePoint = this.Origin;
            return true;
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this evaluation can be suppressed.
        /// </summary>
        public bool CanSuppress
        {
            // The part's built-in system can never be suppressed.
            get { return false; }
        }
    }
}
