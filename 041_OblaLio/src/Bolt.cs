/*
 * Represents a bolt as an evaluation whose data lives on an IBoltDef and is read and written
 * through Definition in the evaluation's Context. Stored monikers and ids are resolved back to
 * live objects on each read. Styling comes from the bolt's layer, and its setters throw. The
 * master color belongs to the definition. Create builds a BoltDef and asks it for its evaluation,
 * and CreateOccurrence wraps the bolt in a BoltOcc. BoltPropertyPack is a separate value holder
 * for bolt dimensions with field-by-field equality.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Geometry;

    public class Bolt : Evaluation, IHasMasterColor, IBolt
    {
        /// <summary>
        /// Backing store for Layer: each get passes it through LayerHelper.GetUpdatedLayer and
        /// keeps the result, and set keeps whatever AssignLayer returns rather than the raw value.
        /// </summary>
        ILayer cachedLayer;
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        public bool IsLayerReadOnly => false;

        /// <summary>
        /// Bolts report as never locked, and setting the flag throws.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return false;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// Line style and weight are read from the current layer; setting either throws, so changes
        /// must go through the layer.
        /// </summary>
        public ILineStyle LineStyle
        {
            get
            {
                return ((IHasLayer)Layer).LineStyle;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                return ((IHasLayer)Layer).LineWeight;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// The override color is stored on the definition, so Definition must implement
        /// IHasMasterColorDef for the cast to succeed.
        /// </summary>
        public Color? MasterOverrideColor
        {
            get
            {
                return ((IHasMasterColorDef)Definition).MasterOverrideColor;
            }
            set
            {
                ((IHasMasterColorDef)Definition).MasterOverrideColor = value;
            }
        }

        public static double CoaxialTolerance => 1e-10;

        /// <summary>
        /// Throws if parent is null. When boltSource is an occurrence, its master's definition id
        /// is stored, so the bolt refers to the shared source definition rather than one placed
        /// instance. The evaluation comes from the parent's context.
        /// </summary>
        public static IBolt Create(IPart parent, IEnumerable<IEvaluation> faces, Point3D head, Point3D tail, IEnumerable<ISegment> headEdgeLoop, IEnumerable<ISegment> tailEdgeLoop, bool isBlind, IPart boltSource, string name)
        {
            Argument.IsNotNull("parent", parent);
            IEvalContext context = parent.Context;
            ObjectId objectId = ((boltSource is IPartOcc) ? ((IPartOcc)boltSource).Master : boltSource).Definition.Id;
            BoltDef evalDef = new BoltDef((IDefinition)parent.Definition, faces, head, tail, headEdgeLoop, tailEdgeLoop, isBlind, objectId, name);
            return evalDef.GetEvaluation(context);
        }

        /// <summary>
        /// Gives every bolt in the sequence the same source and the same name. A non-empty name set
        /// here takes precedence over the caption fallback in Name.
        /// </summary>
        public static void UpdateSourcePart(IEnumerable<IBolt> bolts, IPart newBoltSource, string name)
        {
            foreach (var bolt in bolts)
            {
                bolt.BoltSource = newBoltSource;
                bolt.Name = name;
            }
        }

        internal Bolt(IEvalContext context, IDefinition def)
            : base(context, def)
        {
        }

        public IMoniker<IBolt> Moniker => GetMoniker<IBolt>(Context);

        public IBoltDef Definition => (IBoltDef)base.Definition;

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// The instance must be an ITransformInstance, or the cast throws.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BoltOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IBolt> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBolt>(sourceContext);
        }

        /// <summary>
        /// Resolves in three steps: the definition's own name if non-empty, otherwise the source
        /// part's caption, otherwise an empty string. For example, a blank Definition.Name and a
        /// null source give "".
        /// </summary>
        public string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(Definition.Name))
                    return Definition.Name;
                IPart source = BoltSource;
                return (source != null ? CaptionHelper.GetName(source, true) : null) ?? string.Empty;
            }
            set
            {
                Definition.Name = value;
            }
        }

        /// <summary>
        /// Only the definition id is stored. The getter resolves it in this Context, and the setter
        /// unwraps an occurrence to its master first, mirroring Create.
        /// </summary>
        public IPart BoltSource
        {
            get
            {
                return (IPart)Context.GetEvaluation(Definition.BoltSource);
            }
            set
            {
                var part = value is IPartOcc ? ((IPartOcc)value).Master : value;
                Definition.BoltSource = part.Definition.Id;
            }
        }

        public Point3D Head
        {
            get
            {
                return Definition.Head;
            }
            set
            {
                Definition.Head = value;
            }
        }

        public Point3D Tail
        {
            get
            {
                return Definition.Tail;
            }
            set
            {
                Definition.Tail = value;
            }
        }

        /// <summary>
        /// The stored monikers are resolved on each read, and results that are not ISegment are
        /// dropped. A null stored loop reads as empty, and assigning null stores null.
        /// </summary>
        public IEnumerable<ISegment> HeadEdgeLoop
        {
            get
            {
                return Definition.HeadEdgeLoop?.Select(e => e.Resolve(Context)).OfType<ISegment>() ?? Enumerable.Empty<ISegment>();
            }
            set
            {
                Definition.HeadEdgeLoop = value?.Select(s => s.Moniker.ConvertToTypedMoniker<IEvaluation>());
            }
        }

        /// <summary>
        /// Behaves like HeadEdgeLoop for the tail side.
        /// </summary>
        public IEnumerable<ISegment> TailEdgeLoop
        {
            get
            {
                return Definition.TailEdgeLoop?.Select(e => e.Resolve(Context)).OfType<ISegment>() ?? Enumerable.Empty<ISegment>();
            }
            set
            {
                Definition.TailEdgeLoop = value?.Select(s => s.Moniker.ConvertToTypedMoniker<IEvaluation>());
            }
        }

        public bool IsBlind
        {
            get
            {
                return Definition.IsBlind;
            }
            set
            {
                Definition.IsBlind = value;
            }
        }

        /// <summary>
        /// Resolved locations are filtered through NominalHelper.IsAlive, so the getter can return
        /// fewer items than the definition stores. The setter converts each evaluation to its
        /// moniker.
        /// </summary>
        public IEnumerable<IEvaluation> Locations
        {
            get
            {
                return Definition.Locations.Select(m => m.Resolve(Context)).Where(e => NominalHelper.IsAlive(e));
            }
            set
            {
                Definition.Locations = value.Select(e => e.Moniker.ConvertToTypedMoniker<IEvaluation>());
            }
        }

        #region IBolt Members

        /// <summary>
        /// Returns the first IBoltProperties child of the bolt source, or null when it has none.
        /// </summary>
        public IBoltProperties GetProperties()
        {
            return BoltSource.GetChildren<IBoltProperties>().FirstOrDefault();
        }
        #endregion IBolt Members
    }

    /// <summary>
    /// An object defining a collection of properties for a piece of nominal geometry.
    /// These properties define the size of the bolt, its grade, etc.
    /// </summary>
    public class BoltPropertyPack : IEquatable<BoltPropertyPack>
    {
        public BoltPropertyPack()
        {
        }

        /// <summary>
        /// Sets all six fields; the parameterless constructor leaves numbers at 0 and strings null.
        /// </summary>
        public BoltPropertyPack(BoltHeadShape headShape, double diameter, double headDiameter, double headHeight, string grade, string size)
        {
            HeadShape = headShape;
            Diameter = diameter;
            HeadDiameter = headDiameter;
            HeadHeight = headHeight;
            Grade = grade;
            Size = size;
        }

        /// <summary>
        /// What shape is the head of this bolt?
        /// </summary>
        public BoltHeadShape HeadShape { get; set; }

        /// <summary>
        /// What is the diameter of the bolt itself?
        /// </summary>
        public double Diameter { get; set; }

        /// <summary>
        /// What is the diameter of the bolt head?
        /// </summary>
        public double HeadDiameter { get; set; }

        /// <summary>
        /// What is the thickness of the bolt head?
        /// </summary>
        public double HeadHeight { get; set; }

        /// <summary>
        /// What is the strength of the bolt?
        /// </summary>
        public string Grade { get; set; }

        /// <summary>
        /// What is the size of the bolt?
        /// </summary>
        public string Size { get; set; }

        /// <summary>
        /// XORs each field's hash, with null strings counted as 0. Packs that Equals accepts have
        /// identical fields, so their hashes match.
        /// </summary>
        public override int GetHashCode()
        {
            return HeadShape.GetHashCode() ^
                   Diameter.GetHashCode() ^
                   HeadDiameter.GetHashCode() ^
                   HeadHeight.GetHashCode() ^
                   (Grade?.GetHashCode() ?? 0) ^
                   (Size?.GetHashCode() ?? 0);
        }

        public override bool Equals(object obj)
        {
            BoltPropertyPack boltProperties = obj as BoltPropertyPack;
            return boltProperties != null && Equals(boltProperties);
        }

        /// <summary>
        /// Doubles are compared exactly, so 10.0 and 10.0000001 count as different. Strings are
        /// compared with ==, so null equals only null.
        /// </summary>
        public bool Equals(BoltPropertyPack other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return HeadShape == other.HeadShape &&
                   Diameter == other.Diameter &&
                   HeadDiameter == other.HeadDiameter &&
                   HeadHeight == other.HeadHeight &&
                   Grade == other.Grade &&
                   Size == other.Size;
        }

        /// <summary>
        /// Handles null on the left: null == null is true, and null == pack is false. Otherwise it
        /// defers to Equals.
        /// </summary>
        public static bool operator ==(BoltPropertyPack a, BoltPropertyPack b)
        {
            if (a is null)
                return b is null;
            return a.Equals(b);
        }
        public static bool operator !=(BoltPropertyPack a, BoltPropertyPack b)
        {
            return !(a == b);
        }
    }
}
