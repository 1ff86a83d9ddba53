/*
 * Two face edit modes that share one call order: StartMode with the faces, then SubjectFaces while
 * editing, then EndMode. One keeps the faces in a bucket selection on the window's root context.
 * The other enters edit-blend mode with the faces and reads them back from the window's EditBlend.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using System.Collections.Generic;

    internal struct SelectionBucketEditMode : IFaceEditMode
    {
        private readonly SelectionBucket bucket;

        public SelectionBucketEditMode(SelectionBucket bucket)
        {
            this.bucket = bucket;
        }

        public bool StartMode(IInteractionWindow window, ICollection<INominalFace> faces)
        {
            // An empty face collection starts nothing and leaves the bucket as it was.
            if (faces.Count == 0)
            {
                return false;
            }

            var context = (IHasSelection)((IHasRootContext)window).RootContext;
            // The faces replace whatever the bucket held.
            context.BucketSelections[bucket] = CollectionHelper.ConvertAll<INominalFace, IEvaluation>(faces);
            return true;
        }

        public ICollection<INominalFace> SubjectFaces(IInteractionWindow window)
        {
            var context = (IHasSelection)((IHasRootContext)window).RootContext;
            // Only faces are read back from the bucket, so any other evaluations stored there are
            // left out.
            return CollectionHelper.Create(Walk.Filter<INominalFace>(context.BucketSelections[bucket]));
        }

        public void EndMode(IInteractionWindow window)
        {
            var context = (IHasSelection)((IHasRootContext)window).RootContext;
            // The bucket is reset to an empty collection rather than removed.
            context.BucketSelections[bucket] = EmptyCollection<IEvaluation>.Default;
        }
    }

    internal struct EditBlendEditMode : IFaceEditMode
    {
        public bool StartMode(IInteractionWindow window, ICollection<INominalFace> faces)
        {
            if (faces.Count == 0)
            {
                return false;
            }

            IList<Pair<FaceChain, IList<INominalFace>>> sets;
            // The sorted face sets serve only as a check: if the faces cannot be sorted, the mode
            // is not started.
            if (!EditBlend.SortFaces(faces, out sets))
            {
                return false;
            }

            // Calls StartEditBlendCommand to go into EditBlend mode and selects given faces.
            StartEditBlendCommand.Execute(window, true, CollectionHelper.ConvertAll<INominalFace, IEvaluation>(faces));
            return true;
        }

        public ICollection<INominalFace> SubjectFaces(IInteractionWindow window)
        {
            return ((IEditBlend)window).EditBlend.Faces;
        }

        public void EndMode(IInteractionWindow window)
        {
            // Closing runs only while the window is still in edit-blend mode, so EndMode after the
            // mode has already closed does nothing.
            if (((IEditBlend)window).IsEditBlend())
            {
                CloseEditBlendCommand.Execute(window);
            }
        }
    }
}
