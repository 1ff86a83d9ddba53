using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command to change the drawing format of the current sheet.
    /// </summary>
    public sealed class ChangeDrawingFormatCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Creates the command that applies a format sheet of a file to a sheet.
        /// </summary>
        public ChangeDrawingFormatCommand(Drawing.IDrawingSheet sheet, string formatFileName, bool applyToAllSheets, int formatSheetIndex, bool copyBoms, bool copyViews)
        {
            this.sheet = sheet;
            this.formatFileName = formatFileName;
            this.applyToAllSheets = applyToAllSheets;
            this.formatSheetIndex = formatSheetIndex;
            this.copyBoms = copyBoms;
            this.copyViews = copyViews;
        }

        #region ICommand Members

        /// <summary>
        /// Gets the name of the command
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.AddReplaceDrawingFormat; }
        }
        /// <summary>
        /// Prepare for execution
        /// </summary>
        public void Prepare()
        {

        }

        /// <summary>
        /// Gets the format sheet from the specified file
        /// </summary>
        /// <param name="formatFileName">
        /// The file name from which the format sheet is to be obtained
        /// </param>
        /// <param name="formatSheetIndex">
        /// The sheet index of the format sheet to get from the file
        /// </param>
        /// <param name="sheet">
        /// The sheet for which the format change is to be applied
        /// </param>
        /// <param name="formatSheet">
        /// The resulting format sheet
        /// </param>
        /// <param name="errorMsg">
        /// The error message if the format sheet could not be fetched
        /// </param>
        /// <returns>
        /// True is the format sheet was fetched successfully.
        /// False otherwise
        /// </returns>
        public static bool TryGetFormatSheet(string formatFileName, int formatSheetIndex, Drawing.IDrawingSheet sheet, out Drawing.IDrawingSheet formatSheet, out string errorMsg)
        {
            formatSheet = null;
            errorMsg = string.Empty;            

            // Open the format sheet.
            IEvalContext formatDocument = null;

            // This part only works for sheet templates created in OblaLio.
            if (FileName.IsOblaLioFile(formatFileName))
            {
                // Background loading is switched off only for the duration of the open.
                using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true))
                {
                    formatDocument = UserInterface.Session.Current.OpenDocument(formatFileName);
                }
            }

            if (formatDocument == null)
            {
                errorMsg = Properties.Resources.NoSheetsInFile;
                return false;
            }

            Drawing.IDrawing formatDrawing;
            if (!Collections.CollectionHelper.TryGetSingleMember<Drawing.IDrawing>(Drawing.Drawing.GetDrawings(formatDocument), out formatDrawing))
            {
                errorMsg = Properties.Resources.NoSheetsInFile;
                return false;
            }

            if (formatDrawing.Sheets.Count < 1)
            {
                errorMsg = Properties.Resources.NoSheetsInFile;
                return false;
            }

            // Determine which sheet to use as format.
            int correctedSheetIndex = formatSheetIndex;
            // A negative index means the format sheet matching the target sheet's index is used,
            // clamped to the last format sheet. Example: target sheet index 3 and a file with 2
            // sheets give index 1.
            if (correctedSheetIndex < 0)
            {
                correctedSheetIndex = sheet.Index;
                if (correctedSheetIndex > formatDrawing.Sheets.Count - 1)
                {
                    correctedSheetIndex = formatDrawing.Sheets.Count - 1;
                }
            }

            // This check catches explicit indices past the end. The message shows the index
            // one-based, so index 4 in a 3-sheet file is reported as sheet 5.
            if (correctedSheetIndex < 0 ||
                correctedSheetIndex >= formatDrawing.Sheets.Count)
            {
                errorMsg = String.Format(Properties.Resources.NoSuchSheetInFile,
                    correctedSheetIndex + 1, formatFileName);
                return false;
            }

            formatSheet = formatDrawing.Sheets[correctedSheetIndex];

            if (formatSheet == null)
            {
                errorMsg = Properties.Resources.NoSheetsInFile;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        public void Apply()
        {
            string errorMsg;
            // Sets the formatSheet field, which Success and Finally read afterwards.
            if (!TryGetFormatSheet(formatFileName, formatSheetIndex, sheet, out formatSheet, out errorMsg))
            {
                throw CommandException.Create(errorMsg);
            }

            bool refitViews;
            bool changedScale;
            Drawing.SetFormatOption option = this.applyToAllSheets ? Drawing.SetFormatOption.AllSheets : Drawing.SetFormatOption.CurrentSheet;

            //// Apply this as normal.
            IPart formatBodyCache;
            sheet.SetFormat(null, this.formatSheet, option, true, this.copyBoms, this.copyViews,
                out refitViews, out changedScale, out formatBodyCache);

            // The scale is re-estimated only when SetFormat reports a scale change.
            if (changedScale)
            {
                double estimatedViewScale;
                bool anyViewsMoved;
                double autoComputedScale;
                Drawing.DrawingSheetFactory.EstimateASheetScale(sheet.Parent, formatBodyCache, sheet.Width, sheet.Height, out autoComputedScale, out estimatedViewScale, out anyViewsMoved);

                // This has the possibility of changing views (if AutoFit is turned on), so I should check the scale before I set it to ensure we don't go off the paper
                if (!Geometry.Accuracy.EqualLengths(autoComputedScale, sheet.Scale))
                    sheet.Scale = autoComputedScale;
            }

            // SCDEV-10738 - If a note is made const via the CONST command, defer
            // updating the notes until after this command to ensure the CONST 
            // command has finished.
            foreach (IEvaluation evaluation in sheet.GetChildren<Annotations.INote>())
            {
                if (evaluation.IsImplicit)
                {
                    Annotations.INote note = (Annotations.INote)evaluation;
                    var text = note.NoteText;
                }
            }
        }

        /// <summary>
        /// Complete
        /// </summary>
        public void Complete()
        {

        }

        /// <summary>
        /// Finally
        /// </summary>
        /// <param name="succeeded"></param>
        public void Finally(bool succeeded)
        {
            // Clearing formatSheet on failure makes Success return false. The journal entry is
            // written in both cases.
            if (!succeeded) this.formatSheet = null;
            Journal.JournalManager.Instance.JournalValidateClass = this;
            string preheader = Journal.JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);
            var content = Journal.JournalManager.BuildJournalValidateContents(this, preheader, "Success");
            Journal.JournalManager.Instance.WriteToJournal(content);
        }

        /// <summary>
        /// Gets a value indicating whether the command was aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }
        
        #region IJournalCommand Members
        /// <summary>Signature for the command.</summary>
        public string Signature
        {
            get
            {
                string compressedPath = FileSettings.CompressFormatPath(this.formatFileName);  
                // Any negative index is journaled as -1 (for example -5 becomes -1), so a replay
                // takes the matching-sheet path.
                if (this.formatSheetIndex < 0)
                {
                    // -1 indicates that the sheet index of the source file should be used
                    return Journal.JournalHelper.BuildOptionsString(compressedPath, -1, this.copyBoms, this.copyViews);
                }
                else
                {
                    return Journal.JournalHelper.BuildOptionsString(compressedPath, this.formatSheetIndex, this.copyBoms, this.copyViews);
                }
            }
        }

        /// <summary>
        /// Gets whether or not the command is journaled before it is executed.
        /// </summary>
        /// <remarks>This can be overridden if the command can not be journaled before execution, it is not as error prone as other cases, but the interface must be implemented</remarks>
        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates that the command executed successfully.
        /// </summary>
        /// <returns>True if the command execution succeeded.</returns>
        public bool Success()
        {
            return this.formatSheet != null;
        }
        #endregion

        #endregion

        #region Private fields

        Drawing.IDrawingSheet sheet;
        readonly string formatFileName;
        readonly int formatSheetIndex;
        // the index of the format sheet in the above file
        // if this value is a negative value, then OblaLio will use the index that matches the index of the 
        // selected sheet. If that index exceeds the highest available index, it will use the highest available index
        Drawing.IDrawingSheet formatSheet;
        readonly bool applyToAllSheets;
        readonly bool copyBoms;
        readonly bool copyViews;

        #endregion
    }
}
