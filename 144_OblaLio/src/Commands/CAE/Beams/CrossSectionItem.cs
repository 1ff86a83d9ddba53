using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands.CAE.Beams
{
    /// <summary>
    /// One beam cross-section of the section library: its shape kind and how its profile is made.
    /// </summary>
    public class CrossSectionItem
    {
        private readonly Dictionary<string, KeyValuePair<string, double>> dimensions =
            new Dictionary<string, KeyValuePair<string, double>>();

        private eCrossSectionItemType itemType;
        private string name;
        private string code1;
        private string code2;
        private string sectionName;

        /// <summary>
        /// Makes a cross-section item of the given shape. The two codes are passed through as the
        /// callers give them ("W", "F"); the section name is the profile's name or where it came from ("Imported").
        /// </summary>
        public static CrossSectionItem CreateItem(eCrossSectionItemType itemType, string name, string code1, string code2, string sectionName)
        {
            // A user-defined section (outline given by its nodes) and a user-integrated one
            // (given by its properties only) are items of their own kind.
            CrossSectionItem item;
            if (itemType == eCrossSectionItemType.UserDefined)
                item = new CrossSectionUserDefined();
            else if (itemType == eCrossSectionItemType.UserIntegrated)
                item = new CrossSectionUserIntegrated();
            else
                item = new CrossSectionItem();
            item.itemType = itemType;
            item.name = name;
            item.code1 = code1;
            item.code2 = code2;
            item.sectionName = sectionName;
            return item;
        }

        /// <summary>
        /// Sets the named dimension of the profile: its key ("D", "Base", "OD"...), its label and
        /// its value. Setting a key again replaces its value.
        /// </summary>
        public void SetDimension(string key, string label, double value)
        {
            dimensions[key] = new KeyValuePair<string, double>(label, value);
        }

        /// <summary>
        /// Whether the section name was given by the user (a custom profile) rather than made
        /// from the library.
        /// </summary>
        public bool CustomName { get; set; }

        /// <summary>The profile part <see cref="CreateCrossSection"/> last made of this item (null before).</summary>
        public IPart CreatedPart { get; private set; }

        /// <summary>The item as the section lists show it: its section name, else its name.</summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(sectionName) ? name : sectionName;
        }

        /// <summary>
        /// Makes the beam profile part of this cross-section: a new beam profile part of the
        /// root part's design, placed under the root part as a component, whose one body is the
        /// section (in the XY plane, from the dimensions set) with its frame at the section's
        /// centroid. The part is named after the section name, else the item's name. Returns the
        /// component's part, or null when the dimensions give no section. The creation type is
        /// the one the callers record; every type makes the section the dimensions describe.
        /// </summary>
        public IPart CreateCrossSection(IPart rootPart, eCreationType creationType)
        {
            if (rootPart == null)
                return null;
            IList<ICollection<ITrimmedCurve>> loops = GetLoops();
            if (loops == null || loops.Count == 0)
                return null;

            IPlane plane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);
            List<bool> isOuter = new List<bool>();
            for (int i = 0; i < loops.Count; i++)
                isOuter.Add(i == 0);
            using (ISolidBody body = DefaultModeler.Modeler.CreateModel().CreateOrientedTrimmedSheet(plane, false, Accuracy.LengthAccuracy, loops, isOuter, null))
            {
                if (body == null)
                    return null;

                IPart rootMaster = Occurrence.GetMaster(rootPart);
                string partName = string.IsNullOrEmpty(sectionName) ? name : sectionName;
                IPart part = Part.Create(rootMaster.Parent, partName, PartType.BeamProfile);
                IPart occurrence = Component.Create(rootMaster, part).SourceOccurrence;
                IFrame frame;
                return CreatedPart = Commands.ExtractBeamFromSolidCommand.CreateProfile(null, occurrence, body, out frame);
            }
        }

        private double GetDimension(string key)
        {
            KeyValuePair<string, double> dimension;
            return dimensions.TryGetValue(key, out dimension) ? dimension.Value : 0;
        }

        /// <summary>
        /// The section's boundary: the outer loop first, then the inner loops. Null when a
        /// dimension the shape needs is not positive or the wall is as thick as the shape.
        /// Channel: depth D, flange width Base, flange thickness TF, web thickness TW, opening
        /// toward +X. I: Base, D, TF, TW. T: flange Base x TF on top of a web TW, overall depth D.
        /// L: legs BL (along X) and D (along Y), thickness TL. Rectangle: BB x HT, hollow with wall
        /// TDES when it is positive. Circle: OD, hollow with ID when it is positive. Disk: OD.
        /// FlatBar: Base x D. Z: top flange W1 (T1) to the left of the web, web height W2 (T2),
        /// bottom flange W3 (T3) to the right. Hat: flanges W1 (T1, right) and W4 (T5, left) at
        /// the base, walls (T2 right, T4 left) as high as the lower of W2 and W3, the top (T3) as
        /// wide inside as the two flanges together.
        /// </summary>
        protected virtual IList<ICollection<ITrimmedCurve>> GetLoops()
        {
            switch (itemType)
            {
                case eCrossSectionItemType.Channel:
                {
                    double d = GetDimension("D"), b = GetDimension("Base"), tf = GetDimension("TF"), tw = GetDimension("TW");
                    if (!AllPositive(d, b, tf, tw) || 2 * tf >= d || tw >= b)
                        return null;
                    return Polygon(0, 0, b, 0, b, tf, tw, tf, tw, d - tf, b, d - tf, b, d, 0, d);
                }
                case eCrossSectionItemType.I:
                {
                    double d = GetDimension("D"), b = GetDimension("Base"), tf = GetDimension("TF"), tw = GetDimension("TW");
                    if (!AllPositive(d, b, tf, tw) || 2 * tf >= d || tw >= b)
                        return null;
                    double w = (b - tw) / 2;
                    return Polygon(0, 0, b, 0, b, tf, w + tw, tf, w + tw, d - tf, b, d - tf, b, d, 0, d, 0, d - tf, w, d - tf, w, tf, 0, tf);
                }
                case eCrossSectionItemType.T:
                {
                    double d = GetDimension("D"), b = GetDimension("Base"), tf = GetDimension("TF"), tw = GetDimension("TW");
                    if (!AllPositive(d, b, tf, tw) || tf >= d || tw >= b)
                        return null;
                    double w = (b - tw) / 2;
                    return Polygon(w, 0, w + tw, 0, w + tw, d - tf, b, d - tf, b, d, 0, d, 0, d - tf, w, d - tf);
                }
                case eCrossSectionItemType.L:
                {
                    double bl = GetDimension("BL"), d = GetDimension("D"), t = GetDimension("TL");
                    if (!AllPositive(bl, d, t) || t >= bl || t >= d)
                        return null;
                    return Polygon(0, 0, bl, 0, bl, t, t, t, t, d, 0, d);
                }
                case eCrossSectionItemType.Rectangle:
                {
                    double b = GetDimension("BB"), h = GetDimension("HT"), t = GetDimension("TDES");
                    if (!AllPositive(b, h))
                        return null;
                    IList<ICollection<ITrimmedCurve>> loops = Polygon(0, 0, b, 0, b, h, 0, h);
                    if (t > 0)
                    {
                        if (2 * t >= b || 2 * t >= h)
                            return null;
                        loops.Add(Polygon(t, t, t, h - t, b - t, h - t, b - t, t)[0]);
                    }
                    return loops;
                }
                case eCrossSectionItemType.Circle:
                {
                    double od = GetDimension("OD"), id = GetDimension("ID");
                    if (!AllPositive(od) || id >= od)
                        return null;
                    List<ICollection<ITrimmedCurve>> loops = new List<ICollection<ITrimmedCurve>> { CircleLoop(od / 2, false) };
                    if (id > 0)
                        loops.Add(CircleLoop(id / 2, true));
                    return loops;
                }
                case eCrossSectionItemType.Disk:
                {
                    double od = GetDimension("OD");
                    if (!AllPositive(od))
                        return null;
                    return new List<ICollection<ITrimmedCurve>> { CircleLoop(od / 2, false) };
                }
                case eCrossSectionItemType.FlatBar:
                {
                    double b = GetDimension("Base"), d = GetDimension("D");
                    if (!AllPositive(b, d))
                        return null;
                    return Polygon(0, 0, b, 0, b, d, 0, d);
                }
                case eCrossSectionItemType.Z:
                {
                    double w1 = GetDimension("W1"), w2 = GetDimension("W2"), w3 = GetDimension("W3");
                    double t1 = GetDimension("T1"), t2 = GetDimension("T2"), t3 = GetDimension("T3");
                    if (!AllPositive(w1, w2, w3, t1, t2, t3) || t1 + t3 >= w2 || t2 >= w1 || t2 >= w3)
                        return null;
                    // The web runs up from x = 0; the bottom flange goes right, the top flange left.
                    return Polygon(0, 0, w3, 0, w3, t3, t2, t3, t2, w2, t2 - w1, w2, t2 - w1, w2 - t1, 0, w2 - t1);
                }
                case eCrossSectionItemType.Hat:
                {
                    double w1 = GetDimension("W1"), w2 = GetDimension("W2"), w3 = GetDimension("W3"), w4 = GetDimension("W4");
                    double t1 = GetDimension("T1"), t2 = GetDimension("T2"), t3 = GetDimension("T3"), t4 = GetDimension("T4"), t5 = GetDimension("T5");
                    double top = w1 + w4;
                    double h = Math.Min(w2, w3);
                    if (!AllPositive(w1, w2, w3, w4, t1, t2, t3, t4, t5) || t3 >= h || t1 >= h || t5 >= h)
                        return null;
                    // Left flange from x = 0, left wall at x = w4, right wall ending at x = w4 + t4 + top + t2,
                    // right flange beyond it; the top spans the walls at the lower wall's height.
                    double xl = w4, xr = w4 + t4 + top + t2;
                    return Polygon(0, 0, xl + t4, 0, xl + t4, h - t3, xr - t2, h - t3, xr - t2, 0, xr + w1, 0, xr + w1, t1, xr, t1,
                        xr, h, xl, h, xl, t5, 0, t5);
                }
                default:
                    return null;
            }
        }

        private static bool AllPositive(params double[] values)
        {
            foreach (double value in values)
            {
                if (!Accuracy.LengthIsPositive(value))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// One closed loop of line segments through the (x, y) pairs of the XY plane.
        /// </summary>
        private static IList<ICollection<ITrimmedCurve>> Polygon(params double[] xy)
        {
            List<ITrimmedCurve> loop = new List<ITrimmedCurve>();
            int count = xy.Length / 2;
            for (int i = 0; i < count; i++)
            {
                int j = (i + 1) % count;
                loop.Add(new LineSegment(new Point3D(xy[2 * i], xy[2 * i + 1], 0), new Point3D(xy[2 * j], xy[2 * j + 1], 0)));
            }
            return new List<ICollection<ITrimmedCurve>> { loop };
        }

        /// <summary>
        /// A full circle about the origin of the XY plane; an inner loop runs clockwise.
        /// </summary>
        private static ICollection<ITrimmedCurve> CircleLoop(double radius, bool inner)
        {
            Direction axis = inner ? -Direction.DirZ : Direction.DirZ;
            return new List<ITrimmedCurve> { new TrimmedCurve(new Circle(Point3D.Origin, axis, radius), new Interval(0, 2 * Math.PI)) };
        }

        /// <summary>
        /// The shape of a cross-section. The spellings the API versions and the importer use for
        /// the same shape are aliases of one member.
        /// </summary>
        public enum eCrossSectionItemType
        {
            Unknown = 0,
            Channel = 1,
            Circle = 2,
            Circular = Circle,
            Disk = 3,
            FlatBar = 4,
            Hat = 5,
            HatSection = Hat,
            I = 6,
            IBeam = I,
            L = 7,
            AngleBar = L,
            Rectangle = 8,
            Rectangular = Rectangle,
            T = 9,
            TSection = T,
            Z = 10,
            ZSection = Z,
            UserDefined = 11,
            Pipe = 12,
            HatRectangular = 13,
            UserIntegrated = 14
        }

        /// <summary>
        /// How a cross-section's profile is made. Standard, Exact and Imported keep the numbers of
        /// the scripting API's CreationType. Solid is the older CreateWithoutAssembly and Hollow the
        /// older CreateAllItems (the shapes use them one for one).
        /// </summary>
        public enum eCreationType
        {
            Standard = 0,
            Exact = 1,
            Imported = 2,
            SectionDatabase = 3,
            User = 4,
            CreateAllItems = 5,
            Hollow = CreateAllItems,
            CreateWithoutAssembly = 6,
            Solid = CreateWithoutAssembly
        }
    }
}
