/*
 * Lets the user place a datum symbol note by picking a face. Enabling the tool subscribes it to
 * the window's selection changes and pushes it as a selection post filter, and disabling it
 * reverses both. Outside dynamic datum mode, and when an annotation parent exists, the filter
 * accepts only planar faces whose normal is perpendicular to the parent frame's normal. When the
 * selection changes to a face with an approximate point, a MakeDatumNoteCommand runs through the
 * session and creates the note there. Any other selection is cleared.
 */
namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Commands;
    using OblaLio.Geometry;

    internal class InsertDatumSymbolTool : DynamicDatumTool, ICustomSelection, ISelectionPostFilter
    {
        #region Construction
            public InsertDatumSymbolTool( IInteractionWindow window )
                : base( window )
            {
            }
        #endregion Construction

        /// <summary>
        /// Every datum receives the same default annotation-plane name, whatever the datum is.
        /// </summary>
        protected override string GenerateOptionalDatumName( IDatum datum )
        {
          return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            // The two branches mirror each other: the handler and post filter added when the value
            // is true are removed when it is false.
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    Window.SelectionChanged += Window_SelectionChanged;
                    ((IHasSelectionPostFilters)Window).PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.SelectionChanged -= Window_SelectionChanged;
                    ((IHasSelectionPostFilters)Window).PopSelectionPostFilter(this, true);
                }
            }
        }

        private void Window_SelectionChanged( object sender, SelectionEventArgs e )
        {
            var context = Window.RootContext;
            var selection = context.SingleSelectionPoint;

            // An empty pick, or a pick without a point, is cleared so no stale selection point
            // remains.
            if (selection.IsEmpty || selection.ApproximatePoint is null)
            {
                context.SingleSelectionPoint = SelectionPoint.Empty;
                return;
            }

            // Targets that are not faces are cleared in the same way, because the note command
            // needs a face.
            if (!(selection.Target is INominalFace face))
            {
                context.SingleSelectionPoint = SelectionPoint.Empty;
                return;
            }

            // The parent may be null if none is found; it is passed to the command unchanged.
            Session.Current.ExecuteCommand(new MakeDatumNoteCommand(GetAnnotationParent<IFramedEvaluation>(),
                                                                    face,
                                                                    selection.ApproximatePoint.Value));
        }

        bool? ICustomSelection.IsSelectionAllowed( CustomSelectionType customSelectionType )
        {
            // Status bar queries and live selection are always allowed; for other selection types
            // the method returns null and expresses no preference.
            switch( customSelectionType )
            {
            case CustomSelectionType.StatusBarQuery : // fall through
            case CustomSelectionType.Live:
                return true;
            default                  : return null;
            }
        }

        private TFramedEvaluation GetAnnotationParent<TFramedEvaluation>()
            where TFramedEvaluation : class, IFramedEvaluation
        {
            GetAnnotationParentAsFramed( Window, out IFramedEvaluation framed );
            // The cast returns null when the found parent is not a TFramedEvaluation.
            return framed as TFramedEvaluation;
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Dynamic datum mode accepts every target, and so does the case with no annotation
            // parent.
            if (DynamicDatumMode)
                return true;

            var parent = GetAnnotationParent<IFramedEvaluation>();
            if (parent == null)
                return true;

            if (target is INominalFace face)
            {
                // Faces without a planar surface are rejected.
                var plane = face.ModelerFace.GetSurface<IPlane>();
                if (plane == null)
                    return false;

                // Suppose the parent frame's DirZ is (0,0,1). A face on x=0 has normal (1,0,0) and
                // is accepted, while a face on z=0 has normal (0,0,1) and is rejected.
                return plane.DirZ.IsPerpendicularTo(parent.Frame.DirZ);
            }

            return false;
        }

        /// <summary>
        /// Captures the parent, face and point at construction; Apply only passes them to
        /// CreateDatumSymbolNormalNote, and the other steps do nothing.
        /// </summary>
        public class MakeDatumNoteCommand : ICommand
        {
            public MakeDatumNoteCommand( IFramedEvaluation parent, INominalFace nomFace, Point3D point )
            {
                framedParentForCallback = parent;
                nomFaceForCallback      = nomFace;
                selPointForCallback     = point;
            }

            public string Name => "Make Datum Note";

            public void Prepare()
            {
            }

            public void Apply()
            {
                DatumSymbolPresentation.CreateDatumSymbolNormalNote( framedParentForCallback, nomFaceForCallback, selPointForCallback );
            }

            public void Complete()
            {
            }

            public void Finally( bool succeeded )
            {
            }

            public bool IsAborted => false;

            private IFramedEvaluation framedParentForCallback;
            private INominalFace      nomFaceForCallback;
            private Point3D           selPointForCallback;
        }
    }
}
