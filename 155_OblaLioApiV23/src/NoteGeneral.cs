namespace OblaLio.Api.V23
{
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.UserInterface;

    /// <summary>
    /// This is the occurrence-level wrapper for a note. It routes internal note access through
    /// RemoteObject thread and access rules, or forwards it to the master Note.
    /// </summary>
    internal class NoteGeneral : DocObjectGeneral, INote
    {
        internal NoteGeneral(OblaLio.Annotations.INoteOcc subject) : base(subject) {}

        OblaLio.Annotations.INoteOcc Subject
        {
            // Subject goes through Unwrap with the argument name "this", so a failure is reported
            // as if the argument were this object. RawSubject only casts the stored value.
            get { return (OblaLio.Annotations.INoteOcc)Unwrap("this", this); }
        }

        internal static INote Wrap(OblaLio.Annotations.INote subject)
        {
            return (INote)DocObjectGeneral.Wrap(subject);
        }
        internal static ICollection<INote> Wrap(ICollection<OblaLio.Annotations.INote> subjects)
        {
            // Each element is wrapped one by one into a new array, so the result does not track
            // later changes to the input collection.
            return subjects.ToArray(Wrap);
        }

        internal static OblaLio.Annotations.INote Unwrap(string argName, INote wrapper)
        {
            return (OblaLio.Annotations.INote)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #region IAnnotation Members

        public new Moniker<INote> Moniker
        {
            get { return OblaLio.Api.V23.Moniker<INote>.GetMoniker(Subject); }
        }

        public new INote Original
        {
            get { return (INote)base.Original; }
        }

        public new Note Master
        {
            get { return (Note)base.Master; }
        }

        #endregion

        public new INote GetOccurrence(IList<Instance> instancePath)
        {
            return (INote)base.GetOccurrence(instancePath);
        }
        public new INote GetOccurrence(Instance instance)
        {
            return (INote)base.GetOccurrence(instance);
        }
        public new INote GetOccurrence(IDocObject companionOcc)
        {
            return (INote)base.GetOccurrence(companionOcc);
        }

        public new IAnnotationParent Parent
        {
            get { return (IAnnotationParent)base.Parent; }
        }

        public AnnotationSpace AnnotationSpace
        {
            // The annotation space is read from and written to this occurrence directly, not
            // through Master. It converts between the internal cosmetic space and the external
            // enum.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => AnnotationSpaceHelper.ToExternal(Subject.CosmeticSpace)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); }); }
        }

        public NoteCurvature Curvature
        {
            // Most members below forward to Master. Edits made through this occurrence therefore
            // change the master note, and every occurrence of it.
            get { return Master.Curvature; }
            set { Master.Curvature = value; }
        }

        public bool IsMirrored
        {
            get { return Master.IsMirrored; }
            set { Master.IsMirrored = value; }
        }

        public double LineSpacing
        {
            get { return Master.LineSpacing; }
            set { Master.LineSpacing = value; }
        }

        public INote Copy()
        {
            // Copy is done under write access because it adds a new note to the document. The
            // result is wrapped so callers get the API type.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => Wrap(NoteHelper.Copy(Subject)));
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get { return Master.HorizontalAlignment; }
            set { Master.HorizontalAlignment = value; }
        }

        public OblaLio.Api.V23.Geometry.PointUV GetLocation(LocationPoint locationPoint)
        {
            return Master.GetLocation(locationPoint);
        }
        public void SetLocation(OblaLio.Api.V23.Geometry.PointUV anchorLocation, LocationPoint anchorPoint)
        {
            Master.SetLocation(anchorLocation, anchorPoint);
        }

        public LocationPoint AnchorPoint
        {
            get { return Master.AnchorPoint; }
            set { Master.AnchorPoint = value; }
        }

        public double Width
        {
            // Width and Height are stored on the master in master space. Reading applies the
            // inverse transform and writing applies the forward one, so an occurrence under a
            // scaled instance reports sizes in its own space. For example, with a scale of 2, a
            // master width of 10 reads as 5 here.
            get { return TransformToMaster.Inverse * Master.Width; }
            set { Master.Width = TransformToMaster * value; }
        }

        public double Height
        {
            get { return TransformToMaster.Inverse * Master.Height; }
            set { Master.Height = TransformToMaster * value; }
        }

        public TextFit TextFit
        {
            get { return Master.TextFit; }
            set { Master.TextFit = value; }
        }

        public double Angle
        {
            get { return Master.Angle; }
            set { Master.Angle = value; }
        }

        public int EndIndex
        {
            get { return Master.EndIndex; }
        }

        public void DeleteText(int index, int length)
        {
            Master.DeleteText(index, length);
        }
        public void InsertText(int index, string text)
        {
            Master.InsertText(index, text);
        }
        public void ReplaceText(int index, int length, string text)
        {
            Master.ReplaceText(index, length, text);
        }
        public void ReplaceText(string text)
        {
            Master.ReplaceText(text);
        }

        public void SetBold(bool bold)
        {
            Master.SetBold(bold);
        }
        public void SetBold(bool bold, int index, int length)
        {
            Master.SetBold(bold, index, length);
        }

        public void SetItalic(bool italic)
        {
            Master.SetItalic(italic);
        }
        public void SetItalic(bool italic, int index, int length)
        {
            Master.SetItalic(italic, index, length);
        }

        public void SetUnderline(bool underline)
        {
            Master.SetUnderline(underline);
        }
        public void SetUnderline(bool underline, int index, int length)
        {
            Master.SetUnderline(underline, index, length);
        }

        public void SetStrikethrough(bool strikethrough)
        {
            Master.SetStrikethrough(strikethrough);
        }
        public void SetStrikethrough(bool strikethrough, int index, int length)
        {
            Master.SetStrikethrough(strikethrough, index, length);
        }

        public void SetCharacterSpacing(double spacing)
        {
            Master.SetCharacterSpacing(spacing);
        }
        public void SetCharacterSpacing(double spacing, int index, int length)
        {
            Master.SetCharacterSpacing(spacing, index, length);
        }

        public void SetFontName(string fontName)
        {
            Master.SetFontName(fontName);
        }
        public void SetFontName(string fontName, int index, int length)
        {
            Master.SetFontName(fontName, index, length);
        }

        /// <summary>
        /// The font size goes through the same transform to master space as Width and Height. The
        /// other formatting values, such as character spacing and line spacing, are passed through
        /// without it.
        /// </summary>
        public void SetFontSize(double fontSize)
        {
            Master.SetFontSize(TransformToMaster * fontSize);
        }
        public void SetFontSize(double fontSize, int index, int length)
        {
            Master.SetFontSize(TransformToMaster * fontSize, index, length);
        }

        public string Text
        {
            get { return Master.Text; }
        }

        public OblaLio.Api.V23.Geometry.Plane Plane
        {
            // The plane comes from the parent annotation plane, so it changes when the parent
            // changes.
            get { return Parent.AnnotationPlane; }
        }

        public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> TextOutline
        {
            // Outline rendering runs on the main application thread, while the simple property
            // reads use any thread. The handler collects the curves as the outline is rendered,
            // and it is then read as a list of trimmed curves for wrapping.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => { NoteOutlineHandler handler = new NoteOutlineHandler(); RenderTextHelper.GetNoteOutline(Subject, handler); return OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap((IList<OblaLio.Geometry.ITrimmedCurve>)handler); }); }
        }
        public ICollection<OblaLio.Api.V23.Geometry.Point[]> GetTextPolylines(double curveDeviation, double angleDeviation)
        {
            // Each argument is checked before it is clamped. If Argument.ValueIsNotNegative
            // returns without throwing, a negative value is still set to zero, so rendering never
            // gets a negative tolerance.
            Argument.ValueIsNotNegative("curveDeviation", curveDeviation);
            if (curveDeviation < 0) curveDeviation = 0;
            Argument.ValueIsNotNegative("angleDeviation", angleDeviation);
            if (angleDeviation < 0) angleDeviation = 0;
            // The handler is told whether the note is mirrored, so the polylines it builds follow
            // that setting. The call runs on the main thread, like TextOutline.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => { PolylineHandler handler = new PolylineHandler(IsMirrored); RenderTextHelper.GetNotePolyline(Subject, curveDeviation, angleDeviation, handler); return handler.Polylines; });
        }

        #region IHasVisibility members

        /// <summary>
        /// This is an explicit interface implementation, so IHasVisibility gets the master as
        /// IHasLayer without hiding the public Note Master.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            // Visibility is checked on this occurrence in the given appearance context. A null
            // result from GetVisibility means no explicit setting, as its bool? type allows.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
        }
        #endregion

        /// <summary>
        /// The extension attribute registers this creator for INoteOcc subjects, so general
        /// wrapping of a note occurrence produces a NoteGeneral.
        /// </summary>
        [Extension(typeof(OblaLio.Annotations.INoteOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new NoteGeneral((OblaLio.Annotations.INoteOcc)subject);
            }
        }
    }
}
