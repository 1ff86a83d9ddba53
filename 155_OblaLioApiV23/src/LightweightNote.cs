namespace OblaLio.Api.V23
{
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.SheetMetal;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Public wrapper around an internal sheet metal text, exposing a lightweight note on a part.
    /// Reads go through RemoteObject.Result so they run under read access on the permitted thread.
    /// </summary>
    public class LightweightNote : DocObject, ILightweightNote
    {
        internal LightweightNote(OblaLio.SheetMetal.ISheetMetalText subject) : base(subject)
        {
        }

        public Moniker<LightweightNote> Moniker =>
            Moniker<LightweightNote>.GetMoniker(this.Subject);

        Moniker<ILightweightNote> ILightweightNote.Moniker =>
            Moniker<ILightweightNote>.GetMoniker(this.Subject);

        /// <summary>
        /// This type is always the master, so Master returns itself and Original is null.
        /// </summary>
        LightweightNote ILightweightNote.Master =>
            this;

        ILightweightNote ILightweightNote.Original =>
            null;

        public ILightweightNote GetOccurrence(IList<Instance> instancePath) =>
            ((ILightweightNote) base.GetOccurrence(instancePath));

        public ILightweightNote GetOccurrence(Instance instance) =>
            ((ILightweightNote) base.GetOccurrence(instance));

        public ILightweightNote GetOccurrence(IDocObject companionOcc) =>
            ((ILightweightNote) base.GetOccurrence(companionOcc));

        public Part Parent =>
            ((Part) base.Parent);

        IPart ILightweightNote.Parent =>
            this.Parent;

        public Lettering Type =>
            RemoteObject.Result<Lettering>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LetteringHelper.ToExternal(this.Subject.Type));

        public LocationPoint AnchorPoint =>
            RemoteObject.Result<LocationPoint>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LocationPointHelper.ToExternal(((OblaLio.Annotations.INote)this.Subject.Note).AnchorPosition));

        /// <summary>
        /// Runs outside RemoteObject.Result, unlike the other reads. The result is null unless the
        /// parent is a folded part or a flat pattern with unfold info.
        /// </summary>
        public IDesignFace AnchorFace =>
            DesignFace.Wrap(LightweightNoteHelper.GetAnchorFace(DocObject.Unwrap("parent", this.Parent) as OblaLio.IPart, this.Subject));

        /// <summary>
        /// Alignment comes from the paragraph owning the first regular text run (null asks for the
        /// first). This assumes the note has at least one such run.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment =>
            RemoteObject.Result<HorizontalAlignment>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TextAlignmentHelper.ToExternal(((OblaLio.Annotations.INote)this.Subject.Note).NoteText.GetNextRegularTextRun((OblaLio.Annotations.IRegularTextRun) null).Parent.Properties.TextAlign));

        /// <summary>
        /// Unlike most reads, this one and TextOutline require the main thread.
        /// </summary>
        public string Text =>
            RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => OblaLio.Annotations.TextHelper.GetString(((OblaLio.Annotations.INote)this.Subject.Note).NoteText));

        public OblaLio.Api.V23.Geometry.Point Location
        {
            get
            {
                // The cast is taken outside the lambda, so a note that is not an Annotation yields
                // null here and fails only when the lambda runs.
                OblaLio.Annotations.Annotation annotation = this.Subject.Note as OblaLio.Annotations.Annotation;
                return RemoteObject.Result<OblaLio.Api.V23.Geometry.Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => OblaLio.Api.V23.Geometry.Point.Wrap(annotation.GetAnchorPoint(annotation.AnchorPosition)));
            }
        }

        public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> TextOutline =>
            RemoteObject.Result<IList<OblaLio.Api.V23.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () => {
                // The outline is computed in the context of the owning part, so the same text can
                // give different curves on a folded part and on a flat pattern.
                OblaLio.IPart part = DocObject.Unwrap("parent", this.Parent) as OblaLio.IPart;
                return OblaLio.Api.V23.Geometry.TrimmedCurve.Wrap(CollectionHelper.ToList<OblaLio.Geometry.ITrimmedCurve>(OblaLio.UserInterface.SheetMetalTextHelper.GetTextOutline(this.Subject, part)));
            });

        private OblaLio.SheetMetal.ISheetMetalText Subject =>
            ((OblaLio.SheetMetal.ISheetMetalText) DocObject.Unwrap("this", this));

        /// <summary>
        /// Registers this creator for ISheetMetalText, so DocObject.Wrap builds a LightweightNote
        /// for those subjects.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalText))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject) =>
                new LightweightNote((OblaLio.SheetMetal.ISheetMetalText) subject);
        }
    }
}
