/*
 * Adapts an AddGeneralViewHandler to ISpinnable so the window's active view can animate the
 * handler's orientation with this proxy as target. Every projection read or update goes to the
 * handler's AnimatedOrientation, and the scene box is always the handler's root part bounding box
 * whatever transform is passed.
 */
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.UserInterface.Snap;
using System;

namespace OblaLio.UserInterface
{
	public class GeneralViewSpinProxy : ISpinnable
	{
		private readonly AddGeneralViewHandler handler;

		public GeneralViewSpinProxy( AddGeneralViewHandler handler )
		{
			this.handler = handler;
		}

		public void AnimateProjectionCommand( Matrix newMatrix, bool autoscale )
		{
			var window = handler.Window;
			if( window == null ) return;

			var scene = window.ActiveView;
			if( scene == null ) return;

			scene.StartViewProjectionAnimation( this, newMatrix, autoscale );
		}

		public Box GetSceneBox( Matrix trans )
		{
			return handler.RootPartBoundingBox;
		}

		public void OnStopAnimateProjection()
		{
		}

		public Matrix GetAutoScaleMatrix( Matrix trans, bool addMargin )
		{
			throw new NotSupportedException();
		}

		public bool IsReorientable
		{
			get { return true; }
		}

		public Matrix Projection
		{
			get { return handler.AnimatedOrientation; }
			set { handler.AnimatedOrientation = value; }
		}

		public void UpdateProjection( Matrix projection, bool redrawNow )
		{
			// redrawNow is ignored; only the stored orientation changes.
			handler.AnimatedOrientation = projection;
		}

		public IEvaluation GetSelectionInViewSpace( IEvaluation eval )
		{
			return null;
		}
	}
}
