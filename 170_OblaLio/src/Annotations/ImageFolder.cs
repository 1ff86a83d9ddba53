/*
 * Groups the reference-image children of an evaluation under one implicit folder per master
 * evaluation. Create caches a folder under the parent's master and maps it back to the equivalent
 * occurrence for the given parent, so all occurrences of a master share one folder. GetImageFolder
 * runs at update time. It returns a folder only while the parent has images, and it resets the
 * caller's update state whenever the folder reference changes. Monikers recreate the folder from
 * the parent's moniker, and instances get ImageFolderOcc wrappers.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public class ImageFolder : ImplicitEvaluation<IImageFolder>, IImageFolder
    {
        /// <summary>
        /// Shared by every call to Create, with at most one folder per master evaluation.
        /// </summary>
        private static readonly WeakDictionary<IEvaluation, IImageFolder> imageFolders = new WeakDictionary<IEvaluation, IImageFolder>();

        public static IImageFolder Create(IEvaluation parent)
        {
            // Keying by the master means all occurrences of one evaluation reach the same cached
            // folder.
            IEvaluation master = parent.GetMaster<IEvaluation>();
            IImageFolder folder;
            if (!imageFolders.TryGetValue(master, out folder))
                imageFolders[master] = folder = new ImageFolder(master);
            // The cached folder belongs to the master, and this maps it back into the context of
            // the parent that was passed in.
            return parent.GetEquivalentOccurrence(folder);
        }


        #region IImageFolder Implementation
        private ImageFolder(IEvaluation parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ImageFolderMoniker<TEvaluation>(Parent.Moniker.ConvertToTypedMoniker<IEvaluation>());
        }

        public IMoniker<IImageFolder> Moniker
        {
            get { return GetMoniker<IImageFolder>(Context); }
        }

        public IMoniker<IImageFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IImageFolder>(sourceContext);
        }

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            // The parent is fixed when the folder is constructed, and reassigning it throws.
            set { throw new System.NotSupportedException(); }
        }

        public ICollection<IRefImage> Images
        {
            // The images are read live from the parent, so the list always matches its current
            // children.
            get { return Parent.GetChildren<IRefImage>(); }
        }

        public void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new ImageFolderOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // Deleting the folder deletes each image it lists.
            foreach (IRefImage image in Images)
                image.Delete();
        }

        public bool IsDeleted
        {
            // A folder counts as deleted exactly when its parent does.
            get { return Parent.IsDeleted; }
        }

        public static void GetImageFolder(IEvaluation parent, ref IImageFolder oldImageFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            IImageFolder newFolder = null;

            // A parent without images gets no folder, and the result stays null.
            if (parent.GetChildren<IRefImage>().Count > 0)
                newFolder = ImageFolder.Create(parent);

            // This is a reference comparison. A folder appearing, disappearing or being replaced
            // resets lastDefUpdateStateForChildren to ObjectId.Empty.
            if ((object)newFolder != oldImageFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldImageFolder = newFolder;
        }
        #endregion
    }
}
