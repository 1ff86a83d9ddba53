/*
 * Previews a sheet-metal stamp form as trimmed curves placed on a face at a given frame. The
 * constructor and UpdatePosition rebuild the curves when the face or frame changes. Render
 * rebuilds them again before every draw, so changes to the handler's shape, parameters or rotation
 * show up at once. Curves come either from a thread-table circle or from the handler's shape. They
 * are then moved from the world frame into the target frame and turned about its Z axis. Hits on
 * the preview register only while Control is held.
 */
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A special subclass dealing with the previewing of standard stamp forms (see SmtStandardFormShape). 
	/// Overrides some of the rendering and display code to deal properly with special stamp form cases.
	/// </summary>
	class SmtStandardFormPreviewUIObject : SmtFormPreviewUIObject
	{
		/// <summary>
		/// Shared with clones, and read on every rebuild for shape, parameters and rotation.
		/// </summary>
		private readonly SmtCreateFormHandler handler;
		private OblaLio.Geometry.IFrame frame;
		

		private OblaLio.INominalFace nomFace;

		#region Public properties/methods
		public SmtStandardFormPreviewUIObject(UIObject parent, SmtCreateFormHandler handler, OblaLio.INominalFace nomFace, IFrame frame, bool selectable = true)
			: base(parent, selectable)
		{
			this.handler = handler;
			this.nomFace = nomFace;
			this.frame = frame;
			UpdatePreviewCurves();
		}
		
		/// <inheritdoc />
		public override IInteractionContext CurrentContext {
			get {
				IHostWindow window = base.Window;
				ITool activeTool = window.ActiveTool;
				if (activeTool == null)
				{
					return base.CurrentContext;
				}
				// Falls back to the base context when the active tool reports none; the cast
				// throws if the tool does not implement IHasCurrentContext.
				IInteractionContext interactionContext = ((IHasCurrentContext)activeTool).CurrentContext ?? base.CurrentContext;
				return interactionContext;
			}
		}

		/// <inheritdoc />
		public override OblaLio.INominalFace Face
		{
			get { return nomFace; }
		}

		public OblaLio.Geometry.IFrame Frame
		{
			get { return frame; }
		}

		/// <inheritdoc />
		public override void Clear()
		{
			// Existing TrimmedCurves stay until the next rebuild, which then empties them because
			// nomFace is null.
			nomFace = null;
			frame = null;
		}
		#endregion

		/// <summary>
		/// Updates the pattern curves once the face or its position is changed.
		/// </summary>
		private void UpdatePreviewCurves()
		{
			// Cleared first so that a null face leaves no stale curves behind.
			TrimmedCurves.Clear();
			if (nomFace == null)
			{
				return;
			}
			TrimmedCurves.AddRange(CreatePreviewCurves(frame));
		}

		/// <summary>
		/// Handles the creation of the standard form curves/forms and confirms the position of the new trimmed
		/// curves based on the handler and position provided.
		/// </summary>
		private ICollection<ITrimmedCurve> CreatePreviewCurves(OblaLio.Geometry.IFrame curFrame)
		{
			ICollection<ITrimmedCurve> rawCurves;
			var group = handler.Shape.Group;
			if(group != null && group.FormType == SheetMetalFormType.ThreadTable) // Special handling for thread tables                
			{
				SheetMetalFormThreadTable.ThreadPunchParameters threadParameters;
				// A missing or unknown thread entry yields an empty collection instead of failing.
				if (!TryGetThreadParameters(out threadParameters))
				{
					return OblaLio.Collections.EmptyCollection<ITrimmedCurve>.Default;
				}
				rawCurves = FormShapeFactory.CreateCircle(2 * threadParameters.Size, 1);

			}
			else // Standard form
			{
				rawCurves = handler.Shape.CreateCurves(handler.Parameters, 1);
			}
			// Maps the world-placed raw curves into the target frame.
			Matrix trans = Matrix.CreateTransformFromFrameToFrame(OblaLio.Geometry.Frame.World, curFrame);
			// The rotation axis passes through the frame's origin along its Z direction, so the
			// form turns on the face without shifting.
			Matrix matrix = this.GetRotation(curFrame);
			trans = matrix * trans;
			return 
				rawCurves.Select((ITrimmedCurve rawTrimmedCurve) => 
				TrimmedCurve.Create(rawTrimmedCurve, trans)).ToArray();
		}

		private Matrix GetRotation(OblaLio.Geometry.IFrame curFrame)
		{
			double rotation = handler.Rotation;
			Matrix result;
			// Near-zero angles use the identity matrix instead of a rotation.
			if (Accuracy.AngleIsZero(rotation))
			{
				result = Matrix.Identity;
			}
			else
			{ 
				result = Matrix.CreateRotationAboutAxis(new Line(curFrame.Origin, curFrame.DirZ), rotation);
			}
			return result;
		}

		private bool TryGetThreadParameters(out SheetMetalFormThreadTable.ThreadPunchParameters threadParameters)
		{
			ISheetMetalObjectStringParameterValue parameterValue;
			// The thread-table parameter holds a string key that is looked up in the shared punch
			// table.
			if(!handler.Parameters.TryGetValue<ISheetMetalObjectStringParameterValue>(SheetMetalFormParameterType.ThreadTable, out parameterValue))
			{
				return OblaLio.TryGetHelper.Failed<SheetMetalFormThreadTable.ThreadPunchParameters>(out threadParameters);
			}
			return SheetMetalFormThreadTable.Instance.ThreadPunchTable.TryGetValue(parameterValue.Value, out threadParameters);
		}

		#region Render / Selection override methods
		/// <inheritdoc />
		public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
		{
			// Without Control, clicks pass through the preview to whatever lies beneath.
			if (ModifierKeyHelper.IsPressed(Keys.Control))
			{
				return base.GetFirstHit(graphics, cursorRay);
			}
			return SelectionHit.Empty;
		}

		/// <inheritdoc />
		public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
		{
			// Rebuilt on each draw because handler rotation or parameters can change without any
			// UpdatePosition call.
			UpdatePreviewCurves();
			base.Render(graphics, pixelSize, highlight);
			return true;
		}

		public override SmtFormPreviewUIObject Clone()
		{
			// The clone has no parent and shares the same handler, face and frame.
			return new SmtStandardFormPreviewUIObject(null, handler, nomFace, frame);
		}

		public override bool SamePosition(SmtFormPreviewUIObject other)
		{
			var standardFormPreviewUI = other as SmtStandardFormPreviewUIObject;
			// Faces are compared by reference, frames by geometry, and any other preview type
			// never matches.
			return standardFormPreviewUI != null && Face == standardFormPreviewUI.Face && SameFrames(Frame, standardFormPreviewUI.Frame);
		}

		public override void UpdatePosition(OblaLio.INominalFace newNomFace, OblaLio.Geometry.IFrame newFrame)
		{
			// Skips the rebuild when neither the face nor the frame geometry has changed.
			if (newNomFace == nomFace && SameFrames(newFrame, frame))
				return;
			nomFace = newNomFace;
			frame = newFrame;
			UpdatePreviewCurves();
		}

		private static bool SameFrames(OblaLio.Geometry.IFrame frameA, OblaLio.Geometry.IFrame frameB)
		{
			// Two null frames count as the same, while a single null does not.
			if (frameA == null && frameB == null) return true;
			if (frameA == null || frameB == null) return false;
			return frameA.CompareGeometry(frameB) == GeometryComparison.Identical;
		}
		#endregion
	}
}
