/*
 * Turns mouse operations on three kinds of visualization-tool handles (streamlines, particle
 * emitters, LIC planes) and on a cut-plane translate handle into edits of their tool proxies or of
 * a datum. Streamline, particle and LIC handle operations follow one lifecycle: a before-drag
 * handler binds the shared handleProxy field, reusing the group's proxy or first copying the tool
 * data when the group is a copy; drag handlers write the handle frame, position or radius into a
 * proxy; completion or abort handlers reset or keep the edit and clear handleProxy and
 * handleDragged. The cut plane runs a TransformCommand from drag start to completion or abort,
 * then rebuilds its handle on the preselected datum.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace OblaLio
{
    #region Handle commands
    partial class SpecialResultsModule : BaseModule, UserInterface.ISpecialResultsModule
    {
        #region Streamlines handles

        /// <summary>
        /// Binds handleProxy for a streamline move; the Dragged handler casts handleProxy to
        /// StreamlineToolProxy, so this must run first.
        /// </summary>
        private void streamlinesHandle_HandleBeforeDragged(object sender, EventArgs e)
        {
            // Binding happens only while handleProxy is empty, so repeated before-drag events in
            // one operation keep the first proxy and never make a second copy.
            if (handleProxy == null)
            {
                var handle = sender as Live.Handles.IHasHandleGroup;
                // A copy group makes a new streamline tool from the group's current data; the drag
                // then moves the copy and leaves the original where it is.
                if (handle.HandleGroup.IsCopy)
                {
                    ISrVisualizationToolData newData = null;
                    // The copy runs as a named session command inside a SetFlag scope on
                    // pauseUpdateProxies, which is disposed as soon as the command returns.
                    using (new SetFlag(pauseUpdateProxies, true, true))
                        UserInterface.Session.Current.ExecuteCommand(Properties.Resources.CopyStreamlinesCommandName,
                            () =>
                            {
                                var data = (handle.HandleGroup.Proxy as VisualizationTool.IHasVisToolData).ToolData as ISrVisualizationToolData;
                                // The copy is given the same parent as the source, so it sits
                                // beside the original.
                                newData = data.Copy(data.Parent);
                            });
                    // The new proxy takes its document from the copied data's evaluation context,
                    // so newData must implement both the streamline data interface and
                    // IEvaluation.
                    handleProxy = new StreamlineToolProxy(
                        newData as VisualizationTool.IStreamlineToolData,
                        (newData as IEvaluation).Context.Document);
                    // Registering the proxy and handing it to the handle group makes later
                    // handlers that read HandleGroup.Proxy act on the copy.
                    AddSrProxy(handleProxy);
                    handle.HandleGroup.Proxy = handleProxy;
                }
                else
                    handleProxy = handle.HandleGroup.Proxy;
            }
        }

        /// <summary>
        /// Records each axis's starting radius before a scale drag, so an aborted scale can return
        /// to it.
        /// </summary>
        private void streamlinesHandle_ScaleDragStarted(object sender, EventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            // Unlike the particle and LIC scale handlers, this one also binds handleProxy, which
            // the completion handler later clears.
            handleProxy = handle.HandleGroup.Proxy as StreamlineToolProxy;
            var toolProxy = handleProxy as StreamlineToolProxy;
            if (toolProxy == null)
                return;
            toolProxy.SetStartRadius(VisualizationTool.HandleAxis.StartRadius);
            toolProxy.SetStartRadius(VisualizationTool.HandleAxis.EndRadius);
        }

        /// <summary>
        /// Moves the bound streamline proxy to the handle group's current frame on each drag step
        /// and flags that a drag took place.
        /// </summary>
        void streamlinesHandle_Dragged(object sender, UserInterface.DragEventArgs e)
        {
            handleDragged = true;
            var handle = sender as Live.Handles.IHasHandleGroup;
            (handleProxy as StreamlineToolProxy).Frame = handle.HandleGroup.Frame;
        }

        /// <summary>
        /// Reads the proxy from the handle group instead of handleProxy, so it works even when no
        /// before-drag handler bound one.
        /// </summary>
        void streamlinesHandle_ScaleDragged(object sender, UserInterface.DragEventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;
            var saveTOD = handle.HandleGroup.Proxy as StreamlineToolProxy;
            if (saveTOD == null)
                return;

            handleDragged = true;
            double[] deltaInPlane = handle.DeltaInPlane;
            var signs = handle.GetSigns();
            // With Shift held, both radii scale together by one factor; otherwise each axis is set
            // on its own.
            if (UserInterface.ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift))
            {
                var vector = handle.StartVector;
                var denominator = vector.Magnitude;
                // This happens if the user applies a scale to the streamlines and then resets the scale. When we are in this situation
                // instead of returning or dividing by 0, we use the length accuracy as the division factor.
                denominator = denominator <= 0 ? Geometry.Accuracy.LengthAccuracy : denominator;
                // Example: a drag value of 3 with a start vector of length 2 gives a scale of 1.5;
                // a zero-length start vector divides by LengthAccuracy instead.
                var scale = e.Value / denominator;
                // Here we are trying to prevent the evaluation from toggling between going from min value to max
                // Basically if the user has triggered a decrease in scale, and we have reached the minimum scale, we must
                // reject all subsequent events that would increase the scale
                if (saveTOD.IsAtMin() && Geometry.Vector.Dot(handle.AbsoluteDragVector, handle.StartVector) < 0)
                    return;

                // Scale receives the factor relative to the drag start, not a step since the last
                // event.
                saveTOD.Scale(scale);
            }
            else
            {
                // Example: signs [1, -1] and in-plane deltas [0.2, 0.5] set the start radius by
                // 0.2 and the end radius by -0.5.
                saveTOD.SetRadius(VisualizationTool.HandleAxis.StartRadius, signs[0] * deltaInPlane[0], false);
                saveTOD.SetRadius(VisualizationTool.HandleAxis.EndRadius, signs[1] * deltaInPlane[1], false);
            }
        }
        #endregion // Streamlines handles

        #region Particles handles
        /// <summary>
        /// Same binding rule as the streamline version; the particle proxy is built from the copied
        /// data alone, with no document argument.
        /// </summary>
        private void particlesHandle_HandleBeforeDragged(object sender, EventArgs e)
        {
            if (handleProxy == null)
            {
                var handle = sender as Live.Handles.IHasHandleGroup;
                if (handle.HandleGroup.IsCopy)
                {
                    ISrVisualizationToolData newData = null;
                    using (new SetFlag(pauseUpdateProxies, true, true))
                        UserInterface.Session.Current.ExecuteCommand(Properties.Resources.CopyParticleEmitterCommandName,
                            () =>
                            {
                                var data = (handle.HandleGroup.Proxy as VisualizationTool.IHasVisToolData).ToolData as ISrVisualizationToolData;
                                newData = data.Copy(data.Parent);
                            });
                    handleProxy = new ParticleToolProxy(newData as ISrParticleToolData);
                    AddSrProxy(handleProxy);
                    handle.HandleGroup.Proxy = handleProxy;
                }
                else
                    handleProxy = handle.HandleGroup.Proxy;
            }
        }

        /// <summary>
        /// Only emitter proxies record a start radius; any other particle proxy, or a sender that
        /// is not a scale handle, leaves the handler with no effect.
        /// </summary>
        private void particlesHandle_ScaleDragStarted(object sender, EventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            var toolProxy = handle.HandleGroup.Proxy as ParticleToolProxy;
            if (toolProxy == null)
                return;
            if (!toolProxy.IsEmitter)
                return;

            toolProxy.SetEmitterStartRadius();
        }

        /// <summary>
        /// Only the origin of the handle frame reaches the particle proxy, so rotating the handle
        /// does not change the emitter.
        /// </summary>
        void particlesHandle_Dragged(object sender, UserInterface.DragEventArgs e)
        {
            handleDragged = true;
            var handle = sender as Live.Handles.IHasHandleGroup;
            (handleProxy as ParticleToolProxy).SetEmitterPosition(handle.HandleGroup.Frame.Origin);
        }

        /// <summary>
        /// The emitter radius comes from the handle's absolute radius, not from deltas, so there is
        /// no Shift branch and no division.
        /// </summary>
        void particlesHandle_ScaleDragged(object sender, UserInterface.DragEventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            var toolProxy = handle.HandleGroup.Proxy as ParticleToolProxy;
            if (toolProxy == null)
                return;

            // handleDragged is set only after a particle proxy is found, so a scale event on
            // another proxy type leaves the flag unchanged.
            toolProxy.SetEmitterRadius(handle.AbsoluteRadius, true);

            handleDragged = true;
        }
        #endregion // Particles handles

        #region LIC handles

        /// <summary>
        /// Same binding rule as the other tools, using the LIC copy command and an LICToolProxy.
        /// </summary>
        private void LICHandle_HandleBeforeDragged(object sender, EventArgs e)
        {
            if (handleProxy == null)
            {
                var handle = sender as Live.Handles.IHasHandleGroup;
                if (handle.HandleGroup.IsCopy)
                {
                    ISrVisualizationToolData newData = null;
                    using (new SetFlag(pauseUpdateProxies, true, true))
                        UserInterface.Session.Current.ExecuteCommand(Properties.Resources.CopyLICPlaneCommandName,
                            () =>
                            {
                                var data = (handle.HandleGroup.Proxy as VisualizationTool.IHasVisToolData).ToolData as ISrVisualizationToolData;
                                newData = data.Copy(data.Parent);
                            });
                    handleProxy = new LICToolProxy(newData as ISrLICToolData);
                    AddSrProxy(handleProxy);
                    handle.HandleGroup.Proxy = handleProxy;
                }
                else
                    handleProxy = handle.HandleGroup.Proxy;
            }
        }

        /// <summary>
        /// Saves the start scale of both axes, which LICHandle_ScaleMouseOperationAborted restores
        /// through ResetScale.
        /// </summary>
        private void LICHandle_ScaleDragStarted(object sender, EventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            var toolProxy = handle.HandleGroup.Proxy as LICToolProxy;
            if (toolProxy == null)
                return;
            toolProxy.SetStartScale(VisualizationTool.HandleAxis.StartRadius);
            toolProxy.SetStartScale(VisualizationTool.HandleAxis.EndRadius);
        }

        /// <summary>
        /// Writes the whole handle frame into the bound LIC proxy, so the plane follows both
        /// translation and rotation.
        /// </summary>
        void LICHandle_Dragged(object sender, UserInterface.DragEventArgs e)
        {
            handleDragged = true;
            var handle = sender as Live.Handles.IHasHandleGroup;
            (handleProxy as LICToolProxy).Frame = handle.HandleGroup.Frame;
        }

        /// <summary>
        /// Follows the streamline scale logic, with UniformScale and SetScale standing in for Scale
        /// and SetRadius.
        /// </summary>
        void LIC_ScaleDragged(object sender, UserInterface.DragEventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;
            var toolProxy = handle.HandleGroup.Proxy as LICToolProxy;
            if (toolProxy == null)
                return;

            handleDragged = true;
            double[] deltaInPlane = handle.DeltaInPlane;
            var signs = handle.GetSigns();
            if (UserInterface.ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift))
            {
                var vector = handle.StartVector;
                var denominator = vector.Magnitude;
                // This happens if the user applies a scale to the plane and then resets the scale. When we are in this situation
                // instead of returning or dividing by 0, we use the length accuracy as the division factor.
                denominator = denominator <= 0 ? Geometry.Accuracy.LengthAccuracy : denominator;
                var scale = e.Value / denominator;
                // Here we are trying to prevent the evaluation from toggling between going from min value to max
                // Basically if the user has triggered a decrease in scale, and we have reached the minimum scale, we must
                // reject all subsequent events that would increase the scale
                if (toolProxy.IsAtMin() && Geometry.Vector.Dot(handle.AbsoluteDragVector, handle.StartVector) < 0)
                    return;

                toolProxy.UniformScale(scale);
            }
            else
            {
                // Example: signs [-1, 1] with deltas [0.3, 0.1] pass -0.3 for the start axis and
                // 0.1 for the end axis.
                toolProxy.SetScale(VisualizationTool.HandleAxis.StartRadius, signs[0] * deltaInPlane[0], false);
                toolProxy.SetScale(VisualizationTool.HandleAxis.EndRadius, signs[1] * deltaInPlane[1], false);
            }
        }
        #endregion // LIC handles

        /// <summary>
        /// After a copy drag, makes the copied tool both the preselection and the only selected
        /// object, so the user goes on working with the copy.
        /// </summary>
        void SetSelection(Live.Handles.IHasHandleGroup handle)
        {
            // A null handle, a non-copy group, or a proxy without tool data changes nothing.
            if (handle != null && handle.HandleGroup.IsCopy)
                if (this.handleProxy as VisualizationTool.IHasVisToolData is VisualizationTool.IHasVisToolData proxy)
                {
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext.Preselection = proxy.ToolData as IEvaluation;
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext.Selection = Collections.CollectionHelper.Create<IEvaluation>(proxy.ToolData as IEvaluation);
                }
        }

        #region Mouse operation handlers
        #region Streamlines
        /// <summary>
        /// SetSelection must run before handleProxy is cleared, because it reads the copied proxy
        /// from that field.
        /// </summary>
        private void streamlinesHandle_HandleMouseOperationCompleted(object sender, EventArgs e)
        {
            SetSelection(sender as Live.Handles.IHasHandleGroup);
            handleProxy = null;
            handleDragged = false;
            // UpdateProxies runs after the fields are cleared, so it sees no drag in progress.
            UpdateProxies();
        }

        /// <summary>
        /// The scale completion leaves the selection as it is, because scaling never creates a
        /// copy.
        /// </summary>
        private void streamlinesHandle_ScaleMouseOperationCompleted(object sender, EventArgs e)
        {
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        /// <summary>
        /// Returns the streamline proxy to its start frame and ends the operation; when nothing was
        /// bound, nothing is reset.
        /// </summary>
        void streamlinesHandle_MouseOperationAborted(object sender, System.EventArgs e)
        {
            if (handleProxy == null)
                return;
            (handleProxy as StreamlineToolProxy).ResetToStartFrame();
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        /// <summary>
        /// Only the radii are reset here, and handleProxy is cleared. UpdateProxies is not
        /// called.
        /// </summary>
        private void streamlinesHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
        {
            // The proxy comes from the handle group, so the reset works even if handleProxy was
            // never bound.
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            var toolProxy = handle.HandleGroup.Proxy as StreamlineToolProxy;
            if (toolProxy == null)
                return;
            toolProxy.ResetToStartRadius(VisualizationTool.HandleAxis.StartRadius);
            toolProxy.ResetToStartRadius(VisualizationTool.HandleAxis.EndRadius);
            handleProxy = null;
            handleDragged = false;
        }
        #endregion
        #region Particles

        /// <summary>
        /// Same completion sequence as for streamlines, applied to particle handles.
        /// </summary>
        private void particlesHandle_HandleMouseOperationCompleted(object sender, EventArgs e)
        {
            SetSelection(sender as Live.Handles.IHasHandleGroup);
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        private void particlesHandle_ScaleMouseOperationCompleted(object sender, EventArgs e)
        {
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        /// <summary>
        /// Puts the emitter back at its starting position; the cast assumes the bound proxy is a
        /// ParticleToolProxy.
        /// </summary>
        void particlesHandle_MouseOperationAborted(object sender, System.EventArgs e)
        {
            if (handleProxy == null)
                return;
            (handleProxy as ParticleToolProxy).ResetToEmitterStartPosition();
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        /// <summary>
        /// Restores the radius saved at scale-drag start; handleProxy is left as it is and
        /// UpdateProxies is not called.
        /// </summary>
        private void particlesHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            var toolProxy = handle.HandleGroup.Proxy as ParticleToolProxy;
            if (toolProxy == null)
                return;
            toolProxy.ResetToEmitterStartRadius();
            handleDragged = false;
        }
        #endregion

        #region LIC

        /// <summary>
        /// Same completion sequence as the other tools, including selecting a copied LIC plane.
        /// </summary>
        private void LICHandle_HandleMouseOperationCompleted(object sender, EventArgs e)
        {
            SetSelection(sender as Live.Handles.IHasHandleGroup);
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        /// <summary>
        /// Returns the LIC proxy to its start frame before clearing the operation state and
        /// refreshing the proxies.
        /// </summary>
        void LICHandle_MouseOperationAborted(object sender, System.EventArgs e)
        {
            if (handleProxy == null)
                return;
            (handleProxy as LICToolProxy).ResetToStartFrame();
            handleProxy = null;
            handleDragged = false;
            UpdateProxies();
        }

        /// <summary>
        /// Resets both scale axes to the values saved in LICHandle_ScaleDragStarted.
        /// </summary>
        private void LICHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
        {
            var handle = sender as Live.Handles.SpecialResultsScaleHandle;
            if (handle == null)
                return;

            var toolProxy = handle.HandleGroup.Proxy as LICToolProxy;
            if (toolProxy == null)
                return;
            toolProxy.ResetScale(VisualizationTool.HandleAxis.StartRadius);
            toolProxy.ResetScale(VisualizationTool.HandleAxis.EndRadius);
            handleDragged = false;
        }
        #endregion
        #endregion

        #region Plane Cut
        /// <summary>
        /// Exposes the current cut-plane handle; it is null until SetupCutPlaneHandles builds one
        /// and again after ClearCutPlaneHandles.
        /// </summary>
        public CutPlaneTranslateHandle CutPlaneHandle => cutPlaneHandle;

        /// <summary>
        /// Resolves the interaction context of the active window on each read and yields null when
        /// there is no active window.
        /// </summary>
        UserInterface.IInteractionContext Context => UserInterface.InteractionWindow.ActiveWindow?.GetActiveContext<UserInterface.IInteractionContext>();

        /// <summary>
        /// Removes the translation handle of the cut plane.
        /// </summary>
        public void ClearCutPlaneHandles()
        {
            // removing the event handlers
            if (cutPlaneHandle != null)
            {
                // Detaching the handlers first means a removed handle can no longer call back into
                // this module.
                cutPlaneHandle.DragStarted -= cutPlaneHandle_DragStarted;
                cutPlaneHandle.Dragged -= cutPlaneHandle_Dragged;
                cutPlaneHandle.MouseOperationAborted -= cutPlaneHandle_MouseOperationAborted;
                cutPlaneHandle.MouseOperationCompleted -= cutPlaneHandle_MouseOperationCompleted;
            }

            var window = UserInterface.InteractionWindow.ActiveWindow;
            if (window != null && cutPlaneHandle != null)
            {
                // Focus is cleared before the handle is removed from the persistent root, so the
                // tool is not left focused on a handle that is gone.
                window.ActiveTool.FocusedHandle = null;
                if (cutPlaneHandle != null)
                    window.PersistentRootUIObject.Remove(cutPlaneHandle);
            }

            // Frames and the handle are cleared even without an active window, so the module state
            // is reset in every case.
            cutPlaneStartFrame = null;
            cutPlaneFrame = null;
            cutPlaneHandle = null;

            // Scenes are redrawn only when a window exists.
            window?.UpdateScenes();
        }

        /// <summary>
        /// Builds the translation handle of the cut plane.
        /// </summary>
        /// <param name="datum">the datum plane that will be transformed</param>
        /// <param name="hitPoint">the handle is placed at this point, or at the datum origin if none is given</param>
        public void SetupCutPlaneHandles(IDatum datum, Geometry.Point3D? hitPoint)
        {
            // The handle is built only with an active window in plane section mode, an active
            // interaction context and a non-null datum; failing any one check returns without a
            // handle.
            var window = UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            if (window.SectionMode != UserInterface.SectionMode.Plane)
                return;

            var context = window.GetActiveContext<UserInterface.IInteractionContext>();
            if (context == null)
                return;

            // analysisDatum is overwritten before the null check, so a null datum also clears the
            // stored datum.
            analysisDatum = datum;

            if (analysisDatum == null)
                return;

            cutPlaneFrame = analysisDatum.Frame;

            // Example: with no hit point, the handle sits at the datum frame's origin.
            Geometry.Point3D worldPosition = hitPoint ?? cutPlaneFrame.Origin;

            // The handle plane and axis both run along the datum's Z direction through the
            // placement point, so dragging moves the cut plane along its normal.
            Geometry.Plane plane = new Geometry.Plane(worldPosition, cutPlaneFrame.DirZ);
            Geometry.Line worldAxis = new Geometry.Line(worldPosition, cutPlaneFrame.DirZ);

            cutPlaneHandle = new CutPlaneTranslateHandle(UserInterface.InteractionWindow.ActiveWindow, plane, worldPosition, worldAxis, 1, UserInterface.HandleAxis.Z);
            cutPlaneHandle.SpecificHitRadius = 10000l;

            cutPlaneHandle.IsEnabled = true;
            // The four handlers attached here are the ones ClearCutPlaneHandles detaches.
            cutPlaneHandle.DragStarted += cutPlaneHandle_DragStarted;
            cutPlaneHandle.Dragged += cutPlaneHandle_Dragged;
            cutPlaneHandle.MouseOperationAborted += cutPlaneHandle_MouseOperationAborted;
            cutPlaneHandle.MouseOperationCompleted += cutPlaneHandle_MouseOperationCompleted;

            // add the handles to the root ui object so they get drawn
            UserInterface.InteractionWindow.ActiveWindow.PersistentRootUIObject.UIObjects.Add(cutPlaneHandle);
            // Adding the handle to the persistent root draws it; setting focus makes it the handle
            // that receives input.
            UserInterface.InteractionWindow.ActiveWindow.PersistentRootUIObject.SetFocus(cutPlaneHandle);
        }

        /// <summary>
        /// gets called when the user request to move an handle
        /// </summary>
        void cutPlaneHandle_DragStarted(object sender, EventArgs e)
        {
            // Opens the transform command that each drag step updates; the Dragged handler uses it
            // without checking it.
            var window = UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            cutPlaneTransformCommand = new Commands.TransformCommand(window.RootContext, window);

            // Saves the frame at drag start.
            cutPlaneStartFrame = cutPlaneFrame;
        }

        /// <summary>
        /// gets called when the user is dragging an handle
        /// </summary>
        void cutPlaneHandle_Dragged(object sender, UserInterface.DragEventArgs e)
        {
            // Only a TransformHandle sender is handled; its Transformation is the datum transform
            // for the current step.
            var handle = sender as UserInterface.TransformHandle;
            if (handle == null)
                return;
            var activeWindow = UserInterface.InteractionWindow.ActiveWindow;
            var context = Context;

            var transformation = handle.Transformation;
            if (analysisDatum != null && context != null)
            {
                // Each step rebuilds the options from the context's current modification options
                // and the debug dragged-fillet setting.
                var transformCommandOptions = new TransformCommandOptions(false, false,
                    Options.Default.DebugShowDraggedFillets, context.ModificationOptions);
                // Each step transforms only the analysis datum, passing an empty list for the
                // other evaluations.
                cutPlaneTransformCommand.Update(activeWindow.RootContext, Collections.CollectionHelper.Create<IEvaluation>(analysisDatum), transformation,
                    new List<IEvaluation>(), transformCommandOptions);

                // Applying the command per step gives live feedback; the session command stays
                // open until completion or abort.
                UserInterface.Session.Current.ApplyCommand(cutPlaneTransformCommand);
            }

            // The frame is re-read from the datum after the command, so the result proxy follows
            // the moved plane.
            cutPlaneFrame = analysisDatum.Frame;

            if (ActiveResultProxy != null)
                ActiveResultProxy.Frame = cutPlaneFrame;
        }

        /// <summary>
        /// gets called when the user aborts dragging an handle
        /// </summary>
        void cutPlaneHandle_MouseOperationAborted(object sender, EventArgs e)
        {
            // Aborting the session command undoes the drag, then the datum and handle are dropped.
            UserInterface.Session.Current.AbortCommand();
            cutPlaneTransformCommand = null;
            analysisDatum = null;

            ClearCutPlaneHandles();
        }

        /// <summary>
        /// gets called when the user stops dragging an handle
        /// </summary>
        void cutPlaneHandle_MouseOperationCompleted(object sender, EventArgs e)
        {
            // Without an active window the command is left open and the handle stays in place.
            var window = UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            // finish the command
            window.DeferSection = false;

            // If dragged fillets were hidden during the drag, the command is applied once more
            // with them shown before the final apply.
            if (cutPlaneTransformCommand.Options != null && !cutPlaneTransformCommand.Options.ShowDraggedFillets)
            {
                cutPlaneTransformCommand.Options.ShowDraggedFillets = true;
                UserInterface.Session.Current.ApplyCommand(cutPlaneTransformCommand);
            }

            // FinalApply, then CompleteCommand, close the transform; the datum frame is read only
            // after this.
            cutPlaneTransformCommand.FinalApply();

            UserInterface.Session.Current.CompleteCommand();

            cutPlaneFrame = analysisDatum.Frame;

            if (ActiveResultProxy != null)
                ActiveResultProxy.Frame = cutPlaneFrame;

            cutPlaneTransformCommand = null;

            // The handle is removed and then rebuilt on whatever datum is now preselected, at its
            // refined hit point when there is one.
            ClearCutPlaneHandles();

            // If the preselection is not a datum, analysisDatum stays null and no handle is
            // rebuilt.
            analysisDatum = Context.Preselection as IDatum;
            if (analysisDatum != null)
                SetupCutPlaneHandles(analysisDatum, Context.PreselectionHit?.RefinedPoint);
        }

        #endregion

        /// <summary>
        /// Exposes the deformation display options view model held by the module.
        /// </summary>
        public Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel DeforamtionDispOptions => deforamtionDispOptions;
    }
    #endregion
}
