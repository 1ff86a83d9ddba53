/*
 * Builds and exposes an enclosure aspect attached to a nominal body or mesh. The static Create
 * overloads check their arguments, turn the contributing bodies or meshes into monikers, pack
 * everything into an EnclosureBodyAspectDef and ask that definition for its evaluation in the
 * parent's context. After that, the settings and the face and edge maps live in the definition as
 * monikers. The instance members read and write them there and resolve monikers back to live
 * objects in this evaluation's Context on each call.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio;


namespace OblaLio
{
    public class EnclosureBodyAspect : Evaluation, IEnclosureBodyAspect
    {
        /// <summary>
        /// Frame and cushion are required only when the type is not CustomShape; customShape itself
        /// is never checked and may be null, in which case the definition receives a null moniker.
        /// Null entries in contributingNomBodies are skipped, so a list of two bodies and one null
        /// yields two monikers, and an empty list yields an empty moniker list rather than an
        /// error.
        /// </summary>
        public static IEnclosureBodyAspect Create(INominalBody parentNomBody, EnclosureType enclosureType, IFrame frame, IEnclosureCushion cushion, ICollection<INominalBody> contributingNomBodies, INominalBody customShape, EnclosureInteriorTreatment interiorTreatment)
        {
            Argument.IsNotNull("parent", parentNomBody);
            if (enclosureType != EnclosureType.CustomShape)
            {
                Argument.IsNotNull("frame", frame);
                Argument.IsNotNull("cushion", cushion);
            }
            Argument.IsNotNull("contributingNomBodies", contributingNomBodies);

            var bodyMonikers = new List<IMoniker<INominalBody>>();
            foreach (var nomBody in contributingNomBodies)
            {
                if (nomBody != null) { bodyMonikers.Add(nomBody.Moniker); }
            }

            var def = new EnclosureBodyAspectDef(parentNomBody.Definition, enclosureType, frame, cushion, bodyMonikers, customShape?.Moniker, interiorTreatment);
            // The result is obtained from the definition rather than by calling the constructor,
            // and it is evaluated in the same context as the parent body.
            return def.GetEvaluation(parentNomBody.Context);
        }

        /// <summary>
        /// Same checks and moniker building as the body overload, but for a mesh parent with mesh
        /// contributors, so only mesh monikers reach the definition.
        /// </summary>
        public static IEnclosureBodyAspect Create(IMesh parentMesh, EnclosureType enclosureType, IFrame frame, IEnclosureCushion cushion, ICollection<IMesh> contributingMeshes, INominalBody customShape, EnclosureInteriorTreatment interiorTreatment)
        {
            Argument.IsNotNull("parentMesh", parentMesh);
            if (enclosureType != EnclosureType.CustomShape)
            {
                Argument.IsNotNull("frame", frame);
                Argument.IsNotNull("cushion", cushion);
            }
            Argument.IsNotNull("contributingMeshes", contributingMeshes);

            var meshMonikers = new List<IMoniker<IMesh>>();
            foreach (var mesh in contributingMeshes)
            {
                if (mesh != null) { meshMonikers.Add(mesh.Moniker); }
            }

            var def = new EnclosureBodyAspectDef(parentMesh.Definition, enclosureType, frame, cushion, meshMonikers, customShape?.Moniker, interiorTreatment);
            return def.GetEvaluation(parentMesh.Context);
        }

        /// <summary>
        /// Mixed form: a nominal body parent with mesh contributors, evaluated in the body's
        /// context.
        /// </summary>
        public static IEnclosureBodyAspect Create(INominalBody parentNomBody, EnclosureType enclosureType, IFrame frame, IEnclosureCushion cushion, ICollection<IMesh> contributingMeshes, INominalBody customShape, EnclosureInteriorTreatment interiorTreatment)
        {
            Argument.IsNotNull("parentNomBody", parentNomBody);
            if (enclosureType != EnclosureType.CustomShape)
            {
                Argument.IsNotNull("frame", frame);
                Argument.IsNotNull("cushion", cushion);
            }
            Argument.IsNotNull("contributingMeshes", contributingMeshes);


            var meshMonikers = new List<IMoniker<IMesh>>();
            foreach (var mesh in contributingMeshes)
            {
                if (mesh != null) { meshMonikers.Add(mesh.Moniker); }
            }

            var def = new EnclosureBodyAspectDef(parentNomBody.Definition, enclosureType, frame, cushion, meshMonikers, customShape?.Moniker, interiorTreatment);
            return def.GetEvaluation(parentNomBody.Context);
        }

        protected internal EnclosureBodyAspect(IEvalContext context, IEnclosureBodyAspectDef def) : base(context, def) { }

        public IMoniker<IEnclosureBodyAspect> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEnclosureBodyAspect>(sourceContext);
        }

        public IMoniker<IEnclosureBodyAspect> Moniker => GetMoniker<IEnclosureBodyAspect>(Context);

        public new IEnclosureBodyAspectDef Definition => (IEnclosureBodyAspectDef)base.Definition;

        public new INominalBody Parent
        {
            get => (INominalBody)base.Parent;
            set => base.Parent = value;
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public new void Update()
        {
            base.Update();
        }

        /// <summary>
        /// The instance must be an ITransformInstance, otherwise the cast throws; the new
        /// occurrence keeps this aspect as its original.
        /// </summary>
        sealed public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new EnclosureBodyAspectOcc((ITransformInstance)instance, this);
        }

        private EnclosureBodyAspectDef EnclosureBodyAspectDef => (EnclosureBodyAspectDef)Definition;

        public EnclosureType EnclosureType { get => Definition.EnclosureType; set => Definition.EnclosureType = value; }
        public IFrame Frame => Definition.Frame;
        public IEnclosureCushion Cushion { get => Definition.Cushion; set => Definition.Cushion = value; }
        /// <summary>
        /// Returns null when the definition holds no body monikers; otherwise the stored monikers
        /// are resolved to evaluations in this Context each time the property is read.
        /// </summary>
        public ICollection<INominalBody> ContributingBodies => Definition.ContributingBodies == null ? null : EvalContext.GetEvaluations<INominalBody>(Context, Definition.ContributingBodies);
        public ICollection<IMesh> ContributingMeshes => Definition.ContributingMeshes == null ? null : EvalContext.GetEvaluations<IMesh>(Context, Definition.ContributingMeshes);
        /// <summary>
        /// Null when no custom shape moniker was stored.
        /// </summary>
        public INominalBody CustomShape { get => Definition.CustomShape?.Resolve(Context); }
        public EnclosureInteriorTreatment InteriorTreatment { get => Definition.InteriorTreatment; }

        /// <summary>
        /// Hands both maps, keyed original to enclosure, to the definition; the lookup methods
        /// below read what was stored here.
        /// </summary>
        public void SetFaceEdgeAssociations(IAssociation<INominalFace, INominalFace> origToEnclosureFaceMap,
            IAssociation<INominalEdge, INominalEdge> origToEnclosureEdgeMap)
        {
            Definition.SetFaceEdgeAssociations(origToEnclosureFaceMap, origToEnclosureEdgeMap);
        }

        /// <summary>
        /// The argument must be non-null because its Moniker is read. The definition's map works on
        /// monikers, and a face with no mapping gives null.
        /// </summary>
        public INominalFace GetOriginalFace(INominalFace enclosureNomFace)
        {
            var faceMoniker = Definition.GetOriginalFace(enclosureNomFace.Moniker);
            return faceMoniker?.Resolve(base.Context);
        }

        public INominalFace GetEnclosureFace(INominalFace origNomFace)
        {
            var faceMoniker = Definition.GetEnclosureFace(origNomFace.Moniker);
            return faceMoniker?.Resolve(base.Context);
        }

        /// <summary>
        /// Monikers that are null or fail to resolve in this Context are dropped, and the HashSet
        /// removes duplicate faces, so the result can be smaller than the definition's mapping.
        /// </summary>
        public ICollection<INominalFace> GetMappedEnclosureFaces()
        {
            var enclosureFaces = new HashSet<INominalFace>();
            foreach (var faceMoniker in Definition.GetMappedEnclosureFaces())
            {
                var face = faceMoniker?.Resolve(Context);
                if (face != null) { enclosureFaces.Add(face); }
            }
            return enclosureFaces;
        }

        /// <summary>
        /// Edge counterpart of GetOriginalFace, with the same non-null argument rule and a null
        /// result for an unmapped edge.
        /// </summary>
        public INominalEdge GetOriginalEdge(INominalEdge enclosureNomEdge)
        {
            var edgeMoniker = Definition.GetOriginalEdge(enclosureNomEdge.Moniker);
            return edgeMoniker?.Resolve(base.Context);
        }

        public INominalEdge GetEnclosureEdge(INominalEdge origNomEdge)
        {
            var edgeMoniker = Definition.GetEnclosureEdge(origNomEdge.Moniker);
            return edgeMoniker?.Resolve(base.Context);
        }

    }
}
