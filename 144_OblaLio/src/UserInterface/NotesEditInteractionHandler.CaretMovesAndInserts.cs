/*
 * Handles caret movement and the insertion of references, geometric tolerances, datum symbols and
 * fields while a note is in Edit mode, and draws the note editing overlays. The arrow, Home and
 * End handlers move a shared caret within the first selected note. In a table note, they hop to a
 * neighbouring visible cell when the caret sits on the text boundary. The insert methods run
 * EditNoteCommand on the note first, delete any selection, insert at the caret's text position,
 * then reposition the caret and redraw. Render draws frames, reference boxes and tab-order
 * neighbours for every selected note, and can also draw a preview of the note about to be created
 * under the mouse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Journal;
using System.ComponentModel;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// These are all the functions of NotesEditInteractionHandler that implement behavior when the Edit Mode is Edit.
	/// </summary>
	internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
	{
        #region arrow keys
		/// <summary>
		/// Moves the caret one step left or right, or with Ctrl held passes that state to
		/// Increment/Decrement. In a table note, Left at position 1 or Right at TextLength + 1
		/// leaves the cell instead of moving inside the text. Caret positions here start at 1, so
		/// position 1 is before the first character.
		/// </summary>
		void EditMode_Left_Right(Keys keyCode, IText text)
		{
			if (this.caret.CaretCreated)
			{
                INote note = this.FirstSelectedNote.Note;
                ITableNote tableNote = note as ITableNote;
                if (tableNote != null)
                {
                    // Left at the very start of a cell goes to the previous visible cell. Shift
                    // blocks this, but the method still returns, so a selection never extends past
                    // the cell boundary.
                    if (keyCode == Keys.Left && this.caret.TextPosition.Position == 1)
                    {
                        ITable table = tableNote.Parent;

                        if (!this.shiftPressed)
                        {
                            ITableGrid grid = table.Grid;
                            int column, row;

                            // This is a hack. Last minute. And I didn't give it a good thought.
                            grid.TryGetPreviousVisibleCell(table.ActiveColumn, table.ActiveRow, out column, out row);
                            // TryGetPreviousVisibleCell reports -1 when no earlier visible cell
                            // exists, and then nothing changes.
                            if (column > -1 && row > -1)
                            {
                                table.SetActiveCell(column, row);
                                // Switching cells resets both sequential insert and delete
                                // counters, so edits in the new cell are counted from zero.
                                nSequentialInsert = nSequentialDelete = 0;
                                TableCell c;
                                if (grid.TryGetTableCell(column, row, out c))
                                {
                                    DestroyCaret();
                                    // -1 puts the caret at the end of the new cell's text, as
                                    // Ctrl+End does, so moving left continues from the cell's last
                                    // character.
                                    caret.Position = -1;
                                    UpdateScene();
                                }
                            }
                        }

                        return;
                    }
                    else if (keyCode == Keys.Right && this.caret.TextPosition.Position == text.TextLength + 1)
                    {
                        ITable table = tableNote.Parent;

                        if (!this.shiftPressed)
                        {
                            ITableGrid grid = table.Grid;
                            int column, row;

                            // This is a hack. Last minute. And I didn't give it a good thought.
                            grid.TryGetNextVisibleCell(table.ActiveColumn, table.ActiveRow, out column, out row);
                            if (column > -1 && row > -1)
                            {
                                table.SetActiveCell(column, row);
                                nSequentialInsert = nSequentialDelete = 0;
                                TableCell c;
                                if (grid.TryGetTableCell(column, row, out c))
                                {
                                    DestroyCaret();
                                    // Moving right lands before the first character of the next
                                    // cell.
                                    caret.Position = 1;
                                    UpdateScene();
                                }
                            }
                        }

                        return;
                    }
                }

				// Setting the anchor before the caret moves makes the move extend the selection
				// from the old position.
				if (this.shiftPressed)
				{
					this.caret.SetSelectionAnchor();
				}

				// Left and Right swap meaning in right-to-left paragraphs. When the caret has no
				// valid text position, the first paragraph's direction decides.
				bool isRightToLeft = this.caret.TextPosition.IsValid
					? this.caret.TextPosition.Paragraph.Properties.RightToLeft
					: note.NoteText.Paragraphs[0].Properties.RightToLeft;

				switch (keyCode)
				{
					case Keys.Left:
						if (isRightToLeft)
						{
							this.caret.Increment(this.controlPressed);
						}
						else
						{
							this.caret.Decrement(this.controlPressed);
						}
						break;
					case Keys.Right:
						if (isRightToLeft)
						{
							this.caret.Decrement(this.controlPressed);
						}
						else
						{
							this.caret.Increment(this.controlPressed);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Moves the caret one line up or down while keeping its horizontal position from
		/// firstUpDownCaretPos. In a table note, Up on the first line or Down on the last line
		/// moves to the cell above or below in the same column.
		/// </summary>
		void EditMode_Up_Down(Keys keyCode, IText text)
		{
			if (this.caret.CaretCreated)
			{
                INote note = this.FirstSelectedNote.Note;
                ITableNote tableNote = note as ITableNote;
                if (tableNote != null)
                {
                    if (keyCode == Keys.Up && caret.TextPosition.ParagraphIndex == 0 && caret.TextPosition.LineIndex == 0)
                    {
                        ITable table = tableNote.Parent;

                        // Up only leaves the cell when a row exists above it and Shift is not
                        // held; otherwise it returns with no movement.
                        if (table.ActiveRow > 0 && !this.shiftPressed)
                        {
                            ITableGrid grid = table.Grid;
                            int column, row;
                            column = table.ActiveColumn;
                            row = table.ActiveRow;

                            // This is a hack. Last minute. And I didn't give it a good thought.
                            while (row == table.ActiveRow)
                            {
                                    grid.TryGetPreviousVisibleCell(column, row, out column, out row);
                            }

                            while (column > table.ActiveColumn)
                            {
                                grid.TryGetPreviousVisibleCell(column, row, out column, out row);
                            }

                            if (column > -1 && row > -1)
                            {
                                int oldCaretPos = caret.Position;
                                table.SetActiveCell(column, row);
                                nSequentialInsert = nSequentialDelete = 0;
                                TableCell c;
                                if (grid.TryGetTableCell(column, row, out c))
                                {
                                    DestroyCaret();
                                    // The caret keeps its offset when the target cell's text is
                                    // long enough, and otherwise goes to the end. Example:
                                    // oldCaretPos 8 and a cell of 4 characters gives 8 > 5, so the
                                    // position becomes -1.
                                    caret.Position = (oldCaretPos <= c.Text.TextLength + 1) ? oldCaretPos : -1;
                                    UpdateScene();
                                }
                            }
                        }

                        return;
                    }
                    else if (keyCode == Keys.Down && caret.TextPosition.ParagraphIndex == text.Paragraphs.Count - 1 && caret.TextPosition.LineIndex == text.Paragraphs[caret.TextPosition.ParagraphIndex].Lines.Count - 1)
                    {
                        ITable table = tableNote.Parent;

                        if (table.ActiveRow < table.Grid.Rows.Count - 1 && !this.shiftPressed)
                        {
                            ITableGrid grid = table.Grid;
                            int column, row;
                            column = table.ActiveColumn;
                            row = table.ActiveRow;

                            // This is a hack. Last minute. And I didn't give it a good thought.
                            while (row == table.ActiveRow)
                            {
                                grid.TryGetNextVisibleCell(column, row, out column, out row);
                            }

                            // Stepping forward stops at column -1 too, which happens when no
                            // further visible cell exists.
                            while (column > -1 && column < table.ActiveColumn)
                            {
                                grid.TryGetNextVisibleCell(column, row, out column, out row);
                            }

                            if (column > -1 && row > -1)
                            {
                                int oldCaretPos = caret.Position;

                                table.SetActiveCell(column, row);
                                nSequentialInsert = nSequentialDelete = 0;
                                TableCell c;
                                if (grid.TryGetTableCell(column, row, out c))
                                {
                                    DestroyCaret();
                                    // Down falls back to position 1, the start of the lower cell,
                                    // when the old offset does not fit.
                                    caret.Position = (oldCaretPos <= c.Text.TextLength + 1) ? oldCaretPos : 1;
                                    UpdateScene();
                                }
                            }
                        }

                        return;
                    }
                }

				if (this.shiftPressed)
				{
					this.caret.SetSelectionAnchor();
				}

				ITextParagraph paragraph = this.caret.TextPosition.IsValid
					? this.caret.TextPosition.Paragraph
					: note.NoteText.Paragraphs[0];
				int lineIndex = this.caret.TextPosition.LineIndex;
				// The check uses the caret's own paragraph, so Up on a paragraph's first line and
				// Down on its last line do nothing here. Line movement never crosses a paragraph
				// boundary.
				if (lineIndex == 0 && keyCode == Keys.Up ||
					lineIndex == paragraph.Lines.Count - 1 && keyCode == Keys.Down)
				{
					return;
				}

				// The target point is built in note-local coordinates so that only Y changes. X
				// stays at the remembered column, so repeated Up/Down presses do not drift
				// sideways.
				Point3D point = note.TransformFromModel * this.firstUpDownCaretPos;

				if (keyCode == Keys.Up)
				{
					IParagraphLine upperLine = paragraph.Lines[lineIndex];
					// For Up, Y is the current line's origin plus its height plus half the
					// previous line's height.
					point.Y = upperLine.Origin.Y + upperLine.Height + paragraph.Lines[lineIndex - 1].Height / 2;
				}
				else if (keyCode == Keys.Down)
				{
					IParagraphLine lowerLine = paragraph.Lines[lineIndex + 1];
					// For Down, Y is the vertical middle of the next line.
					point.Y = lowerLine.Origin.Y + lowerLine.Height / 2;
				}

				// Line origins are relative to the text, so the text origin and its SpaceAfter are
				// added before the point is mapped back to model space.
				point.Y += text.Origin.Y + text.Properties.SpaceAfter;

				point = note.TransformToModel * point;

				// Setting Coord lets the caret resolve the nearest text position at that point.
				this.caret.Coord = point;
			}
		}

		/// <summary>
		/// Any existing text selection is cleared and redrawn before the caret moves. Ctrl+Home
		/// jumps to position 1.
		/// </summary>
		void EditMode_Home()
		{
            INote note = this.FirstSelectedNote.Note;
			IText text = this.FirstSelectedNote.GetText;
			if (text.HasSelection)
			{
				text.ClearSelection(Mode);
				UpdateScene();
			}
			if (this.caret.CaretCreated)
			{
				if (this.shiftPressed)
				{
					this.caret.SetSelectionAnchor();
				}

				if (this.controlPressed)
				{
					this.caret.Position = 1;
					return;
				}

				var position = this.caret.TextPosition;
				var paragraph = position.Paragraph;
				int lineIndex = position.LineIndex;
				// Pressing Home when already at a line start moves to the start of the line
				// before. From a paragraph's first line that is the last line of the previous
				// paragraph. At the first line of the first paragraph the caret stays put.
				if (this.caret.Position == position.Line.PositionBeforeLine)
				{
					if (lineIndex == 0)
					{
						if (position.ParagraphIndex == 0)
							return;

						var newParagraph = text.Paragraphs[position.ParagraphIndex - 1];
						this.caret.MoveToLineStart(position.ParagraphIndex - 1, newParagraph.Lines.Count - 1);

					}
					else
					{
						this.caret.MoveToLineStart(lineIndex - 1);
					}
				}
				else
				{
					this.caret.MoveToLineStart();
				}
			}
		}

		/// <summary>
		/// Mirrors EditMode_Home: Ctrl+End sets position -1, the end of the text. Repeated End
		/// presses walk forward one line end at a time.
		/// </summary>
		void EditMode_End()
		{
            INote note = this.FirstSelectedNote.Note;
			IText text = this.FirstSelectedNote.GetText;

			if (text.HasSelection)
			{
				text.ClearSelection(Mode);
				UpdateScene();
			}

			if (this.caret.CaretCreated)
			{
				if (this.shiftPressed)
				{
					this.caret.SetSelectionAnchor();
				}
				if (this.controlPressed)
				{
					this.caret.Position = -1;
                    return;
				}

				var position = this.caret.TextPosition;
				var paragraph = position.Paragraph;
				int lineIndex = position.LineIndex;
				// Already at a line end, End goes to the end of the next line. From a paragraph's
				// last line that is the end of the next paragraph's first line. At the last line
				// of the last paragraph nothing happens.
				if (this.caret.Position == position.Line.PositionAfterLine)
				{
					if (lineIndex == paragraph.Lines.Count - 1)
					{
						if (position.ParagraphIndex == text.Paragraphs.Count - 1)
							return;

						var newParagraph = text.Paragraphs[position.ParagraphIndex + 1];
						this.caret.Position = newParagraph.Lines[0].PositionAfterLine;
					}
					else
					{
						this.caret.Position = paragraph.Lines[lineIndex + 1].PositionAfterLine;
					}
				}
				else
				{
					this.caret.Position = paragraph.Lines[lineIndex].PositionAfterLine;
				}
			}
		}
		///<summary>Checks if the "note" has a reference to "refNote"</summary>
		///<param name="note">Note which may contain a reference to "refNote"</param>
		///<param name="refNote">Note to look for references in "note" to</param>
		///<returns>Whether or not "note" contains a reference to "refNote"</returns>
		///<remarks>Currently only used to detect when you try to insert a field that contains the 
		///note's field variable into the note's textbox itself. That is a Bad Thing, and 
		///would result in a loop.</remarks>
		bool IsSelfReference(INote note, INote refNote)
		{
			// Walks every text run of refNote and recurses into each note it references. It
			// returns true as soon as any chain of references reaches note, or when the two notes
			// are the same object.
			if (note == null || refNote == null)
				return false;
			if (note == refNote)
				return true;

			IText noteText = note.NoteText;
			IText text = refNote.NoteText;
			IReferenceTextRun reference;
			ITextRun nextRun = text.GetNextTextRun(null);
			while (nextRun != null)
			{
				if (nextRun is IReferenceTextRun)
				{
					reference = nextRun as IReferenceTextRun;
                    // A reference whose target is not an INote yields null from the cast, and the
                    // recursive call then returns false at its null check.
                    if (reference.TextReference.Reference == note)
						return true;
					else if (IsSelfReference(note, reference.TextReference.Reference as INote))
						return true;

				}
				nextRun = text.GetNextTextRun(nextRun);
			}
			return false;
		}

		///<summary>Inserts a reference to another note, in response to a middle-click on said note</summary>
		///<param name="refNote">The note to which to reference</param>
		///<remarks>Do not use for referencing fields as there's special behavior involved</remarks>
		void InsertReferenceToOtherNote(INote refNote)
		{
			// Does nothing without a caret. The insert happens only when refNote is non-null,
			// differs from the edited note and does not reference it directly or through other
			// notes.
			if (!this.caret.CaretCreated) return;
			int oldPos = this.caret.Position;
			this.nSequentialInsert = 0;

            INote note = this.FirstSelectedNote.Note;
			// Update-by-original is switched off during the edit. The finally block restores the
			// state it had before, even if the insert throws.
			bool isUpdateByOriginalEnabled = note.SetEnableUpdateByOriginal(false);
			try
			{
				EditNoteCommand.Execute(note);
				if (refNote != null && note != refNote && !IsSelfReference(note,refNote))
				{
					// The caret position is restored after EditNoteCommand.Execute, because that
					// command may move it.
					this.caret.Position = oldPos;
					DeleteSelected();
					if (this.caret.CaretCreated)
					{
						IText text = note.NoteText;
						NoteTextReference noteRef = new NoteTextReference(refNote);
						text.InsertReference(this.caret.TextPosition.Position, noteRef);
						// The inserted reference occupies one caret position, so adding 1 leaves
						// the caret just after it.
						this.caret.Position += 1;
						this.mouseButton = MouseButtons.None;
						SetCaret();
						// Updating is briefly enabled before the scene redraw, so the new
						// reference can show its content; the finally block then restores the
						// saved setting.
						note.SetEnableUpdateByOriginal(true);
						UpdateScene();
					}
				}
			}
			finally
			{
				note.SetEnableUpdateByOriginal(isUpdateByOriginalEnabled);
			}
		}

		void InsertGeometricTolerance()
		{
			// Unlike the note reference insert, this creates a caret when none exists rather than
			// returning.
			if (!this.caret.CaretCreated)
				SetCaret();
			int oldPos = this.caret.Position;
			this.nSequentialInsert = 0;

            INote note = this.FirstSelectedNote.Note;
			this.caret.Position = oldPos;
			DeleteSelected();
			IGeometricTolerancePresentation p;
			ITextReference r;
			if (this.caret.CaretCreated
				&& OblaLio.GeometricTolerancePresentation.InsertGeometricTolerance(note, this.caret.TextPosition.Position, out p, out r))
			{
				// On success the stored GTOL reference is cleared, and the caret steps one
				// position past the inserted tolerance, which counts as a single position.
				this.gtolTextReference = null;
				this.caret.Position = this.caret.Position + 1;
				this.mouseButton = MouseButtons.None;
				SetCaret();
				UpdateScene();
			}
		}

		/// <summary>
		/// After a successful insert the caret is moved into the symbol's editable text rather than
		/// after it. The flag records that a datum symbol was just inserted.
		/// </summary>
		void InsertDatumSymbol(INote note)
		{
			if (!this.caret.CaretCreated)
				SetCaret();
			int oldPos = this.caret.Position;
			this.nSequentialInsert = 0;
			this.caret.Position = oldPos;
			DeleteSelected();
			IDatumSymbolPresentation p;
			ITextReference r;

			if (this.caret.CaretCreated
				&& DatumSymbolPresentation.InsertDatumSymbol(note, this.caret.TextPosition.Position, out p, out r))
			{
				SetCaretInsideDatumSymbol();
				this.datumSymbolJustInserted = true;
				UpdateScene();
			}
		}

		/// <summary>
		/// Used in Drag mode, where no caret exists, so the symbol is always inserted at position
		/// 1, the start of the text.
		/// </summary>
		void InsertDatumSymbolInDragMode(INote note)
		{
			this.nSequentialInsert = 0;
			DeleteSelected();
			IDatumSymbolPresentation p;
			ITextReference r;

			if (DatumSymbolPresentation.InsertDatumSymbol(note, 1, out p, out r))
			{
				UpdateScene();
			}
		}

		/// <summary>
		/// The caret is reset, and the selected-note info is refreshed so the new symbol's
		/// reference boxes exist. The reference runs of the first editable box are then pushed onto
		/// the edit stack, with their updates disabled, so editing continues inside them.
		/// </summary>
		void SetCaretInsideDatumSymbol()
		{
			this.caret.CaretCreated = false;
			UpdateAllSelectedNotesInfo();
			var tvTBs = this.FirstSelectedNote.EditableReferenceRunBoxes;
			if (tvTBs.Count > 0)
			{
				// The in-progress flag is set only while the edit stack is being filled.
				this.settingEditStackInProgress = true;
				var tvTB = tvTBs[0];
				foreach (IReferenceTextRun r in tvTB.First)
				{
					r.TextReference.UpdateEnabled = false;
					this.FirstSelectedNote.GetText.ClearSelection(Mode);
					this.FirstSelectedNote.EditStack.Push(r);
				}
				// Position 2 followed by SelectAll selects the symbol's inner text, so typing
				// replaces it.
				this.caret.Position = 2;
				this.settingEditStackInProgress = false;
				SelectAll();
				UpdateScene();
			}

			// Field reference boxes get the same caret placement and selection.
			if (this.FirstSelectedNote.FieldReferenceRunBoxes.Count > 0)
			{
				this.caret.Position = 2;
				SelectAll();
				UpdateScene();
			}
		}

		/// <summary>
		/// Opens the field insertion form at the caret, or, when the top of the edit stack is a
		/// field reference, opens it pre-filled to edit that field.
		/// </summary>
		public void InsertFieldAtCurrentPosition()
		{
			if (this.Notes.Count == 0) return;

            INote note = this.FirstSelectedNote.Note;
			if (!this.caret.CaretCreated)
			{
				// Without a caret, the field goes at the end of the text, position TextLength + 1.
				SetCaret();
				this.caret.Position = note.NoteText.TextLength + 1;
			}

			int oldPos = this.caret.Position;
			this.nSequentialInsert = 0;

			EditNoteCommand.Execute(note);
			this.caret.Position = oldPos;
			IFieldTextReference fieldReference = null;
			int position = this.caret.TextPosition.Position;
			if (this.FirstSelectedNote.EditStack.Count > 0)
			{
				IReferenceTextRun top = this.FirstSelectedNote.EditStack.Peek();
				fieldReference = top.TextReference as IFieldTextReference;
				if (fieldReference != null)
				{
					// When editing an existing field, the form's position is the field run's own
					// origin rather than the caret.
					position = note.NoteText.GetPosition(top.Origin).Position;
				}
			}

			if (fieldReference == null)
			{
				// The selection is deleted only for a new field, so editing a field never removes
				// text.
				DeleteSelected();
				position = this.caret.TextPosition.Position; //reset in case it has been changed
			}

			if (insertFieldForm != null)
			{
				// Only one form is kept open; any previous one is closed first.
				insertFieldForm.Close();
			}

			// Implicit reference notes and notes in implicit reference tables get no form, but by
			// this point EditNoteCommand and any selection delete have already run.
			if (note is ImplicitReferenceNote || note.Parent is IImplicitReferenceTable)
			{
				return;
			}

			insertFieldForm = new InsertFieldForm(note, position);
			if (fieldReference != null)
			{
				insertFieldForm.Init(fieldReference);
			}
			// While a journal is running, the form is created and initialised but not shown.
			if (!JournalManager.Instance.IsJournalRunning)
				insertFieldForm.Show(null);
		}

		public void InsertGeometricToleranceAtCurrentPosition()
		{
			// In Drag mode, every selected note that is not an implicit reference gets a newline
			// and then a tolerance appended at the end, position -1.
			if (this.Mode == EditMode.Drag)
			{
				foreach (INote note in this.SelectedNotes)
				{
					if (!(note is ImplicitReferenceNote) && !(note.Parent is IImplicitReferenceTable))
					{
						// only insert if not an implicit reference
						EditNoteCommand.Execute(note);
						note.NoteText.InsertText(-1, "\n");

						IGeometricTolerancePresentation p;
						ITextReference r;
						OblaLio.GeometricTolerancePresentation.InsertGeometricTolerance(note, -1, out p, out r);
					}
				}
				return;
			}

			if (this.Notes.Count == 0) return;

            INote anote = this.FirstSelectedNote.Note;
			// if it's a surface finish note, associated with a hole or a hole note then don't insert.
			if (anote is ISurfaceFinishNote || anote is ImplicitReferenceNote || anote.Parent is IImplicitReferenceTable)
			{
				return;
			}

            IText text = anote.NoteText;
			EditNoteCommand.Execute(anote);

			// Without a caret, a newline is appended and the caret is set to -1, so the tolerance
			// goes on a new last line.
			if (!this.caret.CaretCreated)
			{
				this.caret.Position = -1;
				text.InsertText(-1, "\n");
				this.currentCursor = Cursors.IBeam;
				this.caret.CaretCreated = false;
				this.caret.Position = -1;
			}
			this.mouseButton = MouseButtons.None;

			// The range from the old caret position to the caret after insertion is selected,
			// which covers the inserted tolerance.
			int pos = this.caret.Position;
			InsertGeometricTolerance();
			text.SetSelection(pos, this.caret.Position);
		}

		public void InsertDatumSymbolAtCurrentPosition()
		{
			// In Drag mode, each eligible note's whole text is deleted and replaced by a single
			// datum symbol. Angular dimensions and implicit reference notes are skipped.
			if (this.Mode == EditMode.Drag)
			{
				foreach (INote note in this.SelectedNotes)
				{
					if (!IsNoteAngularDimension(note) && !(note is ImplicitReferenceNote) && !(note.Parent is IImplicitReferenceTable))
					{
						// only insert if not an implicit reference
						EditNoteCommand.Execute(note);
						IText t = note.NoteText;
						t.SelectAll(Mode);
						t.DeleteSelected(Mode);
						InsertDatumSymbolInDragMode(note);
					}
				}
				return;
			}

			if (this.Notes.Count == 0) return;

			INote note2 = this.FirstSelectedNote.Note;

			//if the note is a surface finish note or an implicit holeNote then don't insert the gdt symbol
			if (note2 is ISurfaceFinishNote || note2 is ImplicitReferenceNote || note2.Parent is IImplicitReferenceTable)
				return;

			// Don't insert datum symbol into angular dimensions
			if (IsNoteAngularDimension(note2))
				return;

			// Outside Drag mode, the first selected note's text is also cleared, so the datum
			// symbol becomes its only content. InsertDatumSymbol then creates the caret.
			this.caret.CaretCreated = false;
			EditNoteCommand.Execute(note2);
			IText noteText = note2.NoteText;
			noteText.SelectAll(Mode);
			noteText.DeleteSelected(Mode);
			this.currentCursor = Cursors.IBeam;
			this.caret.CaretCreated = false;
			this.caret.Position = -1;
			this.mouseButton = MouseButtons.None;
			InsertDatumSymbol(note2);
		}
        #endregion

		/// <summary>
		/// Returns true when at least one selected note was processed, and false when no window is
		/// active or no notes are selected.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			bool rendered = false;

			if (InteractionWindow.ActiveWindow == null)
				return rendered;

			GraphicsScene scene = render.OriginalScene as GraphicsScene;
			// Under the legacy behaviour check, the context selection follows the selected notes
			// unless selection syncing is on.
			if (LegacyBehavior.IsLegacy(1.29) && !syncSelection)
			{
				CurrentContextSelection = this.SelectedNotes;
			}

			// Deleted notes are removed first, so the loop never draws a note that no longer
			// exists.
			this.RemoveDeletedNotesFromSelected();

			this.NeedsUpdateArray();
			foreach (var selectedNote in this.Notes)
			{
				rendered = true;
				INote note = selectedNote.Note;
				// Collects the notes reached by walking the tab order forward and then backward,
				// stopping at the note itself or a null link. They are drawn prehighlighted, and
				// the list check keeps each neighbour from being added twice.
				if ((note.NextNoteInTabOrder != null) || (note.PreviousNoteInTabOrder != null))
				{
					List<INote> allInOrder = new List<INote>();
					for (INote next = note.NextNoteInTabOrder; next != null && next != note; next = next.NextNoteInTabOrder)
						if (!allInOrder.Contains(next))
							allInOrder.Add(next);
					for (INote previous = note.PreviousNoteInTabOrder; previous != null && previous != note; previous = previous.PreviousNoteInTabOrder)
						if (!allInOrder.Contains(previous))
							allInOrder.Add(previous);
					if (allInOrder.Count > 0)
					{
						SelectionStyle selStyle = SelectionStyle.Prehighlight;
						using (scene.GraphicsTextSetup)
						{
							foreach (INote noteInOrder in allInOrder)
								NoteDrawMethods.DrawNote(noteInOrder, scene, null, selStyle);
						}
					}
				}

				// Table notes and reference-only notes get no selection frame. The anchor point is
				// passed only while the anchor is being set.
				if (note.ReferenceEditingOnly == false && !(note is ITableNote))
				{
					Point3D? anchorPosition = null;
					if (this.action == NoteEditAction.SetAnchor)
					{
						anchorPosition = this.EndPoint;
					}
					NoteDrawMethods.DrawSelectionControlFrame(note, render, (Mode == EditMode.Drag), anchorPosition);
				}

				// In Edit mode, an empty top edit frame means the note's reference runs are shown.
				// They are drawn as translucent gray boxes, with editable references outlined
				// purple and field references outlined medium purple.
				if (selectedNote.TopEditTextFrameBoxEmpty && Mode == EditMode.Edit)
				{
					List<Point3D[]> referenceRunBoxes = selectedNote.ReferenceRunBoxes;
					int j;
					for (j = 0; j < referenceRunBoxes.Count; j++)
					{
						render.FillRectangle(referenceRunBoxes[j], Color.FromArgb(40, Color.Gray), true, false);
					}

					var editableReferenceRectangles = selectedNote.EditableReferenceRunBoxes;
					for (j = 0; j < editableReferenceRectangles.Count; j++)
					{
						var r = editableReferenceRectangles[j];
						render.DrawLine(r.Second, NotesEditTool.BorderWidth, Color.Purple);
					}

					var fieldReferenceRectangles = selectedNote.FieldReferenceRunBoxes;
					for (j = 0; j < fieldReferenceRectangles.Count; j++)
					{
						var r = fieldReferenceRectangles[j];
						render.DrawLine(r.Second, NotesEditTool.BorderWidth, Color.MediumPurple);
					}
				}
				else if (note.ReferenceEditingOnly == false && !(note is ITableNote))
				{
					// don't draw the background for Table Notes. This draws the background on the entire note and so on
					// top of the call a couple of lines above which draws the background of the text. This means background
					// doesn't get drawn. So I've added this bit of code to test if it's not a table note and it it isn't then
					// draw the background and if it is then don't :)
					Point3D[][] transparencyBoxes = selectedNote.FrameBoxWithoutTopEditTextFrameBox;
					for (int j = 0; j < transparencyBoxes.Length; j++)
					{
						render.FillRectangle(transparencyBoxes[j], Color.FromArgb(40, Color.Gray), true, false);
					}
				}


				TextConnectPointTagsTest(render, note, pixelSize);

				// Table notes hand their cell rendering to the table edit tool's handler when that
				// tool is available.
				if (note is ITableNote)
				{
					TableEditTool tableEditTool;

					if (TryGetTableEditTool(out tableEditTool))
					{
						(tableEditTool.InteractionHandler as TableEditInteractionHandler).Render(render, pixelSize, highLight);
					}
				}

				// For auto-unit sketch dimensions, the curve pair is checked. If the second curve
				// has User status, the first is highlighted; if only the first has it, the second
				// is highlighted; otherwise neither is.
				IDimension dim = selectedNote.Dimension;
				if (dim != null && dim.CanHaveUserString)
				{
					ISketchDimensionProxy proxy = (ISketchDimensionProxy)dim.SuperSketchDimensionProxy;
					if ((proxy != null) && proxy.ConstraintType == ConstraintType.AutoUnit)
					{
						IList<SketchSelection> sts = proxy.DimensionSelections;
						IEvaluation firstCurve = ((SketchSelection)sts.GetFirstMember<SketchSelection>()).CurveEval;
						IEvaluation secondCurve = ((SketchSelection)sts.GetLastMember<SketchSelection>()).CurveEval;

						SketchEntityStatus status1 = SketchEntityStatus.OutOfSketch;
						status1 = DCMSketchCurveProxyHelper.GetEntityStatus(dim.Parent as IDatum, firstCurve);
						IHasCurveProxy highlightCurve = null;
						highlightCurve = DCMSketchCurveProxyHelper.GetEntityStatus(dim.Parent as IDatum, secondCurve) == SketchEntityStatus.User
							? firstCurve as IHasCurveProxy
							: status1 == SketchEntityStatus.User
								? secondCurve as IHasCurveProxy
								: null;
						if (highlightCurve != null)
						{
							render.HighLightLine(highlightCurve.ProxyTrimmedCurve.GetPolyline(), Color.DarkBlue, RenderingType.Outline);
						}
					}
				}
			}

			// The caret is refreshed after all notes are drawn.
			this.SetCaret();

			// The first render after drawCreationNotePreview is cleared only sets the flag, so the
			// creation preview appears from the following render on.
			if (!this.drawCreationNotePreview)
				this.drawCreationNotePreview = true;
			else if (this.IsToolModeCreateAndEdit && this.currentCursor == Cursors.Default
				&& (LegacyBehavior.IsLegacy(1.12) || this.Notes.Count == 0))
			{
				double curModelScale = 1.0;
				IScaledDetailSettings settings = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(((IHostWindow)InteractionWindow.ActiveWindow).Object);
				if ((settings != null) && (settings.DefaultNoteSpace == CosmeticSpaceType.Universe))
				{
					curModelScale = settings.Scale;
				}

				// The preview run is rebuilt only when missing, when its properties no longer
				// match the defaults, or when the model scale changed. Otherwise the cached layout
				// is reused.
				if (this.renderText == null || !this.renderText.Properties.Equals(TextParagraphProperties.DefaultParagraphProperties.TextProperties)
					|| this.modelScale != curModelScale)
				{
					this.modelScale = curModelScale;
					string text;
					if (this.ToolMode == NotesEditToolMode.CreateAndEditGTOL)
						text = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FLATNESS);
					else if (this.ToolMode == NotesEditToolMode.CreateAndEditDatumSymbol)
						text = "A";
					else
						text = "abc";

					this.renderText = new RegularTextRun();
					this.renderText.Properties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
					// Font size is divided by the scale of universe-space notes. Example: default
					// size 10 at scale 2 gives 5, so the preview matches the size a new note will
					// have.
					this.renderText.Properties.FontSize /= this.modelScale;
					this.renderText.Text = text;
					this.renderText.Properties.Color = LineStyle.TryAdjustColor(this.renderText.Properties.Color);
					this.renderText.UpdateLayout();
				}

				double width = this.renderText.Width;
				double height = this.renderText.Height;
				IPlane plane = this.NotePlane;
				// Translating the mouse point to the origin, rotating to the note plane's axes and
				// translating back rotates the preview about the mouse position.
				Matrix matrix = Matrix.CreateTranslation(this.mousePos - Point3D.Origin) * Matrix.CreateRotation(plane.DirX, plane.DirY) * Matrix.CreateTranslation(Point3D.Origin - this.mousePos);
				Point3D point = this.mousePos;
				
				//VALDANO
				if (License.Instance.IsTRUMPF)
				{
					//only VALDANO renders text in the middle of GTOL frame to replace 
					//icons in the top left and bottom left corners.
					point.X -= width / 2;
					// When the license check is true, the preview is centred horizontally on the
					// cursor and vertically by half its height without the line gap; otherwise it
					// is shifted down by its full height.
					point.Y -= (height - this.renderText.LineGap) / 2;
				}
				else
				{
					point.Y -= height;
				}
				render.DrawRegularTextRun(this.renderText, point, matrix, false);
			}
			return rendered;
		}

		static void TextConnectPointTagsTest(IGraphics scene, INote note, double pixelSize)
		{
		}
	}
}
