using OblaLio;
using OblaLio.Annotations;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace OblaLio.Annotations
{
    #region Weld

    /// <summary>
    /// Implementation of <see cref="IReferenceLine"/>.
    /// </summary>
    [Serializable]
    public class ReferenceLine : IReferenceLine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceLine" /> class.
        /// </summary>
        public ReferenceLine()
        {
            // The default line has an empty arrow-side weld in slot 0 and an empty other-side weld
            // in slot 1, so Symmetrical is false and Staggered is None.
            weldInfo[0] = new Weld(location: JointReference.ArrowSide);
            weldInfo[1] = new Weld(location: JointReference.OtherSide);
            identificationLine = false;
            otherSideAbove = true;
            spacer = false;
            allAround = false;
            fieldWeld = null;
            tail = null;
            stagger = Annotations.Stagger.None;
        }

        /// <summary>
        /// Constructor for use in surface API. Default values of each parameter correspond to the default constructor.
        /// </summary>
        /// <param name="arrowSide">An object that implements <see cref="IWeld"/>. Some properties are fixed to the display position (e.g. location is arrow side).</param>
        /// <param name="otherSide">An object that implements <see cref="IWeld"/>. Some properties are fixed to the display position (e.g. location is other side).</param>
        /// <param name="noSideSignificance">An object that implements <see cref="IWeld"/> this parameter cannot be used simultaneously with <paramref name="arrowSide"/> and <paramref name="otherSide"/> parameters.</param>
        public ReferenceLine(IWeld arrowSide = null, IWeld otherSide = null, IWeld noSideSignificance = null, bool? identificationLine = null,
            bool? otherSideAbove = null, bool? spacer = null, bool? allAround = null, IFieldWeld fieldWeld = null, IReferenceLineTail tail = null,
            Stagger? stagger = null)
        {
            // A null argument falls back to an empty weld with the matching location, so both
            // slots are never null.
            if (noSideSignificance == null)
            {
                weldInfo[0] = arrowSide ?? Weld.EmptyArrowSide;
                weldInfo[1] = otherSide ?? Weld.EmptyOtherSide;

                // The welds are rebuilt so that their Location matches their slot. Passing an
                // other-side weld as arrowSide therefore makes it an arrow-side weld rather than
                // being rejected.
                if (weldInfo[0].Location != JointReference.ArrowSide)
                    weldInfo[0] = new Weld(weldInfo[0], location: JointReference.ArrowSide);
                if (weldInfo[1].Location != JointReference.OtherSide)
                    weldInfo[1] = new Weld(weldInfo[1], location: JointReference.OtherSide);
            }
            else
            {
                // When noSideSignificance is given, arrowSide and otherSide are ignored without
                // any error, and slot 1 is set to Weld.Empty.
                weldInfo[0] = noSideSignificance;
                weldInfo[1] = Weld.Empty;
                // The Weld copy constructor turns NoSideSignificance back into ArrowSide unless
                // the symbol is spot/projection, seam, spot weld or seam weld. So for other
                // symbols this call yields an arrow-side weld, not a no-side one.
                if (weldInfo[0].Location != JointReference.NoSideSignificance)
                    weldInfo[0] = new Weld(weldInfo[0], location: JointReference.NoSideSignificance);
            }

            this.identificationLine = identificationLine ?? false;
            this.otherSideAbove = otherSideAbove ?? true;
            this.spacer = spacer ?? false;
            this.allAround = allAround ?? false;
            this.fieldWeld = fieldWeld;
            this.tail = tail;
            this.stagger = stagger ?? Annotations.Stagger.None;
        }

        /// <summary>
        /// Constructor for use in surface API. Parameters can create new object or overwrite parameters of <paramref name="other"/>. 
        /// By default, values are from <paramref name="other"/> is used, only values specified by the user are changed.
        /// </summary>
        /// <param name="other">Reference line from which some values are copied.</param>
        /// <param name="arrowSide">An object that implements <see cref="IWeld"/>. Some properties are fixed to the display position (e.g. location is arrow side).</param>
        /// <param name="otherSide">An object that implements <see cref="IWeld"/>. Some properties are fixed to the display position (e.g. location is other side).</param>
        /// <param name="noSideSignificance">An object that implements <see cref="IWeld"/> this parameter cannot be used simultaneously with <paramref name="arrowSide"/> and <paramref name="otherSide"/> parameters.</param>
        public ReferenceLine(IReferenceLine other, IWeld arrowSide = null, IWeld otherSide = null, IWeld noSideSignificance = null, bool? identificationLine = null,
            bool? otherSideAbove = null, bool? spacer = null, bool? allAround = null, IFieldWeld fieldWeld = null, IReferenceLineTail tail = null,
            Stagger? stagger = null)
        {
            // Argument.IsNotNull checks that other is not null before any of its properties are
            // read.
            Argument.IsNotNull(nameof(other), other);
            if (noSideSignificance == null)
            {
                weldInfo[0] = arrowSide ?? other.ArrowSide;
                weldInfo[1] = otherSide ?? other.OtherSide;

                // If the inherited or passed arrow-side weld is a no-side-significance weld, it is
                // kept in slot 0 unchanged and slot 1 is cleared. This keeps the rule that a
                // no-side weld never shares the line with an other-side weld.
                if (weldInfo[0].Location == JointReference.NoSideSignificance)
                {
                    // Comparison by reference against the shared Weld.Empty instance. Any other
                    // weld in slot 1, even an empty one, is replaced.
                    if (weldInfo[1] != Weld.Empty)
                        weldInfo[1] = Weld.Empty;

                }
                else
                {
                    // The welds are re-created when needed so that slot 0 always reports ArrowSide
                    // and slot 1 always reports OtherSide, whatever Location the caller's objects
                    // carried. The Weld copy constructor may still move a no-side location to
                    // ArrowSide.
                    if (weldInfo[0].Location != JointReference.ArrowSide)
                        weldInfo[0] = new Weld(weldInfo[0], location: JointReference.ArrowSide);
                    if (weldInfo[1].Location != JointReference.OtherSide)
                        weldInfo[1] = new Weld(weldInfo[1], location: JointReference.OtherSide);
                }
            }
            else
            {
                weldInfo[0] = noSideSignificance;
                weldInfo[1] = Weld.Empty;
                if (weldInfo[0].Location != JointReference.NoSideSignificance)
                    weldInfo[0] = new Weld(weldInfo[0], location: JointReference.NoSideSignificance);
            }

            this.identificationLine = identificationLine ?? other.IdentificationLine;
            this.otherSideAbove = otherSideAbove ?? other.OtherSideAbove;
            this.spacer = spacer ?? other.Spacer;
            this.allAround = allAround ?? other.AllAround;
            // Values equal to the shared Empty instances are stored as null and restored by the
            // getters. Passing null for fieldWeld or tail means "keep other's value", so these
            // cannot be cleared through this constructor.
            this.fieldWeld = fieldWeld ?? (other.Field == FieldWeld.Empty ? null : other.Field);
            this.tail = tail ?? (other.Tail == ReferenceLineTail.Empty ? null : other.Tail);
            // This copies other's derived Staggered value, not its raw stored stagger. The copy
            // therefore starts from the already-normalised value.
            this.stagger = stagger ?? other.Staggered;
        }

        // Members from interface
        /// <inheritdoc/>
        public IWeld ArrowSide
        {
            get { return weldInfo[0]; }
        }

        /// <inheritdoc/>
        public IWeld OtherSide
        {
            get { return weldInfo[1]; }
        }

        /// <inheritdoc/>
        public IWeld NoSideSignificance
        {
            get { return weldInfo[0]; }
        }

        /// <inheritdoc/>
        public bool IdentificationLine
        {
            get { return identificationLine; }
        }

        /// <inheritdoc/>
        public bool Symmetrical
        {
            get
            {
                // The && terms bind tighter than ||, so this reads as "both sides carry the same
                // non-None symbol at their proper locations" OR "slot 0 is no-side-significance".
                // In the no-side case the symbol is not checked, so a no-side weld with
                // WeldSymbol.None still counts as symmetrical.
                return weldInfo[0].WeldSymbol != WeldSymbol.None && weldInfo[1].WeldSymbol != WeldSymbol.None &&
                       weldInfo[0].Location == JointReference.ArrowSide &&
                       weldInfo[1].Location == JointReference.OtherSide &&
                       weldInfo[0].WeldSymbol == weldInfo[1].WeldSymbol ||
                       weldInfo[0].Location == JointReference.NoSideSignificance;
            }
        }

        /// <inheritdoc/>
        public bool OtherSideAbove
        {
            get { return otherSideAbove; }
        }

        /// <inheritdoc/>
        public bool Spacer
        {
            get { return spacer; }
        }

        /// <inheritdoc/>
        public bool AllAround
        {
            get { return allAround; }
        }

        /// <inheritdoc/>
        public IFieldWeld Field
        {
            // A null field weld is exposed as the shared FieldWeld.Empty, so callers never receive
            // null. The copy constructor relies on this when it maps Empty back to null.
            get { return fieldWeld ?? Annotations.FieldWeld.Empty; }
        }

        /// <inheritdoc/>
        public IReferenceLineTail Tail
        {
            // A null tail is exposed as the shared ReferenceLineTail.Empty, so callers never
            // receive null.
            get { return tail ?? ReferenceLineTail.Empty; }
        }

        /// <inheritdoc/>
        public Stagger Staggered
        {
            get
            {
                // Staggering only applies to a symmetrical symbol without a spacer. In every other
                // case the stored stagger is ignored and None is returned, even if something else
                // was set.
                if (!Symmetrical || Spacer)
                    return Stagger.None;

                // With an identification line, a Left or Right stagger is reported as ISO. Without
                // one, ISO is reported as Left. So a stored value is always mapped to the form
                // that matches the current identification-line setting.
                if (IdentificationLine)
                {
                    if (stagger == Stagger.Left || stagger == Stagger.Right)
                        return Stagger.ISO;
                }

                if (!IdentificationLine && stagger == Stagger.ISO)
                    return Stagger.Left;

                return stagger;
            }
        }

        /// <summary>
        /// Slot 0 holds the arrow-side weld, or the no-side-significance weld when one is given;
        /// slot 1 holds the other-side weld, or Weld.Empty in the no-side case. ArrowSide and
        /// NoSideSignificance both read slot 0, so which one applies depends on the Location of the
        /// weld stored there.
        /// </summary>
        readonly IWeld[] weldInfo = new Weld[2];
        readonly bool identificationLine;
        readonly bool otherSideAbove;
        readonly bool spacer;
        readonly bool allAround;
        readonly IFieldWeld fieldWeld;
        readonly IReferenceLineTail tail;
        readonly ExtensibleEnum<Stagger> stagger;
    }

    /// <summary>
    /// Implementation of <see cref="IWeld"/>.
    /// </summary>
    [Serializable]
    public class Weld : IWeld
    {
        /// <summary>
        /// Creates a weld object with default values. Same as <see cref="Empty"/>
        /// </summary>
        public Weld()
        {
            location = JointReference.None;
            weldSymbol = Annotations.WeldSymbol.None;
            contour = null;
            dimensions = null;
            removable = string.Empty;
        }

        /// <summary>
        /// Constructor for use in surface API. Default values of each parameter corresponds to <see cref="Empty"/>.
        /// </summary>
        public Weld(JointReference? location = null, WeldSymbol? weldSymbol = null, IWeldContour contour = null, IWeldDimensions dimensions = null,
            string removable = null)
        {
            this.location = location ?? JointReference.None;
            this.weldSymbol = weldSymbol ?? Annotations.WeldSymbol.None;
            this.contour = contour;
            this.dimensions = dimensions;
            this.removable = removable ?? string.Empty;
        }

        /// <summary>
        /// Constructor for use in surface API. Parameters can create new object or overwrite parameters of <paramref name="other"/>. 
        /// By default, values are from <paramref name="other"/> is used, only values specified by the user are changed.
        /// </summary>
        /// <param name="other">Weld from which some values are copied.</param>
        public Weld(IWeld other, JointReference? location = null, WeldSymbol? weldSymbol = null, IWeldContour contour = null, IWeldDimensions dimensions = null,
            string removable = null)
        {
            Argument.IsNotNull(nameof(other), other);
            this.location = location ?? other.Location;
            this.weldSymbol = weldSymbol ?? other.WeldSymbol;
            // A contour equal to the shared Empty instance is stored as null, so the getter
            // returns Empty again. The comparison is by reference, so a separately built empty
            // contour is kept as its own object.
            this.contour = contour ?? (other.Contour == WeldContour.Empty ? null : other.Contour);
            this.dimensions = dimensions ?? (other.Dimensions == WeldDimensions.Empty ? null : other.Dimensions);
            this.removable = removable ?? other.Removable;

            // NoSideSignificance is kept only for spot/projection, seam, spot-weld and seam-weld
            // symbols. Any other symbol is moved to ArrowSide. For example, location
            // NoSideSignificance with a fillet symbol stores ArrowSide. The check runs after the
            // overrides are merged, so it also applies to values inherited from other.
            if (this.location.Value == JointReference.NoSideSignificance && this.weldSymbol.Value != WeldSymbol.SpotOrProjection &&
                this.weldSymbol.Value != WeldSymbol.Seam && this.weldSymbol.Value != WeldSymbol.SpotWeld && this.weldSymbol.Value != WeldSymbol.SeamWeld)
                this.location = JointReference.ArrowSide;
        }

        // Members from interface
        /// <inheritdoc/>
        public JointReference Location
        {
            get { return location; }
        }

        /// <inheritdoc/>
        public WeldSymbol WeldSymbol
        {
            get { return weldSymbol; }
        }

        /// <inheritdoc/>
        public IWeldContour Contour
        {
            // Missing contour or dimensions are exposed as the shared Empty instances instead of
            // null.
            get { return contour ?? WeldContour.Empty; }
        }

        /// <inheritdoc/>
        public IWeldDimensions Dimensions
        {
            get { return dimensions ?? WeldDimensions.Empty; }
        }

        /// <inheritdoc/>
        public string Removable
        {
            get
            {
                // A backing strip with no removability text reports "M". The stored field stays
                // empty, so copying through the Weld(IWeld) constructor turns the default into an
                // explicit "M".
                if (this.WeldSymbol == WeldSymbol.BackingStripUsed && string.IsNullOrWhiteSpace(removable))
                    return "M";
                return removable;
            }
        }

        // Internal
        /// <summary>
        /// Empty weld reference.
        /// </summary>
        public static Weld Empty = new Weld(location: JointReference.None);

        /// <summary>
        /// Empty weld reference, with location arrow side.
        /// </summary>
        public static Weld EmptyArrowSide = new Weld(location: JointReference.ArrowSide);

        /// <summary>
        /// Empty weld reference, with location other side.
        /// </summary>
        public static Weld EmptyOtherSide = new Weld(location: JointReference.OtherSide);

        /// <summary>
        /// The arrow-side symbols a reference line keeps on its side when the sides are swapped: the
        /// spot or projection weld and the double radius (flare-V groove) symbol.
        /// </summary>
        public const WeldSymbol SpotProjectionWeldSymbol = Annotations.WeldSymbol.SpotOrProjection;

        public const WeldSymbol DoubleRadiusWeldSymbol = Annotations.WeldSymbol.GrooveFlareV;

        // Privates
        readonly ExtensibleEnum<JointReference> location;
        readonly ExtensibleEnum<WeldSymbol> weldSymbol;
        readonly IWeldContour contour;
        readonly IWeldDimensions dimensions;
        readonly string removable;
    }

    /// <summary>
    /// Implementation of <see cref="IWeldContour"/>.
    /// </summary>
    [Serializable]
    public class WeldContour : IWeldContour
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WeldContour" /> class. Same as <see cref="Empty"/>.
        /// </summary>
        public WeldContour()
        {
            contour = ContourSymbol.None;
            method = FinishingSymbol.None;
        }

        /// <summary>
        /// Constructor for use in surface API. Default values of each parameter correspond to  <see cref="Empty"/>.
        /// </summary>
        public WeldContour(ContourSymbol? contour = null, FinishingSymbol? method = null)
        {
            this.contour = contour ?? ContourSymbol.None;
            this.method = method ?? FinishingSymbol.None;
        }

        /// <summary>
        /// Constructor for use in surface API. Parameters can create new object or overwrite parameters of <paramref name="other"/>. 
        /// By default, values are from <paramref name="other"/> is used, only values specified by the user are changed.
        /// </summary>
        /// <param name="other">Weld contour from which some values are copied.</param>
        public WeldContour(IWeldContour other, ContourSymbol? contour = null, FinishingSymbol? method = null)
        {
            // Unlike Weld and ReferenceLine, this constructor does not check other for null. A
            // null other with a missing argument throws NullReferenceException.
            this.contour = contour ?? other.Contour;
            this.method = method ?? other.Method;
        }

        // Members from interface
        /// <inheritdoc/>
        public ContourSymbol Contour => contour;

        /// <inheritdoc/>
        public FinishingSymbol Method => method;

        // Internal
        /// <summary>
        /// Empty weld contour. Corresponds to zero initializer.
        /// </summary>
        public static IWeldContour Empty = new WeldContour();

        // Privates
        readonly ExtensibleEnum<ContourSymbol> contour;
        readonly ExtensibleEnum<FinishingSymbol> method;
    }

    /// <summary>
    /// Implementation of <see cref="IWeldDimensions"/>
    /// </summary>
    [Serializable]
    public class WeldDimensions : IWeldDimensions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WeldDimensions" /> class. Same as <see cref="Empty"/>.
        /// </summary>
        public WeldDimensions()
        {
            main = string.Empty;
            longitudinal = string.Empty;
            root = string.Empty;
            angle = string.Empty;
            number = string.Empty;
            secondaryFilletMain = string.Empty;
            secondaryFilletLongitudinal = string.Empty;
            depth = string.Empty;
            isoStaggeredSecondaryLongitudinal = string.Empty;
        }

        /// <summary>
        /// Constructor for use in surface API. Default values of each parameter correspond to  <see cref="Empty"/>.
        /// </summary>
        public WeldDimensions(string main = null, string longitudinal = null, string root = null, string angle = null, string number = null,
            string secondaryFilletMain = null, string secondaryFilletLongitudinal = null, string depth = null, string isoStaggeredSecondaryLongitudinal = null)
        {
            this.main = main ?? string.Empty;
            this.longitudinal = longitudinal ?? string.Empty;
            this.root = root ?? string.Empty;
            this.angle = angle ?? string.Empty;
            this.number = number ?? string.Empty;
            this.secondaryFilletMain = secondaryFilletMain ?? string.Empty;
            this.secondaryFilletLongitudinal = secondaryFilletLongitudinal ?? string.Empty;
            this.depth = depth ?? string.Empty;
            this.isoStaggeredSecondaryLongitudinal = isoStaggeredSecondaryLongitudinal ?? string.Empty;
        }

        /// <summary>
        /// Constructor for use in surface API. Parameters can create new object or overwrite parameters of <paramref name="other"/>. 
        /// By default, values are from <paramref name="other"/> is used, only values specified by the user are changed.
        /// </summary>
        /// <param name="other">Weld dimensions from which some values are copied.</param>
        public WeldDimensions(IWeldDimensions other, string main = null, string longitudinal = null, string root = null, string angle = null, string number = null,
            string secondaryFilletMain = null, string secondaryFilletLongitudinal = null, string depth = null, string isoStaggeredSecondaryLongitudinal = null)
        {
            // Every dimension not passed explicitly is copied from other. Passing string.Empty
            // clears a value, while null keeps other's value.
            this.main = main ?? other.Main;
            this.longitudinal = longitudinal ?? other.Longitudinal;
            this.root = root ?? other.Root;
            this.angle = angle ?? other.Angle;
            this.number = number ?? other.Number;
            this.secondaryFilletMain = secondaryFilletMain ?? other.SecondaryFilletMain;
            this.secondaryFilletLongitudinal = secondaryFilletLongitudinal ?? other.SecondaryFilletLongitudinal;
            this.depth = depth ?? other.Depth;
            this.isoStaggeredSecondaryLongitudinal = isoStaggeredSecondaryLongitudinal ?? other.IsoStaggeredSecondaryLongitudinal;
        }

        // Interface members
        /// <inheritdoc/>
        public string Main
        {
            get { return main; }
        }

        /// <inheritdoc/>
        public string Longitudinal
        {
            get { return longitudinal; }
        }

        /// <inheritdoc/>
        public string Root
        {
            get { return root; }
        }

        /// <inheritdoc/>
        public string Angle
        {
            get { return angle; }
        }

        /// <inheritdoc/>
        public string Number
        {
            get { return number; }
        }

        /// <inheritdoc/>
        public string SecondaryFilletMain
        {
            get
            {
                return secondaryFilletMain;
            }
        }

        /// <inheritdoc/>
        public string SecondaryFilletLongitudinal
        {
            get
            {
                return secondaryFilletLongitudinal;
            }
        }

        /// <inheritdoc/>
        public string Depth
        {
            get { return depth; }
        }

        /// <inheritdoc/>
        public string IsoStaggeredSecondaryLongitudinal
        {
            get
            {
                return isoStaggeredSecondaryLongitudinal;
            }
        }

        /// <inheritdoc/>
        public string GetDimensionByType(WeldDimensionType type)
        {
            switch (type)
            {
                case WeldDimensionType.Main:
                    return Main;
                case WeldDimensionType.Longitudinal:
                    return Longitudinal;
                case WeldDimensionType.Root:
                    return Root;
                case WeldDimensionType.Angle:
                    return Angle;
                case WeldDimensionType.Number:
                    return Number;
                case WeldDimensionType.SecondaryFilletMain:
                    return SecondaryFilletMain;
                case WeldDimensionType.SecondaryFilletLongitudinal:
                    return SecondaryFilletLongitudinal;
                case WeldDimensionType.Depth:
                    return Depth;
                case WeldDimensionType.IsoStaggeredSecondaryLongitudinal:
                    return IsoStaggeredSecondaryLongitudinal;
                // Any type not listed here yields an empty string rather than an exception, the
                // same as an unset dimension.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Empty weld dimensions. Same as zero initializer.
        /// </summary>
        public static IWeldDimensions Empty = new WeldDimensions();

        // Privates
        readonly string main;
        readonly string longitudinal;
        readonly string root;
        readonly string angle;
        readonly string number;
        readonly string secondaryFilletMain;
        readonly string secondaryFilletLongitudinal;
        readonly string depth;
        readonly string isoStaggeredSecondaryLongitudinal;
    }

    /// <summary>
    /// Implementation of <see cref="IReferenceLineTail"/>
    /// </summary>
    [Serializable]
    public class ReferenceLineTail : IReferenceLineTail
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceLineTail" /> class. Same as <see cref="Empty"/>.
        /// </summary>
        public ReferenceLineTail()
        {
            note = string.Empty;
            reference = false;
            mayBeOmitted = true;
        }

        /// <summary>
        /// Constructor for use in surface API. Default values of each parameter correspond to  <see cref="Empty"/>.
        /// </summary>
        public ReferenceLineTail(string note = null, bool? reference = null, bool? mayBeOmitted = null)
        {
            this.note = note ?? string.Empty;
            this.reference = reference ?? false;
            this.mayBeOmitted = mayBeOmitted ?? true;
        }

        /// <summary>
        /// Constructor for use in surface API. Parameters can create new object or overwrite parameters of <paramref name="other"/>. 
        /// By default, values are from <paramref name="other"/> is used, only values specified by the user are changed.
        /// </summary>
        /// <param name="other">Reference line tail from which some values are copied.</param>
        public ReferenceLineTail(IReferenceLineTail other, string note = null, bool? reference = null, bool? mayBeOmitted = null)
        {
            // A null other throws NullReferenceException here, because no argument check is made
            // first.
            this.note = note ?? other.Note;
            this.reference = reference ?? other.Reference;
            this.mayBeOmitted = mayBeOmitted ?? other.MayBeOmitted;
        }

        // Members from interface
        /// <inheritdoc/>
        public string Note
        {
            get { return note; }
        }

        /// <inheritdoc/>
        public bool Reference
        {
            get { return reference; }
        }

        /// <inheritdoc/>
        public bool MayBeOmitted
        {
            get { return mayBeOmitted; }
        }

        /// <summary>
        /// Empty reference line tail. Same as zero initializer.
        /// </summary>
        public static IReferenceLineTail Empty = new ReferenceLineTail();

        // Privates
        readonly string note;
        readonly bool reference;
        readonly bool mayBeOmitted;
    }

    /// <summary>
    /// Implementation of <see cref="IFieldWeld"/>
    /// </summary>
    [Serializable]
    public class FieldWeld : IFieldWeld
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldWeld" /> class. Same as <see cref="Empty"/>.
        /// </summary>
        public FieldWeld()
        {
            on = false;
            autoPlacement = true;
            top = true;
            pointsRight = true;
        }

        /// <summary>
        /// Constructor for use in surface API. Default values of each parameter correspond to  <see cref="Empty"/>.
        /// </summary>
        public FieldWeld(bool? on = null, bool? autoPlacement = null, bool? top = null, bool? pointsRight = null)
        {
            this.on = on ?? false;
            this.autoPlacement = autoPlacement ?? true;
            this.top = top ?? true;
            this.pointsRight = pointsRight ?? true;
        }

        /// <summary>
        /// Constructor for use in surface API. Parameters can create new object or overwrite parameters of <paramref name="other"/>.
        /// By default, values are from <paramref name="other"/> is used, only values specified by the user are changed.
        /// </summary>
        /// <param name="other">Field weld from which some values are copied.</param>
        public FieldWeld(IFieldWeld other, bool? on = null, bool? autoPlacement = null, bool? top = null, bool? pointsRight = null)
        {
            // A null other throws NullReferenceException here, because no argument check is made
            // first.
            this.on = on ?? other.On;
            this.autoPlacement = autoPlacement ?? other.AutoPlacement;
            this.top = top ?? other.Top;
            this.pointsRight = pointsRight ?? other.PointsRight;
        }

        // Members from interface
        /// <inheritdoc/>
        public bool On
        {
            get { return on; }
        }

        /// <inheritdoc/>
        public bool AutoPlacement
        {
            get { return autoPlacement; }
        }

        /// <inheritdoc/>
        public bool Top
        {
            get { return top; }
        }

        /// <inheritdoc/>
        public bool PointsRight
        {
            get { return pointsRight; }
        }

        /// <summary>
        /// Empty field sign. Same as zero initializer.
        /// </summary>
        public static IFieldWeld Empty = new FieldWeld();

        // Privates
        readonly bool on;
        readonly bool autoPlacement;
        readonly bool top;
        readonly bool pointsRight;
    }

    /// <summary>
    /// These classifications depend on the declaration order of WeldSymbol, since they use range
    /// comparisons. Inserting or reordering members changes which symbols fall into each group.
    /// </summary>
    public static class WeldingExtensions
    {
        /// <summary>
        /// Decides whether the weld symbol is AWS or ISO.
        /// </summary>
        public static bool IsAWS(this WeldSymbol weldSymbol)
        {
            // Everything declared before SpotOrProjection counts as AWS. IsISO starts at
            // FillAndPenetration, so any symbols between the two boundaries belong to neither
            // group or to both, depending on the enum order.
            return weldSymbol < WeldSymbol.SpotOrProjection;
        }

        /// <summary>
        /// Decides whether the weld symbol is AWS weld symbol or AWS supplementary symbol.
        /// </summary>
        public static bool IsAWSWeldSymbol(this WeldSymbol weldSymbol)
        {
            // This covers every value up to and including Melting, which includes None if None is
            // declared first.
            return weldSymbol <= WeldSymbol.Melting;
        }

        /// <summary>
        /// Decides whether the weld symbol is AWS supplementary symbol or not.
        /// </summary>
        public static bool IsAWSSupplementarySymbol(this WeldSymbol weldSymbol)
        {
            // Both ends are inclusive: FieldWeld and WeldAll both count as supplementary.
            return weldSymbol >= WeldSymbol.FieldWeld && weldSymbol <= WeldSymbol.WeldAll;
        }

        /// <summary>
        /// Decides whether the weld symbol is AWS groove or not.
        /// </summary>
        public static bool IsAWSGroove(this WeldSymbol weldSymbol)
        {
            // Two inclusive ranges count as grooves: plain grooves from
            // GrooveWeldSizeJointGeometryNotSpecified to Back, and the
            // groove-with-secondary-fillet block.
            if ((weldSymbol >= WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified &&
                 weldSymbol <= WeldSymbol.Back) || (weldSymbol >= WeldSymbol.GrooveWithSecondaryFilletSquare &&
                                                    weldSymbol <= WeldSymbol.GrooveWithSecondaryFilletFlareBevel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether the weld symbol is groove with secondary fillet or not.
        /// </summary>
        public static bool IsGrooveWithSecondaryFillet(this WeldSymbol weldSymbol)
        {
            if (weldSymbol >= WeldSymbol.GrooveWithSecondaryFilletSquare &&
                weldSymbol <= WeldSymbol.GrooveWithSecondaryFilletFlareBevel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether secondary fillet can be used with the specified <paramref name="weldSymbol"/>
        /// </summary>
        public static bool CanBeUsedWithSecondaryFillet(this WeldSymbol weldSymbol)
        {
            switch (weldSymbol)
            {
                case WeldSymbol.GrooveSquare:
                case WeldSymbol.GrooveBevel:
                case WeldSymbol.GrooveJ:
                case WeldSymbol.GrooveFlareBevel:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Decides whether the spacer can be used with the specified <paramref name="weldSymbol"/>
        /// </summary>
        public static bool CanBeUsedWithSpacer(this WeldSymbol weldSymbol)
        {
            // This is an inclusive range, so any symbol declared between GrooveSquare and
            // GrooveFlareBevel allows a spacer. CanBeUsedWithSecondaryFillet, by contrast, lists
            // only four explicit symbols.
            if (weldSymbol >= WeldSymbol.GrooveSquare && weldSymbol <= WeldSymbol.GrooveFlareBevel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether the weld symbol is ISO symbol or not.
        /// </summary>
        public static bool IsISO(this WeldSymbol weldSymbol)
        {
            return weldSymbol >= WeldSymbol.FillAndPenetration;
        }

        /// <summary>
        /// Check if the weldSymbol can have contour
        /// </summary>
        public static bool CanHaveContour(this WeldSymbol weldSymbol)
        {
            // Only these listed symbols reject a contour. Any symbol added to the enum later is
            // allowed a contour by default.
            switch (weldSymbol)
            {
                case WeldSymbol.None:
                case WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified:
                case WeldSymbol.Stud:
                case WeldSymbol.Surfacing:
                case WeldSymbol.Edge:
                    return false;
                default:
                    return true;
            }
        }
    }

    #endregion Weld
}
