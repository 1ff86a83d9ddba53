/*
 * Provides an implicit note folder that groups the notes of a parent evaluation. Create keeps one
 * NoteFolder per master of the parent and returns the occurrence of it that matches the given
 * parent. NoteFolderOcc maps the notes through an instance. NoteFolderMoniker stores only the
 * parent's moniker and rebuilds the folder by calling Create on the resolved parent. GetNoteFolder
 * lets a parent decide whether a folder exists: there is one only while the parent has qualifying
 * notes.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Connect;

namespace OblaLio.Annotations
{
    [Serializable, AllowInStoredSelection(false)]
    internal class NoteFolderMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<IEvaluation, INoteFolder, TEvaluation>
      where TEvaluation : class, IEvaluation
    {
        public NoteFolderMoniker()
        {
        }

        public NoteFolderMoniker(INoteFolder eval)
          : base(eval)
        {
        }

        public NoteFolderMoniker(IMoniker<IEvaluation> parentMoniker)
          : base(parentMoniker)
        {
        }

        /// <summary>
        /// Resolvability is exactly that of the parent moniker.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        /// <summary>
        /// Only the type argument changes; the same parent moniker is kept.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new NoteFolderMoniker<TOtherEvaluation>(ParentMoniker);
        }

        /// <summary>
        /// Going through Create means resolution returns the cached folder, not a fresh one.
        /// </summary>
        protected override IEvaluation GetObjectFromParent(IEvaluation parent)
        {
            return NoteFolder.Create(parent);
        }
    }

    public class NoteFolder : ImplicitEvaluation<INoteFolder>, INoteFolder
    {
        /// <summary>
        /// All occurrences of one master share a single cached folder; each caller gets the
        /// occurrence equivalent to its own parent.
        /// </summary>
        public static INoteFolder Create(IEvaluation parent)
        {
            IEvaluation master = Occurrence.GetMaster(parent);
            INoteFolder result;
            if (!noteFolders.TryGetValue(master, out result))
            {
                noteFolders[master] = result = new NoteFolder(master);
            }
            return Occurrence.GetEquivalentOccurrence(parent, result);
        }

        /// <summary>
        /// Keyed by master evaluation, so lookups from any occurrence of the same master hit the
        /// same entry.
        /// </summary>
        private static readonly WeakDictionary<IEvaluation, INoteFolder> noteFolders =
          new WeakDictionary<IEvaluation, INoteFolder>();

        private NoteFolder(IEvaluation parent)
          : base(parent)
        {
        }

        /// <summary>
        /// The moniker is built from the parent's moniker because the folder is implicit and is
        /// recreated from its parent.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new NoteFolderMoniker<TEvaluation>(Parent.Moniker.ConvertToTypedMoniker<IEvaluation>());
        }

        public IMoniker<INoteFolder> Moniker
        {
            get { return GetMoniker<INoteFolder>(Context); }
        }

        public IMoniker<INoteFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INoteFolder>(sourceContext);
        }

        /// <summary>
        /// The parent is fixed at construction; assigning it throws NotSupportedException.
        /// </summary>
        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Keeps notes that are occurrences, or that are non-null and not implicit; implicit notes
        /// that are not occurrences are skipped.
        /// </summary>
        static ICollection<INote> GetNotes(IEvaluation parent)
        {
            return parent.GetChildren<INote>().Filter(n => n is IOccurrence || n is { IsImplicit: false });
        }

        public ICollection<INote> Notes
        {
            get
            {
                return GetNotes(Parent);
            }
        }

        public new void Update()
        {
            base.Update();
        }


        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other instance type makes the cast
            // throw.
            return new NoteFolderOcc((ITransformInstance)instance, this);
        }


        /// <summary>
        /// Deleting the folder deletes each listed note, while the cached folder object itself
        /// stays in the dictionary.
        /// </summary>
        public override void Delete()
        {
            foreach (var note in Notes)
            {
                note.Delete();
            }
        }


        public bool IsDeleted
        {
            // Deletion state follows the parent's.
            get { return Parent.IsDeleted; }
        }

        /// <summary>
        /// Called with the caller's stored folder and update id. When the folder changes between
        /// null and non-null, for example when a first note is added, the id is reset to
        /// ObjectId.Empty and oldNoteFolder takes the new value.
        /// </summary>
        public static void GetNoteFolder(IEvaluation parent, ref INoteFolder oldNoteFolder, ref ObjectId lastDefUpdateStateForChildren)
        {
            INoteFolder noteFolder = GetNotes(parent).Any() ? Create(parent) : null;
            if (noteFolder != oldNoteFolder)
                lastDefUpdateStateForChildren = ObjectId.Empty;

            oldNoteFolder = noteFolder;
        }
    }


    public class NoteFolderOcc : TransformOcc, INoteFolderOcc
    {
        public NoteFolderOcc(ITransformInstance instance, INoteFolder eval)
          : base(instance, eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nested instancing wraps this occurrence, not the original folder.
            return new NoteFolderOcc((ITransformInstance)instance, this);
        }

        public new INoteFolder Original
        {
            get { return (INoteFolder)base.Original; }
        }

        public new INoteFolder Master
        {
            get { return (INoteFolder)base.Master; }
        }

        public IMoniker<INoteFolder> Moniker
        {
            get { return GetMoniker<INoteFolder>(Context); }
        }

        public IMoniker<INoteFolder> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INoteFolder>(sourceContext);
        }

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { throw new NotSupportedException(); }
        }

        public ICollection<INote> Notes
        {
            get
            {
                // The notes are the original folder's notes, mapped to occurrences through this
                // occurrence.
                return GetOccurrences(Original.Notes);
            }
        }
    }
}
