/*
 * Represents a broken-out cross section as seen through a transform instance, as an occurrence
 * built over an existing section. Its data members forward to Master, cast to
 * IBrokenOutCrossSection: geometry such as SectionPlane, OrientationToPaper and the boundary
 * projection is read from it, and input setters write through to it. The many Original and Master
 * members expose the same two base objects under different interface types, and moniker members
 * ask the base for a moniker typed by each interface. Plane, Frame and the geometry queries are
 * derived locally from SectionPlane in the same way as in the section class itself.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Reads come from Master, so this class keeps no cached geometry of its own, and no instance
    /// transform is applied to forwarded values here.
    /// </summary>
    public class BrokenOutCrossSectionOcc : TransformOcc, IBrokenOutCrossSectionOcc, IGeometric, IBounded, ITransformable, IScalable, IFramedEvaluation, IPlanarEvaluation
    {

        #region IOccurrence<IBasePlanarCrossSection> Members

        /// <summary>
        /// Each Original and Master view below is a cast of the public Original or Master property;
        /// a cast throws InvalidCastException if that object does not implement the requested
        /// interface.
        /// </summary>
        IBasePlanarCrossSection IOccurrence<IBasePlanarCrossSection>.Original
        {
            get
            {
                return (IBasePlanarCrossSection)this.Original;
            }
        }

        IBasePlanarCrossSection IOccurrence<IBasePlanarCrossSection>.Master
        {
            get
            {
                return (IBasePlanarCrossSection)this.Master;
            }
        }

        #endregion

        #region IBasePlanarCrossSection Members
        IBasePlanarCrossSection IBasePlanarCrossSectionOcc.Original
        {
            get
            {
                return (IBasePlanarCrossSection)this.Original;
            }
        }

        IBasePlanarCrossSection IBasePlanarCrossSectionOcc.Master
        {
            get
            {
                return (IBasePlanarCrossSection)this.Master;
            }
        }

        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBasePlanarCrossSection>(sourceContext);
        }

        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBasePlanarCrossSection>(sourceContext);
        }

        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker
        {
            get
            {
                return this.GetMoniker<IBasePlanarCrossSection>(Context);
            }
        }

        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker
        {
            get
            {
                return this.GetMoniker<IBasePlanarCrossSection>(Context);
            }
        }

        /// <summary>
        /// this.Definition is the narrowed IBrokenOutCrossSectionDef, cast again to the base planar
        /// definition type.
        /// </summary>
        IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition
        {
            get
            {
                return (IBasePlanarCrossSectionDef)this.Definition;
            }
        }
        #endregion

        #region IOccurrence<IDatumPlanarBase> Members

        IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Original
        {
            get
            {
                return (IDatumPlanarBase)this.Original;
            }
        }

        IDatumPlanarBase IOccurrence<IDatumPlanarBase>.Master
        {
            get
            {
                return (IDatumPlanarBase)this.Master;
            }
        }

        #endregion

        #region IOccurrence<IDatumBase> Members

        IDatumBase IOccurrence<IDatumBase>.Original
        {
            get
            {
                return (IDatumBase)this.Original;
            }
        }

        IDatumBase IOccurrence<IDatumBase>.Master
        {
            get
            {
                return (IDatumBase)this.Master;
            }
        }

        #endregion
        #region IBasePlanarCrossSection Members

        /// <summary>
        /// Returned as the master computes it, including the master's fallback to a stored
        /// orientation.
        /// </summary>
        public Matrix OrientationToPaper
        {
            get
            {
                return this.Master.OrientationToPaper;
            }
        }

        /// <summary>
        /// The projection is the master's, built from the master's plane.
        /// </summary>
        public CompositeCurve BoundaryCurveProjectionInModelSpace
        {
            get
            {
                return this.Master.BoundaryCurveProjectionInModelSpace;
            }
        }

        /// <summary>
        /// Depth is shared: setting it here changes the master's definition, which every occurrence
        /// of the same master reads.
        /// </summary>
        public double Depth
        {
            get
            {
                return this.Master.Depth;
            }
            set
            {
                this.Master.Depth = value;
            }
        }

        /// <summary>
        /// Writes through to the master in the same way as Depth.
        /// </summary>
        public IDerivedPointGeometry RegionAttachmentPoint
        {
            get
            {
                return this.Master.RegionAttachmentPoint;
            }
            set
            {
                this.Master.RegionAttachmentPoint = value;
            }
        }

        /// <summary>
        /// The master's orientation instance, taken from its cache.
        /// </summary>
        public ITransformInstance Orientation
        {
            get
            {
                return this.Master.Orientation;
            }
        }

        #endregion
        #region IBrokenOutCrossSection Members

        /// <summary>
        /// Given in section view coordinates; assigning here replaces the curve on the master.
        /// </summary>
        public CompositeCurve BoundaryCurve
        {
            get
            {
                return this.Master.BoundaryCurve;
            }
            set
            {
                this.Master.BoundaryCurve = value;
            }
        }

        #endregion
        #region IHasName Members

        /// <summary>
        /// The name is the master's, which in turn lives on its definition.
        /// </summary>
        public string Name
        {
            get
            {
                return ((IHasName)this.Master).Name;
            }
            set
            {
                ((IHasName)this.Master).Name = value;
            }
        }

        #endregion

        /// <summary>
        /// Both arguments go to the base occurrence, which supplies Original and Master.
        /// </summary>
        public BrokenOutCrossSectionOcc(ITransformInstance instance, IBrokenOutCrossSection original)
            : base(instance, original)
        {
        }

        #region IOccurrence<ICrossSection> Members

        /// <summary>
        /// Same casts as the other interface views, here for the general cross section type.
        /// </summary>
        ICrossSection IOccurrence<ICrossSection>.Original
        {
            get
            {
                return (ICrossSection)this.Original;
            }
        }

        ICrossSection IOccurrence<ICrossSection>.Master
        {
            get
            {
                return (ICrossSection)this.Master;
            }
        }

        #endregion

        #region ICrossSectionOcc Members

        ICrossSection ICrossSectionOcc.Original
        {
            get
            {
                return (ICrossSection)this.Original;
            }
        }

        ICrossSection ICrossSectionOcc.Master
        {
            get
            {
                return (ICrossSection)this.Master;
            }
        }

        #endregion

        #region IBrokenOutCrossSectionOcc Members
        /// <summary>
        /// Narrow the base Original and Master to the broken-out section type; the other interface
        /// views in this class are built from these two.
        /// </summary>
        public IBrokenOutCrossSection Original
        {
            get
            {
                return (IBrokenOutCrossSection)base.Original;
            }
        }

        public IBrokenOutCrossSection Master
        {
            get
            {
                return (IBrokenOutCrossSection)base.Master;
            }
        }

        /// <summary>
        /// Moniker members mirror the section class: Moniker uses this occurrence's Context,
        /// GetTargetMoniker the context passed in.
        /// </summary>
        IMoniker<ICrossSection> ICrossSection.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICrossSection>(sourceContext);
        }

        IMoniker<ICrossSection> IHasMoniker<ICrossSection>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICrossSection>(sourceContext);
        }

        IMoniker<ICrossSection> ICrossSection.Moniker
        {
            get
            {
                return this.GetMoniker<ICrossSection>(Context);
            }
        }

        IMoniker<ICrossSection> IHasMoniker<ICrossSection>.Moniker
        {
            get
            {
                return this.GetMoniker<ICrossSection>(Context);
            }
        }

        public IMoniker<IBrokenOutCrossSection> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBrokenOutCrossSection>(sourceContext);
        }

        public IMoniker<IBrokenOutCrossSection> Moniker
        {
            get
            {
                return this.GetMoniker<IBrokenOutCrossSection>(Context);
            }
        }

        ICrossSectionDef ICrossSection.Definition
        {
            get
            {
                return (ICrossSectionDef)(this.Definition);
            }
        }

        /// <summary>
        /// base.Definition narrowed; throws InvalidCastException if it is not a broken-out
        /// definition.
        /// </summary>
        public IBrokenOutCrossSectionDef Definition
        {
            get
            {
                return (IBrokenOutCrossSectionDef)(base.Definition);
            }
        }
        #endregion

        /// <summary>
        /// Occurrences nest: a new occurrence wraps this one as its original, with the instance
        /// cast to ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BrokenOutCrossSectionOcc((ITransformInstance)instance, this);
        }

        #region IGeometric Members

        /// <summary>
        /// Read through the master's base planar interface; the same plane object the master
        /// caches, with no transform applied here.
        /// </summary>
        public IPlane SectionPlane
        {
            get
            {
                return ((IBasePlanarCrossSection)Master).SectionPlane;
            }
        }

        #endregion
        #region IDatumBase Members

        /// <summary>
        /// Fixed as a reference datum; the setter discards its value, as on the section.
        /// </summary>
        public DatumType Type
        {
            get
            {
                return DatumType.Reference;
            }
            set
            {
            }
        }


        /// <summary>
        /// Always false; assignments are ignored.
        /// </summary>
        public bool CoverCurves
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        #endregion

        #region IGeometric Members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        /// <summary>
        /// Never reversed.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Implementation of IQueriable<IGeometry>

        /// <summary>
        /// True only when the master yields a plane.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Plane;
            return geometry != null;
        }

        /// <summary>
        /// Null unless the plane is a TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane is TGeometry;
        }

        #endregion

        #region Implementation of IBounded

        /// <summary>
        /// Empty whatever transform is passed.
        /// </summary>
        public Box GetBoundingBox(Matrix transf)
        {
            return Box.Empty;
        }

        #endregion

        #region Implementation of ITransformable

        /// <summary>
        /// No effect; the plane comes from the master.
        /// </summary>
        public void Transform(Matrix transform)
        {
        }

        #endregion

        #region Implementation of IScalable

        /// <summary>
        /// No effect, like Transform.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
        }

        #endregion

        #region IDatumPlanarBase Members
        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumPlanarBase>(Context);
            }
        }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumPlanarBase>(sourceContext);
        }
        #endregion

        #region IPlanarEvaluation Members
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarEvaluation>(Context);
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        /// <summary>
        /// Plane and SectionPlane return the same object, the master's plane.
        /// </summary>
        public IPlane Plane
        {
            get
            {
                return SectionPlane;
            }
        }

        /// <summary>
        /// Reported as immutable without consulting the master.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get
            {
                return true;
            }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarEvaluation>(Context);
            }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        #endregion

        #region IFramedEvaluation Members
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return this.GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// A new Frame on each read, null when the master has no plane.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                IPlane plane = Plane;
                if (plane == null)
                    return null;
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return this.GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }
        #endregion
    }
}
