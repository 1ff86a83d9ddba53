/*
 * Builds flat welding-symbol outlines and hands them out as copies. Each outline is a list of line
 * segments, arcs and circles with an alignment point, a symmetry flag and an optional second
 * outline drawn with it. Base shapes are drawn once in fixed coordinates sized for a 0.0025 text
 * height and kept in lazily filled static fields. Every internal builder returns a copy scaled by
 * the font size over 0.0025. WeldSymbolDesign picks a base shape from the weld kind and spacer
 * flag, AddContour may attach a contour mark as the second outline, and Scale makes the final
 * copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;
using static System.Math;
namespace OblaLio.Annotations
{
    /// <summary>
    /// The design is itself the list of its own curves. The secondary design's curves are not in
    /// this list, but Polylines includes them. Clone, Mirror, Scale and Transform leave this
    /// instance unchanged and build a new one through the copying constructor.
    /// </summary>
    public class SymbolDesign : List<ITrimmedCurve>, ISymbolDesign
    {
        /// <summary>
        /// The kind of weld this outline was built for. Mirror and AddContour switch on it, and
        /// every copy keeps it unchanged.
        /// </summary>
        readonly WeldSymbol weldSymbol;
        /// <summary>
        /// Cached bounding box of this design's own curves, null until BoundingBox first computes
        /// it. For a design with no curves, the constructors set it to the box from the origin to
        /// (0.006, -0.006), so an empty design still takes up a 0.006 square. This is also why the
        /// copying constructor can read other.box.Value for an empty source.
        /// </summary>
        Box? box;

        /// <summary>
        /// The point the design is positioned by. It moves with every transform applied through the
        /// copying constructor.
        /// </summary>
        Point3D alignmentPoint;
        /// <summary>
        /// Polylines of this design's curves and its secondary design's curves. They are built on
        /// the first enumeration of Polylines and reused after that.
        /// </summary>
        List<Point3D[]> polylines;
        /// <summary>
        /// Only stored and reported through IsSymmetrical. AddContour passes it on to the combined
        /// design.
        /// </summary>
        readonly bool symmetrical;
        /// <summary>
        /// Holds null rather than Empty. The constructors turn Empty into null and SecondarySymbol
        /// turns null back into Empty, so callers can always enumerate the result.
        /// </summary>
        ISymbolDesign secondarySymbol;

        /// <summary>
        /// The text height the fixed coordinates are drawn for. WeldingSymbolScale divides the font
        /// size by it, so a font size of 0.005 gives a scale of 2. SmoothBlended and ReferenceLine
        /// also use it as a plain length.
        /// </summary>
        const double standardTextSize = 0.0025;

        /// <summary>
        /// Takes the curves as an array, the form that the params factory overloads pass.
        /// </summary>
        SymbolDesign(WeldSymbol weldSymbol, bool symmetrical, Point3D alignmentPoint, ISymbolDesign secondarySymbol, params ITrimmedCurve[] trimmedCurves)
        {
            this.weldSymbol = weldSymbol;
            this.symmetrical = symmetrical;
            this.alignmentPoint = alignmentPoint;
            // Compares by reference against the shared Empty design. While Empty itself is being
            // constructed, this field is still null and its null argument compares equal, so null
            // is stored.
            this.secondarySymbol = secondarySymbol == Empty ? null : secondarySymbol;
            // Adds each curve object as given, in array order.
            Array.ForEach(trimmedCurves, trimmedCurve => Add(trimmedCurve));
            // With no curves, the box is fixed here as 0.006 wide and 0.006 down from the origin.
            // Computing it from the curves would give only Box.Empty.
            if (Count == 0)
                box = new Box(Point3D.Origin, new Point3D(isoStaggeredWidth, -0.006, 0));
        }

        /// <summary>
        /// Same as the array constructor, but for any sequence. AddContour reaches it by passing a
        /// whole design as the curve sequence.
        /// </summary>
        SymbolDesign(WeldSymbol weldSymbol, bool symmetrical, Point3D alignmentPoint, ISymbolDesign secondarySymbol, IEnumerable<ITrimmedCurve> trimmedCurves)
        {
            this.weldSymbol = weldSymbol;
            this.symmetrical = symmetrical;
            this.secondarySymbol = secondarySymbol == Empty ? null : secondarySymbol;
            this.alignmentPoint = alignmentPoint;
            AddRange(trimmedCurves);
            if (Count == 0)
                box = new Box(Point3D.Origin, new Point3D(isoStaggeredWidth, -0.006, 0));
        }

        /// <summary>
        /// Copying constructor behind Clone, Mirror, Scale and Transform. A null transform copies
        /// the curves, alignment point and fixed box as they are. A matrix instead maps each curve
        /// through TrimmedCurve.Create, and also maps the alignment point and the fixed box. For a
        /// non-empty source, the cached box and polylines are not carried over, so the copy
        /// computes its own.
        /// </summary>
        SymbolDesign(SymbolDesign other, Matrix transform = null)
        {
            weldSymbol = other.weldSymbol;
            symmetrical = other.symmetrical;

            // The transform, null included, is passed on to the secondary design. It therefore
            // moves with the main curves, and a Clone also clones it.
            if (other.secondarySymbol != null)
                secondarySymbol = other.secondarySymbol.Transform(transform);

            if (transform == null)
            {
                alignmentPoint = other.alignmentPoint;
                // Curve objects are added as they are, so the copy's list refers to the same curve
                // instances as the source.
                AddRange(other);
                if (Count == 0)
                    box = new Box(other.box.Value.Min, other.box.Value.Max);
            }
            else
            {
                // The alignment point is mapped by the same matrix, so it stays attached to the
                // moved curves.
                alignmentPoint = transform * other.alignmentPoint;
                foreach (var item in other)
                    Add(TrimmedCurve.Create(item, transform));
                if (Count == 0)
                    box = new Box(transform, other.box.Value.Min, other.box.Value.Max);
            }
        }

        /// <summary>
        /// The factory overloads differ only in whether a secondary design is given and in how the
        /// curves are passed. This one passes null, which the constructor keeps as no secondary.
        /// </summary>
        public static ISymbolDesign MakeSymbolDesign(WeldSymbol weldSymbol, bool symmetrical, Point3D alignmentPoint, params ITrimmedCurve[] trimmedCurves) =>
            new SymbolDesign(weldSymbol, symmetrical, alignmentPoint, null, trimmedCurves);

        public static ISymbolDesign MakeSymbolDesign(WeldSymbol weldSymbol, bool symmetrical, Point3D alignmentPoint, ISymbolDesign secondarySymbol, params ITrimmedCurve[] trimmedCurves) =>
            new SymbolDesign(weldSymbol, symmetrical, alignmentPoint, secondarySymbol, trimmedCurves);

        public static ISymbolDesign MakeSymbolDesign(WeldSymbol weldSymbol, bool symmetrical, Point3D alignmentPoint, ISymbolDesign secondarySymbol, IEnumerable<ITrimmedCurve> trimmedCurves) =>
            new SymbolDesign(weldSymbol, symmetrical, alignmentPoint, secondarySymbol, trimmedCurves);

        public WeldSymbol WeldSymbol => weldSymbol;

        /// <summary>
        /// A copy holding the same curve instances and alignment point, plus a copy of the
        /// secondary design.
        /// </summary>
        public ISymbolDesign Clone => new SymbolDesign(this, null);

        /// <summary>
        /// Reflects the design in the ZX plane, which negates Y, so shapes hanging below y = 0 land
        /// above it. For the scarf shape a second reflection is combined in, in the plane at x =
        /// 5/6 of the bounding width. The scarf's two lines span x 0 to 0.009, which puts that
        /// plane at x 0.0075.
        /// </summary>
        public ISymbolDesign Mirror
        {
            get
            {
                Matrix transform = Matrix.CreateMirror(Plane.PlaneZX);
                if (weldSymbol == WeldSymbol.GrooveScarf)
                    transform *= Matrix.CreateMirror(new Plane(new Point3D(5 * BoundingBox.Size.X / 6, 0, 0), Direction.DirY, Direction.DirZ));

                return new SymbolDesign(this, transform);
            }
        }

        /// <summary>
        /// Builds a new design with Matrix.CreateScale. The internal builders call it with
        /// WeldingSymbolScale, so the cached static shapes are never returned themselves.
        /// </summary>
        public ISymbolDesign Scale(double scale)
        {
            Matrix transform = Matrix.CreateScale(scale);
            return new SymbolDesign(this, transform);
        }

        /// <summary>
        /// Returns a new design. AddContour and GetGrooveWithSecondaryFillet use it to place one
        /// shape relative to another.
        /// </summary>
        public ISymbolDesign Transform(Matrix transform) => new SymbolDesign(this, transform);

        /// <summary>
        /// Bounding box of this design's own curves only; the secondary design is not included. It
        /// starts from Box.Empty, adds each curve's box under the identity matrix, and stores the
        /// result so later reads reuse it. Empty designs never reach the loop, because their
        /// constructors already set the box.
        /// </summary>
        public Box BoundingBox
        {
            get
            {
                if (!box.HasValue)
                {
                    box = Box.Empty;
                    ForEach(trimmedCurve => box += trimmedCurve.GetBoundingBox(Matrix.Identity));
                }
                return box.Value;
            }
        }

        public Point3D AlignmentPoint => alignmentPoint;

        /// <summary>
        /// Builds the list lazily at normal accuracy: one polyline per own curve, then one per
        /// curve of the secondary design. Later enumerations yield the stored arrays.
        /// </summary>
        public IEnumerable<Point3D[]> Polylines
        {
            get
            {
                if (polylines == null)
                {
                    polylines = new List<Point3D[]>();
                    foreach (var trimmedCurve in this)
                        polylines.Add(trimmedCurve.GetPolyline(PolylineAccuracy.Normal));
                    // SecondarySymbol yields Empty when no secondary is set, and Empty holds no
                    // curves, so in that case this loop adds nothing.
                    foreach (var trimmedCurve in SecondarySymbol)
                        polylines.Add(trimmedCurve.GetPolyline(PolylineAccuracy.Normal));

                }
                foreach (var polyline in polylines)
                    yield return polyline;
            }
        }

        /// <summary>
        /// Every point of every polyline in order, own curves first. It reads through Polylines, so
        /// it shares the cached arrays.
        /// </summary>
        public IEnumerable<Point3D> Points
        {
            get
            {
                foreach (var polyline in Polylines)
                    foreach (var point in polyline)
                        yield return point;
            }
        }

        /// <summary>
        /// A one-element collection holding a fresh list of all polylines, secondary ones included.
        /// </summary>
        public ICollection<ICollection<Point3D[]>> PolyPolylines => new List<Point3D[]>[] { new List<Point3D[]>(Polylines) };

        public bool IsSymmetrical => symmetrical;

        /// <summary>
        /// True for a design without own curves, even if it carries a secondary design.
        /// </summary>
        public bool IsEmpty => Count == 0;


        public ISymbolDesign SecondarySymbol => secondarySymbol == null ? Empty : secondarySymbol;

        /// <summary>
        /// Unlike the other transforming members, this changes the instance in place. With no
        /// secondary design it does nothing.
        /// </summary>
        public void TransformSecondarySymbol(Matrix transform)
        {
            if (secondarySymbol != null)
                secondarySymbol = secondarySymbol.Transform(transform);
        }

        /// <summary>
        /// Shared design with no curves, used as the "nothing" result. It carries the fixed 0.006
        /// box set by its constructor. The constructors compare against this reference to store
        /// null as the secondary design.
        /// </summary>
        public static ISymbolDesign Empty = new SymbolDesign(WeldSymbol.None, true, Point3D.Origin, null);

        /// <summary>
        /// Alias of Empty, used by the lookups below.
        /// </summary>
        static ISymbolDesign None
        {
            get { return Empty; }
        }

        #region Weld Symbol Shapes Definition

        static ITrimmedCurve[] SquareCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0)),
                    new LineSegment(new Point3D(0.003, 0, 0), new Point3D(0.003, -0.006, 0))
                };
            }
        }

        /// <summary>
        /// Uses the spacer constants as plain lengths. The path rises from (0, -0.005) to a peak at
        /// (0.005, 0) and falls back to (0.01, -0.005). GrooveV and SingleVButtWeld align at the
        /// peak.
        /// </summary>
        static ITrimmedCurve[] VCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new LineSegment(new Point3D(0, -spacerHeight, 0), new Point3D(spacerHeight, 0, 0)),
                    new LineSegment(new Point3D(spacerHeight, 0, 0), new Point3D(spacerWidth, -0.005, 0))
                };
            }
        }

        /// <summary>
        /// A 0.005 vertical from the origin and a 45-degree line from the origin to (0.005,
        /// -0.005).
        /// </summary>
        static ITrimmedCurve[] BevelCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(0, -0.005, 0)),
                    new LineSegment(Point3D.Origin, new Point3D(spacerHeight, -0.005, 0))
                };
            }
        }

        /// <summary>
        /// An arc whose end points (0.006, -0.006) and (0, -0.006) lie 0.003 either side of its
        /// first point, plus a 0.003 stem down from (0.003, 0). GrooveU and SingleUButtWeld align
        /// at the top of the stem.
        /// </summary>
        static ITrimmedCurve[] UCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new Arc(new Point3D(0.003, -0.006, 0), new Point3D(isoStaggeredWidth, -0.006, 0), new Point3D(0, -0.006, 0), Direction.DirZ),
                    new LineSegment(new Point3D(0.003, 0, 0), new Point3D(0.003, -0.003, 0)),
                };
            }
        }

        /// <summary>
        /// A 0.006 vertical from the origin, then an arc at its foot. The arc's ends (0.003,
        /// -0.006) and (0, -0.003) both lie 0.003 from its first point (0, -0.006).
        /// </summary>
        static ITrimmedCurve[] JCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0)),
                    new Arc(new Point3D(0, -0.006, 0), new Point3D(0.003, -0.006, 0), new Point3D(0, -0.003, 0), Direction.DirZ),
                };
            }
        }

        /// <summary>
        /// A closed right triangle: a 0.005 leg down from the origin, the hypotenuse up to (0.005,
        /// 0), and the top edge back to the origin.
        /// </summary>
        static ITrimmedCurve[] FilletCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(0, -0.005, 0)),
                    new LineSegment(new Point3D(0, -0.005, 0), new Point3D(spacerHeight, 0, 0)),
                    new LineSegment(new Point3D(spacerHeight, 0, 0), Point3D.Origin)
                };
            }
        }

        /// <summary>
        /// Three sides of a 0.012 by 0.006 rectangle, open at y = 0. Plug, Slot and PlugWeld all
        /// build from it.
        /// </summary>
        static ITrimmedCurve[] PlugCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0)),
                    new LineSegment(new Point3D(0, -0.006, 0), new Point3D(0.012, -0.006, 0)),
                    new LineSegment(new Point3D(0.012, -0.006, 0), new Point3D(0.012, 0, 0))
                };
            }
        }

        /// <summary>
        /// A circle of radius 0.003 centred at (0.003, -0.003), filling the 0.006 square below the
        /// origin.
        /// </summary>
        static ITrimmedCurve[] SpotCurves
        {
            get { return new ITrimmedCurve[] { TrimmedCurve.Create(new Circle(new Point3D(0.003, -0.003, 0), Direction.DirX, Direction.DirY, 0.003)) }; }
        }

        /// <summary>
        /// The spot circle moved to centre x 0.0045, with horizontal lines at y -0.0015 and
        /// -0.0045. The lines run from x 0 to 0.009, each 0.0015 past the circle's sides at 0.0015
        /// and 0.0075.
        /// </summary>
        static ITrimmedCurve[] SeamCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    TrimmedCurve.Create(new Circle(new Point3D(0.0045, -0.003, 0), Direction.DirX, Direction.DirY, 0.003)),
                    new LineSegment(new Point3D(0,-0.0015, 0), new Point3D(0.009, -0.0015, 0)),
                    new LineSegment(new Point3D(0,-0.0045, 0), new Point3D(0.009, -0.0045, 0))
                };
            }
        }

        /// <summary>
        /// A single arc between the origin and (0.006, 0) on the y = 0 line. Its first point,
        /// (0.003, 0), is their midpoint.
        /// </summary>
        static ITrimmedCurve[] BackingCurves
        {
            get { return new ITrimmedCurve[] { new Arc(new Point3D(0.003, 0, 0), Point3D.Origin, new Point3D(isoStaggeredWidth, 0, 0), Direction.DirZ) }; }
        }

        /// <summary>
        /// The backing arc followed by a second arc from (0.006, 0) to (0.012, 0). The two arcs
        /// meet at x 0.006, so the shape spans 0.012.
        /// </summary>
        static ITrimmedCurve[] SurfacingCurves
        {
            get
            {
                return new ITrimmedCurve[]
                {
                    new Arc(new Point3D(0.003, 0, 0), Point3D.Origin, new Point3D(isoStaggeredWidth, 0, 0), Direction.DirZ),
                    new Arc(new Point3D(0.009, 0, 0), new Point3D(isoStaggeredWidth, 0, 0), new Point3D(0.012, 0, 0), Direction.DirZ)
                };
            }
        }

        #endregion

        #region Weld Symbol Definition
        /// <summary>
        /// Each design in this region is built on its first read, stored in its static field, and
        /// returned from that field on later reads.
        /// </summary>
        static ISymbolDesign grooveWeldSizeJointGeometryNotSpecified = null;
        static ISymbolDesign GrooveWeldSizeJointGeometryNotSpecified
        {
            get
            {
                if (grooveWeldSizeJointGeometryNotSpecified == null)
                {
                    // Seven segments forming a closed outline: the last one ends at (0.002,
                    // -0.006), where the first one starts. It lies between y -0.006 and -0.012,
                    // below the 0.006 band the other shapes use.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0.002, -0.006, 0), new Point3D(0,-0.009, 0)),
                        new LineSegment(new Point3D(0,-0.009, 0), new Point3D(0.001, -0.009, 0)),
                        new LineSegment(new Point3D(0.001, -0.009, 0), new Point3D(0.001, -0.012, 0)),
                        new LineSegment(new Point3D(0.001, -0.012, 0), new Point3D(0.003, -0.012, 0)),
                        new LineSegment(new Point3D(0.003, -0.012, 0), new Point3D(0.003, -0.009, 0)),
                        new LineSegment(new Point3D(0.003, -0.009, 0), new Point3D(0.004, -0.009, 0)),
                        new LineSegment(new Point3D(0.004, -0.009, 0), new Point3D(0.002, -0.006, 0))
                    };
                    grooveWeldSizeJointGeometryNotSpecified = MakeSymbolDesign(WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified, true, Point3D.Origin, trimmedCurves);
                }
                return grooveWeldSizeJointGeometryNotSpecified;
            }
        }

        static ISymbolDesign grooveSquare = null;
        static ISymbolDesign GrooveSquare
        {
            get
            {
                if (grooveSquare == null)
                    grooveSquare = MakeSymbolDesign(WeldSymbol.GrooveSquare, true, Point3D.Origin, SquareCurves);
                return grooveSquare;
            }
        }

        static ISymbolDesign grooveScarf = null;
        static ISymbolDesign GrooveScarf
        {
            get
            {
                if (grooveScarf == null)
                {
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0, -0.006, 0), new Point3D(isoStaggeredWidth, 0, 0)),
                        new LineSegment(new Point3D(0.003, -0.006, 0), new Point3D(0.009, 0, 0))
                    };
                    // Not symmetrical, and aligned at (0.006, 0), the top end of the first line.
                    grooveScarf = MakeSymbolDesign(WeldSymbol.GrooveScarf, false, new Point3D(isoStaggeredWidth, 0, 0), trimmedCurves);
                }
                return grooveScarf;
            }
        }

        static ISymbolDesign grooveV = null;
        static ISymbolDesign GrooveV
        {
            get
            {
                // Shares VCurves and the alignment point with SingleVButtWeld; only the weld kind
                // differs.
                if (grooveV == null)
                    grooveV = MakeSymbolDesign(WeldSymbol.GrooveV, true, new Point3D(spacerHeight, 0, 0), VCurves);
                return grooveV;
            }
        }

        static ISymbolDesign spacerGrooveV = null;
        static ISymbolDesign SpacerGrooveV
        {
            get
            {
                if (spacerGrooveV == null)
                {
                    // Two 0.003-deep flanks whose tops leave a gap from x 0.003 to 0.013. That gap
                    // is 0.01, the spacerWidth that ReferenceLine uses for its spacer rectangle.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0, -0.003, 0), new Point3D(0.003, 0, 0)),
                        new LineSegment(new Point3D(0.013, 0, 0), new Point3D(0.016, -0.003, 0))
                    };
                    // Carries the GrooveV kind, so contour placement treats it like the plain V
                    // groove.
                    spacerGrooveV = MakeSymbolDesign(WeldSymbol.GrooveV, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return spacerGrooveV;
            }
        }

        static ISymbolDesign grooveBevel = null;
        static ISymbolDesign GrooveBevel
        {
            get
            {
                if (grooveBevel == null)
                    grooveBevel = MakeSymbolDesign(WeldSymbol.GrooveBevel, false, Point3D.Origin, BevelCurves);
                return grooveBevel;
            }
        }

        static ISymbolDesign spacerGrooveBevel = null;
        static ISymbolDesign SpacerGrooveBevel
        {
            get
            {
                if (spacerGrooveBevel == null)
                {
                    // A 0.003 vertical at x 0 and a flank from (0.01, 0) to (0.013, -0.003). Their
                    // tops are again spacerWidth apart.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.003, 0)),
                        new LineSegment(new Point3D(spacerWidth, 0, 0), new Point3D(0.013, -0.003, 0))
                    };
                    spacerGrooveBevel = MakeSymbolDesign(WeldSymbol.GrooveBevel, false, Point3D.Origin, trimmedCurves);
                }
                return spacerGrooveBevel;
            }
        }

        static ISymbolDesign grooveU = null;
        static ISymbolDesign GrooveU
        {
            get
            {
                if (grooveU == null)
                    grooveU = MakeSymbolDesign(WeldSymbol.GrooveU, true, new Point3D(0.003, 0, 0), UCurves);
                return grooveU;
            }
        }

        static ISymbolDesign spacerGrooveU = null;
        static ISymbolDesign SpacerGrooveU
        {
            get
            {
                if (spacerGrooveU == null)
                {
                    // Two quarter arcs, each with its ends 0.003 from its first point. The first
                    // joins (0.003, 0) and (0, -0.003); the second joins (0.016, -0.003) and
                    // (0.013, 0). Their tops at x 0.003 and 0.013 are spacerWidth apart.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new Arc(new Point3D(0.003, -0.003, 0), new Point3D(0.003, 0, 0), new Point3D(0, -0.003, 0), Direction.DirZ),
                        new Arc(new Point3D(0.013, -0.003, 0), new Point3D(0.016, -0.003, 0), new Point3D(0.013, 0, 0), Direction.DirZ),
                    };
                    spacerGrooveU = MakeSymbolDesign(WeldSymbol.GrooveU, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return spacerGrooveU;
            }
        }

        static ISymbolDesign grooveJ = null;
        static ISymbolDesign GrooveJ
        {
            get
            {
                if (grooveJ == null)
                    grooveJ = MakeSymbolDesign(WeldSymbol.GrooveJ, false, Point3D.Origin, JCurves);
                return grooveJ;
            }
        }

        static ISymbolDesign spacerGrooveJ = null;
        static ISymbolDesign SpacerGrooveJ
        {
            get
            {
                if (spacerGrooveJ == null)
                {
                    // A 0.003 vertical at x 0 and an arc whose top end (0.01, 0) is spacerWidth
                    // from it. The arc's ends lie 0.003 from its first point (0.01, -0.003).
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.003, 0)),
                        new Arc(new Point3D(spacerWidth, -0.003, 0), new Point3D(0.013, -0.003, 0), new Point3D(spacerWidth, 0, 0), Direction.DirZ)
                    };
                    spacerGrooveJ = MakeSymbolDesign(WeldSymbol.GrooveJ, false, Point3D.Origin, trimmedCurves);
                }
                return spacerGrooveJ;
            }
        }

        static ISymbolDesign grooveFlareV = null;
        static ISymbolDesign GrooveFlareV
        {
            get
            {
                if (grooveFlareV == null)
                {
                    // Two arcs of radius 0.003. The first joins (0, -0.003) and (0.003, 0); the
                    // second joins (0.006, 0) and (0.009, -0.003). The alignment x of 0.003 is the
                    // first arc's top end.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new Arc(Point3D.Origin, new Point3D(0, -0.003, 0), new Point3D(0.003, 0, 0), Direction.DirZ),
                        new Arc(new Point3D(0.009, 0, 0), new Point3D(isoStaggeredWidth, 0, 0), new Point3D(0.009, -0.003, 0), Direction.DirZ)
                    };
                    grooveFlareV = MakeSymbolDesign(WeldSymbol.GrooveFlareV, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return grooveFlareV;
            }
        }

        static ISymbolDesign grooveFlareBevel = null;
        static ISymbolDesign GrooveFlareBevel
        {
            get
            {
                if (grooveFlareBevel == null)
                {
                    // A 0.003 vertical at x 0 and an arc between (0.003, 0) and (0.006, -0.003),
                    // both 0.003 from its first point (0.006, 0).
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.003, 0)),
                        new Arc(new Point3D(isoStaggeredWidth, 0, 0), new Point3D(0.003, 0, 0), new Point3D(isoStaggeredWidth, -0.003, 0), Direction.DirZ)
                    };
                    grooveFlareBevel = MakeSymbolDesign(WeldSymbol.GrooveFlareBevel, false, Point3D.Origin, trimmedCurves);
                }
                return grooveFlareBevel;
            }
        }

        static ISymbolDesign fillet = null;
        static ISymbolDesign Fillet
        {
            get
            {
                if (fillet == null)
                    fillet = MakeSymbolDesign(WeldSymbol.Fillet, false, Point3D.Origin, FilletCurves);
                return fillet;
            }
        }

        static ISymbolDesign plug = null;
        static ISymbolDesign Plug
        {
            get
            {
                if (plug == null)
                    plug = MakeSymbolDesign(WeldSymbol.Plug, true, Point3D.Origin, PlugCurves);
                return plug;
            }
        }

        static ISymbolDesign slot = null;
        static ISymbolDesign Slot
        {
            get
            {
                if (slot == null)
                    slot = MakeSymbolDesign(WeldSymbol.Slot, true, Point3D.Origin, PlugCurves);
                return slot;
            }
        }

        static ISymbolDesign stud = null;
        static ISymbolDesign Stud
        {
            get
            {
                if (stud == null)
                {
                    // Built first so that points on it can be sampled for the two lines.
                    ITrimmedCurve circle = TrimmedCurve.Create(new Circle(new Point3D(0.003, -0.003, 0), Direction.DirX, Direction.DirY, 0.003));
                    // The circle plus two lines, one between proportions 0.375 and 0.875 of the
                    // circle and one between 0.125 and 0.625. Each pair is 0.5 apart and the pairs
                    // interleave, so the two lines cross inside the circle.
                    ITrimmedCurve[] studCurves = new ITrimmedCurve[]
                    {
                        circle,
                        new LineSegment(circle.EvalProportion(0.375).Point, circle.EvalProportion(0.875).Point),
                        new LineSegment(circle.EvalProportion(0.125).Point, circle.EvalProportion(0.625).Point)
                    };
                    stud = MakeSymbolDesign(WeldSymbol.Stud, true, new Point3D(0.003, 0, 0), studCurves);
                }
                return stud;
            }
        }

        static ISymbolDesign spotOrProjection = null;
        static ISymbolDesign SpotOrProjection
        {
            get
            {
                if (spotOrProjection == null)
                    spotOrProjection = MakeSymbolDesign(WeldSymbol.SpotOrProjection, true, new Point3D(0.003, 0, 0), SpotCurves);
                return spotOrProjection;
            }
        }

        static ISymbolDesign seam = null;
        static ISymbolDesign Seam
        {
            get
            {
                // Aligned at x 0.0045, the x of the seam circle's centre.
                if (seam == null)
                    seam = MakeSymbolDesign(WeldSymbol.Seam, true, new Point3D(0.0045, 0, 0), SeamCurves);
                return seam;
            }
        }

        static ISymbolDesign backOrBacking = null;
        static ISymbolDesign BackOrBacking
        {
            get
            {
                if (backOrBacking == null)
                    backOrBacking = MakeSymbolDesign(WeldSymbol.BackOrBacking, true, new Point3D(0.003, 0, 0), BackingCurves);
                return backOrBacking;
            }
        }

        static ISymbolDesign surfacing = null;
        static ISymbolDesign Surfacing
        {
            get
            {
                if (surfacing == null)
                    surfacing = MakeSymbolDesign(WeldSymbol.Surfacing, true, new Point3D(isoStaggeredWidth, 0, 0), SurfacingCurves);
                return surfacing;
            }
        }

        static ISymbolDesign edge = null;
        static ISymbolDesign Edge
        {
            get
            {
                if (edge == null)
                {
                    // A closed 0.006 square from the origin down to (0.006, -0.006), plus a
                    // vertical through its middle at x 0.003, which is also the alignment x.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                       new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0)),
                       new LineSegment(new Point3D(0, -0.006, 0), new Point3D(isoStaggeredWidth, -0.006, 0)),
                       new LineSegment(new Point3D(isoStaggeredWidth, -0.006, 0), new Point3D(isoStaggeredWidth, 0, 0)),
                       new LineSegment(new Point3D(isoStaggeredWidth, 0, 0), Point3D.Origin),
                       new LineSegment(new Point3D(0.003, 0, 0), new Point3D(0.003, -0.006, 0))
                    };
                    edge = MakeSymbolDesign(WeldSymbol.Edge, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return edge;
            }
        }

        /// <summary>
        /// Caches for the four combined groove-plus-fillet designs. GetGrooveWithSecondaryFillet
        /// fills them through its ref parameter.
        /// </summary>
        static ISymbolDesign grooveSquareWithSecondaryFillet = null;
        static ISymbolDesign grooveBevelWithSecondaryFillet = null;
        static ISymbolDesign grooveJWithSecondaryFillet = null;
        static ISymbolDesign grooveFlareBevelWithSecondaryFillet = null;
        /// <summary>
        /// Maps each combined kind to its primary groove shape and its cache field. Any other kind
        /// yields None.
        /// </summary>
        static ISymbolDesign GrooveWithSecondaryFillet(WeldSymbol weldSymbol)
        {
            switch (weldSymbol)
            {
                case WeldSymbol.GrooveSquareWithSecondaryFillet:
                    return GetGrooveWithSecondaryFillet(weldSymbol, GrooveSquare, ref grooveSquareWithSecondaryFillet);
                case WeldSymbol.GrooveBevelWithSecondaryFillet:
                    return GetGrooveWithSecondaryFillet(weldSymbol, GrooveBevel, ref grooveBevelWithSecondaryFillet);
                case WeldSymbol.GrooveJWithSecondaryFillet:
                    return GetGrooveWithSecondaryFillet(weldSymbol, GrooveJ, ref grooveJWithSecondaryFillet);
                case WeldSymbol.GrooveFlareBevelWithSecondaryFillet:
                    return GetGrooveWithSecondaryFillet(weldSymbol, GrooveFlareBevel, ref grooveFlareBevelWithSecondaryFillet);
                default:
                    return None;
            }
        }

        /// <summary>
        /// Builds, once per cache field, a single flat design: the primary's curves, a connecting
        /// line, then a fillet moved down below the primary. The fillet is translated down by the
        /// primary's height plus 0.002. For the 0.006-tall square groove that is 0.008, so the
        /// fillet's top edge lies at y -0.008. The result is not symmetrical, keeps the primary's
        /// alignment point, and has no secondary design, because the fillet curves are merged into
        /// its own list.
        /// </summary>
        static ISymbolDesign GetGrooveWithSecondaryFillet(WeldSymbol weldSymbolWithSecondaryFillet, ISymbolDesign primarySymbol, ref ISymbolDesign grooveWithSecondaryFillet)
        {
            if (grooveWithSecondaryFillet == null)
            {
                ISymbolDesign secondarySymbol = Fillet.Transform(Matrix.CreateTranslation(0, -primarySymbol.BoundingBox.Size.Y - 0.002, 0));
                // Room for every primary curve, every fillet curve and the one connecting line.
                // The index-based fill below uses exactly that many slots.
                ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[primarySymbol.Count + secondarySymbol.Count + 1];
                int index = 0;
                foreach (ITrimmedCurve curve in primarySymbol)
                    trimmedCurves[index++] = curve;
                // Joins the primary's box minimum to corner 2 of the moved fillet's box, so the
                // line runs between the two parts.
                trimmedCurves[index++] = new LineSegment(primarySymbol.BoundingBox.Min, secondarySymbol.BoundingBox.Corners[2]);
                foreach (ITrimmedCurve curve in secondarySymbol)
                    trimmedCurves[index++] = curve;
                grooveWithSecondaryFillet = MakeSymbolDesign(weldSymbolWithSecondaryFillet, false, primarySymbol.AlignmentPoint, trimmedCurves);
            }
            return grooveWithSecondaryFillet;
        }

        static ISymbolDesign meltThrough = null;
        static ISymbolDesign MeltThrough
        {
            get
            {
                if (meltThrough == null)
                {
                    // An arc over a 0.0075 baseline starting at the origin. The arc's first point
                    // lies above the baseline at x 0.00375, the baseline's midpoint, which is also
                    // the alignment x.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new Arc(new Point3D(0.00375, 0.0015625, 0), Point3D.Origin, new Point3D(0.0075, 0, 0), Direction.DirZ),
                        new LineSegment(Point3D.Origin, new Point3D(0.0075, 0, 0))
                    };
                    meltThrough = MakeSymbolDesign(WeldSymbol.MeltThrough, true, new Point3D(0.00375, 0, 0), trimmedCurves);
                }
                return meltThrough;
            }
        }

        static ISymbolDesign consumableInsert = null;
        static ISymbolDesign ConsumableInsert
        {
            get
            {
                if (consumableInsert == null)
                {
                    // A closed 0.005 square, using spacerHeight as its side.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.005, 0)),
                        new LineSegment(new Point3D(0, -0.005, 0), new Point3D(spacerHeight, -0.005, 0)),
                        new LineSegment(new Point3D(spacerHeight, -0.005, 0), new Point3D(spacerHeight, 0, 0)),
                        new LineSegment(new Point3D(spacerHeight, 0, 0), Point3D.Origin)
                    };
                    consumableInsert = MakeSymbolDesign(WeldSymbol.ConsumableInsert, true, Point3D.Origin, trimmedCurves);
                }
                return consumableInsert;
            }
        }

        static ISymbolDesign backing = null;
        static ISymbolDesign Backing
        {
            get
            {
                if (backing == null)
                {
                    // A closed rectangle 0.01 wide (spacerWidth) and 0.005 deep.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.005, 0)),
                        new LineSegment(new Point3D(0, -0.005, 0), new Point3D(spacerWidth, -0.005, 0)),
                        new LineSegment(new Point3D(spacerWidth, -0.005, 0), new Point3D(spacerWidth, 0, 0)),
                        new LineSegment(new Point3D(spacerWidth, 0, 0), Point3D.Origin)
                    };
                    backing = MakeSymbolDesign(WeldSymbol.Backing, true, Point3D.Origin, trimmedCurves);
                }
                return backing;
            }
        }

        static ISymbolDesign buttWeld = null;
        static ISymbolDesign ButtWeld
        {
            get
            {
                if (buttWeld == null)
                {
                    // Two arcs side by side, each with its ends 0.006 from its first point. The
                    // first lies within x 0 to 0.006 and the second within 0.007 to 0.013, so the
                    // alignment x of 0.0065 sits between them.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new Arc(new Point3D(0, -0.006, 0), new Point3D(isoStaggeredWidth, -0.006, 0), Point3D.Origin, Direction.DirZ),
                        new Arc(new Point3D(0.013, -0.006, 0), new Point3D(0.013, 0, 0), new Point3D(0.007, -0.006, 0), Direction.DirZ)
                    };
                    buttWeld = MakeSymbolDesign(WeldSymbol.ButtWeld, true, new Point3D(0.0065, 0, 0), trimmedCurves);
                }
                return buttWeld;
            }
        }

        static ISymbolDesign squareButtWeld = null;
        static ISymbolDesign SquareButtWeld
        {
            get
            {
                if (squareButtWeld == null)
                {
                    // Two verticals 0.002 apart, aligned at their midpoint x of 0.001.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0)),
                        new LineSegment(new Point3D(0.002, 0, 0), new Point3D(0.002, -0.006, 0))
                    };
                    squareButtWeld = MakeSymbolDesign(WeldSymbol.SquareButtWeld, true, new Point3D(0.001, 0, 0), trimmedCurves);
                }
                return squareButtWeld;
            }
        }

        static ISymbolDesign singleVButtWeld = null;
        static ISymbolDesign SingleVButtWeld
        {
            get
            {
                if (singleVButtWeld == null)
                    singleVButtWeld = MakeSymbolDesign(WeldSymbol.SingleVButtWeld, true, new Point3D(spacerHeight, 0, 0), VCurves);
                return singleVButtWeld;
            }
        }

        static ISymbolDesign singleBevelButtWeld = null;
        static ISymbolDesign SingleBevelButtWeld
        {
            get
            {
                if (singleBevelButtWeld == null)
                    singleBevelButtWeld = MakeSymbolDesign(WeldSymbol.SingleBevelButtWeld, false, Point3D.Origin, BevelCurves);
                return singleBevelButtWeld;
            }
        }

        static ISymbolDesign singleVButtWeldWithBroadRootFace = null;
        static ISymbolDesign SingleVButtWeldWithBroadRootFace
        {
            get
            {
                if (singleVButtWeldWithBroadRootFace == null)
                {
                    // A peak rising from (0, -0.006) to (0.002, -0.003) and falling back to
                    // (0.004, -0.006). A 0.003 stem joins the peak to y = 0 at x 0.002, the
                    // alignment x.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0, -0.006, 0), new Point3D(0.002, -0.003, 0)),
                        new LineSegment(new Point3D(0.002, -0.003, 0), new Point3D(0.004, -0.006, 0)),
                        new LineSegment(new Point3D(0.002, 0, 0), new Point3D(0.002, -0.003, 0))
                    };
                    singleVButtWeldWithBroadRootFace = MakeSymbolDesign(WeldSymbol.SingleVButtWeldWithBroadRootFace, true, new Point3D(0.002, 0, 0), trimmedCurves);
                }
                return singleVButtWeldWithBroadRootFace;
            }
        }

        static ISymbolDesign singleBevelButtWeldWithBroadRootFace = null;
        static ISymbolDesign SingleBevelButtWeldWithBroadRootFace
        {
            get
            {
                if (singleBevelButtWeldWithBroadRootFace == null)
                {
                    // A flank from (0, -0.003), half-way down the 0.006 vertical, to (0.003,
                    // -0.006), followed by the vertical itself.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0, -0.003, 0), new Point3D(0.003, -0.006, 0)),
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0))
                    };
                    singleBevelButtWeldWithBroadRootFace = MakeSymbolDesign(WeldSymbol.SingleBevelButtWeldWithBroadRootFace, false, Point3D.Origin, trimmedCurves);
                }
                return singleBevelButtWeldWithBroadRootFace;
            }
        }

        static ISymbolDesign singleUButtWeld = null;
        static ISymbolDesign SingleUButtWeld
        {
            get
            {
                if (singleUButtWeld == null)
                    singleUButtWeld = MakeSymbolDesign(WeldSymbol.SingleUButtWeld, true, new Point3D(0.003, 0, 0), UCurves);
                return singleUButtWeld;
            }
        }

        static ISymbolDesign singleJButtWeld = null;
        static ISymbolDesign SingleJButtWeld
        {
            get
            {
                if (singleJButtWeld == null)
                    singleJButtWeld = MakeSymbolDesign(WeldSymbol.SingleJButtWeld, false, Point3D.Origin, JCurves);
                return singleJButtWeld;
            }
        }

        static ISymbolDesign backingRun = null;
        static ISymbolDesign BackingRun
        {
            get
            {
                if (backingRun == null)
                    backingRun = MakeSymbolDesign(WeldSymbol.BackingRun, true, new Point3D(0.003, 0, 0), BackingCurves);
                return backingRun;
            }
        }

        static ISymbolDesign filletWeld = null;
        static ISymbolDesign FilletWeld
        {
            get
            {
                if (filletWeld == null)
                    filletWeld = MakeSymbolDesign(WeldSymbol.FilletWeld, false, Point3D.Origin, FilletCurves);
                return filletWeld;
            }
        }

        static ISymbolDesign plugWeld = null;
        static ISymbolDesign PlugWeld
        {
            get
            {
                if (plugWeld == null)
                    plugWeld = MakeSymbolDesign(WeldSymbol.PlugWeld, true, Point3D.Origin, PlugCurves);
                return plugWeld;
            }
        }

        static ISymbolDesign spotWeld = null;
        static ISymbolDesign SpotWeld
        {
            get
            {
                if (spotWeld == null)
                    spotWeld = MakeSymbolDesign(WeldSymbol.SpotWeld, true, new Point3D(0.003, 0, 0), SpotCurves);
                return spotWeld;
            }
        }

        static ISymbolDesign seamWeld = null;
        static ISymbolDesign SeamWeld
        {
            get
            {
                if (seamWeld == null)
                    seamWeld = MakeSymbolDesign(WeldSymbol.SeamWeld, true, new Point3D(0.0045, 0, 0), SeamCurves);
                return seamWeld;
            }
        }

        static ISymbolDesign steepFlankedSingleVButtWeld = null;
        static ISymbolDesign SteepFlankedSingleVButtWeld
        {
            get
            {
                if (steepFlankedSingleVButtWeld == null)
                {
                    // Two steep flanks whose tops at x 0.002 and 0.004 are 0.002 apart; each
                    // reaches 0.002 further out at y -0.005. The design aligns at x 0.003, between
                    // the tops.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0, -0.005, 0), new Point3D(0.002, 0, 0)),
                        new LineSegment(new Point3D(0.004, 0, 0), new Point3D(isoStaggeredWidth, -0.005, 0))
                    };
                    steepFlankedSingleVButtWeld = MakeSymbolDesign(WeldSymbol.SteepFlankedSingleVButtWeld, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return steepFlankedSingleVButtWeld;
            }
        }

        static ISymbolDesign steepFlankedSingleBevelButtWeld = null;
        static ISymbolDesign SteepFlankedSingleBevelButtWeld
        {
            get
            {
                if (steepFlankedSingleBevelButtWeld == null)
                {
                    // A vertical plus a flank that starts 0.001 to its right at the top and ends
                    // at (0.003, -0.005).
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.005, 0)),
                        new LineSegment(new Point3D(0.001, 0, 0), new Point3D(0.003, -0.005, 0))
                    };
                    steepFlankedSingleBevelButtWeld = MakeSymbolDesign(WeldSymbol.SteepFlankedSingleBevelButtWeld, false, Point3D.Origin, trimmedCurves);
                }
                return steepFlankedSingleBevelButtWeld;
            }
        }

        static ISymbolDesign edgeWeld = null;
        static ISymbolDesign EdgeWeld
        {
            get
            {
                if (edgeWeld == null)
                {
                    // Three verticals 0.002 apart, aligned at the middle one.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.006, 0)),
                        new LineSegment(new Point3D(0.002, 0, 0), new Point3D(0.002, -0.006, 0)),
                        new LineSegment(new Point3D(0.004, 0, 0), new Point3D(0.004, -0.006, 0))
                    };
                    edgeWeld = MakeSymbolDesign(WeldSymbol.EdgeWeld, true, new Point3D(0.002, 0, 0), trimmedCurves);
                }
                return edgeWeld;
            }
        }

        static ISymbolDesign surfacingWeld = null;
        static ISymbolDesign SurfacingWeld
        {
            get
            {
                if (surfacingWeld == null)
                    surfacingWeld = MakeSymbolDesign(WeldSymbol.SurfacingWeld, true, new Point3D(isoStaggeredWidth, 0, 0), SurfacingCurves);
                return surfacingWeld;
            }
        }

        static ISymbolDesign surfaceJoint = null;
        static ISymbolDesign SurfaceJoint
        {
            get
            {
                if (surfaceJoint == null)
                {
                    // A 0.0002 tick on y = 0 centred at the alignment x of 0.003, over two
                    // full-width horizontals at y -0.002 and -0.004.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0.0029, 0, 0), new Point3D(0.0031, 0, 0)),
                        new LineSegment(new Point3D(0, -0.002, 0), new Point3D(isoStaggeredWidth, -0.002, 0)),
                        new LineSegment(new Point3D(0, -0.004, 0), new Point3D(isoStaggeredWidth, -0.004, 0))
                    };
                    surfaceJoint = MakeSymbolDesign(WeldSymbol.SurfaceJoint, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return surfaceJoint;
            }
        }

        static ISymbolDesign inclinedJoint = null;
        static ISymbolDesign InclinedJoint
        {
            get
            {
                if (inclinedJoint == null)
                {
                    // Two parallel lines, each dropping 0.004 across 0.006, offset 0.002 from each
                    // other vertically.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(isoStaggeredWidth, -0.004, 0)),
                        new LineSegment(new Point3D(0, -0.002, 0), new Point3D(isoStaggeredWidth, -0.006, 0))
                    };
                    inclinedJoint = MakeSymbolDesign(WeldSymbol.InclinedJoint, false, Point3D.Origin, trimmedCurves);
                }
                return inclinedJoint;
            }
        }

        static ISymbolDesign foldJoint = null;
        static ISymbolDesign FoldJoint
        {
            get
            {
                if (foldJoint == null)
                {
                    // An open folded path: a top line from x 0.002 to 0.006, an arc down to y
                    // -0.004, two inner horizontals, a second arc down to -0.006, and a bottom
                    // line back to x 0. Each arc's ends lie 0.002 from its first point.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0.002, 0, 0), new Point3D(isoStaggeredWidth, 0, 0)),
                        new Arc(new Point3D(0.002, -0.002, 0), new Point3D(0.002, 0, 0), new Point3D(0.002, -0.004, 0), Direction.DirZ),
                        new LineSegment(new Point3D(0.002, -0.004, 0), new Point3D(0.004, -0.004, 0)),
                        new LineSegment(new Point3D(0.002, -0.002, 0), new Point3D(0.004, -0.002, 0)),
                        new Arc(new Point3D(0.004, -0.004, 0), new Point3D(0.004, -0.006, 0), new Point3D(0.004, -0.002, 0), Direction.DirZ),
                        new LineSegment(new Point3D(0.004, -0.006, 0), new Point3D(0, -0.006, 0))
                    };
                    foldJoint = MakeSymbolDesign(WeldSymbol.FoldJoint, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return foldJoint;
            }
        }

        static ISymbolDesign backingStripUsed = null;
        static ISymbolDesign BackingStripUsed
        {
            get
            {
                if (backingStripUsed == null)
                {
                    // A closed rectangle 0.0075 wide and 0.005 deep.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(Point3D.Origin, new Point3D(0, -0.005, 0)),
                        new LineSegment(new Point3D(0, -0.005, 0), new Point3D(0.0075, -0.005, 0)),
                        new LineSegment(new Point3D(0.0075, -0.005, 0), new Point3D(0.0075, 0, 0)),
                        new LineSegment(new Point3D(0.0075, 0, 0), Point3D.Origin)
                    };
                    backingStripUsed = MakeSymbolDesign(WeldSymbol.BackingStripUsed, true, Point3D.Origin, trimmedCurves);
                }
                return backingStripUsed;
            }
        }


        /// <summary>
        /// Width of the staggered mark. Many shapes above also use it as a plain 0.006 coordinate;
        /// as a const it can be used before this declaration.
        /// </summary>
        const double isoStaggeredWidth = 0.006;

        /// <summary>
        /// The width at the current font size: 0.006 times the scale, so 0.012 at a font size of
        /// 0.005.
        /// </summary>
        internal static double IsoStaggeredWidth(IWeldingSymbol weldingSymbol)
            => isoStaggeredWidth * WeldingSymbolScale(weldingSymbol);

        static ISymbolDesign isoStaggered = null;
        static ISymbolDesign IsoStaggered
        {
            get
            {
                if (isoStaggered == null)
                {
                    // A Z-shaped path spanning both sides of y = 0. It runs along a top bar at y
                    // 0.007 from x 0 to 0.004, down a diagonal to (0.002, -0.007), and along a
                    // bottom bar to x 0.006. ReferenceLine attaches it as the secondary design of
                    // a staggered reference line.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new LineSegment(new Point3D(0, 0.007, 0), new Point3D(0.004, 0.007, 0)),
                        new LineSegment(new Point3D(0.004, 0.007, 0), new Point3D(0.002, -0.007, 0)),
                        new LineSegment(new Point3D(0.002, -0.007, 0), new Point3D(isoStaggeredWidth, -0.007, 0))
                    };
                    isoStaggered = MakeSymbolDesign(WeldSymbol.None, true, new Point3D(0.003, 0, 0), trimmedCurves);
                }
                return isoStaggered;
            }
        }

        static ISymbolDesign tail = null;
        /// <summary>
        /// Unscaled minimum reference line length. ReferenceLine uses 30 percent of it per side
        /// with a spacer, and half of it per side without.
        /// </summary>
        const double minReferenceLineWidth = 0.025;
        static ISymbolDesign referenceLine = null;
        static ISymbolDesign referenceLineWithSpacer = null; //Reference line for welds with root face or backing run
        /// <summary>
        /// Size of the spacer rectangle in ReferenceLine. Several shapes also use these values as
        /// plain lengths.
        /// </summary>
        const double spacerHeight = 0.005, spacerWidth = 0.01;

        static ISymbolDesign flushOrFlat = null;
        static ISymbolDesign FlushOrFlat
        {
            get
            {
                if (flushOrFlat == null)
                {
                    // A 0.0075 horizontal line, the same width as the Convex and Concave arcs, so
                    // the centring in AddContour works out alike for all three.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[] { new LineSegment(Point3D.Origin, new Point3D(0.0075, 0, 0)) };
                    flushOrFlat = MakeSymbolDesign(WeldSymbol.None, true, Point3D.Origin, trimmedCurves);
                }
                return flushOrFlat;
            }
        }

        static ISymbolDesign convex = null;
        static ISymbolDesign Convex
        {
            get
            {
                if (convex == null)
                {
                    // 2.5 times 0.003 puts the arc's far end at x 0.0075.
                    const double curveConstant = 0.003;
                    // An arc from the origin to (0.0075, 0), with its first point above that span
                    // at the span's middle x.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new Arc(new Point3D(0.00375, 0.006495191, 0), Point3D.Origin, new Point3D(curveConstant * 2.5, 0, 0), Direction.DirZ)
                    };
                    convex = MakeSymbolDesign(WeldSymbol.None, true, Point3D.Origin, trimmedCurves);
                }
                return convex;
            }
        }

        static ISymbolDesign concave = null;
        static ISymbolDesign Concave
        {
            get
            {
                if (concave == null)
                {
                    // Ten times 0.00075 again gives 0.0075.
                    const double curveConstant = 0.00075;
                    // The same span as Convex, with the ends swapped and the first point mirrored
                    // below y = 0.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                            new Arc(new Point3D(0.00375, -0.006495191, 0), new Point3D(curveConstant * 10, 0, 0), Point3D.Origin, Direction.DirZ),
                    };
                    concave = MakeSymbolDesign(WeldSymbol.None, true, Point3D.Origin, trimmedCurves);
                }
                return concave;
            }
        }

        static ISymbolDesign smoothBlended = null;
        static ISymbolDesign SmoothBlended
        {
            get
            {
                if (smoothBlended == null)
                {
                    // Two small arcs meeting at x 0.0025 (standardTextSize used as a length), plus
                    // a vertical from that joint down to y -0.005. Each arc's ends lie 0.00125
                    // from its first point.
                    ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                    {
                        new Arc(new Point3D(0.00125, -0.00125, 0), new Point3D(standardTextSize, -0.00125, 0), new Point3D(0, -0.00125, 0), Direction.DirZ),
                        new Arc(new Point3D(0.00375, -0.00125, 0), new Point3D(spacerHeight, -0.00125, 0), new Point3D(standardTextSize, -0.00125, 0), Direction.DirZ),
                        new LineSegment(new Point3D(standardTextSize, -0.00125, 0), new Point3D(standardTextSize, -0.005, 0))
                    };
                    smoothBlended = MakeSymbolDesign(WeldSymbol.None, true, Point3D.Origin, trimmedCurves);
                }
                return smoothBlended;
            }
        }

        /// <summary>
        /// Unscaled gap that StandardWeldDimensionGap multiplies by the scale.
        /// </summary>
        const double standardWeldDimensionGap = 0.001;


        #endregion

        #region Calculations

        /// <summary>
        /// Ratio of the font size to the 0.0025 base text height; every size helper and design
        /// builder below multiplies by it. A font size of 0 gives a scale of 0 and collapses every
        /// shape to a point.
        /// </summary>
        internal static double WeldingSymbolScale(IWeldingSymbol weldingSymbol)
            => weldingSymbol.TextProperties.FontSize / standardTextSize;

        /// <summary>
        /// An unscaled 0.0007 times the scale, so 0.0014 at a font size of 0.005.
        /// </summary>
        internal static double IdentificationLineGap(IWeldingSymbol weldingSymbol)
            => 0.0007 * WeldingSymbolScale(weldingSymbol);

        /// <summary>
        /// An unscaled 0.008 times the scale, so 0.016 at a font size of 0.005.
        /// </summary>
        internal static double MinStepBetweenReferenceLines(IWeldingSymbol weldingSymbol)
            => 0.008 * WeldingSymbolScale(weldingSymbol);

        internal static double StandardWeldDimensionGap(IWeldingSymbol weldingSymbol)
            => standardWeldDimensionGap * WeldingSymbolScale(weldingSymbol);

        /// <summary>
        /// An unscaled 0.005 times the scale, so 0.01 at a font size of 0.005.
        /// </summary>
        internal static double SpacerHeight(IWeldingSymbol weldingSymbol)
            => spacerHeight * WeldingSymbolScale(weldingSymbol);

        /// <summary>
        /// An unscaled 0.01 times the scale, so 0.02 at a font size of 0.005.
        /// </summary>
        internal static double SpacerWidth(IWeldingSymbol weldingSymbol)
            => spacerWidth * WeldingSymbolScale(weldingSymbol);

        /// <summary>
        /// An unscaled 0.025 times the scale, so 0.05 at a font size of 0.005.
        /// </summary>
        internal static double MinReferenceLineWidth(IWeldingSymbol weldingSymbol)
            => minReferenceLineWidth * WeldingSymbolScale(weldingSymbol);

        /// <summary>
        /// Builds the horizontal reference line. The side widths are compared with unscaled
        /// constants before the whole design is scaled, so they are read as unscaled lengths. Each
        /// side is raised to a minimum. When neither side exceeds its minimum, the result is the
        /// default shape, which is cached in a static field and reused. Otherwise a fresh design is
        /// built on each call.
        /// </summary>
        internal static ISymbolDesign ReferenceLine(IWeldingSymbol weldingSymbol, bool withSpacer, bool isoStaggered, double mainSideWidth, double longitudinalSideWidth)
        {
            if (withSpacer)
            {
                // 30 percent of 0.025, which is 0.0075 per side when a spacer is drawn.
                double minFlatReferenceLineWidth = minReferenceLineWidth * 0.3;
                bool referenceLineDrawn = true;

                // A side longer than the minimum makes this a custom line that is not cached. A
                // shorter side is raised to the minimum, so a main side of 0.003 becomes 0.0075.
                if (longitudinalSideWidth > minFlatReferenceLineWidth)
                    referenceLineDrawn = false;
                else
                    longitudinalSideWidth = minFlatReferenceLineWidth;

                if (mainSideWidth > minFlatReferenceLineWidth)
                    referenceLineDrawn = false;
                else
                    mainSideWidth = minFlatReferenceLineWidth;

                // The default spacer line already exists, so a scaled copy of it is returned.
                if (referenceLineDrawn && referenceLineWithSpacer != null)
                    return referenceLineWithSpacer.Scale(WeldingSymbolScale(weldingSymbol));

                // Half-height of the spacer rectangle, taken from the base text height, so the
                // rectangle spans y -0.0025 to 0.0025.
                double halfLettersHight = standardTextSize;
                // A main line from the origin, a closed spacerWidth rectangle starting at the main
                // width, and the longitudinal line after it. With a main side of 0.0075 and a
                // longitudinal side of 0.02, the line ends at 0.0075 + 0.01 + 0.02 = 0.0375 before
                // scaling.
                ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                { 
                    new LineSegment(Point3D.Origin, new Point3D(mainSideWidth, 0, 0)),
                    new LineSegment(new Point3D(mainSideWidth, -halfLettersHight, 0), new Point3D(mainSideWidth, halfLettersHight, 0)),
                    new LineSegment(new Point3D(mainSideWidth, halfLettersHight, 0), new Point3D(mainSideWidth + spacerWidth, halfLettersHight, 0)),
                    new LineSegment(new Point3D(mainSideWidth + spacerWidth, halfLettersHight, 0), new Point3D(mainSideWidth + spacerWidth, -halfLettersHight, 0)),
                    new LineSegment(new Point3D(mainSideWidth + spacerWidth, -halfLettersHight, 0), new Point3D(mainSideWidth, -halfLettersHight, 0)),
                    new LineSegment(new Point3D(mainSideWidth + spacerWidth, 0, 0), new Point3D(mainSideWidth + spacerWidth + longitudinalSideWidth, 0, 0))
                };
                // Aligned at the rectangle's lower left corner.
                ISymbolDesign spacerReferenceLine = SymbolDesign.MakeSymbolDesign(WeldSymbol.None, true, new Point3D(mainSideWidth, -halfLettersHight, 0), trimmedCurves);
                // Only the default shape is stored, so custom widths never replace the cached
                // line.
                if (referenceLineDrawn)
                {
                    SymbolDesign.referenceLineWithSpacer = spacerReferenceLine;
                    return SymbolDesign.referenceLineWithSpacer.Scale(WeldingSymbolScale(weldingSymbol));
                }
                else
                    return spacerReferenceLine.Scale(WeldingSymbolScale(weldingSymbol));
            }
            else
            {
                // Half of 0.025, so 0.0125 per side without a spacer. This local hides the field
                // of the same name, which is why the field is read through the class name.
                double minReferenceLineWidth = SymbolDesign.minReferenceLineWidth / 2;
                // A staggered line starts as not cacheable, so the cached plain line never carries
                // the staggered mark.
                bool referenceLinedrawn = !isoStaggered;

                if (longitudinalSideWidth > minReferenceLineWidth)
                    referenceLinedrawn = false;
                else
                    longitudinalSideWidth = minReferenceLineWidth;

                if (mainSideWidth > minReferenceLineWidth)
                    referenceLinedrawn = false;
                else
                    mainSideWidth = minReferenceLineWidth;

                if (referenceLinedrawn && referenceLine != null)
                    return referenceLine.Scale(WeldingSymbolScale(weldingSymbol));

                // A single line with the length of main plus longitudinal; with both at their
                // minimum it is 0.025 long.
                ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(mainSideWidth + longitudinalSideWidth, 0, 0))
                };
                // The staggered mark goes in as the secondary design. For a plain line null is
                // passed, which is stored as no secondary.
                ISymbolDesign referenceLineWithIsoStaggered = SymbolDesign.MakeSymbolDesign(WeldSymbol.None, true, new Point3D(mainSideWidth, 0, 0), isoStaggered ? IsoStaggered : null, trimmedCurves);

                if (referenceLinedrawn)
                {
                    SymbolDesign.referenceLine = referenceLineWithIsoStaggered;
                    return SymbolDesign.referenceLine.Scale(WeldingSymbolScale(weldingSymbol));
                }
                else
                    return referenceLineWithIsoStaggered.Scale(WeldingSymbolScale(weldingSymbol));
            }
        }

        /// <summary>
        /// Two lines from (-0.005, 0.005) and (-0.005, -0.005) meeting at the origin, opening
        /// toward negative x. The shape is built once and scaled on each call.
        /// </summary>
        internal static ISymbolDesign Tail(IWeldingSymbol weldingSymbol)
        {
            if (tail == null)
            {
                ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                {
                    new LineSegment(new Point3D(-0.005, 0.005, 0), Point3D.Origin),
                    new LineSegment(new Point3D(-0.005, -0.005, 0), Point3D.Origin)
                };
                tail = MakeSymbolDesign(WeldSymbol.None, false, Point3D.Origin, trimmedCurves);
            }
            return tail.Scale(WeldingSymbolScale(weldingSymbol));
        }

        static ISymbolDesign allAround = null;

        /// <summary>
        /// A circle of radius 0.00225 centred at (0.00225, 0), so its left side touches the origin;
        /// the alignment point is its centre. It is built once and scaled on each call.
        /// </summary>
        internal static ISymbolDesign AllAround(IWeldingSymbol weldingSymbol)
        {
            if (allAround == null)
            {
                ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                {
                    TrimmedCurve.Create(new Circle(new Point3D(0.00225, 0, 0), Direction.DirX, Direction.DirY, 0.00225))
                };
                allAround = MakeSymbolDesign(WeldSymbol.None, true, new Point3D(0.00225, 0, 0), trimmedCurves);
            }
            return allAround.Scale(WeldingSymbolScale(weldingSymbol));
        }

        /// <summary>
        /// A 0.006 staff up from the origin and a flag running from its top out to (0.005, 0.0045)
        /// and back to the staff at y 0.003. Unlike the weld shapes, it is drawn above y = 0.
        /// </summary>
        internal static ISymbolDesign FieldWeld(IWeldingSymbol weldingSymbol)
        {
            if (fieldWeld == null)
            {
                ITrimmedCurve[] trimmedCurves = new ITrimmedCurve[]
                {
                    new LineSegment(Point3D.Origin, new Point3D(0, isoStaggeredWidth, 0)),
                    new LineSegment(new Point3D(0, isoStaggeredWidth, 0), new Point3D(spacerHeight, 0.0045, 0)),
                    new LineSegment(new Point3D(spacerHeight, 0.0045, 0), new Point3D(0, 0.003, 0))
                };
                fieldWeld = MakeSymbolDesign(WeldSymbol.None, false, Point3D.Origin, trimmedCurves);
            }
            return fieldWeld.Scale(WeldingSymbolScale(weldingSymbol));
        }

        static ISymbolDesign fieldWeld = null;

        /// <summary>
        /// Picks the cached base shape for the weld kind, attaches the contour when the kind allows
        /// one, and returns a copy scaled to the font size. The cached designs are never returned
        /// directly, because Scale always builds a new instance.
        /// </summary>
        internal static ISymbolDesign WeldSymbolDesign(IWeldingSymbol weldingSymbol, IReferenceLine referenceLine, IWeld weld)
        {
            WeldSymbol weldSymbol = weld.WeldSymbol;
            IWeldContour weldContour = weld.Contour;
            bool withSpacer = referenceLine.Spacer;

            #region Weld

            ISymbolDesign symbol = None;
            // With a spacer, only the V, bevel, U and J grooves have shapes; every other kind
            // stays None, the empty design.
            if (withSpacer)
            {
                switch (weldSymbol)
                {
                    case WeldSymbol.GrooveV:
                        symbol = SpacerGrooveV;
                        break;
                    case WeldSymbol.GrooveBevel:
                        symbol = SpacerGrooveBevel;
                        break;
                    case WeldSymbol.GrooveU:
                        symbol = SpacerGrooveU;
                        break;
                    case WeldSymbol.GrooveJ:
                        symbol = SpacerGrooveJ;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Kinds not listed here, None among them, stay None.
                switch (weldSymbol)
                {
                    case WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified:
                        symbol = GrooveWeldSizeJointGeometryNotSpecified;
                        break;
                    case WeldSymbol.GrooveSquare:
                        symbol = GrooveSquare;
                        break;
                    case WeldSymbol.GrooveScarf:
                        symbol = GrooveScarf;
                        break;
                    case WeldSymbol.GrooveV:
                        symbol = GrooveV;
                        break;
                    case WeldSymbol.GrooveBevel:
                        symbol = GrooveBevel;
                        break;
                    case WeldSymbol.GrooveU:
                        symbol = GrooveU;
                        break;
                    case WeldSymbol.GrooveJ:
                        symbol = GrooveJ;
                        break;
                    case WeldSymbol.GrooveFlareV:
                        symbol = GrooveFlareV;
                        break;
                    case WeldSymbol.GrooveFlareBevel:
                        symbol = GrooveFlareBevel;
                        break;
                    case WeldSymbol.Fillet:
                        symbol = Fillet;
                        break;
                    case WeldSymbol.Plug:
                        symbol = Plug;
                        break;
                    case WeldSymbol.Slot:
                        symbol = Slot;
                        break;
                    case WeldSymbol.Stud:
                        symbol = Stud;
                        break;
                    case WeldSymbol.SpotOrProjection:
                        symbol = SpotOrProjection;
                        break;
                    case WeldSymbol.Seam:
                        symbol = Seam;
                        break;
                    case WeldSymbol.BackOrBacking:
                        symbol = BackOrBacking;
                        break;
                    case WeldSymbol.Surfacing:
                        symbol = Surfacing;
                        break;
                    case WeldSymbol.Edge:
                        symbol = Edge;
                        break;
                    case WeldSymbol.MeltThrough:
                        symbol = MeltThrough;
                        break;
                    case WeldSymbol.ConsumableInsert:
                        symbol = ConsumableInsert;
                        break;
                    case WeldSymbol.Backing:
                        symbol = Backing;
                        break;
                    // The four combined kinds go through one lookup, which picks the matching
                    // cache field.
                    case WeldSymbol.GrooveSquareWithSecondaryFillet:
                        symbol = GrooveWithSecondaryFillet(weldSymbol);
                        break;
                    case WeldSymbol.GrooveBevelWithSecondaryFillet:
                        symbol = GrooveWithSecondaryFillet(weldSymbol);
                        break;
                    case WeldSymbol.GrooveJWithSecondaryFillet:
                        symbol = GrooveWithSecondaryFillet(weldSymbol);
                        break;
                    case WeldSymbol.GrooveFlareBevelWithSecondaryFillet:
                        symbol = GrooveWithSecondaryFillet(weldSymbol);
                        break;
                    case WeldSymbol.ButtWeld:
                        symbol = ButtWeld;
                        break;
                    case WeldSymbol.SquareButtWeld:
                        symbol = SquareButtWeld;
                        break;
                    case WeldSymbol.SingleVButtWeld:
                        symbol = SingleVButtWeld;
                        break;
                    case WeldSymbol.SingleBevelButtWeld:
                        symbol = SingleBevelButtWeld;
                        break;
                    case WeldSymbol.SingleVButtWeldWithBroadRootFace:
                        symbol = SingleVButtWeldWithBroadRootFace;
                        break;
                    case WeldSymbol.SingleBevelButtWeldWithBroadRootFace:
                        symbol = SingleBevelButtWeldWithBroadRootFace;
                        break;
                    case WeldSymbol.SingleUButtWeld:
                        symbol = SingleUButtWeld;
                        break;
                    case WeldSymbol.SingleJButtWeld:
                        symbol = SingleJButtWeld;
                        break;
                    case WeldSymbol.BackingRun:
                        symbol = BackingRun;
                        break;
                    case WeldSymbol.FilletWeld:
                        symbol = FilletWeld;
                        break;
                    case WeldSymbol.PlugWeld:
                        symbol = PlugWeld;
                        break;
                    case WeldSymbol.SpotWeld:
                        symbol = SpotWeld;
                        break;
                    case WeldSymbol.SeamWeld:
                        symbol = SeamWeld;
                        break;
                    case WeldSymbol.SteepFlankedSingleVButtWeld:
                        symbol = SteepFlankedSingleVButtWeld;
                        break;
                    case WeldSymbol.SteepFlankedSingleBevelButtWeld:
                        symbol = SteepFlankedSingleBevelButtWeld;
                        break;
                    case WeldSymbol.EdgeWeld:
                        symbol = EdgeWeld;
                        break;
                    case WeldSymbol.SurfacingWeld:
                        symbol = SurfacingWeld;
                        break;
                    case WeldSymbol.SurfaceJoint:
                        symbol = SurfaceJoint;
                        break;
                    case WeldSymbol.InclinedJoint:
                        symbol = InclinedJoint;
                        break;
                    case WeldSymbol.FoldJoint:
                        symbol = FoldJoint;
                        break;
                    case WeldSymbol.BackingStripUsed:
                        symbol = BackingStripUsed;
                        break;
                    default:
                        break;
                }
            }

            // CanHaveContour is checked here on the requested kind and again in AddContour on the
            // chosen shape's kind, so both must allow a contour.
            if (weldSymbol.CanHaveContour())
                symbol = AddContour(symbol, weldContour.Contour, withSpacer);

            #endregion

            return symbol.Scale(WeldingSymbolScale(weldingSymbol));
        }

        /// <summary>
        /// Places a contour mark under the weld shape. It returns a new design holding the shape's
        /// curves, with the moved mark as its secondary design and the shape's kind, symmetry flag
        /// and alignment point. If the shape's kind cannot have a contour, or no contour is asked
        /// for, the shape itself is returned.
        /// </summary>
        static ISymbolDesign AddContour(ISymbolDesign symbol, ContourSymbol contour, bool withSpacer)
        {
            if (!symbol.WeldSymbol.CanHaveContour() || contour == ContourSymbol.None)
                return symbol;
            ISymbolDesign contourSymbol;
            switch (contour)
            {
                case ContourSymbol.FlushOrFlat:
                    contourSymbol = FlushOrFlat;
                    break;
                case ContourSymbol.Convex:
                    contourSymbol = Convex;
                    break;
                case ContourSymbol.Concave:
                    contourSymbol = Concave;
                    break;
                case ContourSymbol.ISO:
                    contourSymbol = SmoothBlended;
                    break;
                // Other contour values give the empty design. Its fixed 0.006 box still feeds the
                // placement below.
                default:
                    contourSymbol = None;
                    break;
            }

            // Horizontal shift that centres the mark on the shape when both boxes start at x 0.
            // For the 0.0075 flush line over the 0.003 square groove it is 0.00375 - 0.0015 =
            // 0.00225; moving by -0.00225 centres the line on x 0.0015.
            double shiftInX = contourSymbol.BoundingBox.Size.X / 2 - symbol.BoundingBox.Size.X / 2;
            // Vertical gap between the bottom of the shape and the mark.
            double rootFaceSpace = 0.002;
            switch (symbol.WeldSymbol)
            {
                // Centres the mark on one sixth of the scarf's width instead of on half of it.
                case WeldSymbol.GrooveScarf:
                    shiftInX = contourSymbol.BoundingBox.Size.X / 2 - symbol.BoundingBox.Size.X / 6;
                    contourSymbol = contourSymbol.Transform(Matrix.CreateTranslation(-shiftInX, -symbol.BoundingBox.Size.Y - rootFaceSpace, 0));
                    break;
                case WeldSymbol.GrooveSquare:
                case WeldSymbol.GrooveV:
                case WeldSymbol.GrooveBevel:
                case WeldSymbol.GrooveU:
                case WeldSymbol.GrooveJ:
                case WeldSymbol.GrooveFlareV:
                case WeldSymbol.GrooveFlareBevel:
                case WeldSymbol.Plug:
                case WeldSymbol.Slot:
                case WeldSymbol.Stud:
                case WeldSymbol.SpotOrProjection:
                case WeldSymbol.Seam:
                case WeldSymbol.BackOrBacking:
                case WeldSymbol.Surfacing:
                case WeldSymbol.Edge:
                case WeldSymbol.MeltThrough:
                case WeldSymbol.ConsumableInsert:
                case WeldSymbol.Backing:
                case WeldSymbol.ButtWeld:
                case WeldSymbol.SquareButtWeld:
                case WeldSymbol.SingleVButtWeld:
                case WeldSymbol.SingleBevelButtWeld:
                case WeldSymbol.SingleVButtWeldWithBroadRootFace:
                case WeldSymbol.SingleBevelButtWeldWithBroadRootFace:
                case WeldSymbol.SingleUButtWeld:
                case WeldSymbol.SingleJButtWeld:
                case WeldSymbol.BackingRun:
                case WeldSymbol.PlugWeld:
                case WeldSymbol.SpotWeld:
                case WeldSymbol.SeamWeld:
                case WeldSymbol.SteepFlankedSingleVButtWeld:
                case WeldSymbol.SteepFlankedSingleBevelButtWeld:
                case WeldSymbol.EdgeWeld:
                case WeldSymbol.SurfacingWeld:
                case WeldSymbol.SurfaceJoint:
                case WeldSymbol.InclinedJoint:
                case WeldSymbol.FoldJoint:
                case WeldSymbol.BackingStripUsed:
                    // Moves the mark down by the shape's height plus the gap, so under the
                    // 0.006-tall square groove it lands at y -0.008.
                    contourSymbol = contourSymbol.Transform(Matrix.CreateTranslation(-shiftInX, -symbol.BoundingBox.Size.Y - rootFaceSpace, 0));
                    break;
                // Fillet-type shapes get their own gap and shift, then a translation combined with
                // the rotation built from the directions (1, 1) and (-1, 1), which are 90 degrees
                // apart.
                case WeldSymbol.Fillet:
                case WeldSymbol.GrooveSquareWithSecondaryFillet:
                case WeldSymbol.GrooveBevelWithSecondaryFillet:
                case WeldSymbol.GrooveJWithSecondaryFillet:
                case WeldSymbol.GrooveFlareBevelWithSecondaryFillet:
                case WeldSymbol.FilletWeld:
                    // The square root of a square gives the positive gap itself. A flush mark gets
                    // a gap of 0.0016 and a shift of 0.0004, a convex mark 0.0016 and 0.0002, and
                    // a concave mark 0.0028 and about 0.00067. The ISO contour matches none of
                    // these branches, so its gap stays 0.002 and it keeps the centring shift
                    // computed above.
                    if (contour == ContourSymbol.FlushOrFlat)
                    {
                        rootFaceSpace *= .8;
                        shiftInX = Sqrt(rootFaceSpace * rootFaceSpace) / 4;
                    }
                    else if (contour == ContourSymbol.Convex)
                    {
                        rootFaceSpace *= .8;
                        shiftInX = Sqrt(rootFaceSpace * rootFaceSpace) / 8;
                    }
                    else if (contour == ContourSymbol.Concave)
                    {
                        rootFaceSpace *= 1.4;
                        shiftInX = Sqrt(rootFaceSpace * rootFaceSpace) / 4.2;
                    }

                    // Down by the shape's height plus half the gap. For the 0.005-tall fillet with
                    // a flush mark, that is 0.005 + 0.0008 = 0.0058.
                    Matrix reflexiveMatrixSymbol = Matrix.CreateTranslation(shiftInX, -symbol.BoundingBox.Size.Y - Sqrt(rootFaceSpace * rootFaceSpace) / 2, 0)
                                                  * Matrix.CreateRotation(new Direction(Point3D.Origin, new Point3D(1, 1, 0)), new Direction(Point3D.Origin, new Point3D(-1, 1, 0)));

                    contourSymbol = contourSymbol.Transform(reflexiveMatrixSymbol);
                    break;
                // Kinds not listed leave the mark where its own coordinates put it.
                default:
                    break;
            }
            // The shape itself serves as the curve sequence, so its curve objects enter the new
            // list. An empty mark design is stored as no secondary.
            return MakeSymbolDesign(symbol.WeldSymbol, symbol.IsSymmetrical, symbol.AlignmentPoint, contourSymbol, symbol);
        }

        #endregion
    }
}
