/*
 * Modification results gather messages that pair a text with the faces and edges a modeler status
 * refers to, mapped back to nominal faces and edges through a form, one body or a list of bodies.
 * ModificationResult keeps a success flag and an ordered list of those messages. Its
 * CollectUnfilletedEdges builds a result naming the edges of edge blend chains that no live fillet
 * face covers. FaceGroupDef stores face monikers and a name, drops unresolvable monikers on update
 * and serializes both. FaceGroup resolves its faces from its definition on each access, and
 * FaceGroupHelper finds the groups of a face or of a part tree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Holds a message text, its default flag, its debug text and the evaluations it concerns;
    /// objects starts as a new empty list unless a constructor supplies one.
    /// </summary>
    public class SimpleMessage : IModificationMessage
    {
        private readonly string message;
        private readonly bool isDefaultMessage;
        private readonly string debugMessage;
        private ICollection<IEvaluation> objects = new List<IEvaluation>();
        public SimpleMessage(string message)
        {
            this.message = message;
        }
        /// <summary>
        /// The caller's collection is stored by reference, so later AddObject calls add to that
        /// same collection.
        /// </summary>
        public SimpleMessage(string message, ICollection<IEvaluation> objects)
        {
            this.message = message;
            this.objects = objects;
        }
        /// <summary>
        /// Faces are mapped before edges, so objects lists them in that order; modeler faces or
        /// edges for which the form returns null are skipped.
        /// </summary>
        public SimpleMessage(INominalForm form, OblaLio.Modeler.IModelerStatus status)
        {
            message = status.Message;
            isDefaultMessage = status.IsDefaultMessage;
            debugMessage = status.DebugMessage;
            foreach (OblaLio.Modeler.IFace modelerFace in status.Faces)
            {
                INominalFace inominalFace = form.GetDesignFace(modelerFace);
                if (inominalFace != null)
                {
                    AddObject(inominalFace);
                }
            }
            foreach (OblaLio.Modeler.IEdge modelerEdge in status.Edges)
            {
                INominalEdge inominalEdge = form.GetDesignEdge(modelerEdge);
                if (inominalEdge is null)
                {
                    continue;
                }
                AddObject(inominalEdge);
            }
        }
        /// <summary>
        /// Same mapping as the form overload, but each modeler face or edge is looked up in the
        /// single body through NominalHelper.
        /// </summary>
        public SimpleMessage(INominalBody nomBody, OblaLio.Modeler.IModelerStatus status)
        {
            message = status.Message;
            isDefaultMessage = status.IsDefaultMessage;
            debugMessage = status.DebugMessage;
            foreach (OblaLio.Modeler.IFace modelerFace in status.Faces)
            {
                INominalFace nominalFace = NominalHelper.GetNominalFace(nomBody, modelerFace);
                if (nominalFace != null)
                {
                    AddObject(nominalFace);
                }
            }
            foreach (OblaLio.Modeler.IEdge modelerEdge in status.Edges)
            {
                INominalEdge nominalEdge = NominalHelper.GetNominalEdge(nomBody, modelerEdge);
                if (nominalEdge is null)
                {
                    continue;
                }
                AddObject(nominalEdge);
            }
        }
        /// <summary>
        /// Bodies are tried in list order for each modeler face or edge, and the break keeps only
        /// the first match. Each entity thus adds at most one object even if several bodies resolve
        /// it; one that no body resolves adds nothing.
        /// </summary>
        public SimpleMessage(ICollection<INominalBody> nomBodies, OblaLio.Modeler.IModelerStatus status)
        {
            message = status.Message;
            isDefaultMessage = status.IsDefaultMessage;
            debugMessage = status.DebugMessage;
            foreach (OblaLio.Modeler.IFace modelerFace in status.Faces)
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    INominalFace nominalFace = NominalHelper.GetNominalFace(nomBody, modelerFace);
                    if (nominalFace is null)
                    {
                        continue;
                    }
                    AddObject(nominalFace);
                    break;
                }
            }
            foreach (OblaLio.Modeler.IEdge modelerEdge in status.Edges)
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    INominalEdge nominalEdge = NominalHelper.GetNominalEdge(nomBody, modelerEdge);
                    if (nominalEdge is null)
                    {
                        continue;
                    }
                    AddObject(nominalEdge);
                    break;
                }
            }
        }
        /// <summary>
        /// Appends without checking for duplicates.
        /// </summary>
        public void AddObject(IEvaluation eval)
        {
            objects.Add(eval);
        }
        public string Message => message;
        public bool IsDefaultMessage => isDefaultMessage;
        public string DebugMessage => debugMessage;
        /// <summary>
        /// The setter replaces the whole collection; ConvertToOcc uses it to swap in occurrence
        /// equivalents.
        /// </summary>
        public ICollection<IEvaluation> Objects
        {
            get
            {
                return objects;
            }
            set
            {
                objects = value;
            }
        }
    }
    public class ModificationResult
    {
        /// <summary>
        /// Not readonly because the status overloads of AddMessage overwrite it. After a failing
        /// status and then a succeeding one, Success reads true; it reflects only the last status
        /// added.
        /// </summary>
        private bool success;
        private readonly IList<IModificationMessage> messages = new List<IModificationMessage>();
        public ModificationResult(bool success)
        {
            this.success = success;
        }
        /// <summary>
        /// Wraps the text and objects in one SimpleMessage, so Count starts at 1 here and at 0 with
        /// the flag-only constructor.
        /// </summary>
        public ModificationResult(bool success, string message, ICollection<IEvaluation> objects)
        {
            this.success = success;
            AddMessage(new SimpleMessage(message, objects));
        }
        public ModificationResult(INominalForm form, OblaLio.Modeler.IModelerStatus status)
        {
            success = status.IsSuccess;
            AddMessage(new SimpleMessage(form, status));
        }
        public ModificationResult(INominalBody nomBody, OblaLio.Modeler.IModelerStatus status)
        {
            success = status.IsSuccess;
            AddMessage(new SimpleMessage(nomBody, status));
        }
        public ModificationResult(ICollection<INominalBody> nomBodies, OblaLio.Modeler.IModelerStatus status)
        {
            success = status.IsSuccess;
            AddMessage(new SimpleMessage(nomBodies, status));
        }
        /// <summary>
        /// Sets success from this status and then appends its message, like the matching
        /// constructor.
        /// </summary>
        public void AddMessage(INominalForm form, OblaLio.Modeler.IModelerStatus status)
        {
            success = status.IsSuccess;
            AddMessage(new SimpleMessage(form, status));
        }
        public void AddMessage(INominalBody nomBody, OblaLio.Modeler.IModelerStatus status)
        {
            success = status.IsSuccess;
            AddMessage(new SimpleMessage(nomBody, status));
        }
        public void AddMessage(IModificationMessage message)
        {
            messages.Add(message);
        }
        /// <summary>
        /// The string overloads leave success unchanged.
        /// </summary>
        public void AddMessage(string message, ICollection<IEvaluation> objects)
        {
            messages.Add(
                new SimpleMessage(message, objects));
        }
        public void AddMessage(string message)
        {
            messages.Add(
                new SimpleMessage(message));
        }
        public bool Success
        {
            get
            {
                return success;
            }
            set
            {
                success = value;
            }
        }
        /// <summary>
        /// Delegates to the List indexer, which throws for an index outside 0 to Count minus 1.
        /// </summary>
        public IModificationMessage this[int index] => messages[index];
        public int Count => messages.Count;
        /// <summary>
        /// Returns the empty string instead of throwing when no message has been added.
        /// </summary>
        public string FirstMessage
        {
            get
            {
                if (Count == 0)
                {
                    return string.Empty;
                }
                return this[0].Message;
            }
        }
        /// <summary>
        /// Returns a shared empty collection when there are no messages, so callers need no null
        /// check.
        /// </summary>
        public ICollection<IEvaluation> FirstCollection
        {
            get
            {
                if (Count == 0)
                {
                    return Collections.EmptyCollection<IEvaluation>.Default;
                }
                return this[0].Objects;
            }
        }
        /// <summary>
        /// Always reports success; edges are only a warning. A null or empty input gives a result
        /// with no messages. The loop covers the chains that Walk.Filter yields as
        /// INominalEdgeBlends.
        /// </summary>
        public static ModificationResult CollectUnfilletedEdges<TChain>(ICollection<TChain> chains) where TChain : INominalBlends
        {
            if (chains is null || chains.Count == 0)
            {
                return new ModificationResult(true);
            }
            Collections.Set<IEvaluation> set = new Collections.Set<IEvaluation>();
            foreach (INominalEdgeBlends chain in Collections.Walk.Filter<INominalEdgeBlends>(chains))
            {
                foreach (INominalEdge edge in chain.NominalEdges)
                {
                    bool edgeFound = false;
                    // An edge counts as filleted if any face that is not deleted maps to it among
                    // its FilletEdgeMap values. Example: map F1 (deleted) to {E}, F2 to {}; E is
                    // not found, and if E is not deleted it is reported.
                    foreach (INominalFace face in chain.FilletEdgeMap.Keys)
                    {
                        if (!((IDeleteStateProvider)face).IsDeleted && chain.FilletEdgeMap[face].ContainsValue(edge))
                        {
                            edgeFound = true;
                            break;
                        }
                    }
                    // Deleted edges are never reported, even when no fillet covers them.
                    if (!edgeFound && !(((IDeleteStateProvider)edge).IsDeleted))
                    {
                        set.Add(edge);
                    }
                }
            }
            // With no uncovered edges the result carries no message, so FirstMessage is empty.
            if (set.Count > 0)
            {
                return new ModificationResult(true, Properties.Resources.FailedToReapplyRounds, set);
            }
            return new ModificationResult(true);
        }
        public void ConvertToOcc(IEvaluation seedOcc)
        {
            // When the seed is its own master, the objects are already in its terms and are left
            // as they are.
            if ((Occurrence.GetMaster<IEvaluation>(seedOcc) as IEvaluation) == seedOcc)
            {
                return;
            }
            // Each message's objects are replaced by the occurrences of the seed that match them.
            foreach (IModificationMessage message in messages)
            {
                message.Objects = Occurrence.GetEquivalentOccurrences((IEvaluation)seedOcc, message.Objects);
            }
        }
    }
    /// <summary>
    /// Adds no state of its own: faces and name live in FaceGroupDef. Its evaluation is a
    /// CoaxialFaceGroup and its serialized form is tagged as CoaxialFaceGroupDef_v1.
    /// </summary>
    [Serializable]
    public class CoaxialFaceGroupDef : FaceGroupDef,
        ICoaxialFaceGroupDef,
        IDefinition,
        ICloneable,
        IFaceGroupDef,
        ISerializable
    {
        public CoaxialFaceGroupDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces, string name) : base(parent, faces, name)
        {
        }
        /// <summary>
        /// Copy constructor used by Clone; the base copies the faces array reference and the name.
        /// </summary>
        protected CoaxialFaceGroupDef(CoaxialFaceGroupDef other) : base(other)
        {
        }
        /// <summary>
        /// The cast holds because CreateEvaluation below always builds a CoaxialFaceGroup.
        /// </summary>
        public new ICoaxialFaceGroup GetEvaluation(IEvalContext context)
        {
            return (ICoaxialFaceGroup)base.GetEvaluation(context);
        }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CoaxialFaceGroup(context, this);
        }
        public sealed override IDefinition Clone()
        {
            return new CoaxialFaceGroupDef(this);
        }
        protected internal CoaxialFaceGroupDef(Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        /// <summary>
        /// The base writes faces and name first; the type is set after it, so the coaxial type is
        /// the last one SetType receives.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.CoaxialFaceGroupDef_v1));
        }
        internal void SetObjectData(Serialization.CoaxialFaceGroupDef_v1 data)
        {
        }
    }
    /// <summary>
    /// Evaluation side of a face group: faces and name are read from and written to its definition.
    /// </summary>
    public abstract class FaceGroup : Evaluation,
        IFaceGroup,
        IEvaluation,
        IDeleteStateProvider,
        IHasMoniker<IEvaluation>,
        IHasMoniker<IFaceGroup>
    {
        /// <summary>
        /// Filled by Update with each current face's UpdateState and overwritten for a face on each
        /// later Update.
        /// </summary>
        private IDictionary<INominalFace, IUpdateState> updateStates = new Dictionary<INominalFace, IUpdateState>();
        protected internal FaceGroup(IEvalContext context, IFaceGroupDef def) : base(context, def)
        {
        }
        public IMoniker<IFaceGroup> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IFaceGroup>(sourceContext);
        }
        public IMoniker<IFaceGroup> Moniker => base.GetMoniker<IFaceGroup>(base.Context);
        public new IFaceGroupDef Definition => (IFaceGroupDef)base.Definition;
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
        /// The base update runs first, so the recorded states are those after it.
        /// </summary>
        public new void Update()
        {
            base.Update();
            foreach (INominalFace nomFace in Faces)
            {
                updateStates[nomFace] = ((IEvaluation)nomFace).UpdateState;
            }
        }
        /// <summary>
        /// Resolved from the definition's monikers on every access, so it follows Add and Remove at
        /// once; a new collection is built each time.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get
            {
                return EvalContext.GetEvaluations<INominalFace>(base.Context, Definition.Faces);
            }
        }
        /// <summary>
        /// Does nothing if the face already resolves into the group; otherwise the definition
        /// appends the moniker and backs up.
        /// </summary>
        public void AddFace(INominalFace nomFace)
        {
            if (Faces.Contains(nomFace))
            {
                return;
            }
            Definition.AddFace(nomFace.Moniker);
        }
        /// <summary>
        /// Does nothing if the face is not in the group, so no needless backup is made.
        /// </summary>
        public void RemoveFace(INominalFace nomFace)
        {
            if (!Faces.Contains(nomFace))
            {
                return;
            }
            Definition.RemoveFace(nomFace.Moniker);
        }
        /// <summary>
        /// Setting can be silently ignored; see the definition's Name setter.
        /// </summary>
        public string Name
        {
            get
            {
                return Definition.Name;
            }
            set
            {
                Definition.Name = value;
            }
        }
    }
    [Serializable]
    public abstract class FaceGroupDef
        : DefinitionWithUpdate,
            IDefinitionWithUpdate,
            IDefinition,
            ICloneable,
            Collections.ILinkedListNode<IDefinitionWithUpdate>,
            IFaceGroupDef,
            ISerializable
    {
        /// <summary>
        /// Add, Remove and Update always swap in a new array and never write into the old one. A
        /// clone that shares the array through the copy constructor is therefore not changed by
        /// them.
        /// </summary>
        private IMoniker<INominalFace>[] faces;
        private string name;
        protected FaceGroupDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces, string name)
            : base(parent)
        {
            this.name = name;
            this.faces = Collections.CollectionHelper.ToArray(faces);
        }
        protected FaceGroupDef(FaceGroupDef other) : base(other)
        {
            faces = other.faces;
            name = other.name;
        }
        public new IFaceGroup GetEvaluation(IEvalContext context)
        {
            return (IFaceGroup)(base.GetEvaluation(context));
        }
        /// <summary>
        /// The key is fixed once per type and returned by UpdateWorkerKey for every instance.
        /// </summary>
        static FaceGroupDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return definitionUpdateWorkerKey;
            }
        }
        /// <summary>
        /// Keeps only monikers that resolve in the document. Fewer than two survivors make it
        /// return false and leave faces unchanged. Example: 3 monikers with 1 unresolvable keep 2,
        /// back up, shrink the array and return true; 2 with 1 unresolvable keep 1 and return
        /// false.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }
            IDocument document = base.Document;
            List<IMoniker<INominalFace>> monikers = new List<IMoniker<INominalFace>>(faces.Length);
            for (int i = 0; i < faces.Length; ++i)
            {
                if (faces[i].IsResolvable(document, this))
                    monikers.Add(faces[i]);
            }
            if (monikers.Count < 2)
                return false;
            // Backup runs before the array is replaced and only when something was dropped.
            if (monikers.Count < faces.Length)
            {
                base.Backup();
                faces = Collections.CollectionHelper.ToArray(monikers);
            }
            return true;
        }
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        protected internal FaceGroupDef(Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }
        /// <summary>
        /// Writes "faces" and "name", then sets FaceGroupDef_v1 as the type to rebuild from.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("faces", faces);
            info.AddValue("name", name);
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.FaceGroupDef_v1));
        }
        /// <summary>
        /// A stored null name falls back to the resource name FaceGroup, so name is never left null
        /// by this path.
        /// </summary>
        internal void SetObjectData(Serialization.FaceGroupDef_v1 data)
        {
            faces = data.faces;
            name = Properties.Resources.FaceGroup;
            if (data.name != null)
            {
                name = data.name;
            }
        }
        /// <summary>
        /// A read-only view over the array; changes must go through AddFace and RemoveFace.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces
        {
            get
            {
                return Collections.CollectionHelper.AsReadOnly(faces);
            }
        }
        /// <summary>
        /// Appends without a duplicate check; FaceGroup.AddFace does that check. Here Backup is
        /// called after the array is replaced.
        /// </summary>
        public void AddFace(IMoniker<INominalFace> nomFaceMoniker)
        {
            ICollection<IMoniker<INominalFace>> carrier = new List<IMoniker<INominalFace>>(faces);
            carrier.Add(nomFaceMoniker);
            faces = Collections.CollectionHelper.ToArray(carrier);
            base.Backup();
        }
        /// <summary>
        /// List.Remove drops only the first equal moniker. If none matches, the array is still
        /// rebuilt and Backup still runs.
        /// </summary>
        public void RemoveFace(IMoniker<INominalFace> nomFaceMoniker)
        {
            ICollection<IMoniker<INominalFace>> carrier = new List<IMoniker<INominalFace>>(faces);
            carrier.Remove(nomFaceMoniker);
            faces = Collections.CollectionHelper.ToArray(carrier);
            base.Backup();
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Setting the same value does nothing. A name already used by another face group
                // under the same part definition is dropped without error. The string equality is
                // case-sensitive.
                if (name == value)
                {
                    return;
                }
                foreach (IFaceGroupDef faceGroup in ((IDefinition)GetParent<IPartDef>()).GetChildren<IFaceGroupDef>())
                {
                    if (faceGroup != this && faceGroup.Name == value)
                    {
                        return;
                    }
                }
                Backup();
                name = value;
            }
        }
    }
    public static class FaceGroupHelper
    {
        /// <summary>
        /// Throws via Argument.IsNotNull for a null face and returns null for a deleted one. An
        /// occurrence is mapped to its master before its parent part is asked for the group.
        /// </summary>
        public static TFaceGroup FindGroup<TFaceGroup>(INominalFace nomFace)
            where TFaceGroup : class, IFaceGroup
        {
            Argument.IsNotNull("nomFace", nomFace);
            if (((IDeleteStateProvider)nomFace).IsDeleted)
            {
                return null;
            }
            nomFace = Occurrence.GetMaster(nomFace);
            return ((IEvaluation)nomFace).GetParent<IPart>().GetFaceGroup<TFaceGroup>(nomFace);
        }
        /// <summary>
        /// A null part yields the shared empty collection; otherwise groups are gathered into a new
        /// list.
        /// </summary>
        public static ICollection<TFaceGroup> GetGroups<TFaceGroup>(IPart part)
            where TFaceGroup : class, IFaceGroup
        {
            if (part is null)
            {
                return Collections.EmptyCollection<TFaceGroup>.Default;
            }
            List<TFaceGroup> set = new List<TFaceGroup>();
            GetGroups<TFaceGroup>(part, set);
            return set;
        }
        /// <summary>
        /// Depth first: the part's own groups, then those of each component's source part.
        /// Components with no source are skipped. A part reached through several components adds
        /// its groups once per visit, since a List keeps duplicates.
        /// </summary>
        private static void GetGroups<T>(IPart part, List<T> groups)
            where T : class, IFaceGroup
        {
            groups.AddRange(((IEvaluation)part).GetChildren<T>());
            foreach (IComponent innerComponent in part.Components)
            {
                IPart innerPart = innerComponent.Source;
                if (innerPart is null)
                {
                    continue;
                }
                GetGroups(innerPart, groups);
            }
        }
    }
}
