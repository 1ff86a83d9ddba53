/*
 * A part evaluation that derives one generated body for each nominal body of its parent part. It
 * also derives simple faces, simple edges and blend faces for fragments of nominal faces and
 * edges. Each derived object is made on demand and cached in a weak dictionary keyed by its
 * nominal source or fragment, so repeated lookups return the same object while it is still held.
 * Generated bodies appear as children through a virtual list that rereads the parent's nominal
 * bodies on each call.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
   public class GeneratedPart : Evaluation, IGeneratedPart
   {
      /// <summary>
      /// Builds a fresh GeneratedPartDef from the parent's definition and evaluates it in the
      /// parent's context.
      /// </summary>
      public static IGeneratedPart Create(IPart parent)
      {
         Argument.IsNotNull("parent", parent);
         return new GeneratedPartDef(parent.Definition).GetEvaluation(parent.Context);
      }

      /// <summary>
      /// These are weak caches: an entry can be swept once its value is no longer held elsewhere,
      /// and the next request then builds a fresh object.
      /// </summary>
      private readonly WeakDictionary<INominalBody, GeneratedBody> bodyTable = new WeakDictionary<INominalBody, GeneratedBody>(CompactionPolicy.Sweep, 100);

      private readonly WeakDictionary<FaceFragment, SimpleFace> simpleFaceTable = new WeakDictionary<FaceFragment, SimpleFace>(CompactionPolicy.Sweep, 100);
      private readonly WeakDictionary<EdgeFragment, SimpleEdge> simpleEdgeTable = new WeakDictionary<EdgeFragment, SimpleEdge>(CompactionPolicy.Sweep, 100);
      private readonly WeakDictionary<EdgeFragment, BlendFace> blendFaceTable = new WeakDictionary<EdgeFragment, BlendFace>(CompactionPolicy.Sweep, 100);

      protected internal GeneratedPart(IEvalContext context, IGeneratedPartDef def) : base(context, def)
      {
      }

      #region IGeneratedPart Members

      public IMoniker<IGeneratedPart> GetTargetMoniker(IEvalContext sourceContext)
      {
         return GetMoniker<IGeneratedPart>(sourceContext);
      }

      public IMoniker<IGeneratedPart> Moniker
      {
         get { return GetMoniker<IGeneratedPart>(Context); }
      }

      public new IGeneratedPartDef Definition
      {
         get { return (IGeneratedPartDef)base.Definition; }
      }

      public new IPart Parent
      {
         get { return (IPart)base.Parent; }
         set { base.Parent = value; }
      }

      #endregion

      #region IOccurrence Members

      /// <summary>
      /// Occurrences wrap this evaluation in a GeneratedPartOcc.
      /// </summary>
      public sealed override IOccurrence CreateOccurrence(IInstance instance)
      {
         return new GeneratedPartOcc(instance, this);
      }

      #endregion

      #region IGeneratedPart Members

      /// <summary>
      /// A read-only view computed from the parent part on every call rather than stored. Generated
      /// bodies are fetched or made through GetGeneratedBody as enumeration reaches them.
      /// </summary>
      private class GeneratedBodyChildren<TChild> : ReadOnlyList<TChild>
         where TChild : class, IEvaluation
      {
         private readonly GeneratedPart genDesign;

         public GeneratedBodyChildren(GeneratedPart genDesign)
         {
            this.genDesign = genDesign;
         }

         /// <summary>
         /// True only for a generated body of this very part whose nominal source is not deleted.
         /// </summary>
         public override bool Contains(TChild item)
         {
            bool contains = false;
            IGeneratedBody genBody = item as IGeneratedBody;
            if (genBody != null && genBody.Parent == genDesign)
            {
               contains = !genBody.NominalSource.IsDeleted;
            }
            return contains;
         }

         /// <summary>
         /// Counts the parent's nominal bodies, not cached generated ones, and gives zero when
         /// TChild cannot hold an IGeneratedBody.
         /// </summary>
         public override int Count
         {
            get
            {
               int count = 0;
               if (typeof(TChild).IsAssignableFrom(typeof(IGeneratedBody)))
               {
                  count = genDesign.Parent.GetChildren<INominalBody>().Count;
               }
               return count;
            }
         }

         /// <summary>
         /// Uses the same type gate as Count, so the list is empty for other child types.
         /// </summary>
         public override IEnumerator<TChild> GetEnumerator()
         {
            if (!typeof (TChild).IsAssignableFrom(typeof (IGeneratedBody)))
               yield break;
            foreach (INominalBody nomBody in genDesign.Parent.GetChildren<INominalBody>())
               yield return (TChild) genDesign.GetGeneratedBody(nomBody);
         }
      }

      /// <summary>
      /// Base children come first, followed by the generated bodies.
      /// </summary>
      public override IList<TChild> GetChildren<TChild>()
      {
         return CompoundList<TChild>.Create(new IList<TChild>[] { base.GetChildren<TChild>(), new GeneratedBodyChildren<TChild>(this) });
      }

      public ICollection<IGeneratedBody> Bodies
      {
         get { return this.GetChildren<IGeneratedBody>(); }
      }

      /// <summary>
      /// The cache is keyed by fragment. If the cached face's parent body has a nominal source
      /// other than the fragment's current body, the face is moved. For example, a face cached
      /// under A's generated body whose original face now lies in body B is reparented to B's
      /// generated body.
      /// </summary>
      private ISimpleFace GetSimpleFace(FaceFragment faceFragment)
      {
         INominalBody nomBody = faceFragment.OriginalFace.Parent;
         SimpleFace simpleFace = simpleFaceTable.DemandValue(
             faceFragment,
             delegate(FaceFragment e) { return new SimpleFace(GetInternalGeneratedBody(nomBody), faceFragment); });
         if (simpleFace.Parent.NominalSource != nomBody)
            simpleFace.SetParent(GetInternalGeneratedBody(nomBody));
         return simpleFace;
      }

      /// <summary>
      /// Follows the same lookup-and-reparent steps as GetSimpleFace, for edge fragments.
      /// </summary>
      private ISimpleEdge GetSimpleEdge(EdgeFragment edgeFragment)
      {
         INominalBody nomBody = edgeFragment.OriginalEdge.Parent;
         SimpleEdge simpleEdge = simpleEdgeTable.DemandValue(
             edgeFragment,
             delegate(EdgeFragment e) { return new SimpleEdge(GetInternalGeneratedBody(nomBody), edgeFragment); });
         if (simpleEdge.Parent.NominalSource != nomBody)
            simpleEdge.SetParent(GetInternalGeneratedBody(nomBody));
         return simpleEdge;
      }

      /// <summary>
      /// Follows the same steps again for blend faces, keyed by edge fragment in a separate table.
      /// </summary>
      private IBlendFace GetBlendFace(EdgeFragment edgeFragment)
      {
         INominalBody nomBody = edgeFragment.OriginalEdge.Parent;
         BlendFace blendFace = blendFaceTable.DemandValue(
             edgeFragment,
             delegate(EdgeFragment e) { return new BlendFace(GetInternalGeneratedBody(nomBody), edgeFragment); });
         if (blendFace.Parent.NominalSource != nomBody)
            blendFace.SetParent(GetInternalGeneratedBody(nomBody));
         return blendFace;
      }

      /// <summary>
      /// Returns the one generated body for each nominal source body while its weak entry lives.
      /// </summary>
      private GeneratedBody GetInternalGeneratedBody(INominalBody sourceBody)
      {
         return bodyTable.DemandValue(
             sourceBody,
             delegate(INominalBody e) { return new GeneratedBody(this, sourceBody); });
      }

      /// <summary>
      /// The flag is stored on the definition, not on this evaluation.
      /// </summary>
      public bool ApplyBlends
      {
         get { return Definition.ApplyBlends; }
         set { Definition.ApplyBlends = value; }
      }

      public IGeneratedBody GetGeneratedBody(INominalBody sourceBody)
      {
         Argument.IsNotNull("sourceBody", sourceBody);
         return GetInternalGeneratedBody(sourceBody);
      }

      /// <summary>
      /// The fragment list comes from the internal form of the generated body for the face's own
      /// body.
      /// </summary>
      public ICollection<ISimpleFace> GetSimpleFaces(INominalFace nomFace)
      {
         Argument.IsNotNull("nomFace", nomFace);
         return GetInternalGeneratedBody(nomFace.Parent).InternalForm.GetSimpleFaces(nomFace);
      }

      /// <summary>
      /// Wraps the face and index in a new FaceFragment key, so cache hits depend on how
      /// FaceFragment compares as a dictionary key.
      /// </summary>
      public ISimpleFace GetSimpleFace(INominalFace nomFace, int fragmentIndex)
      {
         Argument.IsNotNull("nomFace", nomFace);
         return GetSimpleFace(new FaceFragment(nomFace, fragmentIndex));
      }

      public ICollection<ISimpleEdge> GetSimpleEdges(INominalEdge nomEdge)
      {
         Argument.IsNotNull("nomEdge", nomEdge);
         return GetInternalGeneratedBody(nomEdge.Parent).InternalForm.GetSimpleEdges(nomEdge);
      }

      public ISimpleEdge GetSimpleEdge(INominalEdge nomEdge, int fragmentIndex)
      {
         Argument.IsNotNull("nomEdge", nomEdge);
         return GetSimpleEdge(new EdgeFragment(nomEdge, fragmentIndex));
      }

      /// <summary>
      /// Like the face lookups, asks the internal form of the generated body for the edge's own
      /// body.
      /// </summary>
      public ICollection<IBlendFace> GetBlendFaces(INominalEdge nomEdge)
      {
         Argument.IsNotNull("nomEdge", nomEdge);
         return GetInternalGeneratedBody(nomEdge.Parent).InternalForm.GetBlendFaces(nomEdge);
      }

      public IBlendFace GetBlendFace(INominalEdge nomEdge, int fragmentIndex)
      {
         Argument.IsNotNull("nomEdge", nomEdge);
         return GetBlendFace(new EdgeFragment(nomEdge, fragmentIndex));
      }

      #endregion
   }
}
