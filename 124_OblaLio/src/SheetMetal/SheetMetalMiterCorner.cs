using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Represents a sheet metal miter corner.
    /// </summary>
    public class SheetMetalMiterCorner : SheetMetalObjectWithParameters<SheetMetalMiterCornerParameterType>, ISheetMetalMiterCorner
    {
        /// <summary>
        /// Creates a new evaluation of the given definition.
        /// </summary>
        protected internal SheetMetalMiterCorner(IEvalContext context, ISheetMetalMiterCornerDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Creates an <see cref="SheetMetalMiterCornerOcc">occurrence</see> of this object.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalMiterCornerOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns a <see cref="Moniker{ISheetMetalMiterCorner}">moniker</see> for this object 
        /// that makes sense to another <see cref="IEvalContext">context</see>.
        /// </summary>
        public IMoniker<ISheetMetalMiterCorner> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISheetMetalMiterCorner>(sourceContext);
        }

        /// <summary>
        /// Returns a <see cref="Moniker{ISheetMetalMiterCorner}">moniker</see> for this object.
        /// </summary>
        public IMoniker<ISheetMetalMiterCorner> Moniker
        {
            get { return this.GetMoniker<ISheetMetalMiterCorner>(this.Context); }
        }

        /// <summary>
        /// Gets the definition of this miter corner.
        /// </summary>
        public ISheetMetalMiterCornerDef Definition
        {
            get { return (ISheetMetalMiterCornerDef)base.Definition; }
        }
        
        /// <summary>
        /// Gets or sets the parent part.
        /// </summary>
        public IPart Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Creates a new miter corner on the given part.
        /// </summary>
        public static ISheetMetalMiterCorner Create(IPart parent, SheetMetalMiterCornerType type, ICollection<INominalFace> faces,
            IDictionary<SheetMetalMiterCornerParameterType, ISheetMetalObjectParameterValue> parameters)
        {
            // The definition is always made on the master part and master faces, and the
            // occurrence equivalent to the parent is returned afterwards.
            IPart part = Occurrence.GetMaster(parent);
            ICollection<INominalFace> masters = Occurrence.GetMasters(faces);
            ISheetMetalMiterCornerDef def = new SheetMetalMiterCornerDef(part.Definition, type, Evaluation.GetMonikers(masters), parameters);
            ISheetMetalMiterCorner evaluation = def.GetEvaluation(part.Context);
            return Occurrence.GetEquivalentOccurrence(parent, evaluation);
        }

        /// <summary>
        /// Returns the type indicating how the miter corner is used.
        /// </summary>
        /// <value>The type.</value>
        public SheetMetalMiterCornerType Type
        {
            get { return Definition.Type; }
        }

        /// <summary>
        /// Creates a copy of this miter corner for a copied body.
        /// </summary>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // Copies only into folded sheet-metal parts. Any other target part gets no miter
            // corner.
            if (toPart.Type != PartType.SheetMetalFolded)
            {
                return null;
            }
            ICollection<INominalFace> copyFaces;
            // When any face cannot be mapped onto the copied body, no corner is created and null
            // is returned.
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, this.Faces, out copyFaces))
            {
                // Parameters travel as a read-only view and are passed to the new definition.
                return SheetMetalMiterCorner.Create(toPart, this.Type, copyFaces, this.Parameters.AsReadOnlyDictionary);
            }
            return null;
        }

        /// <summary>
        /// Determines whether the specified parameters is equal.
        /// </summary>
        public static bool EqualParameters(ISheetMetalMiterCorner obj1, ISheetMetalMiterCorner obj2)
        {
            // Identifies whether broken parts needs to be computed again
            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            if (obj1.Type != obj2.Type)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the objects have the same number of faces.
        /// </summary>
        public static bool SameFaceCounts(ISheetMetalMiterCorner obj1, ISheetMetalMiterCorner obj2)
        {
            // Identifies whether the two miter corners are broken the same. Counting the number of faces
            // of the two objects.
            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            // Null on either side gives false, even when both are null.
            if (obj1.Faces.Count != obj2.Faces.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares if the area of each face is the same as the area of the other miter corner.
        /// </summary>
        public static bool SameFaceAreas(ISheetMetalMiterCorner obj1, ISheetMetalMiterCorner obj2)
        {
            // Identifies whether the two miter corner are broken the same
            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            if (obj1.Faces.Count != obj2.Faces.Count)
            {
                return false;
            }

            IList<INominalFace> faces1 = obj1.Faces.ToList();
            IList<INominalFace> faces2 = obj2.Faces.ToList();

            List<double> facesArea1 = new List<double>();
            List<double> facesArea2 = new List<double>();
            foreach (INominalFace face in faces1)
            {
                // Areas come from the master faces, so occurrences under different instances can
                // still be compared.
                IFace modelerFace = ((IDesignFace)Occurrence.GetMaster(face)).ModelerFace;
                facesArea1.Add(modelerFace.Area);
            }
            foreach (INominalFace face in faces2)
            {
                IFace modelerFace = ((IDesignFace)Occurrence.GetMaster(face)).ModelerFace;
                facesArea2.Add(modelerFace.Area);
            }

            // Asume both objects have the same faces, just descrambled in orders
            facesArea1.Sort();
            facesArea2.Sort();
            foreach (Pair<double, double> pair in OblaLio.Collections.Walk.InParallel(facesArea1, facesArea2))
            {
                if (!Accuracy.EqualDoubles(pair.First, pair.Second))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Represents an occurrence of an <see cref="SheetMetalMiterCorner">SheetMetalMiterCorner</see> in an <see cref="IInstance"/>.
    /// </summary>
    public class SheetMetalMiterCornerOcc : SheetMetalObjectWithParametersOcc<SheetMetalMiterCornerParameterType>, ISheetMetalMiterCornerOcc
    {
        /// <summary>
        /// Creates a new occurrence of an <see cref="ISheetMetalMiterCorner">ISheetMetalMiterCorner</see> by directly constructing it.
        /// </summary>
        /// <remarks>
        /// Direct construction of SheetMetalMiterCornerOcc objects
        /// is discouraged. Use the CreateOccurrence
        /// functions of the original objects instead.
        /// </remarks>
        public SheetMetalMiterCornerOcc(ITransformInstance instance, ISheetMetalMiterCorner original) : base(instance, original) { }

        /// <summary>
        /// Gets the original <see cref="SheetMetalMiterCorner">SheetMetalMiterCorner</see>.
        /// </summary>
        public new ISheetMetalMiterCorner Original
        {
            get { return (ISheetMetalMiterCorner)base.Original; }
        }

        /// <summary>
        /// Gets the master
        /// of the original.
        /// </summary>
        new public ISheetMetalMiterCorner Master
        {
            get { return (ISheetMetalMiterCorner)base.Master; }
        }

        /// <summary>
        /// Returns a <see cref="Moniker{ISheetMetalMiterCorner}">moniker</see> for this object 
        /// that makes sense to another <see cref="IEvalContext">context</see>.
        /// </summary>
        public IMoniker<ISheetMetalMiterCorner> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISheetMetalMiterCorner>(sourceContext);
        }

        /// <summary>
        /// Returns a <see cref="Moniker{ISheetMetalMiterCorner}">moniker</see> for this object.
        /// </summary>
        public IMoniker<ISheetMetalMiterCorner> Moniker
        {
            get { return this.GetMoniker<ISheetMetalMiterCorner>(this.Context); }
        }

        /// <summary>
        /// Gets the definition of the miter corner.
        /// </summary>
        public ISheetMetalMiterCornerDef Definition
        {
            get { return (ISheetMetalMiterCornerDef)base.Definition; }
        }

        /// <summary>
        /// Gets the parent part. Setting it is not supported.
        /// </summary>
        public IPart Parent
        {
            get { return base.Parent; }
            // An occurrence always takes its parent from its instance, so the setter throws.
            set { throw Occurrence.ErrorNotSupported; }
        }

        /// <summary>
        /// Creates an <see cref="SheetMetalMiterCornerOcc">occurrence</see> of this object.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalMiterCornerOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns the type indicating how the miter corner is used.
        /// </summary>
        /// <value>The type.</value>
        public SheetMetalMiterCornerType Type
        { 
            // Type is read from the master, so every occurrence reports the type of its
            // definition.
            get { return this.Master.Type; }
        }
    }

    /// <summary>
    /// Represents definition information for a sheet metal miter corner.
    /// </summary>
    [Serializable]
    public class SheetMetalMiterCornerDef : SheetMetalObjectWithParametersDef<SheetMetalMiterCornerParameterType>, ISheetMetalMiterCornerDef
    {
        private ExtensibleEnum<SheetMetalMiterCornerType> type;
        private Set<IMoniker<INominalFace>> faces;
        
        /// <summary>
        /// Creates a new instance of the <see cref="SheetMetalMiterCornerDef">SheetMetalMiterCornerDef</see> class.
        /// </summary>
        public SheetMetalMiterCornerDef(IPartDef parent, SheetMetalMiterCornerType type, ICollection<IMoniker<INominalFace>> faceMonikers,
            IDictionary<SheetMetalMiterCornerParameterType, ISheetMetalObjectParameterValue> parameterMap)
            : base(parent, parameterMap)
        {
            // The enum is wrapped in an ExtensibleEnum for storage and is written under the "type"
            // key.
            this.type = type;

            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (var faceMoniker in faceMonikers)
            {
                this.faces.Add(faceMoniker);
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        protected SheetMetalMiterCornerDef(SheetMetalMiterCornerDef other)
            : base(other)
        {
            this.type = other.type;

            this.faces = new Set<IMoniker<INominalFace>>();
            foreach (var faceMoniker in other.Faces)
            {
                this.faces.Add(faceMoniker);
            }
        }

        /// <summary>
        /// Copies the contents of another miter corner definition into this one.
        /// </summary>
        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            // Any definition that is not a miter corner is ignored, and the base contents are not
            // copied either.
            SheetMetalMiterCornerDef that = other as SheetMetalMiterCornerDef;
            if (that == null)
            {
                return;
            }
            this.Backup();
            this.type = that.type;
            // The face set is shared with the other definition, not copied, so ReplaceFaces on
            // either one replaces only its own reference. Backup runs first so this can be undone.
            this.faces = that.faces;

            base.CopyContents(other);
        }

        /// <summary>
        /// Creates a target-dependent evaluation of this object.
        /// </summary>
        /// <param name="context">The context for the target evaluation</param>
        /// <returns>An <see cref="SheetMetalMiterCorner">evaluation</see> of this 
        /// <see cref="ISheetMetalMiterCornerDef">definition</see> on the given target.</returns>
        /// <remarks>
        /// Evaluations are useful when you need calculations that may vary from one target to the next.
        /// This object's evaluation will contain any information from this object, in addition to
        /// the extra information needed for operating on the target.
        /// </remarks>
        public new ISheetMetalMiterCorner GetEvaluation(IEvalContext context)
        {
            // The cast holds because CreateEvaluation is sealed and always builds a
            // SheetMetalMiterCorner.
            return (SheetMetalMiterCorner)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates an evaluation of this object
        /// on the given target.
        /// </summary>
        /// <param name="context">The context for the target evaluation</param>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetMetalMiterCorner(context, this);
        }

        /// <summary>
        /// Makes a copy of this IDefinition.
        /// </summary>
        /// <returns>A clone of this IDefinition.</returns>
        /// <remarks>
        /// Clones are new definitions, are not yet assigned
        /// to a parent and, are typically inserted then.
        /// </remarks>
        public sealed override IDefinition Clone()
        {
            return new SheetMetalMiterCornerDef(this);
        }

        protected internal SheetMetalMiterCornerDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Not intended to be used directly from your code.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("type", this.type);
            // Faces are written as an array, and the v1 proxy type reads them back through
            // SetObjectData.
            info.AddValue("faces", this.faces.ToArray());
            DeserializationProxy.SetType(info, typeof(SheetMetalMiterCornerDef_v1));
        }

        internal void SetObjectData(SheetMetalMiterCornerDef_v1 data)
        {
            this.type = data.type;
            this.faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; i++)
            {
                this.faces.Add(data.faces[i]);
            }
        }

        /// <summary>
        /// Gets the type indicating how the miter corner is used.
        /// </summary>
        public SheetMetalMiterCornerType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Gets the collection of faces that determines the miter corner.
        /// The geometry related to the given faces are re-evaluated at the re-evaluation
        /// of this miter corner.
        /// </summary>
        public override ICollection<IMoniker<INominalFace>> Faces
        {
            get { return faces; }
        }

        /// <summary>
        /// Replaces the selection with the given set of faces.
        /// </summary>
        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            this.Backup();
            // Backup comes first so the old face set can be restored; the new set is a copy of the
            // argument.
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }
    }
}
