/*
 * Drags the anchor of a dimension annotation within the plane through its frame origin with normal
 * DirZ. Create accepts only a dimension handle with exactly one evaluation, returning null
 * otherwise. Each ray Drag projects the start and current rays into that plane, moves the handle's
 * anchor point, and returns an anchor-position command only when the nearest anchor differs from
 * the one nearest the start point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public partial class AnnotationAnchorChanger : IVectorDragger, IDragger
	{
		private readonly IInteractionWindow window;
		private readonly IInteractionContext nativeContext;
		private readonly IAnnotationSelectionHandle handle;
		private readonly IAnnotation handled;
		private readonly IPlane annotationPlane;
		private readonly ILine startRay;
		private Point3D endPoint;

		public AnnotationAnchorChanger(IInteractionWindow window, IAnnotationSelectionHandle handle, IPlane annotationPlane, ILine startRay)
		{
			this.window = window;
			this.handle = handle;
			this.handled = handle.Parent;
			this.annotationPlane = annotationPlane;
			this.startRay = startRay;
			this.nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext>(window.RootContext, handled);
		}

		public static AnnotationAnchorChanger Create(IInteractionWindow window, IAnnotationSelectionHandle handle,
			ICollection<IEvaluation> evaluations, ILine cursorRay)
		{
			if (window == null || handle == null || handle.Type != AnnotationSelectionHandleType.DimensionHandle || evaluations.Count != 1)
			{
				return null;
			}
			IPlane plane = new Plane(handle.Parent.Frame.Origin, handle.Parent.Frame.DirZ);
			return new AnnotationAnchorChanger(window, handle, plane, cursorRay);
		}

		public ICollection<IEvaluation> HandledEntities => new IEvaluation[1]{ handled };

		public ICommand Drag(ILine ray)
		{
			ICommand command = null;
			// The start ray is projected again on every call; if either ray yields no point in the
			// plane, the drag returns null and endPoint keeps its previous value.
			if (!annotationPlane.TryGetPointInPlane(startRay, out var point) || !annotationPlane.TryGetPointInPlane(ray, out var newEndPoint))
			{
				return null;
			}
			endPoint = newEndPoint;
			handle.AnchorPoint = endPoint;
			// The anchor candidates depend on the active view's pixel size, so they are recomputed
			// on each drag.
			OblaLio.Annotations.AnnotationHelper.GetSelectionHandlePoints(handled, window.ActiveView.PixelSize, out var points, out var _, out var _);
			AnchorPosition nearestAnchor = OblaLio.Annotations.AnnotationHelper.GetNearestAnchor(point, points);
			AnchorPosition nearestAnchor2 = OblaLio.Annotations.AnnotationHelper.GetNearestAnchor(endPoint, points);
			// Equal anchors yield null, so no command is issued while the cursor stays nearest the
			// start anchor, even though AnchorPoint has moved.
			if (nearestAnchor2 != nearestAnchor)
			{
				command = new AnchorPositionAnnotationCommand(handled, nearestAnchor2);
			}
			return command;
		}

		public ICommand Drag(Vector translation)
		{
			return null;
		}

		public bool NoMultiDrag => false;

		public bool UsesSnapManager => true;

		public Point3D AnchorPoint => endPoint;
	}
}
