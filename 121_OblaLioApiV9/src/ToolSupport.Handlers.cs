/*
 * Adapts a user-written Tool to the host's mouse, command and interaction-window interfaces.
 * MouseHandler, ToolCommand and InteractionHandler pass host callbacks to the Tool. Every call
 * into the Tool is guarded by MethodIsOverridden, so a Tool receives only the events it
 * implements. InteractionHandler keeps a small state machine in mouseOperation. MouseDown records
 * the start point, StartClick or the first MouseMoved can move the state to Click or Drag, and
 * EndDrag or AbortMouseOperation returns it to None through Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using DragEventHandler = OblaLio.UserInterface.DragEventHandler;

namespace OblaLio.Api.V9
{
    #region MouseHandler

    /// <summary>
    /// Forwards raw mouse events. The cursor point and the pick ray, converted with ToContext and
    /// wrapped as a Line, go to the tool.
    /// </summary>
    internal class MouseHandler : ToolSupport, IMouseHandler
    {
        public MouseHandler( Tool tool, InnerTool innerTool )
            : base( tool, innerTool )
        {
        }


        #region IMouseHandler Members

        /// <summary>
        /// The tool's return value becomes eventArgs.Cancel. When the tool does not override the
        /// method, Cancel keeps whatever value the host set.
        /// </summary>
        public void OnMouseDown( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
        {
            if( MethodIsOverridden( "OnMouseDown" ) )
                eventArgs.Cancel = Tool.OnMouseDown( cursorRay.CursorPoint,
                                                    Geometry.Line.Wrap( ToContext( cursorRay.Ray ) ), eventArgs.Button );
        }


        public void OnMouseMove( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
        {
            if( MethodIsOverridden( "OnMouseMove" ) )
                eventArgs.Cancel = Tool.OnMouseMove( cursorRay.CursorPoint,
                                                    Geometry.Line.Wrap( ToContext( cursorRay.Ray ) ), eventArgs.Button );
        }


        public void OnMouseUp( MouseHandlerEventArgs eventArgs, ICursorRay cursorRay )
        {
            if( MethodIsOverridden( "OnMouseUp" ) )
                eventArgs.Cancel = Tool.OnMouseUp( cursorRay.CursorPoint,
                                                  Geometry.Line.Wrap( ToContext( cursorRay.Ray ) ), eventArgs.Button );
        }


        public bool UpdateSelectionFirst
        {
            get
            {
                return false;
            }
        }

        #endregion
    }

    #endregion

    #region ToolCommand

    /// <summary>
    /// Runs a tool as a host command. Prepare, Apply and Complete each call the matching Tool
    /// method inside Command.Execute, and a false return throws ToolFailed so the command fails.
    /// </summary>
    internal class ToolCommand : ToolSupport, ICommand
    {
        public ToolCommand( Tool tool, InnerTool innerTool, string commandText )
            : base( tool, innerTool )
        {
            this.commandText = commandText;
        }

        private readonly string commandText;

        #region ICommand Members

        string ICommand.Name
        {
            get
            {
                return commandText;
            }
        }


        /// <summary>
        /// Skipped entirely when the tool does not override OnPrepare; Apply and Complete follow
        /// the same pattern.
        /// </summary>
        void ICommand.Prepare()
        {
            if( !MethodIsOverridden( "OnPrepare" ) )
                return;

            Command.Execute( delegate
            {
                if( !Tool.OnPrepare() )
                    throw ToolFailed;
            } );
        }


        void ICommand.Apply()
        {
            if( !MethodIsOverridden( "OnApply" ) )
                return;

            Command.Execute( delegate
            {
                if( !Tool.OnApply() )
                    throw ToolFailed;
            } );
        }


        void ICommand.Complete()
        {
            if( !MethodIsOverridden( "OnComplete" ) )
                return;

            Command.Execute( delegate
            {
                if( !Tool.OnComplete() )
                    throw ToolFailed;
            } );
        }


        /// <summary>
        /// A new exception is built on each access, so each failure throws a fresh instance.
        /// </summary>
        private static Exception ToolFailed
        {
            get
            {
                return OblaLio.CommandException.Create( "Tool failed." );
            }
        }


        /// <summary>
        /// Nothing runs on success. Only a failed command calls Tool.OnCancel, and only when the
        /// tool overrides it.
        /// </summary>
        void ICommand.Finally( bool succeeded )
        {
            if( succeeded )
                return;

            if( MethodIsOverridden( "OnCancel" ) )
                Command.Execute( delegate
                                 {
                                     Tool.OnCancel();
                                 } );
        }


        bool ICommand.IsAborted
        {
            get
            {
                return false;
            }
        }

        #endregion
    }

    #endregion

    #region InteractionHandler

    /// <summary>
    /// Bridges window interaction to the tool: clicks, drags, keys, escape and rendering.
    /// </summary>
    internal class InteractionHandler : ToolSupport, IClickInteractionHandler, IAddInInteractionHandler, IDrag,
                                       ICustomRender, IKeyboardHandler, IEscapeHandler, IMouseWheelHandler
    {
        /// <summary>
        /// Only the window id is stored. Window looks the window up through
        /// InteractionWindow.FindWindow on each access.
        /// </summary>
        private readonly int windowId;

        /// <summary>
        /// Holds None, Click or Drag. Every path that ends an operation returns it to None through
        /// Reset.
        /// </summary>
        private MouseOperation mouseOperation;
        /// <summary>
        /// The ray and client position captured by MouseDown. StartClick and the drag start in
        /// MouseMoved report these rather than the current cursor.
        /// </summary>
        private ILine startCursorRay;
        private Point startCursorPos;

        public InteractionHandler( Tool tool, InnerTool innerTool, IInteractionWindow window )
            : base( tool, innerTool )
        {
            windowId = window.Id;
            // Sets the initial None state with no recorded start point.
            Reset();
        }


        private void Reset()
        {
            mouseOperation = MouseOperation.None;
            startCursorRay = null;
            startCursorPos = Point.Empty;
        }


        public IInteractionWindow Window
        {
            get
            {
                return InteractionWindow.FindWindow( windowId );
            }
        }


        /// <summary>
        /// Converts the screen-space mouse position into client coordinates of the window's active
        /// view.
        /// </summary>
        private Point CursorPosition
        {
            get
            {
                return Window.ActiveView.PointToClient( Control.MousePosition );
            }
        }

        #region IInteractionHandler Members

        #region Click

        /// <summary>
        /// Ignores its cursorRay argument and reports the position and ray captured at MouseDown.
        /// The state becomes Click only when the tool overrides OnClickStart and returns true.
        /// </summary>
        public void StartClick( ILine cursorRay )
        {
            if( MethodIsOverridden( "OnClickStart" ) )
                if( Tool.OnClickStart( startCursorPos, Geometry.Line.Wrap( ToContext( startCursorRay ) ) ) )
                    mouseOperation = MouseOperation.Click;
        }


        /// <summary>
        /// If OnClickEnd returns false, the operation ends and the state resets to None. A true
        /// return keeps the Click state.
        /// </summary>
        public void Click( ILine cursorRay )
        {
            if( MethodIsOverridden( "OnClickEnd" ) )
                if( !Tool.OnClickEnd( CursorPosition, Geometry.Line.Wrap( ToContext( cursorRay ) ) ) )
                    Reset();
        }


        /// <summary>
        /// The short-circuit &amp;&amp; returns false without calling the tool when OnDoubleClick
        /// is not overridden.
        /// </summary>
        public bool DoubleClick( MouseEventArgs e )
        {
            return MethodIsOverridden( "OnDoubleClick" ) && Tool.OnDoubleClick();
        }


        public bool TripleClick( MouseEventArgs e )
        {
            return MethodIsOverridden( "OnTripleClick" ) && Tool.OnTripleClick();
        }


        public bool IsClicked
        {
            get
            {
                return mouseOperation == MouseOperation.Click;
            }
        }


        /// <summary>
        /// The handler always reports itself enabled; setting the value throws.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return true;
            }
            set
            {
                throw Error.UnexpectedCase( "Not used." );
            }
        }

        #endregion
        #region Drag

        /// <summary>
        /// Records where the press happened. Nothing reaches the tool until a later move or click
        /// starts an operation.
        /// </summary>
        public void MouseDown( ILine cursorRay )
        {
            startCursorRay = cursorRay;
            startCursorPos = CursorPosition;
        }


        /// <summary>
        /// Example: from None, if OnDragStart returns true, the pickbox is cancelled and the state
        /// becomes Drag. If OnDragStart is absent or returns false, the state stays None and the
        /// move is dropped. The method always returns false.
        /// </summary>
        public bool MouseMoved( ILine cursorRay )
        {
            switch( mouseOperation )
            {
                case MouseOperation.None:
                    if( MethodIsOverridden( "OnDragStart" ) && Tool.OnDragStart( startCursorPos, Geometry.Line.Wrap( ToContext( startCursorRay ) ) ) )
                    {
                        InnerTool.CancelPickbox();
                        mouseOperation = MouseOperation.Drag;
                    }
                    else
                        break;
                    // Jumps into the Drag case, so the move that started the drag is also
                    // delivered to OnDragMove in the same call.
                    goto case MouseOperation.Drag;
                case MouseOperation.Drag:
                    if( MethodIsOverridden( "OnDragMove" ) )
                        Tool.OnDragMove( CursorPosition, Geometry.Line.Wrap( ToContext( cursorRay ) ) );
                    break;
                case MouseOperation.Click:
                    if( MethodIsOverridden( "OnClickMove" ) )
                        Tool.OnClickMove( CursorPosition, Geometry.Line.Wrap( ToContext( cursorRay ) ) );
                    break;
            }
            return false;
        }


        /// <summary>
        /// Ends a Click and a Drag alike. The state is reset before OnDragEnd runs, so IsDragging
        /// and IsClicked already read false during that callback.
        /// </summary>
        public void EndDrag( ILine cursorRay )
        {
            if( mouseOperation == MouseOperation.None )
                return;

            Reset();

            if( MethodIsOverridden( "OnDragEnd" ) )
                Tool.OnDragEnd( CursorPosition, Geometry.Line.Wrap( ToContext( cursorRay ) ) );
        }


        /// <summary>
        /// Calls the cancel method that matches the current operation, resets to None and returns
        /// true. When no operation is active, it returns false and changes nothing.
        /// </summary>
        public bool AbortMouseOperation()
        {
            switch( mouseOperation )
            {
                case MouseOperation.Drag:
                    if( MethodIsOverridden( "OnDragCancel" ) )
                        Tool.OnDragCancel();
                    break;
                case MouseOperation.Click:
                    if( MethodIsOverridden( "OnClickCancel" ) )
                        Tool.OnClickCancel();
                    break;
                case MouseOperation.None:
                    return false;
            }
            Reset();
            return true;
        }


        public MouseOperation MouseOperation
        {
            get
            {
                return mouseOperation;
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Contributes no rubber-band lines and an empty bound box; the tool's drawing happens in
        /// Render.
        /// </summary>
        public ICollection<Point3D[]> GetRendering( IGraphics render, double pixelSize )
        {
            return Collections.EmptyCollection<Point3D[]>.Default;
        }


        public ICollection<Point3D[]> GetRendering( IGraphics render, double pixelSize,
                                                   out LineAppearance renderingType )
        {
            renderingType = LineAppearance.RubberbandLine;
            return GetRendering( render, pixelSize );
        }


        public Box GetRenderingBoundBox( Matrix trans )
        {
            return Box.Empty;
        }

        #endregion
        #region Context

        /// <summary>
        /// Virtual, so a derived handler can supply another factory. By default the shared
        /// DefaultCurrentContextFactory serves both CurrentContext and
        /// TryConvertToPreferredContext.
        /// </summary>
        protected virtual IContextFactory CurrentContextFactory
        {
            get
            {
                return DefaultCurrentContextFactory.Instance;
            }
        }


        public IInteractionContext CurrentContext
        {
            get
            {
                return CurrentContextFactory.GetCurrentContext( Window );
            }
        }


        public bool TryConvertToPreferredContext( IEvaluation windowObj, out IEvaluation contextObj,
                                                 out IInteractionContext context )
        {
            return CurrentContextFactory.TryConvertToPreferredContext( Window, windowObj, out contextObj, out context );
        }


        /// <summary>
        /// Leaves the host's drag threshold values unchanged.
        /// </summary>
        public void GetDragThresholdParameters( ref int pixels, ref int milliseconds )
        {
        }


        public IInteractionHandler GetSurvivor()
        {
            return null;
        }

        #endregion

        public bool UsesSnapManager
        {
            get
            {
                return false;
            }
        }

        #region Unsupported Interface Members

        /// <summary>
        /// Adding or removing a handler on any of these events throws a not-supported exception, so
        /// host code cannot subscribe to them on this handler.
        /// </summary>
        public event EventHandler DragStarted
        {
            // not part of Publically supported interface.
            add
            {
                throw Error.NotSupportedException( this );
            }
            remove
            {
                throw Error.NotSupportedException( this );
            }
        }


        #region Default Events

        public event DragEventHandler Dragged
        {
            add
            {
                throw Error.NotSupportedException( this );
            }
            remove
            {
                throw Error.NotSupportedException( this );
            }
        }


        public event EventHandler MouseOperationCompleted
        {
            add
            {
                throw Error.NotSupportedException( this );
            }
            remove
            {
                throw Error.NotSupportedException( this );
            }
        }


        public event EventHandler MouseOperationAborted
        {
            add
            {
                throw Error.NotSupportedException( this );
            }
            remove
            {
                throw Error.NotSupportedException( this );
            }
        }

        #endregion

        #endregion
        #endregion

        #region IAddInInteractionHandler Members

        public bool IsDragging
        {
            get
            {
                return mouseOperation == MouseOperation.Drag;
            }
        }


        /// <summary>
        /// When the tool overrides OnRender, its rendering is refreshed first. The overlay is drawn
        /// only when the graphics target is the window's active view, so other scenes get just the
        /// tool scene. The method returns true in every case, including when there is nothing to
        /// draw.
        /// </summary>
        public bool Render( IGraphics graphics, double pixelSize, bool highlight )
        {
            if( MethodIsOverridden( "OnRender" ) )
                InnerTool.UpdateRendering();

            var toolScene = InnerTool.Rendering;
            var overlayScene = ReferenceEquals( graphics.OriginalScene, Window.ActiveView ) ? InnerTool.OverlayRendering : null;
            if( toolScene == null && overlayScene == null )
                return true;

            // The blend and depth states are swapped for drawing and restored in finally, so an
            // exception in either render call does not leave the device in the changed state.
            var oldBlendState = DxWrapper.Gx.Device.SetBlendState( DxWrapper.Device.BlendStateDoBlendDoWrite );
            var oldDepthState = DxWrapper.Gx.Device.SetDepthState( DxWrapper.Device.DepthState0 );
            try
            {
                if( toolScene != null )
                    RenderTool( toolScene, graphics, pixelSize );

                if( overlayScene != null )
                    RenderOverlay( overlayScene, graphics );
            }
            finally
            {
                DxWrapper.Gx.Device.SetBlendState( oldBlendState );
                DxWrapper.Gx.Device.SetDepthState( oldDepthState );
            }
            return true;
        }


        private void RenderTool( Display.Graphic rendering, IGraphics graphics, double pixelSize )
        {
            var graphic = rendering.Subject;
            if (graphic.IsEmpty)
                return;

            // When TransToScene is not the identity, the transform is pushed and the pixel size is
            // mapped through its inverse to match the transformed coordinates. PopTransform in
            // finally keeps the push balanced.
            var trans = TransToScene;
            var needsTransform = !trans.IsIdentity;
            if( needsTransform )
            {
                graphics.PushTransform();
                graphics.AddTransform( trans );
                pixelSize = trans.Inverse*pixelSize;
            }
            try
            {
                new SceneGraph( graphic, default( SceneGraphVersion ) ).Render( graphics, pixelSize, SelectionType.None, false, 0 );
            }
            finally
            {
                if( needsTransform )
                    graphics.PopTransform();
            }
        }


        /// <summary>
        /// Unlike RenderTool, overlay drawing uses a fixed pixel size of 1 and applies no scene
        /// transform.
        /// </summary>
        private static void RenderOverlay( Display.Graphic rendering, IGraphics graphics )
        {
            var graphic = rendering.Subject;
            if (graphic.IsEmpty)
                return;
            new SceneGraph( graphic, default( SceneGraphVersion ) ).Render( graphics, 1, SelectionType.None, true, 0 );
        }


        public bool ProcessKeyDown( KeyEventArgs e )
        {
            // Because of the short-circuit, e.Handled is assigned only when the tool overrides
            // OnKeyDown. The tool's result is both stored in e.Handled and returned. OnKeyPress
            // and OnKeyUp follow the same pattern.
            return MethodIsOverridden( "OnKeyDown" ) && (e.Handled = Tool.OnKeyDown( e.Modifiers, e.KeyCode ));
        }


        public bool ProcessKeyPress( KeyPressEventArgs e )
        {
            return MethodIsOverridden( "OnKeyPress" ) && (e.Handled = Tool.OnKeyPress( e.KeyChar ));
        }


        public bool ProcessKeyUp( KeyEventArgs e )
        {
            return MethodIsOverridden( "OnKeyUp" ) && (e.Handled = Tool.OnKeyUp( e.Modifiers, e.KeyCode ));
        }


        public bool ProcessEscape()
        {
            return MethodIsOverridden( "OnEscape" ) && Tool.OnEscape();
        }


        /// <summary>
        /// Mouse wheel events are never handled here.
        /// </summary>
        public bool OnMouseWheel( MouseEventArgs e )
        {
            return false;
        }

        #endregion
    }

    #endregion
}
