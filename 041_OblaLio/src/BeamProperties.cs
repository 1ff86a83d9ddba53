/*
 * Caches, for each design part, the cross-section properties of a beam and a one-unit extrusion of
 * its section. Both come from a planar face marked by a color override, read in a frame built from
 * a single non-default coordinate system. GetBeamProfileAspect hands out one shared aspect per
 * part. Each public getter first calls CheckUpdate, which compares the current body and family
 * update states with those seen last and drops the cached body and properties when the section
 * face or coordinate system changed. Stored overrides live as IBeamPropertiesEval children of the
 * part and are returned ahead of computed values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class BeamProfileAspect
    {
        readonly IPart part;
        /// <summary>
        /// State of the section face and coordinate system when the caches were last validated;
        /// null until the first CheckUpdate gets past its early exit.
        /// </summary>
        IUpdateState updateState;
        ObjectId sectionFamilyUpdateState;
        /// <summary>
        /// Cached extrusion, built lazily by UnitBody; this class disposes it when the section
        /// changes.
        /// </summary>
        ISolidBody unitBody;
        /// <summary>
        /// Cached result, holding either a stored override or a computed value.
        /// </summary>
        BeamProperties beamProperties;
        /// <summary>
        /// Combined state of the alive bodies seen last; starts as an empty state.
        /// </summary>
        IUpdateState sectionBodyUpdateState = new UpdateState(ObjectId.Empty);

        public BeamProfileAspect(IPart part)
        {
            this.part = part;
        }

        void CheckUpdate()
        {
            UpdateState updateStateParts = new UpdateState(ObjectId.Empty);
            foreach (INominalBody nominalBody in part.Bodies)
            {
                if (!NominalHelper.IsAlive(nominalBody))
                    continue;
                updateStateParts.AddState(nominalBody.UpdateState);
            }
            var updateSectionFamily = part.Definition.Family.UpdateState;
            // Cheap early exit: the section-specific state is rebuilt only when some alive body or
            // the section family has changed.
            if (sectionBodyUpdateState.Equals(updateStateParts) && sectionFamilyUpdateState == updateSectionFamily)
                return;

            sectionBodyUpdateState = updateStateParts;
            sectionFamilyUpdateState = updateSectionFamily;

            IUpdateState baseUpdateState = GetUpdateState();

            // A body change that leaves the section face and coordinate system untouched keeps
            // both caches.
            if (updateState == null || !(updateState.Equals(baseUpdateState)))
            {
                if (unitBody != null)
                {
                    unitBody.Dispose();
                    unitBody = null;
                }

                beamProperties = null;
            }

            updateState = baseUpdateState;
        }

        public IUpdateState SectionUpdateState
        {
            get { CheckUpdate(); return updateState; }
        }

        IUpdateState GetUpdateState()
        {
            UpdateState state = new UpdateState(ObjectId.Empty);
            INominalFace sectionFace;
            ICoordinateSystem csys;
            if (TryGetSectionData(out sectionFace, out csys))
            {
                state.AddState(sectionFace.UpdateState);
                state.AddState(csys.UpdateState);
            }
            return state;
        }

        /// <summary>
        /// This is the custom override if one exists, the CustomBeamProperties for the part.
        /// Setting this property will save these beam properties in the document.
        /// If the value set is null, the custom properties are cleared and will be recalculated when requested.
        /// </summary>
        public BeamProperties CustomBeamProperties
        {
            get
            {
                CheckUpdate();
                // Only the first override child is read, and its value also replaces the cache.
                foreach (IBeamPropertiesEval beamPropertiesEval in part.GetChildren<IBeamPropertiesEval>())
                {
                    return beamProperties = beamPropertiesEval.BeamProperties;
                }
                return null;
            }
            set
            {
                INominalBody sectionBody;
                if (part.Bodies.TryGetSingleMember(out sectionBody))
                {
                    // The single body is locked with timestamps before the stored override is
                    // written.
                    sectionBody.ModificationLock = ModificationLockType.WithTimestamps;
                }

                bool saved = false;
                beamProperties = null;
                // The first existing child receives the value and every later child is deleted; a
                // null value deletes them all.
                foreach (IBeamPropertiesEval beamPropertiesEval in part.GetChildren<IBeamPropertiesEval>())
                {
                    if(value == null || saved)
                    {
                        beamPropertiesEval.Delete();
                        continue;
                    }
                    beamPropertiesEval.BeamProperties = value;
                    saved = true;
                }
                // A new child is created only when a non-null value found no existing child to
                // take it.
                if (value == null || saved)
                    return;
                BeamPropertiesEval.Create(part, value);
            }
        }

        /// <summary>
        /// This is the value that is used by default when not ovewritten by custom beam properties.
        /// </summary>
        public BeamProperties BeamProperties
        {
            get
            {
                CheckUpdate();
                foreach (IBeamPropertiesEval beamPropertiesEval in part.GetChildren<IBeamPropertiesEval>())
                {
                    return beamProperties = beamPropertiesEval.BeamProperties;
                }
                // No child exists at this point, so CustomBeamProperties returns null and the
                // value is computed from the section face. A null result is not cached, so the
                // computation repeats on later calls.
                return beamProperties ?? (beamProperties = CustomBeamProperties ?? (beamProperties = GetBeamProperties()));
            }
        }

        /// <summary>
        /// Whether the part has custom properties that override the defaults.
        /// </summary>
        public bool HasCustomBeamProperties
        {
            get
            {
                // Checks only whether any override child exists, without reading its value.
                return part.GetChildren<IBeamPropertiesEval>().Any();
            }
        }

        BeamProperties GetBeamProperties()
        {
            IFrame frame;
            IFace face = GetSectionFace(out frame);
            // No valid section data means no properties.
            if (face == null)
                return null;
            return BeamProperties.TryGetBeamProperties(face, frame);
        }

        /// <summary>
        /// The frame is based on the upstream section and normal direction
        /// </summary>
        public ISolidBody UnitBody
        {
            get { CheckUpdate(); return unitBody ?? (unitBody = GetUnitBody()); }
        }

        ISolidBody GetUnitBody()
        {
            IFrame frame;
            IFace face = GetSectionFace(out frame);
            if (face == null)
            {
                return null;
            }

            // Modeling below runs in the part-data partition.
            using (new SetPartition(Partition.PartData))
            {
                // The copied face body is disposed when the block ends. The extrusion is returned,
                // and UnitBody caches it until CheckUpdate disposes it.
                using (ISolidBody body = CopyFace(face))
                {
                    // The inverse moves the face out of the section frame into world coordinates,
                    // so the extrusion direction below is the frame's Z axis.
                    Matrix transform = Matrix.CreateTransformToFrame(frame).Inverse;
                    body.Transform(transform);

                    IModel model = DefaultModeler.Modeler.CreateModel();
                    // A line of length 1 along world Z makes the extrusion one unit deep,
                    // perpendicular to the section.
                    LineSegment line = new LineSegment(Point3D.Origin, new Point3D(0, 0, 1));
                    ISolidBody unitBody = model.ExtrudeSketch(CollectionHelper.Create<ITrimmedCurve>(line), body, null, true, 1E-08, true, null);

                    return unitBody;
                }
            }
        }

        static ISolidBody CopyFace(IFace face)
        {
            // Copies just this one face into a new body, leaving the source body unchanged.
            return ((ISolidBodyInternal)face.Body).CopyFaces(CollectionHelper.Create<IFace>(face), null);
        }

        public IFace GetSectionFace(out IFrame frame)
        {
            INominalFace sectionFace;
            ICoordinateSystem csys;
            if (!TryGetSectionData(out sectionFace, out csys))
            {
                // On failure, callers get a null face and the world frame.
                frame = Frame.World;
                return null;
            }

            IFace face = sectionFace.ModelerFace;
            frame = GetSectionFrame(face, csys);
            return face;
        }

        static IFrame GetSectionFrame(IFace sectionFace, ICoordinateSystem csys)
        {
            IFrame csysFrame = csys.Frame;
            // The cast relies on TryGetSectionData having rejected non-planar faces. The normal is
            // flipped for a reversed face so it follows the face's orientation.
            Direction normal = ((IPlane)sectionFace.Surface).DirZ;
            if (sectionFace.IsReversed)
                normal = -normal;
            // Each dot product says how closely one coordinate-system axis lines up with the
            // section normal.
            double xz = Vector.Dot(csysFrame.DirX, normal);
            double yz = Vector.Dot(csysFrame.DirY, normal);
            double zz = Vector.Dot(csysFrame.DirZ, normal);

            // The most aligned axis is dropped, and the other two, with their normal components
            // removed, become the section axes. Their order swaps when that axis points against
            // the normal. For example, a normal equal to the csys Y axis gives yz = 1 and axes (Z,
            // X), while a normal of minus Y gives (X, Z).
            if (System.Math.Abs(xz) > System.Math.Abs(yz) && System.Math.Abs(xz) > System.Math.Abs(zz))
            {
                if (xz <= 0)
                {
                    return new Frame(csysFrame.Origin,
                        csysFrame.DirZ.RemoveComponent(normal),
                        csysFrame.DirY.RemoveComponent(normal));
                }
                return new Frame(csysFrame.Origin,
                    csysFrame.DirY.RemoveComponent(normal),
                    csysFrame.DirZ.RemoveComponent(normal));
            }

            if (System.Math.Abs(yz) > System.Math.Abs(xz) && System.Math.Abs(yz) > System.Math.Abs(zz))
            {
                if (yz <= 0)
                {
                    return new Frame(csysFrame.Origin,
                        csysFrame.DirX.RemoveComponent(normal),
                        csysFrame.DirZ.RemoveComponent(normal));
                }
                return new Frame(csysFrame.Origin,
                    csysFrame.DirZ.RemoveComponent(normal),
                    csysFrame.DirX.RemoveComponent(normal));
            }

            // Reached when Z is most aligned, and also on ties such as |xz| equal to |yz|. A zero
            // or negative zz swaps the order to (Y, X).
            if (!(zz > 0))
            {
                return new Frame(csysFrame.Origin,
                    csysFrame.DirY.RemoveComponent(normal),
                    csysFrame.DirX.RemoveComponent(normal));
            }

            return new Frame(csysFrame.Origin,
                    csysFrame.DirX.RemoveComponent(normal),
                    csysFrame.DirY.RemoveComponent(normal));
        }

        /// <summary>
        /// There must be exactly one non-default coordinate system and exactly one body.
        /// Of that body's faces exactly one must have a color override, and that face must be planar.
        /// </summary>
        public bool TryGetSectionData(out INominalFace sectionFace, out ICoordinateSystem csys)
        {
            csys = null;
            // A second non-default coordinate system clears the choice and stops the loop, so two
            // or more count as none.
            foreach (ICoordinateSystem nomCsys in part.GetChildren<ICoordinateSystem>())
            {
                if (nomCsys.IsDefault)
                    continue;
                if (csys != null)
                {
                    csys = null;
                    break;
                }
                csys = nomCsys;
            }

            if (csys == null)
                return TryGetHelper.Failed(out sectionFace, out csys);

            INominalBody sectionBody;
            if (!part.Bodies.TryGetSingleMember(out sectionBody))
                return TryGetHelper.Failed(out sectionFace, out csys);
            // Of the body's faces, only those with a color override are kept, and exactly one must
            // remain.
            if (!sectionBody.Faces.Filter(nomFace => nomFace.GetOverrideColor(null).HasValue).TryGetSingleMember(out sectionFace))
                return TryGetHelper.Failed(out sectionFace, out csys);
            if (sectionFace.ModelerFace.GetGeometry<IPlane>() == null)
                return TryGetHelper.Failed(out sectionFace, out csys);
            return true;
        }

        public bool TryGetSectionData(out INominalFace sectionFace, out ICoordinateSystem csys, out IFrame frame)
        {
            if (!TryGetSectionData(out sectionFace, out csys))
            {
                frame = null;
                return false;
            }

            frame = GetSectionFrame(sectionFace.ModelerFace, csys);
            return true;
        }

        /// <summary>
        /// Holds one aspect per part. Nothing in this class removes entries, so each aspect and its
        /// caches stay reachable for as long as the dictionary does.
        /// </summary>
        static readonly Dictionary<IPart, BeamProfileAspect> beamProfileAspects = new Dictionary<IPart, BeamProfileAspect>();

        public static BeamProfileAspect GetBeamProfileAspect(IPart part)
        {
            if (part == null)
                return null;

            // Parts of any type other than design bodies get no aspect.
            if (part.Type != PartType.DesignBodies)
                return null;

            // Occurrences are rejected with an exception rather than a null result.
            if (part is IOccurrence)
                throw new NotSupportedException();

            BeamProfileAspect aspect;
            if (!beamProfileAspects.TryGetValue(part, out aspect))
            {
                aspect = new BeamProfileAspect(part);
                beamProfileAspects[part] = aspect;
            }

            return aspect;
        }
    }

    [Serializable]
    public class BeamProperties
    {
        public double Area;
        public double CentroidX, CentroidY;
        public double WarpingConstant;
        public double Ixx, Ixy, Iyy;
        public double TorsionalConstant;
        public double ShearCenterX, ShearCenterY;

        /// <summary>
        /// This calculates beam properties for the shape of the given face.
        /// </summary>
        public static BeamProperties TryGetBeamProperties(IFace face)
        {
            BeamPropertiesSolutionInfo info = null;
            // The calculator may fill the info object, but this overload discards it.
            return BeamPropertiesCalculator.TryGetBeamProperties(face, null, ref info);
        }

        /// <summary>
        /// This calculates beam properties for the shape of the given face with a given frame.
        /// The plane of the frame must contain the face.
        /// </summary>
        public static BeamProperties TryGetBeamProperties(IFace face, IFrame frame)
        {
            BeamPropertiesSolutionInfo info = null;
            // The frame sets the axes the properties are measured in. Passing a frame whose plane
            // does not contain the face breaks the documented precondition.
            return BeamPropertiesCalculator.TryGetBeamProperties(face, frame, ref info);
        }

        public BeamProperties()
        {

        }

        /// <summary>
        /// Copies all ten fields; a null argument throws a NullReferenceException.
        /// </summary>
        public BeamProperties(BeamProperties beamProperties)
        {
            this.Area = beamProperties.Area;
            this.CentroidX = beamProperties.CentroidX;
            this.CentroidY = beamProperties.CentroidY;
            this.WarpingConstant = beamProperties.WarpingConstant;
            this.Ixx = beamProperties.Ixx;
            this.Ixy = beamProperties.Ixy;
            this.Iyy = beamProperties.Iyy;
            this.TorsionalConstant = beamProperties.TorsionalConstant;
            this.ShearCenterX = beamProperties.ShearCenterX;
            this.ShearCenterY = beamProperties.ShearCenterY;
        }
    }

    /// <summary>
    /// Extra output a calculation can fill, such as warping colors, facets, borders and vertices;
    /// the two TryGetBeamProperties overloads above never read it.
    /// </summary>
    public class BeamPropertiesSolutionInfo
    {
        public List<Pair<Color, Point3D[]>> WarpingRendering;
        public Set<Facet> Facets;
        public List<List<Pair<int, int>>> Borders;
        public IList<FacetVertex> Vertices;
    }
}
