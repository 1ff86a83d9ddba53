/*
 * Presents a datum reference frame as it appears through a transform instance. Placement values
 * (Origin and the three axis directions) are read from the master and mapped by
 * TransformFromMaster. The primary, secondary and tertiary datum feature lists come from the
 * original and are turned into occurrences by GetOccurrences. Nearly every other member, including
 * the constraint queries, designation flags, name, layer, style, color and font, reads from or
 * writes to the master directly, so a setter here changes the master object and not anything held
 * by this occurrence. CreateOccurrence wraps this object as the original of a new occurrence, so
 * occurrences can nest.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class DatumReferenceFrameOcc : TransformOcc, IDatumReferenceFrameOcc, IDatumReferenceFrameEval, IDatumReferenceFrame, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumReferenceFrameEval>, IHasName, IHasLayer, IHasVisibility, IHasMasterColor, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFontName, IOccurrence<IDatumReferenceFrameEval>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc, IOccurrence<IHasVisibility>
    {
        /// <summary>
        /// Holds no state of its own: the instance and the wrapped evaluation go to TransformOcc,
        /// and every later read reaches them through Original, Master and TransformFromMaster.
        /// </summary>
        public DatumReferenceFrameOcc(ITransformInstance instance, IDatumReferenceFrameEval original) : base(instance, original)
        {
        }

        /// <summary>
        /// Reads the original, not the master, and copies its Primary into a new list before
        /// mapping, so the source sequence is fully enumerated once before GetOccurrences runs. An
        /// empty Primary gives an empty list to map.
        /// </summary>
        public IEnumerable<IDatumFeature> Primary
        {
            get
            {
                return this.GetOccurrences<IDatumFeature>(new List<IDatumFeature>(((IDatumReferenceFrame)this.Original).Primary));
            }
        }

        /// <summary>
        /// Same pattern as Primary: the original's Secondary is copied into a list, then each
        /// feature is mapped to its occurrence.
        /// </summary>
        public IEnumerable<IDatumFeature> Secondary
        {
            get
            {
                return this.GetOccurrences<IDatumFeature>(new List<IDatumFeature>(((IDatumReferenceFrame)this.Original).Secondary));
            }
        }

        /// <summary>
        /// Same pattern as Primary, applied to the original's Tertiary features.
        /// </summary>
        public IEnumerable<IDatumFeature> Tertiary
        {
            get
            {
                return this.GetOccurrences<IDatumFeature>(new List<IDatumFeature>(((IDatumReferenceFrame)this.Original).Tertiary));
            }
        }

        /// <summary>
        /// The master's origin is in the master's own coordinates; multiplying by
        /// TransformFromMaster places it where this occurrence sits, so two occurrences of one
        /// master report different origins.
        /// </summary>
        public Geometry.Point3D Origin
        {
            get
            {
                return this.TransformFromMaster * ((IDatumReferenceFrame)this.Master).Origin;
            }
        }

        /// <summary>
        /// Directions go through the same transform as Origin, so the frame's axes turn with the
        /// occurrence. DirY and DirZ follow the same rule.
        /// </summary>
        public Geometry.Direction DirX
        {
            get
            {
                return this.TransformFromMaster * ((IDatumReferenceFrame)this.Master).DirX;
            }
        }

        public Geometry.Direction DirY
        {
            get
            {
                return this.TransformFromMaster * ((IDatumReferenceFrame)this.Master).DirY;
            }
        }

        public Geometry.Direction DirZ
        {
            get
            {
                return this.TransformFromMaster * ((IDatumReferenceFrame)this.Master).DirZ;
            }
        }

        /// <summary>
        /// Constraint state is taken from the master unchanged, because how a frame is constrained
        /// does not depend on where an occurrence of it is placed.
        /// </summary>
        public bool IsFullyConstrained
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).IsFullyConstrained;
            }
        }

        public bool IsOriginFullyConstrained
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).IsOriginFullyConstrained;
            }
        }

        /// <summary>
        /// Unlike Origin, X, Y and Z are returned exactly as the master holds them, without
        /// TransformFromMaster, and stay null whenever the master's value is null.
        /// </summary>
        public double? X
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).X;
            }
        }

        public double? Y
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).Y;
            }
        }

        public double? Z
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).Z;
            }
        }

        public bool IsOverConstrained
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).IsOverConstrained;
            }
        }

        public IDatumReferenceFramePresentation DatumReferenceFramePresentation
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).DatumReferenceFramePresentation;
            }
        }

        /// <summary>
        /// The setter writes through to the master, so changing AxisLength on an occurrence changes
        /// it on the master as well.
        /// </summary>
        public double AxisLength
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).AxisLength;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).AxisLength = value;
            }
        }

        /// <summary>
        /// SwapX and SwapZ read from and write to the master, with no per-occurrence copy.
        /// </summary>
        public bool SwapX
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).SwapX;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).SwapX = value;
            }
        }

        public bool SwapZ
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).SwapZ;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).SwapZ = value;
            }
        }

        /// <summary>
        /// Passes this occurrence, not the master, to the reduction helper, so whatever the helper
        /// reads comes through this class's members, including the transformed Origin and
        /// directions.
        /// </summary>
        public bool TryGetReducedDRF(int repeatedDatumReferences, out IDatumReferenceFrame datumReferenceFrame)
        {
            return ReducedDatumReferenceFrame.TryGetReducedDRF(this, repeatedDatumReferences, out datumReferenceFrame);
        }

        /// <summary>
        /// The degree of freedom and ignoreCustomization go to the master as they are. The
        /// secondary and tertiary variants below follow the same pattern.
        /// </summary>
        public bool IsConstrainedByPrimary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            return ((IDatumReferenceFrame)this.Master).IsConstrainedByPrimary(degreeOfFreedom, ignoreCustomization);
        }

        public bool IsConstrainedBySecondary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            return ((IDatumReferenceFrame)this.Master).IsConstrainedBySecondary(degreeOfFreedom, ignoreCustomization);
        }

        public bool IsConstrainedByTertiary(DegreeOfFreedom degreeOfFreedom, bool ignoreCustomization = false)
        {
            return ((IDatumReferenceFrame)this.Master).IsConstrainedByTertiary(degreeOfFreedom, ignoreCustomization);
        }

        /// <summary>
        /// A null argument, the default, goes to the master unchanged, and the master decides what
        /// null means. The returned flag is whatever the master returns.
        /// </summary>
        public bool SetDesignatedDegreesOfFreedomConstrainedByPrimary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return ((IDatumReferenceFrame)this.Master).SetDesignatedDegreesOfFreedomConstrainedByPrimary(designatedDegreesOfFreedom);
        }

        public bool SetDesignatedDegreesOfFreedomConstrainedBySecondary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return ((IDatumReferenceFrame)this.Master).SetDesignatedDegreesOfFreedomConstrainedBySecondary(designatedDegreesOfFreedom);
        }

        public bool SetDesignatedDegreesOfFreedomConstrainedByTertiary(IEnumerable<DegreeOfFreedom> designatedDegreesOfFreedom = null)
        {
            return ((IDatumReferenceFrame)this.Master).SetDesignatedDegreesOfFreedomConstrainedByTertiary(designatedDegreesOfFreedom);
        }

        /// <summary>
        /// The iterator re-yields the master's sequence lazily. Nothing is read until the caller
        /// enumerates, and each enumeration reads the master again, so later changes on the master
        /// show up. Callers get only an IEnumerable and never the master's own collection object.
        /// </summary>
        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByPrimary
        {
            get
            {
                foreach (DegreeOfFreedom degreeOfFreedom in ((IDatumReferenceFrame)this.Master).DesignatedDegreesOfFreedomConstrainedByPrimary)
                {
                    yield return degreeOfFreedom;
                }
                yield break;
            }
        }

        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedBySecondary
        {
            get
            {
                foreach (DegreeOfFreedom degreeOfFreedom in ((IDatumReferenceFrame)this.Master).DesignatedDegreesOfFreedomConstrainedBySecondary)
                {
                    yield return degreeOfFreedom;
                }
                yield break;
            }
        }

        public IEnumerable<DegreeOfFreedom> DesignatedDegreesOfFreedomConstrainedByTertiary
        {
            get
            {
                foreach (DegreeOfFreedom degreeOfFreedom in ((IDatumReferenceFrame)this.Master).DesignatedDegreesOfFreedomConstrainedByTertiary)
                {
                    yield return degreeOfFreedom;
                }
                yield break;
            }
        }

        /// <summary>
        /// The three orientation-only flags read from and write to the master, one flag for each
        /// datum position.
        /// </summary>
        public bool PrimaryForOrientationConstraintOnly
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).PrimaryForOrientationConstraintOnly;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).PrimaryForOrientationConstraintOnly = value;
            }
        }

        public bool SecondaryForOrientationConstraintOnly
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).SecondaryForOrientationConstraintOnly;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).SecondaryForOrientationConstraintOnly = value;
            }
        }

        public bool TertiaryForOrientationConstraintOnly
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).TertiaryForOrientationConstraintOnly;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).TertiaryForOrientationConstraintOnly = value;
            }
        }

        /// <summary>
        /// The OnlyPlane, OnlyStraightLine and OnlyPoint flags below all delegate to the master for
        /// both read and write, one flag per datum position for each kind.
        /// </summary>
        public bool OnlyPlaneIsNeededFromPrimary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyPlaneIsNeededFromPrimary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyPlaneIsNeededFromPrimary = value;
            }
        }

        public bool OnlyPlaneIsNeededFromSecondary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyPlaneIsNeededFromSecondary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyPlaneIsNeededFromSecondary = value;
            }
        }

        public bool OnlyPlaneIsNeededFromTertiary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyPlaneIsNeededFromTertiary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyPlaneIsNeededFromTertiary = value;
            }
        }

        public bool OnlyStraightLineIsNeededFromPrimary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyStraightLineIsNeededFromPrimary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyStraightLineIsNeededFromPrimary = value;
            }
        }

        public bool OnlyStraightLineIsNeededFromSecondary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyStraightLineIsNeededFromSecondary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyStraightLineIsNeededFromSecondary = value;
            }
        }

        public bool OnlyStraightLineIsNeededFromTertiary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyStraightLineIsNeededFromTertiary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyStraightLineIsNeededFromTertiary = value;
            }
        }

        public bool OnlyPointIsNeededFromPrimary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyPointIsNeededFromPrimary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyPointIsNeededFromPrimary = value;
            }
        }

        public bool OnlyPointIsNeededFromSecondary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyPointIsNeededFromSecondary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyPointIsNeededFromSecondary = value;
            }
        }

        public bool OnlyPointIsNeededFromTertiary
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).OnlyPointIsNeededFromTertiary;
            }
            set
            {
                ((IDatumReferenceFrame)this.Master).OnlyPointIsNeededFromTertiary = value;
            }
        }

        /// <summary>
        /// Reported from the master. The IsConstrainedBy queries take ignoreCustomization to set
        /// this state aside.
        /// </summary>
        public bool IsCustomized
        {
            get
            {
                return ((IDatumReferenceFrame)this.Master).IsCustomized;
            }
        }

        /// <summary>
        /// Renaming an occurrence renames the master.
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

        /// <summary>
        /// Hides the base Original with a typed version. The constructor accepts only an
        /// IDatumReferenceFrameEval as original, so the cast matches what was passed in. Primary,
        /// Secondary and Tertiary read through this property.
        /// </summary>
        public new IDatumReferenceFrameEval Original
        {
            get
            {
                return (IDatumReferenceFrameEval)base.Original;
            }
        }

        /// <summary>
        /// Hides the base Master with a typed version. If base.Master holds anything other than an
        /// IDatumReferenceFrameEval, the cast throws InvalidCastException on first use. Nearly
        /// every delegating member in this class reads through this property.
        /// </summary>
        public new IDatumReferenceFrameEval Master
        {
            get
            {
                return (IDatumReferenceFrameEval)base.Master;
            }
        }

        /// <summary>
        /// Builds the moniker relative to the context the caller supplies, whereas Moniker below
        /// always uses this occurrence's own base.Context.
        /// </summary>
        public IMoniker<IDatumReferenceFrameEval> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumReferenceFrameEval>(sourceContext);
        }

        public IMoniker<IDatumReferenceFrameEval> Moniker
        {
            get
            {
                return this.GetMoniker<IDatumReferenceFrameEval>(base.Context);
            }
        }

        /// <summary>
        /// Casts the base definition to the datum reference frame definition type, and throws
        /// InvalidCastException if it is a different kind.
        /// </summary>
        public IDatumReferenceFrameDef Definition
        {
            get
            {
                return (IDatumReferenceFrameDef)base.Definition;
            }
        }

        /// <summary>
        /// The getter casts the base parent to IPart. Setting a parent is refused by throwing
        /// Occurrence.ErrorNotSupported.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws. Passing this as the
        /// original means the new occurrence's Original is this occurrence, not the master, so the
        /// lists and placement of the new occurrence are built on top of this one.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumReferenceFrameOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The explicit IOccurrence&lt;IHasVisibility&gt; members are needed because the public
        /// Original and Master are typed as IDatumReferenceFrameEval. These return the same objects
        /// under the type the interface asks for.
        /// </summary>
        IHasVisibility IOccurrence<IHasVisibility>.Original
        {
            get
            {
                return this.Original;
            }
        }

        IHasVisibility IOccurrence<IHasVisibility>.Master
        {
            get
            {
                return this.Master;
            }
        }

        /// <summary>
        /// The layer is stored on the master, so moving an occurrence to another layer moves the
        /// master.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                return ((IHasLayer)this.Master).Layer;
            }
            set
            {
                ((IHasLayer)this.Master).Layer = value;
            }
        }

        /// <summary>
        /// Read-only here. The setters of Layer, IsLocked, LineStyle and LineWeight go to the
        /// master.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return ((IHasLayer)this.Master).IsLayerReadOnly;
            }
        }

        /// <summary>
        /// Locking or unlocking an occurrence sets the flag on the master.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return ((IHasLayer)this.Master).IsLocked;
            }
            set
            {
                ((IHasLayer)this.Master).IsLocked = value;
            }
        }

        /// <summary>
        /// LineStyle and LineWeight are kept on the master, and setters on an occurrence write them
        /// there.
        /// </summary>
        public ILineStyle LineStyle
        {
            get
            {
                return ((IHasLayer)this.Master).LineStyle;
            }
            set
            {
                ((IHasLayer)this.Master).LineStyle = value;
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                return ((IHasLayer)this.Master).LineWeight;
            }
            set
            {
                ((IHasLayer)this.Master).LineWeight = value;
            }
        }

        /// <summary>
        /// Nullable: null is read and written as is, and the master's handling of null decides what
        /// happens after that.
        /// </summary>
        public System.Drawing.Color? MasterOverrideColor
        {
            get
            {
                return ((IHasMasterColor)this.Master).MasterOverrideColor;
            }
            set
            {
                ((IHasMasterColor)this.Master).MasterOverrideColor = value;
            }
        }

        /// <summary>
        /// The font name is stored on the master, so setting it on an occurrence changes it for the
        /// master as well.
        /// </summary>
        public string FontName
        {
            get
            {
                return ((IHasFontName)this.Master).FontName;
            }
            set
            {
                ((IHasFontName)this.Master).FontName = value;
            }
        }
    }
}
