/*
 * A serializable moniker that identifies an image folder only by its parent moniker, since each
 * parent has one folder. Resolvability is delegated to the parent moniker, and retyping keeps it.
 * Resolution goes through ImageFolder.Create and so yields the cached folder.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable, AllowInStoredSelection(false)]
    class ImageFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvaluation, IImageFolder, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public ImageFolderMoniker()
        {
        }

        public ImageFolderMoniker(IImageFolder eval)
            : base(eval)
        {
        }

        public ImageFolderMoniker(IMoniker<IEvaluation> parentMoniker)
            : base(parentMoniker)
        {
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ImageFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        protected override IEvaluation GetObjectFromParent(IEvaluation parent)
        {
            // Going through Create means the resolved folder is the same cached instance that
            // direct access returns.
            return ImageFolder.Create(parent);
        }
    }
}
