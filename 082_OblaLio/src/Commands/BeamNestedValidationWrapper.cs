using System;
using OblaLio.BlockModeler;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// An wrapper of a IBeam to be used when running validation tasks.
    /// Captures all the necessary properties to determine if the wrapped IBeam is compatible with a different IBeam.
    /// </summary>
    [Serializable]
    public class BeamNestedValidationWrapper : NestedValidationWrapper
    {
        private string name;
        private string sectionName;
        private SectionAnchor sectionAnchor;
        private ParamUV anchorLocation;
        private bool reversed;
        private double orientation;
        private BeamType beamType;
        /// <summary>
        /// Used to store AnchorLocation as an invariant string, so serialized values do not depend
        /// on culture.
        /// </summary>
        private readonly ValidationHelper.ParamUVConverter paramUVConverter = new ValidationHelper.ParamUVConverter();

        private TrimmedCurveNestedValidationWrapper pathWrapper;
        private FrameNestedValidationWrapper sectionFrameWrapper;
        #region Public Properties

        /// <summary>
        /// Beam name
        /// </summary>
        [ValidationPropertyAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The name of the beam section
        /// </summary>
        [ValidationPropertyAttribute]
        public string SectionName
        {
            get { return sectionName; }
            set { sectionName = value; }
        }

        /// <summary>
        /// The position of the beam on the beam geometry: origin, center, mid, top or bottom
        /// </summary>
        [ValidationPropertyAttribute]
        public SectionAnchor SectionAnchor
        {
            get { return sectionAnchor; }
            set { sectionAnchor = value; }
        }

        /// <summary>
        /// The location of the beam along the geometry  
        /// </summary>
        [ValidationPropertyAttribute]
        public string AnchorLocation
        {

            // Serialized as text and converted back on set, so the string form must stay
            // round-trippable.
            get { return paramUVConverter.ConvertToInvariantString(anchorLocation); }
            set { anchorLocation = (ParamUV)paramUVConverter.ConvertFromInvariantString(value); }
        }

        /// <summary>
        /// Flag if beam is reversed
        /// </summary>
        [ValidationPropertyAttribute]
        public bool Reversed
        {
            get { return reversed;}
            set { reversed = value;}
        }

        /// <summary>
        /// The orientation of the beam cross section 
        /// </summary>
        [ValidationPropertyAttribute]
        public double Orientation
        {
            get { return orientation;}
            set { orientation = value;}
        }

        /// <summary>
        /// The type of beam
        /// </summary>
        [ValidationPropertyAttribute]
        public BeamType BeamType
        {
            get { return beamType;}
            set { beamType = value;}
        }

        /// <summary>
        /// Path
        /// </summary>
        [ValidationPropertyAttribute]
        public TrimmedCurveNestedValidationWrapper Path
        {
            get { return pathWrapper; }
            set { pathWrapper = value; }
        }

        /// <summary>
        /// The frame of the beam section
        /// </summary>
        [ValidationPropertyAttribute]
        public FrameNestedValidationWrapper SectionFrame
        {
            get { return sectionFrameWrapper; }
            set { sectionFrameWrapper = value; }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Empty constructor for serialization
        /// </summary>
        public BeamNestedValidationWrapper()
        {
        }

        /// <summary>
        /// Creates a wrapper around beam with all the required nested attributes 
        /// </summary>
        /// <param name="beam">The beam that will be wrapped</param>
        public BeamNestedValidationWrapper(IBeam beam)
        {
            name = CaptionHelper.GetName(beam, true);
            if (beam.SectionSource != null)
            {
                // SectionName stays null when there is no section source. Compare then matches
                // only another null.
                sectionName = CaptionHelper.GetName(beam.SectionSource, true);
            }
                
            sectionAnchor = beam.SectionAnchor;
            anchorLocation = beam.AnchorLocation;
            reversed = beam.IsPathReversed;
            orientation = beam.Orientation;
            beamType = beam.BeamType;

            ITrimmedCurve tCurve;

            // A beam with no path gets a null Path, and Compare reports this when only one side is
            // null.
            if (beam.TryGetPath(out tCurve))
                pathWrapper = new TrimmedCurveNestedValidationWrapper(tCurve);
            else
                pathWrapper = null;

            IFrame sectionFrame = beam.SectionFrame;
            sectionFrameWrapper = sectionFrame != null ? new FrameNestedValidationWrapper(sectionFrame):null;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Compares this wrapped IBeam entity to another. Throws an exception if the other entity is not an IBeam entity.
        /// Returns a MatchResult containing a list of the names of the properties that are different and differentiates the names that are directly 
        /// different and indirectly different.
        /// </summary>
        /// <param name="otherWrapper">The IBeam being compared to</param>
        /// <param name="tolerance">Used for determining if the values are different. From the user settings if not provided.</param>
        /// <returns></returns>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            BeamNestedValidationWrapper otherBeamWrapper = otherWrapper as BeamNestedValidationWrapper;
            // Checks the cast result, so a wrapper of another type is rejected before
            // field access.
            if (otherBeamWrapper == null)
            {
                throw new NotPossibleException();
            }

            // Name and SectionName are Primary only when the beam is compared at top level (no
            // prefix). Nested inside another wrapper they are Secondary. All other beam properties
            // are always Secondary.
            PropertyDifference.Type primaryTypeIfNested = string.IsNullOrEmpty(classPropertyName)
                                                              ? PropertyDifference.Type.Primary
                                                              : PropertyDifference.Type.Secondary;

            if (name != otherBeamWrapper.name)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Name"), primaryTypeIfNested);
            }

            if (sectionName != otherBeamWrapper.sectionName)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "SectionName"), primaryTypeIfNested);
            }

            if (sectionAnchor != otherBeamWrapper.sectionAnchor)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "SectionAnchor"), PropertyDifference.Type.Secondary);
            }

            // AnchorLocation and Orientation use tolerance helpers rather than exact equality.
            if (!EqualParamUVs(anchorLocation, otherBeamWrapper.anchorLocation))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "AnchorLocation"), PropertyDifference.Type.Secondary);
            }

            if (reversed != otherBeamWrapper.reversed)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Reversed"), PropertyDifference.Type.Secondary);
            }

            if (!EqualAngles(orientation, otherBeamWrapper.orientation))
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Orientation"), PropertyDifference.Type.Secondary);
            }

            if (beamType != otherBeamWrapper.beamType)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "BeamType"), PropertyDifference.Type.Secondary);
            }

            // Nested path and frame differences are reported with the "Path." and "SectionFrame."
            // prefixes, using Normal tolerance whatever was passed in.
            if (pathWrapper != null && otherBeamWrapper.pathWrapper != null)
            {
                pathWrapper.CompareNested(matchResult,
                                          BuildFullPropertyName(classPropertyName, "Path"),
                                          otherBeamWrapper.pathWrapper,
                                          CompareTolerance.Normal);
            }
            else if (pathWrapper != otherBeamWrapper.pathWrapper)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Path"), PropertyDifference.Type.Secondary);
            }

            if (sectionFrameWrapper != null && otherBeamWrapper.sectionFrameWrapper != null)
            {
                sectionFrameWrapper.CompareNested(matchResult,
                    BuildFullPropertyName(classPropertyName, "SectionFrame"),
                    otherBeamWrapper.sectionFrameWrapper,
                    CompareTolerance.Normal);
            }
            else if (sectionFrameWrapper != otherBeamWrapper.sectionFrameWrapper)
            {
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "SectionFrame"), PropertyDifference.Type.Secondary);
            }
        }
        #endregion Public Methods
    }
}
