/*
 * Inserts a design or part file as a component of a target part in an interactive window, as a
 * journaled command that cannot be interrupted. Apply works out the target part, refuses a native
 * file whose length scale differs from the target's, and inserts the file while saving after
 * import is switched off. It then hides concealed parts, copies appearance and suppress overrides,
 * places the component on the box of the current non-component selection, and can select the
 * component and start the transform tool. Text instance files take a separate path that opens the
 * file instead of inserting it. Complete upgrades legacy sketch content on the root datums, and
 * Finally writes or checks the journal result using the component that Apply stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using System.IO;
using static OblaLio.TranslatorUtilities.TranUtil;
using OblaLio.SessionCore;

namespace OblaLio.Commands
{
	public sealed partial class InsertFromFileCommand : WindowCommand, ICommand, IJournalCommand, ICustomInterruptibleCommand, IAutoUpdateMesh
	{
		/// <summary>
		/// Used to detect the file type, read the incoming units, insert the file, and build the
		/// journal signature.
		/// </summary>
		readonly string fileName;
		/// <summary>
		/// Null means the target is worked out when needed through TargetPart.
		/// </summary>
		readonly IPart incomingTargetPart;
		readonly bool journal;
		readonly bool strictImport;
		readonly bool enableSelection;
		readonly bool switchTo3D;
		readonly bool fromAPI;

		/// <summary>
		/// Set by Apply from FileHelper.InsertComponent. It stays null when the insert returns null
		/// or the text-file path runs, and DoValidateInsert then fails.
		/// </summary>
		IComponent component;
		ModelerCheckLevel checkBodiesLevel;
		bool checkBodiesDone;
		/// <summary>
		/// Starts true and becomes false only when CheckModelerBodies records a failed body check.
		/// </summary>
		bool checkBodiesStatus = true;

        IDesignContext context;
        IEvaluation selection;
        /// <summary>
        /// Passed straight through to InsertComponent and may be null.
        /// </summary>
        ImportFilePersistenceData melmedexIdToObjectId;
        /// <summary>
        /// Built once from fileName in the constructor and handed to the insert.
        /// </summary>
        readonly OblaLio.SessionCore.SaveLoadOptions options;

		/// <summary>
		/// Defaults switchTo3D to true and fromAPI to false.
		/// </summary>
		public InsertFromFileCommand(IInteractionWindow window, string fileName, IPart targetPart, bool journal,
									 bool strictImport, bool enableSelection, ImportFilePersistenceData melmedexIdToObjectId = null)
			: this(window, fileName, targetPart, journal, strictImport, enableSelection, true, default(bool), melmedexIdToObjectId)
		{}

		/// <summary>
		/// Same as the main constructor, with fromAPI defaulted to false.
		/// </summary>
		public InsertFromFileCommand(IInteractionWindow window, string fileName, IPart targetPart, bool journal,
									 bool strictImport, bool enableSelection, bool switchTo3D, ImportFilePersistenceData melmedexIdToObjectId = null)
			: this(window, fileName, targetPart, journal, strictImport, enableSelection, switchTo3D, default(bool), melmedexIdToObjectId)
		{ }

		/// <summary>
		/// Inserts the file into the window's current part, not journaled (the command that runs it
		/// is), with the inserted component selected afterwards.
		/// </summary>
		public InsertFromFileCommand(IInteractionWindow window, string fileName)
			: this(window, fileName, null, false, false, true, null)
		{ }

		/// <summary>
		/// targetPart null inserts into the window's current part; fromAPI marks an insert an add-in
		/// or script asked for. The file is read with the insert's own save/load options.
		/// </summary>
		public InsertFromFileCommand(IInteractionWindow window, string fileName, IPart targetPart, bool journal,
									 bool strictImport, bool enableSelection, bool switchTo3D, bool fromAPI, ImportFilePersistenceData melmedexIdToObjectId)
			: base(window)
		{
			// Rejects a null path before any field is set.
			Argument.IsNotNull("fileName", fileName);
			this.fileName = fileName;
			this.incomingTargetPart = targetPart;
			this.journal = journal;
			this.strictImport = strictImport;
			this.enableSelection = enableSelection;
			this.switchTo3D = switchTo3D;
			this.fromAPI = fromAPI;
			this.melmedexIdToObjectId = melmedexIdToObjectId;
			this.options = new InsertSaveLoadOptions(fileName);
		}

        public IComponent Component
        {
            get { return component; }
        }

		public string Name
		{
			get { return OblaLio.Properties.Resources.InsertFromFileCommandName; }
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			// In IsDisco mode the insert is refused while feature tracking is active, unless
			// file-insert tracking is enabled. The error is reported rather than thrown, so the
			// command ends without inserting anything.
			if (ApplicationHelper.Instance.IsDisco)
			{
				if (UserInterface.Session.Current?.ScriptingContext != null &&
				    UserInterface.Session.Current.ScriptingContext.IsFeatureTrackingActive &&
				    !UserInterface.Session.Current.ScriptingContext.EnableHistoryTrackFileInsert)
				{
					UserInterface.Session.Current.ReportError(Properties.Resources.HistoryTrackingNotSupportedError);
					return;
				}
			}

			IDocument doc = UndoManagerBase.Instance.ActiveDocument;

			TranUtil.SuffixAndType suffixAndType;
			// Classifies the file by its name. The out value's Type is checked again below to tell
			// instance files apart.
			FileTypes fileExtensionType = TranUtil.SuffixAndType.FindType(fileName, out suffixAndType);

			//	Text instance files are imported separately
			if (fileExtensionType == FileTypes.TEXT_INSTANCES)
			{
				ApplyImportTextFile();
				return;
			}

			// The debug key only controls trace indentation, and the finally block balances it.
			bool debug = OblaLio.DebugKeys.ContainsKey(DebugKeys.GetDebugKeyName(this.GetType()));
			double startTime = OblaLio.SwissClock.SecondsTick;

			if (debug)
				System.Diagnostics.Trace.Indent();

			try
			//	Handles remainder of cases: Design or Part
			{
				// With ValdanoMark set, instance files never switch the view to 3D, even when
				// switchTo3D is true.
				if (IncubatorOptions.ValdanoMark)
				{
					if (suffixAndType.Type != FileTypes.INSTANCES && switchTo3D) ShowSectionCommand.Execute(this.Window, false);
				}
				else
				{
					if (switchTo3D) ShowSectionCommand.Execute(this.Window, false);
				}

				// Either the explicit target or the current part of the window's active design
				// context.
				IPart targetPart = TargetPart;

				// try getting targetpart from the drawing window
				if (targetPart == null)
				{
					// In a drawing window the fallback is the root part of the sheet's parent
					// default design. Any other window with no target part aborts with a
					// CommandException that has an empty message.
					if (this.Window is DrawingWindow)
					{
						var currentDrawingWindow = this.Window as DrawingWindow;
						var design = currentDrawingWindow.Sheet.Parent.DefaultDesign;
						if (design != null && design.RootPart != null)
						{
							targetPart = design.RootPart;
						}
						else
							throw CommandException.Create(String.Empty);
					}
					else
						throw CommandException.Create(String.Empty);
				}

				// check units if file we are trying to open is our own OPENCLAIM
				if (targetPart != null && FileName.IsOblaLioFile(fileName))
				{
					// get incoming document units
					Numeric.LengthScale incomingDocLengthScale = Numeric.Units.LengthScaleFromString(DocFile.GetLengthScaleAsString(fileName));
					// When the stored scale string parses to None, the scale is derived from the
					// stored length type instead.
					if (incomingDocLengthScale == Numeric.LengthScale.None)
						incomingDocLengthScale = Numeric.UnitsHelper.GetLengthScale(Numeric.Units.LengthTypeFromString(DocFile.GetLengthTypeAsString(fileName)));

					// get active document length scale
					Numeric.LengthScale activeDocLengthScale = DocumentUnitHelper.GetDocumentLengthScale(targetPart.Context);
					// Any mismatch aborts before the file is inserted. The message names both
					// scales and the file name without its directory.
					if (activeDocLengthScale != incomingDocLengthScale)
					{
						string activeLengthScale = Numeric.Units.LengthScaleToString(activeDocLengthScale);

						string incomingLengthScale = Numeric.Units.LengthScaleToString(incomingDocLengthScale);

						throw CommandException.Create(StringHelper.ProcessEscapes(
							string.Format(
							Properties.Resources.SmallUnitsOpenDesignWithDifferentUnitType,
							activeLengthScale,
							incomingLengthScale,
							Path.GetFileName(fileName))));
					}
				}

				// The flag is held only for the insertion call, because the flag object is
				// disposed when the using block ends, including on an exception.
				using (new SetFlag(ImportDesignCommand.SkipSaveAfterImport, true, true))
				{
					this.component = FileHelper.InsertComponent(this.Window, fileName, targetPart, strictImport, fromAPI, melmedexIdToObjectId, this.options);
				}
				// A null component ends Apply quietly. Because the return happens inside the try,
				// the finally block runs but the timing trace after it is skipped.
				if (component == null)
				{
					return;
				}

				// This check runs after the component has already been inserted. It rejects a
				// source document that has a feature-track environment related to this window's
				// document.
				IPart mirror = component.GetMaster<IComponent>().Source;
				if (UserInterface.Session.Current.ScriptingContext.HasRelatedFeatureTrackEnvironment(mirror.Definition.Document, new List<IDocument>() { this.Window.Document }))
				{
					throw CommandException.Create(Properties.Resources.FeatureTracksNoLinkedWindow);
				}

				PartHelper.CompletePart(mirror, false);

				ICoordinateSystem coordinateSystem = null;
				// For a component that is not an occurrence, the loop keeps the last non-default
				// coordinate system among the source's children, since it does not break. That
				// system is used for placement below.
				if (!(this.component is IOccurrence))
				{
					using (new Document.TraversalLock(LockType.ExecuteFeatures))
					{
						foreach (ICoordinateSystem test in this.component.Source.GetChildren<ICoordinateSystem>())
						{
							if (!test.IsDefault)
							{
								coordinateSystem = test;
							}
						}
					}
				}

				// Each part of the inserted occurrence that is concealed inside the target part is
				// hidden, together with its sub-parts.
				foreach (IPart test in component.SourceOccurrence.WalkParts)
				{
					if (test.IsConcealedInside(targetPart))
					{
						MakePartInvisible(test);
					}
				}

				// Both copies go from the master part onto the occurrence, so the inserted
				// instance shows the source file's overrides.
				AppearanceHelper.CopyVisualOverrides(component.SourceOccurrence.GetMaster<IPart>(), component.SourceOccurrence);
				SuppressAttributeHelper.CopySuppressAttributesFromSource(component.SourceOccurrence.GetMaster<IPart>(), component.SourceOccurrence);

				// The box covers the current selection minus any components. If nothing else is
				// selected the box is empty and the component's transform is left as inserted.
				OrientedBox box = OrientedBox.GetSelectionBox(this.Window.RootContext,
					this.Window.RootContext.Selection.Where(e => !(e is IComponent)), null, false);
				if (!box.IsEmpty)
				{
					Matrix transformToContext = Matrix.Identity;
					if (coordinateSystem != null)
						transformToContext = coordinateSystem.TransformToFrame;
					// Combines the transform to the box frame with the inverse of the chosen
					// coordinate system's transform, which is the identity when none was found.
					Matrix transform = Matrix.CreateTransformToFrame(box.Frame) * transformToContext.Inverse;
					IComponentOcc componentOcc = this.component as IComponentOcc;
					// For an occurrence, the master's transform is set with the root instance's
					// transform cancelled out through its inverse.
					if (componentOcc != null)
						this.component.GetMaster<IComponent>().Transform = componentOcc.RootInstance.Transform.Inverse * transform;
					else
						this.component.Transform = transform;
				}

				CreateDefaultDrawingViewsCommand.CreateViewsIfNecessary(this.Window);

				// Either value may be null. A null context skips the selection, yet it is still
				// stored and returned by Selection.
				IDesignContext ctx = NativeContextHelper.GetContext<IDesignContext>(this.Window.RootContext, targetPart);
				if (ctx != null && this.enableSelection)
				{
					using (new Document.TraversalLock(LockType.ExecuteFeatures))
					{
						ctx.SingleSelection = this.component;
					}
				}

				this.context = ctx;
				this.selection = component;

				if (this.enableSelection)
				{
					// Only when selection is enabled. The transform tool starts in object mode,
					// labelled with the Transform UI command's text.
					SetToolCommand.Execute(this.Window, new TransformTool(this.Window, TransformToolMode.Objects), UICommands.UICommandManager.Instance.GetUICommand("Transform").Text, SetToolOperation.None);
				}
			}
			finally
			{
				if (debug)
					System.Diagnostics.Trace.Unindent();
			}

			IDocument document = UndoManagerBase.Instance.ActiveDocument;

			double dt = OblaLio.SwissClock.SecondsTick - startTime;
			System.Diagnostics.Trace.WriteLine(String.Format("InsertDesign: in {0:F3} s.\n", dt));
		}

		private void ApplyImportTextFile()
		{
			bool debug = OblaLio.DebugKeys.ContainsKey(DebugKeys.GetDebugKeyName(this.GetType()));

			IPart openedPart;
			DesignWindow openedWindow;
			// Opens the file as a document rather than inserting it. On a non-null result a design
			// window is redrawn and zoomed to extents, and KeepZoomExtents is applied only when
			// that legacy behaviour is off.
			if (FileHelper.OpenFile(this.Window, fileName, null, null, null, false, strictImport, out openedPart, out openedWindow, null) != null)
			{
				DesignWindow designWindow = this.Window as DesignWindow;
				if (designWindow != null)
				{
					designWindow.UpdateDisplays();
					designWindow.ZoomExtents(false, false, false);
					if (!OblaLio.LegacyBehavior.IsLegacy(1.149))
						designWindow.KeepZoomExtents(true);
				}
			}
		}

		public void Complete()
		{
			// Gathers distinct master datums under the window's root part that hold DCM sketch
			// curve containers or generic proxies. The Contains check drops duplicates when
			// several datums share one master.
			List<IDatum> targetList = new List<IDatum>();
			IPart rootPart = CurrentPartHelper.GetRootPart((IHostWindow)this.Window).GetMaster();
			if (rootPart != null)
			{
				foreach (IDatum test in rootPart.WalkDatums)
				{
					IDatum plane = test.GetMaster();
					if (targetList.Contains(plane)) continue;
					if (!plane.GetChildren<IDCMSketchCurveContainer>().Any() && !plane.GetChildren<IGenericSCProxy>().Any()) continue;
					targetList.Add(plane);
				}
			}

			// The upgrade runs through the session as a separate command, and only when at least
			// one datum was found.
			if (targetList.Any())
			{
				var cmd = new DCMUpgradeLegacyFilesCommand(targetList, false);
				UserInterface.Session.Current.ExecuteCommand(cmd);
			}
		}

		public void Finally(bool succeeded)
		{
			// With legacy journaling, an expected "Success" validation entry is written and replay
			// validation is skipped.
			if (journal && OblaLio.LegacyBehavior.IsLegacy(1.152))
			{
				JournalManager.Instance.JournalValidateClass = this;
				string expectedInsertResult = "Success";
				string expectedInsertResultStr = JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);
				expectedInsertResultStr = JournalManager.BuildJournalValidateContents(this, expectedInsertResultStr, expectedInsertResult, false);
				JournalManager.Instance.WriteToJournal(expectedInsertResultStr);
				return;
			}

			// During replay, instance and text-instance files are not checked. Other files pass
			// both body flags as false, so the result depends only on whether the component is
			// non-null.
			if (JournalManager.Instance.ValidateDuringReplay)
			{
				TranUtil.SuffixAndType suffixAndType;
				FileTypes fileExtensionType = TranUtil.SuffixAndType.FindType(fileName, out suffixAndType);

				switch (fileExtensionType)
				{
					case FileTypes.INSTANCES:
					case FileTypes.TEXT_INSTANCES:
						//Can ignore validate for instance files
						break;
					default:

						string debugString;
						if (!DoValidateInsert(journalCheckBodiesDone: false, journalCheckBodiesStatus: false, debugString: out debugString))
							JournalManager.ShowValidationError(this.GetType().Name + " validation failed. " + debugString);
						break;
				}
			}
		}

        public KeyValuePair<IDesignContext, IEvaluation> Selection
        {
            get { return new KeyValuePair<IDesignContext, IEvaluation>(context, selection);  }
        }

		IPart TargetPart
		{
			get
			{
				if (this.incomingTargetPart != null) return this.incomingTargetPart;
				IDesignContext context = this.Window.GetActiveContext<IDesignContext>();
				return context != null ? context.CurrentPart : null;
			}
		}

		public string Signature
		{
			get
			{
				// Empty when the command is not journaled.
				return journal ? JournalHelper.BuildOptionsString(fileName) : String.Empty;
			}
		}

		public bool IsJournaledBeforeExecuted => true;

		private bool ValidateInsert()
		{
			string debugString;
			return DoValidateInsert(journalCheckBodiesDone: true, journalCheckBodiesStatus: true, debugString: out debugString);
		}

		/// <summary>
		/// Returns false when the component is null. With both flags true it returns
		/// checkBodiesStatus. For example, Success passes true and true, so the result equals
		/// checkBodiesStatus; replay passes false and false, so the result is true.
		/// </summary>
		bool DoValidateInsert(bool journalCheckBodiesDone, bool journalCheckBodiesStatus, out string debugString)
		{
				if (component == null)
				{
					debugString = "component == null";
					return false;
				}

				CheckModelerBodies();
				debugString =
					String.Format("checkBodiesStatus={0}",
					checkBodiesStatus);
				return !(journalCheckBodiesDone && journalCheckBodiesStatus) ||
				this.checkBodiesStatus;
		}

		public bool Success()
		{
			return ValidateInsert();
		}

		void CheckModelerBodies()
		{
			checkBodiesLevel = ModelerCheckLevel.Undefined;
			// checkBodiesLevel is set to Undefined just above, so this return is always taken and
			// nothing below it runs; checkBodiesStatus therefore keeps its initial value of true.
			if (this.checkBodiesLevel == ModelerCheckLevel.Undefined) return;

			if (Modeler.DefaultModeler.IsParasolid) return;
			if (this.checkBodiesDone) return;
			this.checkBodiesDone = true;

			IPart targetPart = this.TargetPart;
			if (targetPart == null) return;

			double startTime = OblaLio.SwissClock.SecondsTick;

			int bodyCount = 0;
			foreach (INominalBody body in targetPart.Bodies)
			{
				ISolidBody solidBody = body.Form.Body;
				bodyCount++;
				var messages = new List<CheckMessage>();
				const bool echoInterval = false;
				if (!((ISolidBodyInternal)solidBody).Check(this.checkBodiesLevel, echoInterval, messages))
				{
					this.checkBodiesStatus = false;
					NominalHelper.ReportBodyErrors(body, messages);
				}
			}
			foreach (IComponent comp in targetPart.Components)
			{
				foreach (INominalBody body in comp.SourceOccurrence.Bodies.GetMasters())
				{
					bodyCount++;
					ISolidBody solidBody = body.Form.Body;
					var messages = new List<CheckMessage>();
					const bool echoInterval = false;
					if (!((ISolidBodyInternal)solidBody).Check(this.checkBodiesLevel, echoInterval, messages))
					{
						this.checkBodiesStatus = false;
						NominalHelper.ReportBodyErrors(body, messages);
					}
				}
			}

			double dt = OblaLio.SwissClock.SecondsTick - startTime;
			System.Diagnostics.Trace.WriteLine(String.Format("InsertDesign: checked {0} bodies in {1:F3} s.\n", bodyCount, dt));
		}

		/// <summary>
		/// Hides every body and datum, then recurses into sub-parts. Skipping the part itself keeps
		/// the recursion from calling itself forever when WalkParts yields that part.
		/// </summary>
		public static void MakePartInvisible(IPart part)
		{
			foreach (INominalBody body in part.WalkAllBodies)
				AppearanceHelper.SetVisible(body, false);
			foreach (IDatum datum in part.WalkDatums)
				AppearanceHelper.SetVisible(datum, false);
			foreach (IPart test in part.WalkParts)
			{
				if (test != part)
					MakePartInvisible(test);
			}
		}

		#region ICustomInterruptibleCommand Members

		/// <summary>
		/// Always false, so this command is never interrupted once it starts.
		/// </summary>
		bool ICustomInterruptibleCommand.CanInterrupt
		{
			get { return false; }
		}

		#endregion

		#region IAutoUpdateMesh Members

		/// <summary>
		/// Returns true for every instance, so automatic mesh updating is reported as disabled for
		/// this command.
		/// </summary>
		public bool Disable { get { return true; } }

		#endregion
	}
}
