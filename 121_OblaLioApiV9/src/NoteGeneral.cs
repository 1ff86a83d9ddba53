/*
 * Exposes a note occurrence through the INote interface. Most text, layout and style members
 * forward to Master, the note's master object. Length values such as width, height and font size
 * pass through TransformToMaster so that callers work in this occurrence's space. AnnotationSpace
 * and Outline work on the occurrence subject itself. The static Wrap and Unwrap overloads convert
 * single subjects and collections by mapping each element through DocObjectGeneral.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.UserInterface;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
    internal class NoteGeneral : DocObjectGeneral, INote
    {
        internal NoteGeneral(global::OblaLio.Annotations.INoteOcc subject)
            : base(subject)
        { }

        internal new global::OblaLio.Annotations.INoteOcc RawSubject
        {
            get { return (global::OblaLio.Annotations.INoteOcc)base.RawSubject; }
        }

        private new global::OblaLio.Annotations.INoteOcc Subject
        {
            get { return (global::OblaLio.Annotations.INoteOcc)Unwrap("this", this); }
        }

        /// <summary>
        /// The result of DocObjectGeneral.Wrap is cast to INote, so a wrapper that does not
        /// implement INote raises InvalidCastException here.
        /// </summary>
        new internal static INote Wrap(global::OblaLio.Annotations.INote subject)
        {
            return (INote)DocObjectGeneral.Wrap(subject);
        }

        new internal static ICollection<INote> Wrap(ICollection<global::OblaLio.Annotations.INote> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate(global::OblaLio.Annotations.INote subject) { return Wrap(subject); });
        }

        new internal static IList<INote> Wrap(IList<global::OblaLio.Annotations.INote> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate(global::OblaLio.Annotations.INote subject) { return Wrap(subject); });
        }

        new internal static global::OblaLio.Annotations.INote Unwrap(string argName, INote wrapper)
        {
            return (global::OblaLio.Annotations.INote)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        new internal static ICollection<global::OblaLio.Annotations.INote> Unwrap(string argName, ICollection<INote> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(INote wrapper) { return Unwrap(argName, wrapper); });
        }

        new internal static IList<global::OblaLio.Annotations.INote> Unwrap(string argName, IList<INote> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(INote wrapper) { return Unwrap(argName, wrapper); });
        }


        /// <summary>
        /// The moniker comes from the occurrence subject, not from Master, so it names this
        /// occurrence.
        /// </summary>
        public new Moniker<INote> Moniker
        {
            get { return Moniker<INote>.GetMoniker(this.Subject); }
        }

        new public INote Original
        {
            get { return (INote)base.Original; }
        }

        new public Note Master
        {
            get { return (Note)base.Master; }
        }
        
        new public INote GetOccurrence(IList<Instance> instancePath)
        {
            return (INote)base.GetOccurrence(instancePath);
        }


        new public INote GetOccurrence(Instance instance)
        {
            return (INote)base.GetOccurrence(instance);
        }


        new public INote GetOccurrence(IDocObject companionOcc)
        {
            return (INote)base.GetOccurrence(companionOcc);
        }

        public IAnnotationParent Parent
        {
            get { return (IAnnotationParent)base.Parent; }
        }

        public AnnotationSpace AnnotationSpace
        {
            // Unlike the text members, the cosmetic space is read and written on this occurrence's
            // subject, converted between the internal and external enum forms.
            get { return Result(Access.Read, UseThread.Any, delegate { return AnnotationSpaceHelper.ToExternal(((global::OblaLio.Annotations.IAnnotation)this.Subject).CosmeticSpace); }); }
            set { Execute(Access.Write, UseThread.Any, delegate { ((global::OblaLio.Annotations.IAnnotation)this.Subject).CosmeticSpace = AnnotationSpaceHelper.ToInternal(value); }); }
        }

        public string Text
        {
            // Text carries no lengths, so the master's string is returned as it is.
            get { return Master.Text; }
        }

        public IList<TextRun> TextRuns
        {
            get
            {
                // The master's font sizes are in master space, and the inverse transform brings
                // each one into this occurrence's space.
                Matrix xToMaster = this.TransformToMaster.Inverse;
                IList<TextRun> runs = this.Master.TextRuns; // Get textruns from master.
                int count = runs.Count;
                TextRun[] result = new TextRun[count];
                for (int i = 0; i < count; ++i)
                {
                    TextRun run = runs[i];
                    // Only FontSize is rescaled. The other run properties are kept as the master
                    // reports them.
                    run.FontSize = xToMaster * run.FontSize;
                    result[i] = run;
                }

                return result;
            }
        }

        public TextAlignment Alignment
        {
            // Alignment, anchor point, fit and angle are not lengths, so they pass to and from the
            // master without conversion.
            get { return Master.Alignment; }
            set { Master.Alignment = value; }
        }

        public PointUV GetLocation(TextPoint textPoint)
        {
            return Master.GetLocation(textPoint);
        }

        public void SetLocation(PointUV anchorLocation, TextPoint anchorPoint)
        {
            Master.SetLocation(anchorLocation, anchorPoint);
        }

        public TextPoint AnchorPoint
        {
            get { return Master.AnchorPoint; }
            set { Master.AnchorPoint = value; }
        }

        public double Width
        {
            // Reading applies the inverse transform and writing applies the forward one. For
            // example, with a transform that doubles lengths, setting Width to 5 stores 10 on the
            // master, and reading it back gives 5.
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

        public void DeleteText(int index, int length)
        {
            // Index and length go to the master unchanged because the occurrence shows the
            // master's text, so character positions are the same in both.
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

        public void SetFontName(string fontName)
        {
            Master.SetFontName(fontName);
        }

        public void SetFontName(string fontName, int index, int length)
        {
            Master.SetFontName(fontName, index, length);
        }

        public void SetFontSize(double fontSize)
        {
            // Convert font size from cosmetic space to master
            double fontSizeInMasterSpace = TransformToMaster * fontSize;
            Master.SetFontSize(fontSizeInMasterSpace);
        }

        public void SetFontSize(double fontSize, int index, int length)
        {
            // Convert font size from cosmetic space to master
            double fontSizeInMasterSpace = TransformToMaster * fontSize;
            Master.SetFontSize(fontSizeInMasterSpace, index, length);
        }

        public ICollection<ITrimmedCurve> Outline
        {
            get
            {
                // Outline rendering is forced onto the main thread, while the other reads here
                // allow any thread.
                return Result(Access.Read, UseThread.Main, delegate
                {
                    // The handler collects the outline curves as RenderTextHelper traces the note
                    // text, and TrimmedCurve.Wrap then turns the handler's contents into the
                    // returned collection.
                    NoteOutlineHandler handler = new NoteOutlineHandler();
                    RenderTextHelper.GetNoteOutline(Subject, handler);

                    return TrimmedCurve.Wrap(handler);
                });
            }
        }

        [Extension(typeof(global::OblaLio.Annotations.INoteOcc))]
        internal new class Creator : WrapperCreator<global::OblaLio.IEvaluation, IDocObject>
        {
                    /// <summary>
                    /// The Extension attribute ties this creator to INoteOcc subjects. The cast
                    /// therefore expects every subject passed in to be a note occurrence.
                    /// </summary>
                    public override IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                return new NoteGeneral((global::OblaLio.Annotations.INoteOcc)subject);
            }
        }
    }
}
