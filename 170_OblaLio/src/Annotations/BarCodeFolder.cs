/*
 * Groups the barcode-label children of an evaluation under one implicit folder per master
 * evaluation. Create looks up or builds the folder for the parent's master in a static cache, then
 * maps it to the equivalent occurrence for the parent it was given, so all occurrences of one
 * master share a single underlying folder. GetBarCodeFolder is the entry point at update time. It
 * yields a folder only while the parent has barcode labels, and it clears the caller's stored
 * update state whenever the folder reference changes. Monikers rebuild the folder from the
 * parent's moniker, and instances get BarCodeFolderOcc wrappers.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public class BarCodeFolder : ImplicitEvaluation<IBarCodeFolder>, IBarCodeFolder
    {
        /// <summary>
        /// Shared by every call to Create. The key is the master evaluation, never an occurrence,
        /// so there is at most one folder per master.
        /// </summary>
        private static readonly WeakDictionary<IEvaluation, IBarCodeFolder> barCodeFolders =
            new WeakDictionary<IEvaluation, IBarCodeFolder>();

        public static IBarCodeFolder Create(IEvaluation parent)
        {
            // Keying by the master means two different occurrences of the same evaluation reach
            // the same cached folder.
            IEvaluation master = parent.GetMaster<IEvaluation>();
            IBarCodeFolder folder;
            if (!barCodeFolders.TryGetValue(master, out folder))
                barCodeFolders[master] = folder = new BarCodeFolder(master);
            // The cached folder belongs to the master, and this maps it back into the context of
            // the parent that was passed in.
            return parent.GetEquivalentOccurrence(folder);
        }


        #region IBarCodeFolder Implementation
        private BarCodeFolder(IEvaluation parent)
            : base(parent)
        {
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new BarCodeFolderMoniker<TEvaluation>(Parent.Moniker.ConvertToTypedMoniker<IEvaluation>());
        }

        public IMoniker<IBarCodeFolder> Moniker
        {
            get { return GetMoniker<IBarCodeFolder>(Context); }
        }

        public IMoniker<IBarCodeFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBarCodeFolder>(sourceContext);
        }

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            // The folder is bound to its parent when it is constructed, and any attempt to
            // reassign the parent throws.
            set { throw new System.NotSupportedException(); }
        }

        public ICollection<IBarcodeLabel> BarCodes
        {
            // The labels are read live from the parent on each access, so the list always reflects
            // the parent's current children.
            get { return Parent.GetChildren<IBarcodeLabel>(); }
        }

        public void Update()
        {
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BarCodeFolderOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // Deleting the folder means deleting each barcode label it lists.
            foreach (IBarcodeLabel barCode in BarCodes)
                barCode.Delete();
        }

        public bool IsDeleted
        {
            // A folder counts as deleted exactly when its parent does.
            get { return Parent.IsDeleted; }
        }

        public static void GetBarCodeFolder(IEvaluation parent, ref IBarCodeFolder oldBarCodeFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            IBarCodeFolder newFolder = null;

            // A parent with no barcode labels gets no folder, so newFolder stays null.
            if (parent.GetChildren<IBarcodeLabel>().Count > 0)
                newFolder = BarCodeFolder.Create(parent);

            // This is a reference comparison. A folder appearing (old null, new non-null),
            // disappearing, or being replaced by another object resets
            // lastDefUpdateStateForChildren to ObjectId.Empty. An unchanged folder leaves it as it
            // was.
            if ((object)newFolder != oldBarCodeFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldBarCodeFolder = newFolder;
        }
        #endregion
    }
}
