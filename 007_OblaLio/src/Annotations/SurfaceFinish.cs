/*
 * Holds the core of a surface finish annotation: how its line weight is chosen, its implicit note
 * children and its factory. The note cache builds one note per template field name and stays valid
 * until the definition's UpdateState changes. Before use, the cache calls back into
 * CheckUpdateNoteCache, while Update forces invalidation outright. GetChildren merges the base
 * children with the cached notes and a single lazily created handle box, picking which to add by
 * the requested child type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Geometry = OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public partial class SurfaceFinish : Annotation, ISurfaceFinish, IDeleteParent
    {
        /// <summary>
        /// Created in the constructor because it is readonly; it holds the implicit
        /// ISurfaceFinishNote children, one per field name of the current template.
        /// </summary>
        private readonly SurfaceFinishNoteCache noteCache;

        /// <summary>
        /// Null until GetNoteHandleBox first runs; after that it is never reset, so every caller
        /// gets the same box.
        /// </summary>
        private INoteHandleBox noteHandleBox;

        /// <summary>
        /// Lets the class reach members through its ISurfaceFinish interface view, including any
        /// that are implemented explicitly.
        /// </summary>
        protected ISurfaceFinish ISurfaceFinish
        {
            get { return this; }
        }

        public override LineWeight EffectiveLineWeight
        {
            get
            {
                // An override that is valid on the definition wins; otherwise the default comes
                // from the detail settings for the annotation type.
                return ISurfaceFinish.OverrideLineWeight.IsValid
                    ? ISurfaceFinish.OverrideLineWeight
                    : LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }
        }

        public override LineWeight OverrideLineWeight
        {
            get { return ISurfaceFinish.Definition.OverrideLineWeight; }
            set { ISurfaceFinish.Definition.OverrideLineWeight = value; }
        }

        /// <summary>
        /// Invalidates the notes only when the definition's UpdateState differs from the one
        /// recorded last time, so repeated checks between edits cost one comparison. A deleted
        /// finish is left untouched.
        /// </summary>
        private void CheckUpdateNoteCache()
        {
            if (IsDeleted)
                return;

            IDefinition def = Definition;
            ObjectId updateState = def.UpdateState;
            if (updateState == updateStateAtLastCacheUpdate)
                return;

            noteCache.Invalidate();

            // The state is recorded after invalidating, so the next check with an unchanged
            // definition returns early.
            updateStateAtLastCacheUpdate = updateState;
        }

        /// <summary>
        /// Invalidates unconditionally after updating the base and the definition. It then stores
        /// the UpdateState read after Definition.Update, so the next CheckUpdateNoteCache does not
        /// invalidate a second time.
        /// </summary>
        public void Update()
        {
            base.Update();
            Definition.Update();
            noteCache.Invalidate();
            updateStateAtLastCacheUpdate = Definition.UpdateState;
        }

        private INoteHandleBox GetNoteHandleBox()
        {
            if (noteHandleBox == null)
            {
                // If two threads race, only the first box is stored; the losing instance is
                // discarded, and both return the stored one.
                System.Threading.Interlocked.CompareExchange<INoteHandleBox>(ref noteHandleBox, new NoteHandleBox(this), null);
            }
            return noteHandleBox;
        }
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> baseChildren = base.GetChildren<TChild>();

            // These checks are true when TChild is the named interface or one of its base types,
            // so a common base type such as object matches both and takes the combined branch.
            bool isNoteType = typeof(TChild).IsAssignableFrom(typeof(ISurfaceFinishNote));
            bool isHandleType = typeof(TChild).IsAssignableFrom( typeof(INoteHandleBox));

            if (isHandleType && isNoteType)
            {
                // The handle box goes at index 0 and the notes follow from index 1; three notes
                // give an array of length 4.
                TChild[] all = new TChild[noteCache.Children.Length + 1];
                noteCache.Children.CopyTo(all, 1);
                all[0] = (TChild)GetNoteHandleBox();
                return Collections.CompoundList<TChild>.Create(baseChildren, all);
            }

            if (isNoteType)
            {
                // The double cast relies on reference-array covariance, because TChild is a
                // supertype of ISurfaceFinishNote.
                return Collections.CompoundList<TChild>.Create(baseChildren, (TChild[])(object)noteCache.Children);
            }

            if (isHandleType)
            {
                return Collections.CompoundList<TChild>.Create(baseChildren, Collections.ListHelper.Create(new TChild[] { (TChild)GetNoteHandleBox() }));
            }

            // When TChild matches neither type, only the base children are returned.
            return baseChildren;
        }

        public static char[] DirectionOfLaySymbols = new char[]
                                                         {
                                                             '\0', '=', '\uF06A', 'X',
                                                             'M', 'C', 'R', 'P'
                                                         };


        /// <summary>
        /// Builds a definition from the parent's definition, the frame and the document's default
        /// template, then evaluates it in the parent's context. Finally it sets the master override
        /// colour to the annotation creation colour from the detail settings, which assumes the
        /// evaluation is a SurfaceFinish.
        /// </summary>
        public static ISurfaceFinish Create(IPlanarEvaluation parent, IEvaluatedAnnotationFrame frame)
        {
            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(parent.Context);
            SurfaceFinishDef surfFinDef = new SurfaceFinishDef(parent.Definition, frame, SurfaceFinishTemplate.DemandDefaultTemplate(settings));
            ISurfaceFinish p = surfFinDef.GetEvaluation(parent.Context);
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(p);
            ((SurfaceFinish)p).MasterOverrideColor = detailSettings.AnnotationCreationColor;
            return p;
        }


        /// <summary>
        /// Each template field name is the data for one note. A note is kept when its
        /// ImplicitEvalIndex equals the name, and otherwise a new SurfaceFinishNote is made for
        /// that name.
        /// </summary>
        class SurfaceFinishNoteCache : ImplicitChildCache<ISurfaceFinish, ISurfaceFinishNote, string>
        {
            public SurfaceFinishNoteCache(ISurfaceFinish parent)
                : base(parent)
            {
            }
            protected override void CheckUpdateParent(ISurfaceFinish parent)
            {
                ((SurfaceFinish)(object)parent).CheckUpdateNoteCache();
            }
            protected override IEnumerable<string> GetChildData(ISurfaceFinish finish)
            {
                return finish.Template.FieldNames;
            }
            protected override bool ChildDataEqual(ISurfaceFinishNote child, string data)
            {
                return child.ImplicitEvalIndex == data;
            }
            protected override ISurfaceFinishNote GetNewChild(ISurfaceFinish finish, string data)
            {
                return new SurfaceFinishNote(finish, data);
            }
        }
    }
}
