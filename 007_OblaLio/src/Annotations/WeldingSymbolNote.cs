/*
 * Implements an implicit child note of a welding symbol that binds itself to one text element of
 * the parent's presentation. Setting NoteText and then LockText to true searches the parent's weld
 * dimension handles, and then its tail handles, for the handle that owns that exact text object.
 * From the match it records the reference line index, the joint location, the dimension type and
 * an anchor position. Unlocking clears that state, so a note can be moved to another text only by
 * unlocking, assigning NoteText and locking again. The next and previous navigation methods follow
 * that sequence over a list ordered by reference line, and each wraps around at the ends.
 */
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Annotations
{
    internal class WeldingSymbolNote : ImplicitChildNote<IWeldingSymbolNote, IWeldingSymbol>, IWeldingSymbolNote, IHasImplicitEvalIndex<int>
    {
        private IText text;
        private bool lockText;
        private JointReference location;
        private WeldDimensionType dimensionType;
        private bool isTail;
        private AnchorPosition anchorPosition;
        /// <summary>
        /// Stays -1 while no text is locked, and is reset to -1 on unlock.
        /// </summary>
        private int referenceLineIndex = -1;

        public WeldingSymbolNote(IWeldingSymbol parent) : base (parent)
        {
        }
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new WeldingSymbolNoteMoniker<TEvaluation>(this);
        }

        protected IWeldingSymbolNote IWeldingSymbolNote => this;

        public IWeldingSymbol Parent => base.Parent;

        public bool LockText {
            get => lockText;
            set
            {
                if (lockText == value) return;

                lockText = value;
                if (lockText)
                {
                    // A text that is only whitespace is emptied once it is locked.
                    if (string.IsNullOrWhiteSpace(text.SimpleString))
                    {
                        this.text.DeleteAll();
                    }
                    var parentWeldingSymbol = Parent;
                    var parentWeldingSymbolPresentation = parentWeldingSymbol.WeldingSymbolPresentation;

                    // Starts as true so that the tail search below runs only when no weld
                    // dimension handle owns the text.
                    isTail = true;
                    foreach(IWeldDimensionHandle textElement in parentWeldingSymbolPresentation.WeldDimensionHandles)
                    {
                        // The object cast forces a reference comparison, so only the handle
                        // holding this very text instance matches, even when another text has
                        // equal content.
                        if((object)textElement.Text == text)
                        {
                            referenceLineIndex = parentWeldingSymbol[textElement.ReferenceLine];
                            location = textElement.Weld.Location;
                            dimensionType = textElement.Type;
                            isTail = false;
                            // Longitudinal dimensions anchor at the left top and main dimensions
                            // at the right top; for example, a SecondaryFilletMain match gives
                            // RightTop, and any other type gives TopCenter.
                            switch (dimensionType)
                            {
                                case WeldDimensionType.Longitudinal:
                                case WeldDimensionType.SecondaryFilletLongitudinal:
                                    anchorPosition = AnchorPosition.LeftTop;
                                    break;
                                case WeldDimensionType.Main:
                                case WeldDimensionType.SecondaryFilletMain:
                                    anchorPosition = AnchorPosition.RightTop;
                                    break;
                                default:
                                    anchorPosition = AnchorPosition.TopCenter;
                                    break;
                            }
                            break;
                        }
                    }

                    // find if note is for tail text
                    if (isTail)
                    {
                        // When neither search matches, isTail ends up false and the other fields
                        // keep the values they had before the lock.
                        isTail = false;
                        foreach(var textElement in parentWeldingSymbolPresentation.TailHandles)
                        {
                            if((object)textElement.Text == text)
                            {
                                isTail = true;
                                referenceLineIndex = parentWeldingSymbol[textElement.ReferenceLine];
                                // The anchor goes on the side facing away from the tail, so a tail
                                // drawn on the left anchors at its right centre.
                                if (textElement.OnTheLeft)
                                {
                                    anchorPosition = AnchorPosition.RightCenter;
                                }
                                else
                                {
                                    anchorPosition = AnchorPosition.LeftCenter;
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // On unlock, a whitespace-only text is replaced by a single space.
                    if (string.IsNullOrWhiteSpace(text.SimpleString))
                    {
                        this.text.DeleteAll();
                        this.text.InsertText(1, " ");
                    }
                    // Dropping the text lets a later NoteText assignment go through, because that
                    // setter ignores values while the note is locked.
                    this.text = null;
                    referenceLineIndex = -1;
                    location = JointReference.None;
                    dimensionType = WeldDimensionType.Main;
                    isTail = false;
                    anchorPosition = AnchorPosition.LeftTop;
                }
            }
        }
        
        public int ReferenceLineIndex => referenceLineIndex;

        public JointReference WeldSymbolLocation => location;

        public WeldDimensionType DimensionType => dimensionType;
        
        public bool IsTail => isTail;

        /// <summary>
        /// Writes the note's current plain string back through the first handle that owns the same
        /// text instance, and it checks dimension handles before tails. If no handle matches,
        /// nothing changes.
        /// </summary>
        public void ModifyWeldingSymbolText()
        {
            var parentWeldingSymbolPresentation = Parent.WeldingSymbolPresentation;
            foreach(var textElement in parentWeldingSymbolPresentation.WeldDimensionHandles)
            {
                if((object)textElement.Text == text)
                {
                    textElement.ModifyWeldDimension(NoteText.SimpleString);
                    return;
                }
            }

            foreach (var textElement in parentWeldingSymbolPresentation.TailHandles)
            {
                if ((object)textElement.Text == text)
                {
                    textElement.ModifyTail(NoteText.SimpleString);
                    return;
                }
            }
        }

        public void MoveToNextWeldingSymbolText()
        {
            if (!lockText)
            {
                return;
            }

            var parentWeldingSymbol = Parent;
            var parentWeldingSymbolPresentation = parentWeldingSymbol.WeldingSymbolPresentation;

            // Collects text elements grouped by reference line, in the order of ReferenceLines;
            // within each line, dimension handles come before tail handles.
            var symbolTextElements = new List<IWeldingSymbolTextElementHandle>();
            foreach (var referenceLine in parentWeldingSymbol.ReferenceLines)
            {
                foreach(var textElement in parentWeldingSymbolPresentation.WeldDimensionHandles)
                {
                    if (textElement.ReferenceLine == referenceLine)
                    {
                        symbolTextElements.Add(textElement);
                    }
                }

                foreach (var textElement in parentWeldingSymbolPresentation.TailHandles)
                {
                    if (textElement.ReferenceLine == referenceLine)
                    {
                        symbolTextElements.Add(textElement);
                    }
                }
            }


            IWeldingSymbolTextElementHandle laterCheckHandle = null;
            
            // The first pass finds the current handle and moves to the element right after it. If
            // the current handle is the last one, or is not in the list, the second pass takes the
            // first element, which wraps the move around. An empty list leaves the note as it is.
            for (int LoopBack = 1; LoopBack < 3; LoopBack++)
            {
                foreach (var textElement in symbolTextElements)
                {
                    if (laterCheckHandle == null && LoopBack == 1)
                    {
                        if (textElement.Text == text)
                        {
                            laterCheckHandle = textElement;
                        }
                    } else
                    {
                        // The note is unlocked, reassigned and locked again, which reruns the
                        // handle search for the new text.
                        LockText = false;
                        NoteText = textElement.Text;
                        LockText = true;
                        return;
                    }
                }
            }
        }
        public void MoveToPreviousWeldingSymbolText()
        {
            if (!lockText)
            {
                return;
            }

            var parentWeldingSymbol = Parent;
            var parentWeldingSymbolPresentation = parentWeldingSymbol.WeldingSymbolPresentation;

            var symbolTextElements = new List<IWeldingSymbolTextElementHandle>();
            foreach (var referenceLine in parentWeldingSymbol.ReferenceLines)
            {
                foreach(var textElement in parentWeldingSymbolPresentation.WeldDimensionHandles)
                {
                    if (textElement.ReferenceLine == referenceLine)
                    {
                        symbolTextElements.Add(textElement);
                    }
                }

                foreach (var textElement in parentWeldingSymbolPresentation.TailHandles)
                {
                    if (textElement.ReferenceLine == referenceLine)
                    {
                        symbolTextElements.Add(textElement);
                    }
                }
            }


            // previousHandle ends as the element just before the match. It is null when the match
            // comes first, and it is the last element when nothing matches.
            IWeldingSymbolTextElementHandle previousHandle = null;
            foreach (var textElement in symbolTextElements)
            {
                if (textElement.Text == text) break;
                previousHandle = textElement;
            }

            // When the current text is the first element, the loop takes the last element instead,
            // so the move wraps to the end.
            if(previousHandle == null)
            {
                foreach (var textElement in symbolTextElements)
                {
                    previousHandle = textElement;
                }
            }

            if (previousHandle != null)
            {
                LockText = false;
                NoteText = previousHandle.Text;
                LockText = true;
            }
        }

        /// <summary>
        /// Every welding symbol note reports the same implicit evaluation index, zero.
        /// </summary>
        public int ImplicitEvalIndex => 0;

        public override IText NoteText { get => text; set { if (lockText) return; text = value; } }

        public override INote PreviousNoteInTabOrder => null;

        public override INote NextNoteInTabOrder => null;

        /// <summary>
        /// Left empty, so the frame of this note cannot be set from outside; the Frame setter
        /// forwards here and has no effect.
        /// </summary>
        public override void SetFrame(IFrame frame, double? selectionEps)
        {
        }

        public override IFrame Frame { get
            {
                // Falls back to the world frame when no text is bound.
                if (text == null) return OblaLio.Geometry.Frame.World;

                var parentWeldingSymbol = Parent;
                var frame = ((IAnnotation)parentWeldingSymbol).Frame;
                var origin = text.Origin;
                // Builds the frame from the parent's frame and a translation to the text origin,
                // placed between the parent's from-model and to-model transforms, so the note
                // follows the position of its bound text.
                var mod = ((IAnnotation)parentWeldingSymbol).TransformFromModel * Matrix.CreateTranslation(new Vector(origin.X, origin.Y, origin.Z)) * ((IAnnotation)parentWeldingSymbol).TransformToModel;
                return new Frame(frame, mod);
            }

            set
            {
                SetFrame(value, null);
            }

        }

        public override bool CanBeRotated => false;

        /// <summary>
        /// The setter discards its value; the anchor can change only through LockText.
        /// </summary>
        public AnchorPosition AnchorPosition { get => anchorPosition; set { } }

        /// <summary>
        /// Refreshes the layout of the bound text first and then updates the parent symbol. Without
        /// a text it does nothing.
        /// </summary>
        public void Update()
        {
            if (NoteText == null) return;
            NoteText.UpdateLayout();
            Parent.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance) => new WeldingSymbolNoteOcc((ITransformInstance)instance, this);

        /// <summary>
        /// Exposes the integer index through the non-generic interface, where it is boxed as an
        /// IComparable.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;
    }
}
