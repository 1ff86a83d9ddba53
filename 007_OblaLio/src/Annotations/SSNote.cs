/*
 * Creates and evaluates sketch notes whose frame follows the super-sketch context. Each Create
 * overload returns null when the IsSuperSketcherEnabled license flag is off or no master is found.
 * Otherwise it builds the definition on the master when the parent is an occurrence,
 * post-processes the new note and hands back the matching occurrence. Frame takes its origin from
 * the base frame but its axes from the parent's view-aligned frame, and TransformFromModelScale
 * looks the dimension scale up once and caches it.
 */
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public class SSNote : Note, ISSNote
    {
        #region Constructors

        /// <summary>
        /// Builds a free frame at (u, v) on the parent through AnnotationFrameFactory, whereas the
        /// other overloads take a ready frame.
        /// </summary>
        public static ISSNote Create(IEvaluation parent, double u, double v, ITextParagraphProperties properties)
        {
            Argument.IsNotNull("parent", parent);
            if (!License.Instance.IsSuperSketcherEnabled)
                return null;
            //if parent is an occurrence, work on its master
            ITransformOcc occ = parent as ITransformOcc;


            // For an occurrence the definition is built on its master, and occ is kept so the
            // result can be mapped back to that occurrence.
            if (occ != null)
                parent = Occurrence.GetMaster<IEvaluation>(parent);

            if (parent == null)
                return null;

            SSNoteDef def = new SSNoteDef(parent.Definition, AnnotationFrameFactory.CreateFreeFrame(parent, u, v), properties);

            ISSNote note = def.GetEvaluation(parent.Context) as ISSNote;
            PostProcessCreatedNote(note);

            // Maps the new note to its occurrence under the parent occurrence, so callers get a
            // note at the same level as the parent they passed in.
            if (occ != null)
                note = occ.GetEquivalentOccurrence<ISSNote>(note);

            return note;
        }

        public static ISSNote Create(IEvaluation parent, IEvaluatedAnnotationFrame noteFrame, ITextParagraphProperties properties)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("noteFrame", noteFrame);

            if (!License.Instance.IsSuperSketcherEnabled)
                return null;
            //if parent is an occurrence, work on its master
            ITransformOcc occ = parent as ITransformOcc;

            if (occ != null)
                parent = Occurrence.GetMaster<IEvaluation>(parent);

            if (parent == null)
                return null;

            SSNoteDef def = new SSNoteDef(parent.Definition, noteFrame, properties);

            ISSNote note = def.GetEvaluation(parent.Context) as ISSNote;
            PostProcessCreatedNote(note);

            if (occ != null)
                note = occ.GetEquivalentOccurrence<ISSNote>(note);

            return note;
        }

        /// <summary>
        /// Same flow as the overloads above, but passes setDefaultProperties to the definition in
        /// place of a properties object.
        /// </summary>
        public static ISSNote Create(IEvaluation parent, IEvaluatedAnnotationFrame noteFrame, bool setDefaultProperties)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("noteFrame", noteFrame);

            if (!License.Instance.IsSuperSketcherEnabled)
                return null;
            //if parent is an occurrence, work on its master
            ITransformOcc occ = parent as ITransformOcc;

            if (occ != null)
                parent = Occurrence.GetMaster<IEvaluation>(parent);

            if (parent == null)
                return null;

            SSNoteDef def = new SSNoteDef(parent.Definition, noteFrame, setDefaultProperties);

            ISSNote note = def.GetEvaluation(parent.Context) as ISSNote;
            PostProcessCreatedNote(note);

            if (occ != null)
                note = occ.GetEquivalentOccurrence<ISSNote>(note);

            return note;
        }

        protected internal SSNote(IEvalContext context, ISSNoteDef def)
          : base(context, def)
        {
        }
        #endregion

        #region IHasMoniker<INote> Members

        public IMoniker<ISSNote> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISSNote>(sourceContext);
        }

        public new IMoniker<ISSNote> Moniker
        {
            get { return GetMoniker<ISSNote>(Context); }
        }

        #endregion

        #region IHasDefinition<INoteDef> Members

        public new ISSNoteDef Definition
        {
            get { return (ISSNoteDef)base.Definition; }
        }

        #endregion

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SSNoteOcc((ITransformInstance)instance, this);
        }

        public override void Delete()
        {
            // A parent implementing IDeleteParent gets the first claim on the deletion; the base
            // delete runs only if there is no such parent or HandleChildDeletion returns false.
            IDeleteParent delParent = Parent as IDeleteParent;
            if (delParent == null || !delParent.HandleChildDeletion(this))
                base.Delete();
        }

        public override BoxUV PlaneBox
        {
            get { return AnnotationHelper.GetPlaneBox(this); }
        }

        public override IFrame Frame
        {
            get
            {
                // The axes always come from the parent's view-aligned plane and only the origin
                // from the base frame, so a frame assigned through the setter keeps its origin but
                // not its axes when read back.
                IPlane p = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(Parent);
                return new OblaLio.Geometry.Frame(((IHasOrigin)base.Frame).Origin, p.DirX, p.DirY);
            }
            set
            {
                base.Frame = value;
            }
        }

        /// <summary>
        /// The dimension scale that TransformFromModelScale looks up once and then reuses.
        /// </summary>
        private double? hk;

        public override double TransformFromModelScale
        {
            get
            {
                // Update checking is suspended for the lookup and restored in finally, even if the
                // scale lookup or the IDimensionPresentation cast throws.
                bool check = CheckUpdateAndSuspend();
                try
                {
                    // The first read stores the scale in hk, and later reads return it without
                    // another lookup.
                    if (hk == null)
                    {
                        var dimScl = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale((IDimensionPresentation)Parent);
                        hk = dimScl;
                    }
                    return hk.Value;
                }
                finally
                {
                    RestoreCheckUpdate(check);
                }
            }
        }
    }
}
