/*
 * Exposes a geometric tolerance presentation as a list of feature control frames, with every list
 * member and property forwarding to the definition object, so the evaluation holds no frame data
 * of its own. Create derives a new definition from a parent evaluation and gets the evaluation
 * back from that definition in the parent's context. InsertGeometricTolerance checks a note and a
 * text position before handing creation to a command. FormatForAutoCAD and FormatFromAutoCAD
 * convert between the frames and a text form in which "%%v" opens each compartment, newlines
 * separate frames, and an optional last line carries a projected tolerance zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	public class GeometricTolerancePresentation : Evaluation, IGeometricTolerancePresentation
    {
		/// <summary>
		/// Internal constructor for managed creation.Do not call directly. Use instead GeometricTolerancePresentation.Create.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="def"></param>
		protected internal GeometricTolerancePresentation(IEvalContext context, IGeometricTolerancePresentationDef def) : base(context, def) { }

		/// <summary>
		/// Throws through Argument.IsNotNull when parent is null; otherwise the new definition is
		/// built from the parent's definition, and the evaluation comes from that definition rather
		/// than from this constructor.
		/// </summary>
		public static IGeometricTolerancePresentation Create(IEvaluation parent)
		{
			Argument.IsNotNull("parent", parent);

			var context = parent.Context;

			var def = new GeometricTolerancePresentationDef(parent.Definition);

			// The evaluation is resolved in the parent's context, so the result shares the
			// parent's context.
			return def.GetEvaluation(context);
		}

		/// <summary>
		/// Sealed to return null, so no occurrence is made for any instance, here or in a subclass.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		/// <summary>
		/// Resolves a moniker in the caller's context, unlike Moniker below, which always uses this
		/// evaluation's own context.
		/// </summary>
		public IMoniker<IGeometricTolerancePresentation> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometricTolerancePresentation>(sourceContext);
        }

        public IMoniker<IGeometricTolerancePresentation> Moniker
        {
            get { return this.GetMoniker<IGeometricTolerancePresentation>(base.Context); }
        }

        /// <summary>
        /// Hides the base Definition with a typed view; the cast assumes the definition passed to
        /// the constructor implements IGeometricTolerancePresentationDef.
        /// </summary>
        public new IGeometricTolerancePresentationDef Definition
        {
            get { return (IGeometricTolerancePresentationDef)base.Definition; }
        }

        /// <summary>
        /// Constant true: this property does no check of its own.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Attempts to insert new Geometric Tolerance at the position specified within the note.
        /// </summary>
        /// <param name="note">The note to which the tolerance applies</param>
        /// <param name="position">Position at which the new tolerance will be inserted</param>
        /// <param name="newGeometricTolerancePresentation">The newly created geometric tolerance definition if the function succeeds</param>
        /// <param name="newGeometricToleranceTextReference">The newly created text reference to the geometric tolerance if the function succeeds</param>
        /// <returns>true if creating geometric tolerance object was successful; otherwise, false.</returns>
        public static bool InsertGeometricTolerance(OblaLio.Annotations.INote note, int position, out IGeometricTolerancePresentation newGeometricTolerancePresentation, out OblaLio.Annotations.ITextReference newGeometricToleranceTextReference)
        {
            // Both out values are set to null first, so every false return leaves them null unless
            // the command has assigned them.
            newGeometricTolerancePresentation = null;
            newGeometricToleranceTextReference = null;
            if (note == null)
            {
                return false;
            }
            bool success = false;
            OblaLio.Annotations.IText noteText = note.NoteText;
            // The cast assumes every note is also an IEvaluation; a note with no parent gives
            // false without running the command.
            OblaLio.IEvaluation parent = ((OblaLio.IEvaluation)note).Parent;
            if (parent != null && noteText != null)
            {
                // The position is checked against the note text before any object is made, so an
                // invalid position gives false rather than a half-built tolerance.
                OblaLio.Annotations.ITextPosition insertionPoint = noteText.GetPosition(position);
                if (insertionPoint.IsValid)
                {
                    // The command supplies both out values and the success flag; this method only
                    // guards its preconditions.
                    success = OblaLio.Commands.CreateGeometricToleranceCommand.Execute(parent, note, position,
                    out newGeometricTolerancePresentation, out newGeometricToleranceTextReference);
                }               
            }
            return success;
        }

        #region IList<FeatureControlFrame>
        /// <summary>
        /// Each IList member below casts Definition to IList&lt;FeatureControlFrame&gt; and
        /// forwards to it, so edits made through this object change the definition directly and
        /// show through every evaluation that shares it.
        /// </summary>
        public FeatureControlFrame this[int index]
        {
            get
            {
                return ((IList<FeatureControlFrame>)Definition)[index];
            }
            set
            {
                ((IList<FeatureControlFrame>)Definition)[index] = value;
            }
        }

        public int IndexOf(FeatureControlFrame item)
        {
            return ((IList<FeatureControlFrame>)Definition).IndexOf(item);
        }

        public void Insert(int index, FeatureControlFrame item)
        {
            ((IList<FeatureControlFrame>)Definition).Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<FeatureControlFrame>)Definition).RemoveAt(index);
        }

        public int Count
        {
            get
            {
                return ((IList<FeatureControlFrame>)Definition).Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return ((IList<FeatureControlFrame>)Definition).IsReadOnly;
            }
        }

        public void Add(FeatureControlFrame item)
        {
            ((IList<FeatureControlFrame>)Definition).Add(item);
        }

        public void Clear()
        {
            ((IList<FeatureControlFrame>)Definition).Clear();
        }

        public bool Contains(FeatureControlFrame item)
        {
            return ((IList<FeatureControlFrame>)Definition).Contains(item);
        }

        public void CopyTo(FeatureControlFrame[] array, int arrayIndex)
        {
            ((IList<FeatureControlFrame>)Definition).CopyTo(array, arrayIndex);
        }

        public bool Remove(FeatureControlFrame item)
        {
            return ((IList<FeatureControlFrame>)Definition).Remove(item);
        }

        public IEnumerator<FeatureControlFrame> GetEnumerator()
        {
            return ((IList<FeatureControlFrame>)Definition).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IList<FeatureControlFrame>)Definition).GetEnumerator();
        }
        #endregion // IList<FeatureControlFrame> implementation

        #region local members
        public bool CompositeFrame
        {
            get { return this.Definition.CompositeFrame; }
            set { this.Definition.CompositeFrame = value; }
        }

        public ProjectedToleranceZone? ProjectedToleranceZone
        {
            get { return this.Definition.ProjectedToleranceZone; }
            set { this.Definition.ProjectedToleranceZone = value; }
        }


        public OblaLio.Collections.Pair<string, string>? Between
        {
            get { return this.Definition.Between; }
            set { this.Definition.Between = value; }
        }

        public bool IsChanged
        {
            get { return this.Definition.IsChanged; }
        }

        /// <summary>
        /// Formats the gdt string representation understood by AutoCAD
        /// </summary>
        /// <returns>A string representation of the GDT object</returns>
        public string FormatForAutoCAD()
        {
            // Frames are joined with "\n" and each compartment is prefixed with "%%v", which
            // FormatFromAutoCAD splits on.
            string formattedString = string.Empty;
            bool first = true;
            foreach (FeatureControlFrame featureControlFrame in this)
            {
                if (!first)
                {
                    formattedString += "\n";
                }
                // Each frame line starts with the symbol's single character, which
                // FormatFromAutoCAD reads back as the frame's symbol.
                formattedString += GDTSymbolUnicodeHelper.GetGDTString(featureControlFrame.Symbol);
                bool hasTrailingSpace = false;
                string compartment = string.Empty;
                // Compartments are walked from 5 down to 1, so empty trailing compartments are
                // dropped, while an empty compartment before a filled one still gets its "%%v".
                // Example: compartments 1="0.1", 2="", 3="A", 4 and 5 empty give "%%v0.1%%v%%vA".
                for (int compartmentIndex = 5; compartmentIndex > 0; compartmentIndex--)
                {
                    if (featureControlFrame.CompartmentString(compartmentIndex).Length > 0)
                    {
                        hasTrailingSpace = true;
                    }
                    if (hasTrailingSpace)
                    {
                        // Prepending while counting down keeps the compartments in ascending order
                        // in the output.
                        compartment = "%%v" + featureControlFrame.CompartmentString(compartmentIndex) + compartment;
                    }
                }
                formattedString += compartment;
                first = false;
            }
            // The zone goes on its own last line as the height followed by the zone symbol, such
            // as "\n2.5" plus the symbol; the parser finds this line because it holds that symbol.
            if (this.ProjectedToleranceZone != null)
            {
                formattedString += "\n" + this.ProjectedToleranceZone.Value.Height;
                formattedString += GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE);
            }
            return formattedString;
        }

        /// <summary>
        /// Builds data from a gdt string read from AutoCAD.
        /// </summary>
        /// <param name="text">A GDT string value read from AutoCAD</param>
        public void FormatFromAutoCAD(string text)
        {
            //Strip out duplicate, Autocad related symbols.
            if (text.Length > 0 && text[text.Length - 1] == '}')
            {
                // Only one trailing '}' is removed. The method reads text.Length first, so a null
                // text throws.
                text = text.Substring(0, text.Length - 1);
            }
            // All existing frames are removed. Parsed frames are then appended to the empty
            // list.
            Clear();//Remove our existing feature control frames
            // Counts frames added in this call, so this[frameIdx - 1] is the frame added just
            // before the current one.
            int frameIdx = 0;//Which frame we are on(composite behavior)

            while (text.Length > 0)
            {
                string glyphCharacter = text.Substring(0, 1);
                GeometricCharacteristicSymbol geometricCharacteristicSymbol = GeometricCharacteristicSymbol.None;
                // The first character is cast to a symbol code; when it matches a characteristic,
                // a new frame starts here; otherwise the whole line goes to the else branch below.
                if (GDTSymbolUnicodeHelper.TryGetGeometricCharacteristicSymbol((GDTSymbolUnicode)glyphCharacter[0],
                    out geometricCharacteristicSymbol))
                {
                    text = text.Substring(1, text.Length - 1);
                    int compartmentIndex = 0;
                    string[] featureControlFrameCompartments = new string[5];

                    //Grab our first compartment
                    if (text.IndexOf("%%v") == 0)
                    {
                        // Drops the "%%v" that opens the first compartment, so the split below
                        // does not yield an empty first compartment.
                        text = text.Substring(3, text.Length - 3);
                    }

                    // Fills compartments in order until a newline ends the frame or the text runs
                    // out; compartments never reached stay null in the array.
                    while (text.Length > 0)
                    {
                        //Find out index of the next compartment.
                        int compartmentIdx = text.IndexOf("%%v");
                        //Find out index of a new line, meaning a new FCF.
                        int carriageIdx = text.IndexOf("\n");


                        // Taken when a "%%v" follows and no newline comes before it: the text
                        // before the separator is stored and the index moves on. Example:
                        // "0.1%%vA\n" stores "0.1" and leaves "A\n".
                        if (!(carriageIdx >= 0 && (carriageIdx < compartmentIdx || compartmentIdx < 0)) && compartmentIdx >= 0)
                        {
                            featureControlFrameCompartments[compartmentIndex] = text.Substring(0, compartmentIdx);
                            text = text.Substring(compartmentIdx + 3, text.Length - compartmentIdx - 3);
                        }
                        else if (carriageIdx >= 0 && (carriageIdx < compartmentIdx || compartmentIdx < 0))
                        {
                            // A newline before any further separator closes the frame; the newline
                            // is consumed so the outer loop starts at the next line. Continuing
                            // the example, "A\n" stores "A" and leaves "".
                            featureControlFrameCompartments[compartmentIndex] = text.Substring(0, carriageIdx);
                            text = text.Substring(carriageIdx + 1, text.Length - carriageIdx - 1);
                            break;
                        }
                        else if (compartmentIdx < 0 && carriageIdx < 0)
                        {
                            // With neither a separator nor a newline left, the rest of the text is
                            // the last compartment and parsing ends.
                            featureControlFrameCompartments[compartmentIndex] = text;
                            text = string.Empty;
                            break;
                        }
                        // Reached only after the first branch, as the other two branches break out
                        // of the loop.
                        compartmentIndex++;
                    }
                    // The five slots go to the constructor in order, including null for
                    // compartments the text did not contain.
                    FeatureControlFrame newFCF = new FeatureControlFrame(geometricCharacteristicSymbol,
                        featureControlFrameCompartments[0],
                        featureControlFrameCompartments[1],
                        featureControlFrameCompartments[2],
                        featureControlFrameCompartments[3],
                        featureControlFrameCompartments[4]);

                    // if more than one FCF set as a single composite structure -> set the composite flag
                    if (frameIdx > 0 && this[frameIdx - 1].Symbol == geometricCharacteristicSymbol)
                    {
                        // Two consecutive frames with the same characteristic mark the
                        // presentation as composite; a run of different symbols leaves the flag as
                        // it was.
                        this.CompositeFrame = true;
                    }

                    // Added only after the composite check, which reads the previous frame by
                    // index.
                    Add(newFCF);
                    frameIdx++;
                }
                else
                {
                    // A line that does not start with a recognized symbol is taken whole up to its
                    // newline, and the newline is consumed.
                    int carriageReturnIndex = text.IndexOf("\n");
                    string subString;
                    if (carriageReturnIndex > -1)
                    {
                        subString = text.Substring(0, carriageReturnIndex);
                        text = text.Substring(carriageReturnIndex + 1);
                    }
                    else
                    {
                        subString = text;
                        text = string.Empty;
                    }
                    string projectedToleranceSymbol = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE);
                    // Only a line holding the projected tolerance symbol is used: the symbol is
                    // removed and the rest, such as "2.5", builds the zone. Other unrecognized
                    // lines are dropped.
                    if (subString.Contains(projectedToleranceSymbol))
                    {
                        subString = subString.Replace(projectedToleranceSymbol, "");
                        this.ProjectedToleranceZone = new ProjectedToleranceZone(subString);
                    }
                }
            }
        }
        #endregion // local members
    }
}
