/*
 * Containers that are filled while a body is faceted or drawn as wires, plus helpers for the data
 * they hold. AcisRenderingHelper converts between packed 0xRRGGBB ints and ACIS channel values
 * from 0 to 1, and it builds edge polylines as arrays of vertex indices. BodyFacetRendering maps
 * each face to its rendering and guards the additions with one lock shared by all instances;
 * vertex, strip and edge calls are forwarded to the current face rendering.
 * BodyWireRendering.Create chooses either a sorted variant, which groups wires by topology and
 * visibility class, or an unsorted one, which appends every wire to a single list.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.AcisFoundation
{
    /// <summary>
    /// Holds a face, an edge and the contributing faces, all set once in the constructor and
    /// exposed only through explicit IBlendedEdge members. The collection is kept by reference, so
    /// later changes to it show through.
    /// </summary>
    public class BlendedEdge : IBlendedEdge
    {
        private IFace face;
        private IEdge edge;
        private System.Collections.Generic.ICollection<IFace> contributingFaces;

        public BlendedEdge(IFace face, IEdge edge, System.Collections.Generic.ICollection<IFace> contributingFaces)
        {
            this.face = face;
            this.edge = edge;
            this.contributingFaces = contributingFaces;
        }

        IFace IBlendedEdge.Face => this.face;
        IEdge IBlendedEdge.Edge => this.edge;
        System.Collections.Generic.ICollection<IFace> IBlendedEdge.ContributingFaces => this.contributingFaces;
    }

    public static class AcisRenderingHelper
    {
        // the ACIS color is specified as four floating point numbers (0-1) in the order RGBA.
        // Currently, OblaLio DotNet uses an int to represent a color. The bytes/colors are 
        // ordered in reverse, ARGB. So, converters need to exist to and from ACIS/DotNet formats.
        public static void RGBToAcisRgb(int rgb, out double r, out double g, out double b)
        {
            // The shifts pick out bytes 2, 1 and 0, and the top byte is dropped. For example,
            // 0x80FF4000 gives r 1.0, g 64/255 ≈ 0.251 and b 0.
            r = ((rgb >> 16) & 0xFF) / 255.0;
            g = ((rgb >> 8) & 0xFF) / 255.0;
            b = ((rgb >> 0) & 0xFF) / 255.0;
        }

        /// <summary>
        /// Rounds each channel to the range 0–255 and packs the result as 0x00RRGGBB, so the top
        /// byte is always 0. For example, (1, 0.5, 0) gives 255, then 128 because Math.Round takes
        /// 127.5 to the even 128, then 0, which packs to 0xFF8000. The inputs are not clamped to
        /// the range 0–1.
        /// </summary>
        public static int AcisRgbToRGB(double r, double g, double b)
        {
            uint red = (uint)(Math.Round(r * 255));
            uint green = (uint)(Math.Round(g * 255));
            uint blue = (uint)(Math.Round(b * 255));
            return (int)(red << 0x10 | green << 0x8 | blue);
        }

        /// <summary>
        /// Builds the start vertex, then the consecutive indices from firstInternal to
        /// lastInternal, then the end vertex; a negative firstInternal means there are no internal
        /// vertices. For example, (10, 3, 5, 11) gives an array of length 3+5-3=5 holding
        /// {10,3,4,5,11}.
        /// </summary>
        public static int[] CreatePolyline(int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            int[] polyline;
            if (firstInternal < 0)
            {
                polyline = new int[] { startVertex, endVertex };
            }
            else
            {
                polyline = new int[3 + lastInternal - firstInternal];
                int i = 0;
                polyline[i++] = startVertex;
                for (int j = firstInternal; j <= lastInternal; ++j)
                {
                    polyline[i++] = j;
                }
                polyline[i++] = endVertex;
            }
            return polyline;
        }
    }

    public class BodyFacetRendering : IBodyRendering
    {
        /// <summary>
        /// Static, so every instance shares this one lock. The three add methods take it around
        /// their dictionary access.
        /// </summary>
        private static object lockFaceToRendering = new object();

        /// <summary>
        /// The constructor is protected, so code outside subclasses obtains instances through
        /// Create.
        /// </summary>
        public static BodyFacetRendering Create()
        {
            return new BodyFacetRendering();
        }

        public void Clear()
        {
            this.faceToRendering.Clear();
        }

        /// <summary>
        /// Holds one rendering per face. AddFaceRendering replaces any earlier entry for the same
        /// face, while AddFaceFragmentedRendering reuses the existing entry.
        /// </summary>
        System.Collections.Generic.Dictionary<IFace, IFaceRendering> faceToRendering = new System.Collections.Generic.Dictionary<IFace, IFaceRendering>();

        protected BodyFacetRendering() { }

        /// <summary>
        /// AddFacetVertex, EndFacetStrip and both edge methods forward their work to this
        /// rendering.
        /// </summary>
        private FaceRendering currentFaceRendering;
        private FaceRendering CurrentFaceRendering => this.currentFaceRendering;
        /// <summary>
        /// Read only by ToString, which uses it to name the face.
        /// </summary>
        private IFace currentFaceRenderingFace;

        public int AddFacetVertex(FacetVertex facetVertex)
        {
            return this.CurrentFaceRendering.AddFacetVertex(facetVertex);
        }

        public FaceRendering AddFaceRendering(IFace face, double uFactor, double vFactor)
        {
            FaceRendering faceRendering = new FaceRendering(uFactor, vFactor);
            lock (lockFaceToRendering)
            {
                this.faceToRendering[face] = faceRendering;
            }
            return faceRendering;
        }

        public FaceRendering AddFaceRendering(IFace face, Point3D[] verts, Direction[] normals, ParamUV[] uvs,
            int[] triangleIndices, double uFactor, double vFactor)
        {
            FaceRendering faceRendering = new FaceRendering(verts, normals, uvs, triangleIndices, uFactor, vFactor);
            lock (lockFaceToRendering)
            {
                this.faceToRendering[face] = faceRendering;
            }
            return faceRendering;
        }

        public FaceRendering AddFaceFragmentedRendering(IFace face, IntPtr entity, double uFactor, double vFactor)
        {
            FaceFragmentedRendering faceFragmentedRendering;
            FaceRendering faceRendering;
            // The lookup and insert here take lockFaceToRendering, like the other add
            // methods. The cast throws if the face already has a non-fragmented rendering.
            lock (lockFaceToRendering)
            {
                if (!this.faceToRendering.TryGetValue(face, out IFaceRendering faceRenderingInterface))
                {
                    faceRendering = faceFragmentedRendering = new FaceFragmentedRendering();
                    this.faceToRendering[face] = faceRendering;
                }
                else
                {
                    faceRendering = faceFragmentedRendering = (FaceFragmentedRendering)faceRenderingInterface;
                }
            }
            // A uFactor of zero or less leaves the uv factor as it is, and each positive call
            // overwrites it. This update and AddFragment run outside the lock.
            if (uFactor > 0)
            {
                faceRendering.uvFactor = new ParamUV(uFactor, vFactor);
            }
            faceFragmentedRendering.AddFragment(entity);
            return faceRendering;
        }

        private FacetStrip currentFacetStrip;

        /// <summary>
        /// Starting a strip first ends any open one and hands it to the current face rendering, so
        /// at most one strip is ever open.
        /// </summary>
        public void StartFacetStrip()
        {
            if (this.currentFacetStrip != null)
            {
                this.EndFacetStrip();
            }
            this.currentFacetStrip = new FacetStrip();
        }

        /// <summary>
        /// Does nothing when no strip is open. Otherwise it hands the strip over and clears the
        /// field, so the same strip is never added twice.
        /// </summary>
        private void EndFacetStrip()
        {
            if (this.currentFacetStrip == null)
            {
                return;
            }
            this.CurrentFaceRendering.AddFacetStrip(this.currentFacetStrip);
            this.currentFacetStrip = null;
        }

        /// <summary>
        /// Requires StartFacetStrip to have been called first. With no open strip the field is null
        /// and this call throws NullReferenceException.
        /// </summary>
        public void AddFacetStripVertex(int newVertex)
        {
            this.currentFacetStrip.AddVertex(newVertex);
        }

        public void AddEdgeRendering(IEdge edge, int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            this.CurrentFaceRendering.AddEdgeRendering(edge, startVertex, firstInternal, lastInternal, endVertex);
        }

        public void AddEdgeRenderingSegment(IEdge edge, int startVertex, int firstInternal, int lastInternal, int endVertex)
        {
            this.CurrentFaceRendering.AddEdgeRenderingSegment(edge, startVertex, firstInternal, lastInternal, endVertex);
        }

        /// <summary>
        /// Returns the live dictionary itself, not a copy, so callers see later additions and can
        /// change its entries.
        /// </summary>
        public System.Collections.Generic.IDictionary<IFace, IFaceRendering> FaceRendering => this.faceToRendering;

        /// <summary>
        /// Exceptions thrown while formatting the current face are caught, so the method falls back
        /// to the base string, which for object is the type name.
        /// </summary>
        public override string ToString()
        {
            string s = base.ToString();
            try
            {
                if (this.currentFaceRendering != null)
                {
                    return $"{s}: currentFaceRendering={this.currentFaceRenderingFace}";
                }
            }
            catch (Exception)
            {
            }
            return s;
        }
    }

    public abstract class BodyWireRendering : IWireRendering
    {
        public static BodyWireRendering Create()
        {
            return Create(false);
        }

        /// <summary>
        /// Passing true returns the sorted variant, and the parameterless overload passes false.
        /// </summary>
        public static BodyWireRendering Create(bool sortWireframe)
        {
            if (sortWireframe)
            {
                return new BodyRenderingWithSortedWireframe();
            }
            return new BodyRenderingWithUnsortedWireframe();
        }

        /// <summary>
        /// Each access builds a new converter over this object rather than caching one.
        /// </summary>
        public System.Collections.Generic.ICollection<
            System.Collections.Generic.KeyValuePair<
                System.Collections.Generic.KeyValuePair<Point3D[], ITrimmedCurve>,
                Visibility>>
        WireRenderingAndVisibility => new RenderingAndVisibilityCollectionConverter(this);

        public System.Collections.Generic.ICollection<
            System.Collections.Generic.KeyValuePair<Point3D[], ITrimmedCurve>>
        WireRendering => new RenderingCollectionConverter(this);

        public abstract void AddWire(ITopology topology, Interval interval, Point3D[] poly, ITrimmedCurve curve, Visibility visibility);

        public abstract System.Collections.Generic.ICollection<ExtendedWireRendering> ExtendedWireRenderings
        {
            get;
        }

        public abstract int WireRenderingCount { get; }

        protected BodyWireRendering() { }
    }

    internal class BodyRenderingWithSortedWireframe : BodyWireRendering
    {
        /// <summary>
        /// Visibility is treated as bit flags. Any of the low five bits (0x1F) marks a wire as
        /// visible, and otherwise any of bits 7 to 11 (0xF80) marks it as hidden.
        /// </summary>
        private const int VisibleFlags = 0x1F;
        private const int HiddenFlags = 0xF80;

        private OblaLio.Collections.MultiValueDictionary<ITopology, WireItem> visibleItems =
            new OblaLio.Collections.MultiValueDictionary<ITopology, WireItem>();

        private OblaLio.Collections.MultiValueDictionary<ITopology, WireItem> hiddenItems =
            new OblaLio.Collections.MultiValueDictionary<ITopology, WireItem>();

        private OblaLio.Collections.MultiValueDictionary<ITopology, WireItem> otherItems =
            new OblaLio.Collections.MultiValueDictionary<ITopology, WireItem>();

        /// <summary>
        /// Holds wires added without a topology. They cannot go into the dictionaries, which are
        /// keyed by topology, so they are kept here and enumerated last.
        /// </summary>
        private OblaLio.Collections.LazyList<WireItem> orphanItems;

        /// <summary>
        /// Counts every AddWire call, orphans included, and serves as Count for the extended
        /// collection.
        /// </summary>
        private int wireRenderingCount;

        public BodyRenderingWithSortedWireframe() { }

        /// <summary>
        /// A value type holding one wire apart from its topology, which is the dictionary key.
        /// </summary>
        internal struct WireItem
        {
            internal Interval interval;
            internal Point3D[] poly;
            internal ITrimmedCurve curve;
            internal Visibility visibility;

            public WireItem(Interval interval, Point3D[] poly, ITrimmedCurve curve, Visibility visibility)
            {
                this.interval = interval;
                this.poly = poly;
                this.curve = curve;
                this.visibility = visibility;
            }
        }

        public override void AddWire(ITopology topology, Interval interval, Point3D[] poly, ITrimmedCurve curve, Visibility visibility)
        {
            if (topology == null)
            {
                this.orphanItems.Add(new WireItem(interval, poly, curve, visibility));
            }
            else
            {
                OblaLio.Collections.MultiValueDictionary<ITopology, WireItem> target;
                // Visible takes precedence when both groups of bits are set. For example, 0x81 is
                // filed as visible, 0x80 as hidden, and 0x20 falls into otherItems.
                if (((int)visibility & VisibleFlags) != 0)
                {
                    target = visibleItems;
                }
                else if (((int)visibility & HiddenFlags) != 0)
                {
                    target = hiddenItems;
                }
                else
                {
                    target = otherItems;
                }
                target.Add(topology, new WireItem(interval, poly, curve, visibility));
            }
            ++this.wireRenderingCount;
        }

        /// <summary>
        /// Fixes the enumeration order: visible, then hidden, then other, each grouped by topology,
        /// followed by the orphans.
        /// </summary>
        private System.Collections.Generic.IEnumerable<OblaLio.Collections.MultiValueDictionary<ITopology, WireItem>>
            WalkDictionaries
        {
            get
            {
                yield return this.visibleItems;
                yield return this.hiddenItems;
                yield return this.otherItems;
            }
        }

        private System.Collections.Generic.IEnumerator<ExtendedWireRendering>
            WalkExtendedWireRenderingAndVisibility
        {
            // Each get starts a fresh iterator, so every GetEnumerator call walks the wires from
            // the beginning and sees the current data.
            get
            {
                foreach (var topologyToWireItems in WalkDictionaries)
                {
                    foreach (var kvp in topologyToWireItems)
                    {
                        ITopology topy = kvp.Key;
                        foreach (WireItem item in kvp.Value)
                        {
                            yield return new ExtendedWireRendering
                            {
                                Topology = topy,
                                Interval = item.interval,
                                Polyline = item.poly,
                                Segment = item.curve,
                                Visibility = item.visibility
                            };
                        }
                    }
                }
                foreach (WireItem item in this.orphanItems)
                {
                    // Orphans have no topology, so the Topology property keeps its default value.
                    yield return new ExtendedWireRendering
                    {
                        Interval = item.interval,
                        Polyline = item.poly,
                        Segment = item.curve,
                        Visibility = item.visibility
                    };
                }
            }
        }

        public override int WireRenderingCount => this.wireRenderingCount;

        private System.Collections.Generic.ICollection<ExtendedWireRendering> extendedRendering;

        private class ExtendedRenderingCollection
            : OblaLio.Collections.ReadOnlyCollection<ExtendedWireRendering>
        {
            private BodyRenderingWithSortedWireframe parent;

            internal ExtendedRenderingCollection(BodyRenderingWithSortedWireframe parent)
            {
                this.parent = parent;
            }

            public override System.Collections.Generic.IEnumerator<ExtendedWireRendering> GetEnumerator()
            {
                return this.parent.WalkExtendedWireRenderingAndVisibility;
            }

            /// <summary>
            /// Count comes from the running counter rather than from walking the items.
            /// </summary>
            public override int Count => this.parent.wireRenderingCount;
        }

        public override System.Collections.Generic.ICollection<ExtendedWireRendering> ExtendedWireRenderings
        {
            get
            {
                // The view is created once and reused. It reads live data, so wires added later
                // appear in later enumerations.
                if (this.extendedRendering == null)
                {
                    this.extendedRendering = new ExtendedRenderingCollection(this);
                }
                return this.extendedRendering;
            }
        }
    }

    internal class BodyRenderingWithUnsortedWireframe : BodyWireRendering
    {
        private OblaLio.Collections.LazyList<ExtendedWireRendering> wireRendering;

        internal BodyRenderingWithUnsortedWireframe() { }

        public override void AddWire(ITopology topology, Interval interval, Point3D[] poly, ITrimmedCurve curve, Visibility visibility)
        {
            // Appends every wire, with or without a topology, in the order AddWire is called,
            // without any grouping by visibility.
            this.wireRendering.Add(
                new ExtendedWireRendering
                {
                    Topology = topology,
                    Interval = interval,
                    Polyline = poly,
                    Segment = curve,
                    Visibility = visibility
                });
        }

        public override System.Collections.Generic.ICollection<ExtendedWireRendering> ExtendedWireRenderings => wireRendering.List;

        public override int WireRenderingCount => this.wireRendering.Count;
    }
}
