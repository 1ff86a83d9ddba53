/*
 * Connects handles in the view to the Discovery visualization tools, keeping handle data, tool
 * definitions and the graphics handler in step. At module level, allHandles holds handle groups
 * per type, whose drag callbacks write frames, radii or scales into handle data and the matching
 * definition. The nested DiscoveryToolProxy keeps a static proxy registry that UpdateProxies
 * rebuilds from cached tool data, and routes each mouse operation through the shared handleProxy
 * and handleDragged fields. Preselecting a planar datum shows a cut-plane handle whose drags move
 * the datum through a TransformCommand. Session and window events, subscribed in the constructor,
 * keep this state current.
 */
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Disco;
using OblaLio.Disco.Handles;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modules.Discovery;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DragEventArgs = OblaLio.UserInterface.DragEventArgs;
using Resources = OblaLio.Properties.Resources;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;
using HandleAxis = OblaLio.VisualizationTool.HandleAxis;

namespace OblaLio
{
    /// <summary>
    /// Defines the top-level Discovery module.
    /// </summary>
    internal partial class DiscoveryModule : BaseModule
    {
        #region Handles

        /// <summary>
        /// Cached active group for each handle type. Each is filled lazily by its property from
        /// allHandles and set back to null when ClearSrHandles drops that type, so after a clear
        /// the next read falls back to whichever group then comes first.
        /// </summary>
        private SpecialResultsHandleGroup activeStreamlinesHandleGroup;
        private SpecialResultsHandleGroup activeParticlesHandleGroup;
        private SpecialResultsHandleGroup activeLICHandleGroup;
        private SpecialResultsHandleGroup activeFarFieldPlotHandleGroup;

        /// <summary>
        /// Handle groups per handle type. AddSrHandle creates a key with a one-element set, and
        /// both ClearSrHandles overloads dispose the groups and remove the key, so every lookup
        /// here first checks for the key instead of using the indexer, which throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        private IDictionary<SpecialResultsHandleType, ICollection<SpecialResultsHandleGroup>> allHandles;

        /// <summary>
        /// Cut-plane helper, created by the first SetupCutPlaneHandles call and reused afterwards;
        /// CutPlaneHandle and ClearCutPlaneHandles both accept it still being null.
        /// </summary>
        private CutPlaneTranslateHandler cutPlaneHandler;

        /// <summary>
        /// Gets the active streamlines handle group, falling back to the first existing one.
        /// </summary>
        public SpecialResultsHandleGroup ActiveStreamlinesHandleGroup
        {
            get
            {
                // The ?? keeps a group that is already cached; only when none is cached is the
                // first streamline group looked up, and a null result leaves the cache empty so
                // the lookup is tried again on the next read.
                activeStreamlinesHandleGroup = activeStreamlinesHandleGroup ??
                    GetFirstHandle(SpecialResultsHandleType.Streamline);

                return activeStreamlinesHandleGroup;
            }
        }

        /// <summary>
        ///  Gets the active particle emitter handle group, falling back to the first existing one.
        /// </summary>
        public SpecialResultsHandleGroup ActiveParticlesHandleGroup
        {
            get
            {
                // Same caching rule as the streamline property: a cached emitter group wins,
                // otherwise the first ParticleEmitter group, if any, is cached and returned.
                activeParticlesHandleGroup = activeParticlesHandleGroup ??
                    GetFirstHandle(SpecialResultsHandleType.ParticleEmitter);

                return activeParticlesHandleGroup;
            }
        }

        /// <summary>
        ///  Gets the active LIC handle group, falling back to the first existing one.
        /// </summary>
        public SpecialResultsHandleGroup ActiveLICHandleGroup
        {
            get
            {
                // Caches the first LIC group once one exists; until then every read repeats the
                // lookup and returns null.
                activeLICHandleGroup = activeLICHandleGroup ?? GetFirstHandle(SpecialResultsHandleType.LIC);
                return activeLICHandleGroup;
            }
        }

        /// <summary>
        ///  Gets the active far field plot handle group, falling back to the first existing one.
        /// </summary>
        public SpecialResultsHandleGroup ActiveFarFieldPlotHandleGroup
        {
            get
            {
                // Caches the first FarFieldPlot group; ClearSrHandles for that type resets the
                // cache so a later read picks the new first group.
                activeFarFieldPlotHandleGroup = activeFarFieldPlotHandleGroup ??
                    GetFirstHandle(SpecialResultsHandleType.FarFieldPlot);
                return activeFarFieldPlotHandleGroup;
            }
        }

        /// <summary>
        /// Returns null when the type has no key or an empty set, otherwise the first group in the
        /// set's enumeration order.
        /// </summary>
        private SpecialResultsHandleGroup GetFirstHandle(SpecialResultsHandleType handleType)
        {
            if (!allHandles.ContainsKey(handleType))
            {
                return null;
            }
            if (!allHandles[handleType].Any())
            {
                return null;
            }

            return allHandles[handleType].FirstOrDefault();
        }

        /// <summary>
        /// Updates the pinned state for all existing handles.
        /// </summary>
        public void UpdatePinnedHandles()
        {
            // Visits every group of every type; OnMouseClick calls this after each left click so
            // each group can refresh its pinned state.
            foreach(var handleGroupCollection in allHandles.Values)
            {
                foreach(var handleGroup in handleGroupCollection)
                {
                    handleGroup.UpdatePinned();
                }
            }
        }

        /// <summary>
        /// Looks for an existing group of the type and shows it, so AddSrHandle reuses it instead
        /// of building a second one. The out value stays null on every false path; it is set only
        /// when the first element of the set is a non-null group.
        /// </summary>
        private bool ShowExistingSingleHandle(SpecialResultsHandleType handleType,
            out SpecialResultsHandleGroup handleGroup)
        {
            handleGroup = null;

            if (!allHandles.TryGetValue(handleType, out ICollection<SpecialResultsHandleGroup> handleGroups))
            {
                return false;
            }
            if (!handleGroups.Any())
            {
                return false;
            }
            if (handleGroups.FirstOrDefault() == null)
            {
                return false;
            }

            handleGroup = handleGroups.FirstOrDefault();
            handleGroup.Show();

            return true;
        }

        /// <summary>
        /// Returns the group of the given type, reusing the first existing one when present; in
        /// that case handleData is ignored. Otherwise the type-specific helper builds a group from
        /// handleData, which must implement the matching interface: the as cast gives null for any
        /// other object and the helper then dereferences its Frame. None and unknown types return
        /// null and register nothing.
        /// </summary>
        private SpecialResultsHandleGroup AddSrHandle(SpecialResultsHandleType handleType, IHandleData handleData)
        {
            if (ShowExistingSingleHandle(handleType, out SpecialResultsHandleGroup existingHandleGroup))
            {
                return existingHandleGroup;
            }

            SpecialResultsHandleGroup handleGroup;
            SpecialResultsMoveHandleGroupConfig handleConfig;
            switch (handleType)
            {
                case SpecialResultsHandleType.None:
                    return null;
                case SpecialResultsHandleType.Streamline:
                    handleGroup = AddStreamlineHandle(out handleConfig, handleData as IStreamlinesHandleData);
                    break;
                case SpecialResultsHandleType.ParticleEmitter:
                    handleGroup = AddParticleHandle(out handleConfig, handleData as IParticlesHandleData);
                    break;
                case SpecialResultsHandleType.LIC:
                    handleGroup = AddLICHandle(out handleConfig, handleData as ILICHandleData);
                    break;
                case SpecialResultsHandleType.FarFieldPlot:
                    handleGroup = AddFarFieldPlotHandle(out handleConfig, handleData as IFarFieldPlotHandleData);
                    break;
                default:
                    return null;
            }

            // Only a type that has no key yet is registered here, with the new group in a fresh
            // one-element set; ShowExistingSingleHandle then finds it on the next call.
            if (!allHandles.ContainsKey(handleType))
            {
                allHandles.Add(handleType, new HashSet<SpecialResultsHandleGroup>() {handleGroup});
            }

            return handleGroup;
        }

        /// <summary>
        /// Shows every group of the type; an unregistered type is a no-op.
        /// </summary>
        internal void ShowSrHandles(SpecialResultsHandleType handleType)
        {
            if (!allHandles.ContainsKey(handleType))
            {
                return;
            }

            foreach (var handleGroup in allHandles[handleType])
            {
                handleGroup.Show();
            }
        }
        /// <summary>
        /// Hides every group of the type without disposing it, so ShowSrHandles or AddSrHandle can
        /// bring the same groups back.
        /// </summary>
        internal void HideSrHandles(SpecialResultsHandleType handleType)
        {
            if (!allHandles.ContainsKey(handleType))
            {
                return;
            }

            foreach (var handleGroup in allHandles[handleType])
            {
                handleGroup.Hide();
            }
        }

        /// <summary>
        /// Walks every enum value, None included; HideSrHandles skips values that have no key, so
        /// types never shown raise no exception.
        /// </summary>
        internal void HideSrHandles()
        {
            foreach (
                SpecialResultsHandleType handleType in Enum.GetValues(typeof(SpecialResultsHandleType)))
            {
                HideSrHandles(handleType);
            }
        }

        /// <summary>
        /// Disposes and forgets all groups of one type. The cached active field of that type is
        /// reset afterwards, otherwise the Active property would keep returning a disposed group;
        /// None has no cached field.
        /// </summary>
        internal void ClearSrHandles(SpecialResultsHandleType handleType)
        {
            if (!allHandles.ContainsKey(handleType))
            {
                return;
            }
            foreach (var handleGroup in allHandles[handleType])
            {
                handleGroup.Dispose();
            }
            allHandles[handleType].Clear();
            allHandles.Remove(handleType);

            switch (handleType)
            {
                case SpecialResultsHandleType.Streamline:
                    activeStreamlinesHandleGroup = null;
                    break;
                case SpecialResultsHandleType.ParticleEmitter:
                    activeParticlesHandleGroup = null;
                    break;
                case SpecialResultsHandleType.LIC:
                    activeLICHandleGroup = null;
                    break;
                case SpecialResultsHandleType.FarFieldPlot:
                    activeFarFieldPlotHandleGroup = null;
                    break;
                case SpecialResultsHandleType.None:
                    break;
            }
        }

        /// <summary>
        /// Disposes every group of every type and resets all four cached fields;
        /// OnActiveWindowChanged calls this whenever the active window really changes.
        /// </summary>
        internal void ClearSrHandles()
        {
            foreach (var data in allHandles)
            {
                foreach (var handleGroup in data.Value)
                {
                    handleGroup.Dispose();
                }
                data.Value.Clear();
            }
            allHandles.Clear();

            activeStreamlinesHandleGroup = null;
            activeParticlesHandleGroup = null;
            activeLICHandleGroup = null;
            activeFarFieldPlotHandleGroup = null;
        }

        /// <summary>
        /// Builds a streamline group from the frame of handleData. The main handle moves the seed
        /// plane and the auxiliary handle resizes its radii; abort callbacks restore the start
        /// frame or start radii. handleData must not be null, since its Frame is read directly.
        /// </summary>
        private SpecialResultsHandleGroup AddStreamlineHandle(
            out SpecialResultsMoveHandleGroupConfig handleConfig,
            IStreamlinesHandleData handleData)
        {
            handleConfig = SpecialResultsMoveHandleGroupConfig.SrStreamlines;
            handleConfig.HandleDragged = streamlinesHandle_Dragged;
            handleConfig.HandleMouseOperationAborted = streamlinesHandle_MouseOperationAborted;
            handleConfig.AuxHandleDragStarted = streamlinesHandle_ScaleDragStarted;
            handleConfig.AuxHandleDragged = streamlinesHandle_ScaleDragged;
            handleConfig.AuxHandleMouseOperationAborted = streamlinesHandle_AuxMouseOperationAborted;

            return new SpecialResultsHandleGroup(handleData.Frame, handleConfig, handleData);
        }

        /// <summary>
        /// Pushes the group's moved frame into StreamlineSeed, whose setter forwards it to the
        /// graphics handler only when the geometry changed. sender must implement IHasHandleGroup,
        /// as the cast result is used without a check.
        /// </summary>
        private void streamlinesHandle_Dragged(object sender, DragEventArgs e)
        {
            var hasGroup = sender as IHasHandleGroup;
            SetStreamlineSeedPlane(hasGroup.HandleGroup.Frame);
        }

        /// <summary>
        /// Resizes the seed from the auxiliary drag, always starting from the radii saved in
        /// streamlinesHandle_ScaleDragStarted, so each drag step recomputes from the start rather
        /// than accumulating. Senders that are not scale handles, or groups without
        /// StreamlinesHandleData, are ignored.
        /// </summary>
        private void streamlinesHandle_ScaleDragged(object sender, DragEventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is StreamlinesHandleData streamlinesHandleData))
            {
                return;
            }

            // Lower bound for both radii, so a drag past the centre cannot make a radius zero or
            // negative.
            const double minDiameter = 0.000005;
            // With Shift held both radii scale by one factor; otherwise each axis follows its own
            // in-plane delta.
            if (ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                var startVector = scaleHandle.StartVector;
                double startMag = startVector.Magnitude;
                // A zero-length start vector is replaced by Accuracy.LengthAccuracy to avoid
                // dividing by zero. Example: start vector length 4 and e.Value 2 give scale 0.5,
                // so start radii 2 and 1 become 3 and 1.5; e.Value -4 gives scale -1 and both
                // radii clamp to minDiameter.
                startMag = startMag > 0 ? startMag : Accuracy.LengthAccuracy;
                double scale = e.Value / startMag;

                // Once either radius sits exactly on the floor, a drag whose direction opposes the
                // start vector (negative dot product) is ignored, so the other axis does not keep
                // shrinking alone and the proportions hold. Exact comparison works because
                // Math.Max returns the constant itself when it clamps.
                if ((streamlinesHandleData.XRadius == minDiameter ||
                     streamlinesHandleData.YRadius == minDiameter) &&
                    Vector.Dot(scaleHandle.AbsoluteDragVector, scaleHandle.StartVector) < 0)
                {
                    return;
                }

                streamlinesHandleData.XRadius =
                    System.Math.Max(minDiameter, streamlinesHandleData.XStartRadius * (1 + scale));
                streamlinesHandleData.YRadius =
                    System.Math.Max(minDiameter, streamlinesHandleData.YStartRadius * (1 + scale));
            }
            else
            {
                // Each axis adds its signed in-plane delta to its start radius. Example:
                // XStartRadius 2 with sign -1 and delta 0.5 gives 1.5; a result below minDiameter
                // is raised to it.
                var deltasXY = scaleHandle.DeltaInPlane;
                var signs = scaleHandle.GetSigns();
                streamlinesHandleData.XRadius =
                    System.Math.Max(minDiameter, (signs[0] * deltasXY[0]) + streamlinesHandleData.XStartRadius);
                streamlinesHandleData.YRadius =
                    System.Math.Max(minDiameter, (signs[1] * deltasXY[1]) + streamlinesHandleData.YStartRadius);
            }

            // Values are narrowed to float for the seed definition, which clamps them at its
            // MinRadius before sending them on.
            SetStreamlineSeedRadii((float) streamlinesHandleData.XRadius, (float) streamlinesHandleData.YRadius);
        }

        /// <summary>
        /// Restores the frame the group had when the operation began, undoing the moves already
        /// pushed to the seed.
        /// </summary>
        private void streamlinesHandle_MouseOperationAborted(object sender, EventArgs e)
        {
            var hasGroup = sender as IHasHandleGroup;
            SetStreamlineSeedPlane(hasGroup.HandleGroup.StartFrame);
        }

        /// <summary>
        /// Puts both radii back to the start values captured when the scale drag began and pushes
        /// them to the seed.
        /// </summary>
        private void streamlinesHandle_AuxMouseOperationAborted(object sender, EventArgs e)
        {
            if (!(sender is SpecialResultsAuxHandle auxHandle))
            {
                return;
            }

            if (!(auxHandle.HandleGroup.HandleData is StreamlinesHandleData streamlinesHandleData))
            {
                return;
            }

            streamlinesHandleData.XRadius = streamlinesHandleData.XStartRadius;
            streamlinesHandleData.YRadius = streamlinesHandleData.YStartRadius;

            SetStreamlineSeedRadii((float) streamlinesHandleData.XRadius, (float) streamlinesHandleData.YRadius);
        }

        /// <summary>
        /// Saves the current radii as the base for this drag; streamlinesHandle_ScaleDragged and
        /// the abort callback both read these start values, and without this step they would work
        /// from the previous drag's start.
        /// </summary>
        private void streamlinesHandle_ScaleDragStarted(object sender, EventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is StreamlinesHandleData streamlinesHandleData))
            {
                return;
            }

            streamlinesHandleData.XStartRadius = streamlinesHandleData.XRadius;
            streamlinesHandleData.YStartRadius = streamlinesHandleData.YRadius;
        }

        /// <summary>
        /// Builds an emitter group; the main handle moves the emitter position and the auxiliary
        /// handle sets its radius. handleData must not be null.
        /// </summary>
        private SpecialResultsHandleGroup AddParticleHandle(out SpecialResultsMoveHandleGroupConfig handleConfig,
            IParticlesHandleData handleData)
        {
            handleConfig = SpecialResultsMoveHandleGroupConfig.SrParticles;
            handleConfig.HandleDragged = particlesHandle_Dragged;
            handleConfig.HandleMouseOperationAborted = particlesHandle_MouseOperationAborted;
            handleConfig.AuxHandleDragStarted = particlesHandle_ScaleDragStarted;
            handleConfig.AuxHandleDragged = particlesHandle_ScaleDragged;
            handleConfig.AuxHandleMouseOperationAborted = particlesHandle_ScaleMouseOperationAborted;

            return new SpecialResultsHandleGroup(handleData.Frame, handleConfig, handleData);
        }

        /// <summary>
        /// Only the origin of the moved frame is used, as the emitter definition stores a position
        /// without orientation.
        /// </summary>
        private void particlesHandle_Dragged(object sender, DragEventArgs e)
        {
            var hasGroup = sender as IHasHandleGroup;
            ParticleEmitter.Position = hasGroup.HandleGroup.Frame.Origin;
        }

        /// <summary>
        /// Sets the emitter radius from the scale handle's absolute radius rather than from a
        /// delta. Needs an active window with an active view for the cap below.
        /// </summary>
        private void particlesHandle_ScaleDragged(object sender, DragEventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is ParticlesHandleData particlesHandleData))
            {
                return;
            }

            // Cap at a fifth of the scene box diameter. Example: diameter 50 gives a cap of 10, so
            // a handle radius of 12 becomes 10 and 3 stays 3, while anything at or below
            // Accuracy.LengthAccuracy becomes 1.1 times that accuracy, just above it.
            double maxRad = InteractionWindow.ActiveWindow.ActiveView.SceneBox.Diameter * 0.2;
            double absoluteScaleHandleRadius = scaleHandle.AbsoluteRadius;
            particlesHandleData.EmitterRadius = absoluteScaleHandleRadius <= Accuracy.LengthAccuracy
                ? Accuracy.LengthAccuracy * 1.1
                : System.Math.Min(absoluteScaleHandleRadius, maxRad);
            ParticleEmitter.Radius = (float) particlesHandleData.EmitterRadius;
        }

        private void particlesHandle_MouseOperationAborted(object sender, EventArgs e)
        {
            var hasGroup = sender as IHasHandleGroup;
            ParticleEmitter.Position = hasGroup.HandleGroup.Frame.Origin;
        }

        /// <summary>
        /// Puts the radius back to the value saved when the scale drag began and resends it.
        /// </summary>
        private void particlesHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is ParticlesHandleData particlesHandleData))
            {
                return;
            }

            particlesHandleData.EmitterRadius = particlesHandleData.EmitterStartRadius;
            ParticleEmitter.Radius = (float) particlesHandleData.EmitterRadius;
        }

        /// <summary>
        /// Saves the current radius as the value an aborted scale drag returns to.
        /// </summary>
        private void particlesHandle_ScaleDragStarted(object sender, EventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is ParticlesHandleData particlesHandleData))
            {
                return;
            }

            particlesHandleData.EmitterStartRadius = particlesHandleData.EmitterRadius;
        }

        /// <summary>
        /// Builds a LIC group; the main handle moves the whole LIC frame, orientation included, and
        /// the auxiliary handle changes ScaleX and ScaleY.
        /// </summary>
        private SpecialResultsHandleGroup AddLICHandle(out SpecialResultsMoveHandleGroupConfig handleConfig,
            ILICHandleData handleData)
        {
            handleConfig = SpecialResultsMoveHandleGroupConfig.SrLIC;
            handleConfig.HandleDragged = LICHandle_Dragged;
            handleConfig.HandleMouseOperationAborted = LICHandle_MouseOperationAborted;
            handleConfig.AuxHandleDragStarted = LICHandle_ScaleDragStarted;
            handleConfig.AuxHandleDragged = LIC_ScaleDragged;
            handleConfig.AuxHandleMouseOperationAborted = LICHandle_ScaleMouseOperationAborted;

            return new SpecialResultsHandleGroup(handleData.Frame, handleConfig, handleData);
        }

        /// <summary>
        /// Saves both scales as the base that the scale drag and its abort work from.
        /// </summary>
        private void LICHandle_ScaleDragStarted(object sender, EventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is LICHandleData licHandleData))
            {
                return;
            }

            licHandleData.ScaleXStart = licHandleData.ScaleX;
            licHandleData.ScaleYStart = licHandleData.ScaleY;
        }

        /// <summary>
        /// Copies the complete moved frame into LIC, whose setter forwards it only when the
        /// geometry changed.
        /// </summary>
        private void LICHandle_Dragged(object sender, DragEventArgs e)
        {
            var hasGroup = sender as IHasHandleGroup;
            LIC.Frame = hasGroup.HandleGroup.Frame;
        }

        /// <summary>
        /// Same scaling scheme as streamlinesHandle_ScaleDragged, applied to ScaleX and ScaleY:
        /// with Shift both scale by e.Value divided by the start vector length, otherwise each axis
        /// adds its signed in-plane delta to its start scale, and every result is floored at
        /// minDiameter.
        /// </summary>
        private void LIC_ScaleDragged(object sender, DragEventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is LICHandleData licHandleData))
            {
                return;
            }

            const double minDiameter = 0.000005;
            if (ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                var startVector = scaleHandle.StartVector;
                double startMag = startVector.Magnitude;
                startMag = startMag > 0 ? startMag : Accuracy.LengthAccuracy;
                double scale = e.Value / startMag;

                // A drag against the start direction is ignored once either scale rests exactly on
                // the floor.
                if ((licHandleData.ScaleX == minDiameter || licHandleData.ScaleY == minDiameter) &&
                    Vector.Dot(scaleHandle.AbsoluteDragVector, scaleHandle.StartVector) < 0)
                {
                    return;
                }

                licHandleData.ScaleX =
                    System.Math.Max(minDiameter, licHandleData.ScaleXStart * (1 + scale));
                licHandleData.ScaleY =
                    System.Math.Max(minDiameter, licHandleData.ScaleYStart * (1 + scale));
            }
            else
            {
                var deltasXY = scaleHandle.DeltaInPlane;
                var signs = scaleHandle.GetSigns();
                licHandleData.ScaleX =
                    System.Math.Max(minDiameter, (signs[0] * deltasXY[0]) + licHandleData.ScaleXStart);
                licHandleData.ScaleY =
                    System.Math.Max(minDiameter, (signs[1] * deltasXY[1]) + licHandleData.ScaleYStart);
            }

            // Sends the new scales to the LIC definition; no further clamp applies there.
            SetLICScale(licHandleData.ScaleX, licHandleData.ScaleY);
        }

        /// <summary>
        /// Returns the LIC to the frame it had when the move began.
        /// </summary>
        private void LICHandle_MouseOperationAborted(object sender, EventArgs e)
        {
            var hasGroup = sender as IHasHandleGroup;
            LIC.Frame = hasGroup.HandleGroup.StartFrame;
        }

        /// <summary>
        /// Restores both scales saved at drag start and resends them.
        /// </summary>
        private void LICHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
        {
            if (!(sender is SpecialResultsScaleHandle scaleHandle))
            {
                return;
            }

            if (!(scaleHandle.HandleGroup.HandleData is LICHandleData licHandleData))
            {
                return;
            }

            licHandleData.ScaleX = licHandleData.ScaleXStart;
            licHandleData.ScaleY = licHandleData.ScaleYStart;

            SetLICScale(licHandleData.ScaleX, licHandleData.ScaleY);
        }

        /// <summary>
        /// Builds a far-field plot group with move and abort callbacks only; no auxiliary callbacks
        /// are assigned here.
        /// </summary>
        private SpecialResultsHandleGroup AddFarFieldPlotHandle(
            out SpecialResultsMoveHandleGroupConfig handleConfig,
            IFarFieldPlotHandleData handleData)
        {
            handleConfig = SpecialResultsMoveHandleGroupConfig.SrFarFieldPlot;
            handleConfig.HandleDragged = farFieldPlotHandle_Dragged;
            handleConfig.HandleMouseOperationAborted = farFieldPlotHandle_MouseOperationAborted;

            return new SpecialResultsHandleGroup(handleData.Frame, handleConfig, handleData);
        }

        /// <summary>
        /// Senders without a handle group are ignored; otherwise the group's moved frame becomes
        /// the plot plane.
        /// </summary>
        private void farFieldPlotHandle_Dragged(object sender, DragEventArgs e)
        {
            if (!(sender is IHasHandleGroup hasGroup))
            {
                return;
            }

            SetFarFieldPlotPlane(hasGroup.HandleGroup.Frame);
        }

        /// <summary>
        /// Restores the plot plane to the group's start frame.
        /// </summary>
        private void farFieldPlotHandle_MouseOperationAborted(object sender, EventArgs e)
        {
            if (!(sender is IHasHandleGroup hasGroup))
            {
                return;
            }

            SetFarFieldPlotPlane(hasGroup.HandleGroup.StartFrame);
        }

        #endregion // Handles

        #region AddVisTools

        /// <summary>
        /// Each of these helpers writes through a definition setter, which forwards to the graphics
        /// handler only when the value differs from the stored one.
        /// </summary>
        private void SetFarFieldPlotPlane(IFrame frame)
        {
            FarFieldPlot.Frame = frame;
        }

        private void SetStreamlineSeedPlane(IFrame frame)
        {
            StreamlineSeed.Frame = frame;
        }

        private void SetStreamlineSeedRadii(float radX, float radY)
        {
            // The third component is unused and set to 0; the definition clamps X and Y to its
            // MinRadius before sending them.
            StreamlineSeed.Radii = new Vector3f(radX, radY, 0);
        }

        #endregion // AddVisTools

        #region SetHandle

        /// <summary>
        /// Lets outside code move the seed plane: the definition is updated first, then the active
        /// group's handle data, so both hold the same frame. Without an active streamline group
        /// only the definition changes.
        /// </summary>
        public void SetStreamlineHandleFrame(IFrame frame)
        {
            SetStreamlineSeedPlane(frame);
            var handleData = ActiveStreamlinesHandleGroup?.HandleData as IStreamlinesHandleData;
            if (handleData != null)
            {
                handleData.Frame = frame;
            }
        }

        /// <summary>
        /// Updates the seed radii in the definition and, when an active group exists, in its handle
        /// data, keeping both in agreement.
        /// </summary>
        public void SetStreamlineHandleRadii(float radX, float radY)
        {
            SetStreamlineSeedRadii(radX, radY);
            var handleData = ActiveStreamlinesHandleGroup?.HandleData as IStreamlinesHandleData;
            if (handleData != null)
            {
                handleData.XRadius = radX;
                handleData.YRadius = radY;
            }
        }


        /// <summary>
        /// Takes only the origin for the emitter definition but stores the whole frame in the
        /// handle data.
        /// </summary>
        public void SetParticleEmitterHandleFrame(IFrame frame)
        {
            ParticleEmitter.Position = frame.Origin;
            var handleData = ActiveParticlesHandleGroup?.HandleData as IParticlesHandleData;
            if (handleData != null)
            {
                handleData.Frame = frame;
            }
        }

        /// <summary>
        /// The radius goes to the definition, which clamps it at MinRadius only when sending, and
        /// unclamped into the handle data.
        /// </summary>
        public void SetParticleEmitterHandleRadius(float radius)
        {
            ParticleEmitter.Radius = radius;
            var handleData = ActiveParticlesHandleGroup?.HandleData as IParticlesHandleData;
            if (handleData != null)
            {
                handleData.EmitterRadius = radius;
            }
        }

        /// <summary>
        /// The rate goes to both the definition and the active emitter's handle data; with no
        /// active group only the definition changes.
        /// </summary>
        public void SetParticleEmitterHandleRate(int rate)
        {
            ParticleEmitter.Rate = rate;
            var handleData = ActiveParticlesHandleGroup?.HandleData as IParticlesHandleData;
            if (handleData != null)
            {
                handleData.EmitterRate = rate;
            }
        }

        /// <summary>
        /// Sets the LIC frame in the definition and in the active group's handle data.
        /// </summary>
        public void SetLICHandleFrame(IFrame frame)
        {
            LIC.Frame = frame;
            var handleData = ActiveLICHandleGroup?.HandleData as ILICHandleData;
            if (handleData != null)
            {
                handleData.Frame = frame;
            }
        }

        /// <summary>
        /// Sets the LIC scales in the definition and in the active group's handle data.
        /// </summary>
        public void SetLICHandleScale(float scaleX, float scaleY)
        {
            SetLICScale(scaleX, scaleY);
            var handleData = ActiveLICHandleGroup?.HandleData as ILICHandleData;
            if (handleData != null)
            {
                handleData.ScaleX = scaleX;
                handleData.ScaleY = scaleY;
            }
        }

        /// <summary>
        /// The third component is 0; the definition sends only X and Y on.
        /// </summary>
        private void SetLICScale(double scaleX, double scaleY)
        {
            LIC.Scale = new Vector3f(scaleX, scaleY, 0);
        }

        private void SetParticleEmitterPosition(Point3D position)
        {
            ParticleEmitter.Position = position;
        }

        #endregion // SetHandle

        #region ShowVisTools

        /// <summary>
        /// Shows or hides the streamline handle and redraws the scenes; nothing happens without an
        /// active window. Showing reuses the active group's handle data, or builds it from the seed
        /// definition when no group exists yet.
        /// </summary>
        internal void ShowStreamlines(bool show)
        {
            if (ActiveWindow == null)
            {
                return;
            }

            if (show)
            {
                // Everything of the type is hidden first; AddSrHandle then shows only the first
                // group, so of several groups exactly one ends up visible.
                HideSrHandles(SpecialResultsHandleType.Streamline);

                var handleData = ActiveStreamlinesHandleGroup?.HandleData as IStreamlinesHandleData;
                if (handleData == null)
                {
                    // Reading the seed's Frame and Radii may adopt their defaults and push them to
                    // the graphics handler as a side effect.
                    handleData = new StreamlinesHandleData
                    {
                        Frame = StreamlineSeed.Frame,
                        XRadius = StreamlineSeed.Radii.X,
                        YRadius = StreamlineSeed.Radii.Y
                    };
                }

                // The call either re-shows the existing first group or creates and registers a new
                // one from handleData.
                AddSrHandle(SpecialResultsHandleType.Streamline, handleData);
            }
            else
            {
                HideSrHandles(SpecialResultsHandleType.Streamline);
            }

            // Redraws so the shown or hidden handle appears at once.
            ActiveWindow.UpdateScenes();
        }

        internal void ShowParticleEmitter(bool show)
        {
            if (ActiveWindow == null)
            {
                return;
            }

            if (show)
            {
                // Hides everything first so only the first emitter group is visible after
                // AddSrHandle.
                HideSrHandles(SpecialResultsHandleType.ParticleEmitter);

                var handleData = ActiveParticlesHandleGroup?.HandleData as IParticlesHandleData;
                if (handleData == null)
                {
                    // New emitter data gets a frame built from the emitter position and the world
                    // frame's Z direction, plus the definition's radius and rate.
                    handleData = new ParticlesHandleData
                    {
                        Frame =
                            new Frame(ParticleEmitter.Position,
                                Geometry.Frame.World.DirZ),
                        EmitterRadius =
                            ParticleEmitter.Radius,
                        EmitterRate = ParticleEmitter.Rate
                    };
                }

                AddSrHandle(SpecialResultsHandleType.ParticleEmitter, handleData);
            }
            else
            {
                HideSrHandles(SpecialResultsHandleType.ParticleEmitter);
            }

            ActiveWindow.UpdateScenes();
        }

        internal void ShowLIC(bool show)
        {
            if (ActiveWindow == null)
            {
                return;
            }

            if (show)
            {
                // Hides all LIC groups first; AddSrHandle then shows only the first.
                HideSrHandles(SpecialResultsHandleType.LIC);

                // When no LIC group exists, the handle data is rebuilt from the LIC definition.
                var handleData = ActiveLICHandleGroup?.HandleData as ILICHandleData;
                if (handleData == null)
                {
                    handleData = new LICHandleData
                    {
                        Frame = LIC.Frame,
                        ScaleX = LIC.Scale.X,
                        ScaleY = LIC.Scale.Y
                    };
                }

                AddSrHandle(SpecialResultsHandleType.LIC, handleData);
            }
            else
            {
                HideSrHandles(SpecialResultsHandleType.LIC);
            }

            ActiveWindow.UpdateScenes();
        }

        internal void ShowFarFieldPlot(bool show)
        {
            if (ActiveWindow == null)
            {
                return;
            }

            if (show)
            {
                // Hides all plot groups first; AddSrHandle then shows only the first.
                HideSrHandles(SpecialResultsHandleType.FarFieldPlot);

                var handleData = ActiveFarFieldPlotHandleGroup?.HandleData as IFarFieldPlotHandleData;
                if (handleData == null)
                {
                    // Plot handle data carries only the frame, taken from the definition.
                    handleData = new FarFieldPlotHandleData
                    {
                        Frame = FarFieldPlot.Frame
                    };
                }

                AddSrHandle(SpecialResultsHandleType.FarFieldPlot, handleData);
            }
            else
            {
                HideSrHandles(SpecialResultsHandleType.FarFieldPlot);
            }

            ActiveWindow.UpdateScenes();
        }

        /// <summary>
        /// Moves the plot plane in the definition and in the active group's handle data.
        /// </summary>
        internal void SetFarFieldPlotHandleFrame(IFrame frame)
        {
            SetFarFieldPlotPlane(frame);
            var handleData = ActiveFarFieldPlotHandleGroup?.HandleData as IFarFieldPlotHandleData;
            if (handleData != null)
            {
                handleData.Frame = frame;
            }
        }

        #endregion ShowVisTools

        #region CutPlaneHandle

        /// <summary>
        /// Null until SetupCutPlaneHandles has created the helper; afterwards whatever handle the
        /// helper reports.
        /// </summary>
        public CutPlaneTranslateHandle CutPlaneHandle
        {
            get { return cutPlaneHandler?.CutPlaneHandle; }
        }

        /// <summary>
        /// Creates the helper on first use, then hands the datum and hit point to it.
        /// </summary>
        public void SetupCutPlaneHandles(IDatum datum, Point3D? hitPoint)
        {
            if (cutPlaneHandler == null)
            {
                cutPlaneHandler = new CutPlaneTranslateHandler(null);
            }

            cutPlaneHandler.SetupCutPlaneHandles(datum, hitPoint);
        }

        /// <summary>
        /// No-op while no helper exists.
        /// </summary>
        public void ClearCutPlaneHandles()
        {
            cutPlaneHandler?.ClearCutPlaneHandles();
        }

        #endregion CutPlaneHandle

        #region VisTools

        /// <summary>
        /// Set by InitializeVisTools; null before that call.
        /// </summary>
        internal DiscoveryToolProxy VisTools { get; private set; }

        /// <summary>
        /// The factory is installed before the proxy object is made, so proxies that UpdateProxies
        /// creates through ToolProxyFactory.Instance come from the Discovery factory.
        /// </summary>
        internal void InitializeVisTools(IToolProxyDependencyFactory dependencyFactory)
        {
            ToolProxyFactory.Initialize(new DiscoveryToolProxyFactory(dependencyFactory));
            VisTools = new DiscoveryToolProxy();
        }

        internal partial class DiscoveryToolProxy
        {
            #region Static Data

            /// <summary>
            /// Registry of proxies per tool type, static and therefore shared by every
            /// DiscoveryToolProxy instance and by the static helpers below. AddSrProxy adds to it;
            /// UpdateProxies replaces each type's set with the live proxies it found and removes
            /// types that have none.
            /// </summary>
            private static IDictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>> allToolProxies =
                new Dictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>>();

            /// <summary>
            /// Static list of tool data that UpdateProxies rebuilds the registry from; AddToolData,
            /// RemoveToolData and ClearToolData change it and then rebuild at once.
            /// </summary>
            private static ICollection<IVisualizationToolData> cachedDataSource = new List<IVisualizationToolData>();

            #endregion

            /// <summary>
            /// True once a drag step has run in the current mouse operation; handle_MouseUp keeps
            /// handleProxy while it is set, and completion or abort handlers clear it.
            /// </summary>
            private bool handleDragged = false;
            /// <summary>
            /// Proxy the current mouse operation works on. The before-drag handlers capture it once
            /// per operation, the move callbacks write to it, and completion, abort or a mouse-up
            /// without drag release it.
            /// </summary>
            private IVisualizationToolProxy handleProxy;
            /// <summary>
            /// Cut-plane drag state: a fresh command per drag, the datum being moved, its frame at
            /// drag start and its current frame, and the handle itself.
            /// </summary>
            private TransformCommand cutPlaneTransformCommand;
            private IDatum analysisDatum;
            private IFrame cutPlaneStartFrame;
            private IFrame cutPlaneFrame;
            private CutPlaneTranslateHandle cutPlaneHandle;

            /// <summary>
            /// Raised after each UpdateProxies pass that ran to the end; calls stopped by the
            /// re-entry guard or the pause flag raise nothing.
            /// </summary>
            public event EventHandler VisToolProxiesUpdated;

            /// <summary>
            /// Each Active property returns the first proxy of its type with IsActive set, or that
            /// proxy's handle group, and null when the type is unregistered, empty or has no active
            /// proxy; a proxy of the wrong interface also yields null through the as cast.
            /// </summary>
            public ISpecialResultsHandleGroup ActiveStreamlineHandleGroup
            {
                get { return GetActiveHandleGroup(VisualizationToolType.Streamline); }
            }

            public IStreamlineToolProxy ActiveStreamlineProxy
            {
                get { return GetActiveProxy(VisualizationToolType.Streamline) as IStreamlineToolProxy; }
            }

            public ISpecialResultsHandleGroup ActiveParticleHandleGroup
            {
                get { return GetActiveHandleGroup(VisualizationToolType.Particle); }
            }

            public IParticleToolProxy ActiveParticleProxy
            {
                get { return GetActiveProxy(VisualizationToolType.Particle) as IParticleToolProxy; }
            }

            public IVectorToolProxy ActiveVectorProxy
            {
                get { return GetActiveProxy(VisualizationToolType.Vector) as IVectorToolProxy; }
            }

            public ISpecialResultsHandleGroup ActiveLICHandleGroup
            {
                get { return GetActiveHandleGroup(VisualizationToolType.LIC); }
            }

            public ILICToolProxy ActiveLICProxy
            {
                get { return GetActiveProxy(VisualizationToolType.LIC) as ILICToolProxy; }
            }

            public ISurfaceAnimationToolProxy ActiveSurfaceAnimationProxy
            {
                get { return GetActiveProxy(VisualizationToolType.SurfaceAnimation) as ISurfaceAnimationToolProxy; }
            }

            public ISrResultProxy ActiveResultProxy
            {
                get { return GetActiveProxy(VisualizationToolType.FieldVariableDisplay) as ISrResultProxy; }
            }

            /// <summary>
            /// False for a missing key and for an empty set; in the empty case proxies still refers
            /// to the registry's set, so callers use it only on true.
            /// </summary>
            private bool TryGetHandleTypeProxies(VisualizationToolType handleType,
                out ICollection<IVisualizationToolProxy> proxies)
            {
                if (!allToolProxies.TryGetValue(handleType, out proxies))
                {
                    return false;
                }

                if (!proxies.Any())
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// First() cannot throw here because TryGetHandleTypeProxies guarantees a non-empty
            /// set.
            /// </summary>
            private ISpecialResultsHandleGroup GetFirstHandleGroup(VisualizationToolType handleType)
            {
                if (!TryGetHandleTypeProxies(handleType, out ICollection<IVisualizationToolProxy> proxies))
                {
                    return null;
                }

                return proxies.First().HandleGroup;
            }

            /// <summary>
            /// Last() cannot throw for the same reason; "last" follows the set's enumeration order.
            /// </summary>
            private ISpecialResultsHandleGroup GetLastHandleGroup(VisualizationToolType handleType)
            {
                if (!TryGetHandleTypeProxies(handleType, out ICollection<IVisualizationToolProxy> proxies))
                {
                    return null;
                }

                return proxies.Last().HandleGroup;
            }

            private IVisualizationToolProxy GetActiveProxy(VisualizationToolType handleType)
            {
                if (!TryGetHandleTypeProxies(handleType, out ICollection<IVisualizationToolProxy> proxies))
                {
                    return null;
                }

                // Returns the first proxy marked active. UpdateProxies tries to keep one active
                // proxy for each registered type.
                return proxies.FirstOrDefault(p => p.IsActive);
            }

            private ISpecialResultsHandleGroup GetActiveHandleGroup(VisualizationToolType handleType)
            {
                var handleProxy = GetActiveProxy(handleType);
                if (handleProxy == null)
                {
                    return null;
                }

                return handleProxy.HandleGroup;
            }

            /// <summary>
            /// Lazy iterator: nothing, the window check included, runs until the caller enumerates.
            /// For each selected root object it yields the proxies of the type whose ToolData is
            /// that same object; the type must be registered, since the indexer throws
            /// KeyNotFoundException otherwise.
            /// </summary>
            private IEnumerable<IVisualizationToolProxy> GetSelectedVisToolProxies(
                VisualizationToolType handleType)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    yield break;
                }

                foreach (var selectedRootObject in window.RootContext.Selection)
                {
                    foreach (var proxy in allToolProxies[handleType])
                    {
                        var hasVisTool = proxy as IHasVisToolData;
                        // Reference comparison: a proxy without tool data gives null here and so
                        // matches no selected object.
                        if (hasVisTool?.ToolData != selectedRootObject)
                        {
                            continue;
                        }

                        yield return proxy;
                    }
                }
            }

            /// <summary>
            /// Makes the active proxy's group visible and reports whether there was one.
            /// </summary>
            private bool ShowExistingSingleHandle(VisualizationToolType handleType,
                out ISpecialResultsHandleGroup handleGroup)
            {
                handleGroup = GetActiveHandleGroup(handleType);
                if (handleGroup == null)
                {
                    return false;
                }

                handleGroup.Visible = true;
                return true;
            }

            /// <summary>
            /// Maps the data to a tool type, then searches that type's proxies for one holding this
            /// exact object. The checks are independent ifs, so data implementing several
            /// interfaces takes the last match in the order result, streamline, particle, vector,
            /// LIC, surface animation. Returns null for an unmapped type, an unregistered type or
            /// no match.
            /// </summary>
            internal IVisualizationToolProxy GetProxyFromToolData(IVisualizationToolData toolData)
            {
                var handleType = VisualizationToolType.None;
                if (toolData is IResultData)
                {
                    handleType = VisualizationToolType.FieldVariableDisplay;
                }

                if (toolData is IStreamlineToolData)
                {
                    handleType = VisualizationToolType.Streamline;
                }

                if (toolData is IParticleToolData)
                {
                    handleType = VisualizationToolType.Particle;
                }

                if (toolData is IVectorToolData)
                {
                    handleType = VisualizationToolType.Vector;
                }

                if (toolData is ILICToolData)
                {
                    handleType = VisualizationToolType.LIC;
                }

                if (toolData is ISurfaceAnimationToolData)
                {
                    handleType = VisualizationToolType.SurfaceAnimation;
                }

                if (handleType == VisualizationToolType.None)
                {
                    return null;
                }

                if (!allToolProxies.ContainsKey(handleType))
                {
                    return null;
                }

                foreach (var toolProxy in allToolProxies[handleType])
                {
                    var hasToolData = toolProxy as IHasVisToolData;
                    if ((hasToolData != null) && (hasToolData.ToolData == toolData))
                    {
                        return toolProxy;
                    }
                }

                return null;
            }

            private ISpecialResultsHandleGroup  GetHandleGroupFromToolData(IVisualizationToolData toolData)
            {
                var proxy = GetProxyFromToolData(toolData);
                return proxy?.HandleGroup;
            }

            /// <summary>
            /// Registers a proxy under its tool type and builds a handle group for streamline
            /// proxies, emitter particle proxies and LIC proxies, only while a window is active;
            /// other types and non-emitter particles get none. As in GetProxyFromToolData, the last
            /// matching interface decides the type. A proxy of no known type, null included,
            /// returns null and is not registered.
            /// </summary>
            private ISpecialResultsHandleGroup AddSrProxy(IVisualizationToolProxy proxy)
            {
                var activeWindow = InteractionWindow.ActiveWindow;

                ISpecialResultsHandleGroup handleGroup = null;
                var handleType = VisualizationToolType.None;
                if (proxy is ISrResultProxy)
                {
                    handleType = VisualizationToolType.FieldVariableDisplay;
                }
                if (proxy is IStreamlineToolProxy)
                {
                    handleType = VisualizationToolType.Streamline;
                    if (activeWindow != null)
                    {
                        handleGroup = AddStreamlineHandle(proxy);
                    }
                }

                var particleProxy = proxy as IParticleToolProxy;
                if (particleProxy != null)
                {
                    handleType = VisualizationToolType.Particle;
                    if (particleProxy.IsEmitter && activeWindow != null)
                    {
                        handleGroup = AddParticleHandle(proxy);
                    }
                }

                if (proxy is IVectorToolProxy)
                {
                    handleType = VisualizationToolType.Vector;
                }

                if (proxy is ILICToolProxy)
                {
                    handleType = VisualizationToolType.LIC;
                    if (activeWindow != null)
                    {
                        handleGroup = AddLICHandle(proxy);
                    }
                }

                if (proxy is ISurfaceAnimationToolProxy)
                {
                    handleType = VisualizationToolType.SurfaceAnimation;
                }

                if (handleType == VisualizationToolType.None)
                {
                    return null;
                }

                // The sets are HashSets, so adding a proxy that is already registered changes
                // nothing.
                if (allToolProxies.TryGetValue(handleType, out ICollection<IVisualizationToolProxy> toolProxies))
                {
                    toolProxies.Add(proxy);
                }
                else
                {
                    allToolProxies.Add(handleType, new HashSet<IVisualizationToolProxy>() {proxy});
                }

                return handleGroup;
            }

            /// <summary>
            /// Disposed proxies are skipped so no property is set on them.
            /// </summary>
            internal void ShowSrHandles(VisualizationToolType handleType)
            {
                if (!allToolProxies.ContainsKey(handleType))
                {
                    return;
                }

                foreach (var proxy in allToolProxies[handleType])
                {
                    if (proxy.IsDisposed)
                    {
                        continue;
                    }

                    proxy.Visible = true;
                }
            }

            /// <summary>
            /// Sets Visible to false on each proxy of the type that is not disposed; an
            /// unregistered type is a no-op.
            /// </summary>
            internal void HideSrHandles(VisualizationToolType handleType)
            {
                if (!allToolProxies.ContainsKey(handleType))
                {
                    return;
                }

                foreach (var proxy in allToolProxies[handleType])
                {
                    if (proxy.IsDisposed)
                    {
                        continue;
                    }

                    proxy.Visible = false;
                }
            }

            /// <summary>
            /// Hides across all types, None included; unregistered types are skipped.
            /// </summary>
            internal void HideSrHandles()
            {
                foreach (
                    VisualizationToolType handleType in
                    Enum.GetValues(typeof(VisualizationToolType)))
                {
                    HideSrHandles(handleType);
                }
            }

            /// <summary>
            /// Forwards to each non-disposed proxy of the type; an unregistered type is a no-op.
            /// </summary>
            internal void EnableApolloDisplay(VisualizationToolType handleType)
            {
                if (!allToolProxies.ContainsKey(handleType))
                {
                    return;
                }

                foreach (var proxy in allToolProxies[handleType])
                {
                    if (proxy.IsDisposed)
                    {
                        continue;
                    }

                    proxy.EnableApolloDisplay();
                }
            }

            /// <summary>
            /// Applies to every enum value in turn, None included.
            /// </summary>
            internal void EnableApolloDisplay()
            {
                foreach (
                    VisualizationToolType handleType in
                    Enum.GetValues(typeof(VisualizationToolType)))
                {
                    EnableApolloDisplay(handleType);
                }
            }

            /// <summary>
            /// Counterpart of EnableApolloDisplay for one type, again skipping disposed proxies.
            /// </summary>
            internal void DisableApolloDisplay(VisualizationToolType handleType)
            {
                if (!allToolProxies.ContainsKey(handleType))
                {
                    return;
                }

                foreach (var proxy in allToolProxies[handleType])
                {
                    if (proxy.IsDisposed)
                    {
                        continue;
                    }

                    proxy.DisableApolloDisplay();
                }
            }

            /// <summary>
            /// Applies to every enum value in turn, None included.
            /// </summary>
            internal void DisableApolloDisplay()
            {
                foreach (
                    VisualizationToolType handleType in
                    Enum.GetValues(typeof(VisualizationToolType)))
                {
                    DisableApolloDisplay(handleType);
                }
            }

            /// <summary>
            /// Clears IsActive on every other proxy of the same type, leaving activeProxy as the
            /// only candidate. The type of activeProxy must be registered; the indexer throws
            /// KeyNotFoundException otherwise, including for a proxy that maps to None.
            /// </summary>
            internal static void DeactivateOtherHandles(IVisualizationToolProxy activeProxy)
            {
                var allProxies = allToolProxies[GetToolTypeFromProxy(activeProxy)];

                foreach (var proxy in allProxies)
                {
                    if (proxy == activeProxy)
                    {
                        continue;
                    }

                    proxy.IsActive = false;
                }
            }

            /// <summary>
            /// An else-if chain, so the first matching interface wins, whereas AddSrProxy and
            /// GetProxyFromToolData let the last match win; the two agree only for proxies
            /// implementing one of these interfaces.
            /// </summary>
            internal static VisualizationToolType GetToolTypeFromProxy(IVisualizationToolProxy activeProxy)
            {
                var handleType = VisualizationToolType.None;
                if (activeProxy is ISrResultProxy)
                {
                    handleType = VisualizationToolType.FieldVariableDisplay;
                }
                else if (activeProxy is IStreamlineToolProxy)
                {
                    handleType = VisualizationToolType.Streamline;
                }
                else if (activeProxy is IParticleToolProxy)
                {
                    handleType = VisualizationToolType.Particle;
                }
                else if (activeProxy is IVectorToolProxy)
                {
                    handleType = VisualizationToolType.Vector;
                }
                else if (activeProxy is ILICToolProxy)
                {
                    handleType = VisualizationToolType.LIC;
                }
                else if (activeProxy is ISurfaceAnimationToolProxy)
                {
                    handleType = VisualizationToolType.SurfaceAnimation;
                }

                return handleType;
            }

            /// <summary>
            /// Returns the registry's own set when present, so changes made through it change the
            /// registry; otherwise the shared empty collection.
            /// </summary>
            internal static ICollection<IVisualizationToolProxy> GetToolProxies(VisualizationToolType toolType)
            {
                ICollection<IVisualizationToolProxy> allToolProxiesOfType;
                return allToolProxies.TryGetValue(toolType, out allToolProxiesOfType)
                    ? allToolProxiesOfType
                    : EmptyCollection<IVisualizationToolProxy>.Default;
            }

            /// <summary>
            /// Builds a new list of the type's tools that implement IVisualizationAnimatable,
            /// skipping the rest; an unregistered type gives the shared empty collection.
            /// </summary>
            internal static ICollection<IVisualizationAnimatable> GetAnimatables(VisualizationToolType toolType)
            {
                ICollection<IVisualizationToolProxy> allToolProxiesOfType;
                return allToolProxies.TryGetValue(toolType, out allToolProxiesOfType)
                    ? allToolProxiesOfType.Select(p => p.VisTool as IVisualizationAnimatable)
                        .Where(a => a != null)
                        .ToList()
                    : EmptyCollection<IVisualizationAnimatable>.Default;
            }

            /// <summary>
            /// Builds a new list with one entry per proxy; proxies without a group contribute null.
            /// </summary>
            internal static ICollection<ISpecialResultsHandleGroup> GetHandleGroups(VisualizationToolType toolType)
            {
                ICollection<IVisualizationToolProxy> allToolProxiesOfType;
                return allToolProxies.TryGetValue(toolType, out allToolProxiesOfType)
                    ? allToolProxiesOfType.Select(p => p.HandleGroup).ToList()
                    : EmptyCollection<ISpecialResultsHandleGroup>.Default;
            }

            /// <summary>
            /// Returns the group of the first special-results handle in the window's persistent UI
            /// objects that reports the mouse inside it and has a group, or null without an active
            /// view or a hit.
            /// </summary>
            internal static ISpecialResultsHandleGroup GetHandleHit()
            {
                var window = InteractionWindow.ActiveWindow;
                if (window?.ActiveView == null)
                {
                    return null;
                }

                foreach (var handle in window.PersistentRootUIObject.UIObjects)
                {
                    var specialResultsHandle = handle as ISpecialResultsHandle;
                    if (specialResultsHandle == null)
                    {
                        continue;
                    }

                    if (specialResultsHandle.MouseInHandle)
                    {
                        var handleGroup = specialResultsHandle as Live.Handles.IHasHandleGroup;
                        if (handleGroup != null)
                        {
                            return handleGroup.HandleGroup;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Deletes the evaluation behind the group's proxy inside one session command named for
            /// undo. The registry is not touched here; proxies are dropped only when UpdateProxies
            /// finds their data no longer alive. Groups whose proxy has no tool data, or whose data
            /// is not an evaluation, are left alone.
            /// </summary>
            internal static void DeleteHandle(ISpecialResultsHandleGroup handleGroup)
            {
                var handleProxy = handleGroup.Proxy as IHasVisToolData;
                if (handleProxy == null)
                {
                    return;
                }

                var toolData = handleProxy.ToolData;
                var eval = (toolData as IEvaluation);
                if (eval == null)
                {
                    return;
                }

                Session.Current.ExecuteCommand(Resources.DeleteSrVisualization,
                    () =>
                    {
                        DeleteHelper.DeleteObjects(new[] {eval});
                    });
            }

            #region Proxy creation

            /// <summary>
            /// Disposes every proxy and empties the registry; cachedDataSource is kept.
            /// </summary>
            internal void ClearSrProxies()
            {
                foreach (var data in allToolProxies)
                {
                    foreach (var proxy in data.Value)
                    {
                        proxy.Dispose();
                    }
                    data.Value.Clear();
                }
                allToolProxies.Clear();
            }

            /// <summary>
            /// Runs the deletion for one type as a single undoable command; types without a
            /// specific name keep the generic DeleteHandleCommandName.
            /// </summary>
            internal void DeleteAllSrVisTools(VisualizationToolType toolType)
            {
                var undoName = Resources.DeleteHandleCommandName;

                switch (toolType)
                {
                    case VisualizationToolType.FieldVariableDisplay:
                        break;
                    case VisualizationToolType.Streamline:
                        undoName = Resources.DeleteAllStreamlinesCommandName;
                        break;
                    case VisualizationToolType.Particle:
                        undoName = Resources.DeleteAllEmittersCommandName;
                        break;
                    case VisualizationToolType.LIC:
                        undoName = Resources.DeleteAllLICsCommandName;
                        break;
                    case VisualizationToolType.SurfaceAnimation:
                        break;
                    case VisualizationToolType.Vector:
                        break;
                }

                Session.Current.ExecuteCommand(undoName,
                    () => DeleteAllSrVisToolsImpl(toolType));
            }

            /// <summary>
            /// Deletes across every tool type inside one command, so a single undo restores them
            /// all.
            /// </summary>
            internal void DeleteAllSrHandleData()
            {
                Session.Current.ExecuteCommand(Resources.DeleteAllHandlesCommandName, () =>
                {
                    foreach (var toolType in Enum.GetValues(typeof(VisualizationToolType)))
                    {
                        DeleteAllSrVisToolsImpl((VisualizationToolType) toolType);
                    }
                });
            }

            /// <summary>
            /// Deletes the data of the given type from the cache and then drops the cache entries
            /// that are no longer alive. Only emitter particles are deleted, not particle
            /// sets.
            /// </summary>
            internal void DeleteAllSrVisToolsImpl(VisualizationToolType toolType)
            {
                // The switch runs once per cached item; for FieldVariableDisplay, Vector,
                // SurfaceAnimation and None it deletes nothing, so calls for those types only
                // prune dead entries.
                foreach (var toolData in cachedDataSource)
                {
                    switch (toolType)
                    {
                        case VisualizationToolType.FieldVariableDisplay:
                            break;
                        case VisualizationToolType.Streamline:
                            var streamlineToolData = toolData as IStreamlineToolData;
                            if (streamlineToolData != null)
                            {
                                streamlineToolData.Delete();
                            }
                            break;
                        case VisualizationToolType.Particle:
                            var particleToolData = toolData as IParticleToolData;
                            if ((particleToolData != null) && particleToolData.IsEmitter)
                            {
                                particleToolData.Delete();
                            }
                            break;
                        case VisualizationToolType.Vector:
                            break;
                        case VisualizationToolType.LIC:
                            var licToolData = toolData as ILICToolData;
                            if (licToolData != null)
                            {
                                licToolData.Delete();
                            }
                            break;
                        case VisualizationToolType.SurfaceAnimation:
                            break;
                    }
                }
                // Only entries that are no longer alive are dropped, so calling this for each type
                // in turn still reaches the data of every type.
                foreach (var deadData in cachedDataSource.Where(d => !d.IsAlive()).ToList())
                {
                    // The dead entries were copied to a list first because removing from
                    // cachedDataSource while enumerating it would throw InvalidOperationException.
                    cachedDataSource.Remove(deadData);
                }
            }

            /// <summary>
            /// Empties the registry without disposing the proxies, unlike ClearSrProxies.
            /// </summary>
            public void ClearProxies()
            {
                allToolProxies.Clear();
            }

            #endregion // Proxy creation

            /// <summary>
            /// Appends without a duplicate check, then rebuilds.
            /// </summary>
            public void AddToolData(IVisualizationToolData data)
            {
                cachedDataSource.Add(data);
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Removing data that is not cached leaves the list unchanged; the rebuild still runs.
            /// </summary>
            public void RemoveToolData(IVisualizationToolData data)
            {
                cachedDataSource.Remove(data);
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// With an empty cache the second pass creates nothing, but the first pass still keeps
            /// registered proxies whose data is alive.
            /// </summary>
            public void ClearToolData()
            {
                cachedDataSource.Clear();
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Rebuilds from the current cache without changing it; completion and abort handlers
            /// call UpdateProxies the same way.
            /// </summary>
            public void UpdateAllCachedProxies()
            {
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Re-entry guard: a call made while a pass is running returns at once, so handlers
            /// triggered by the rebuild cannot start a nested pass. The pass itself runs inside the
            /// SetFlag scope on this flag.
            /// </summary>
            internal Flag UpdatingVisToolProxies { get; set; } = false;
            /// <summary>
            /// When set, a pass stops right after taking the guard, without changing anything or
            /// raising VisToolProxiesUpdated.
            /// </summary>
            private Flag pauseUpdateProxies = false;

            /// <summary>
            /// Rebuilds the registry in four steps: keep each proxy with live data and rebuild its
            /// handle group, swap the kept sets into the registry and dispose the dead proxies,
            /// create proxies for live data that has none, and make sure each registered type has
            /// an active proxy. VisToolProxiesUpdated is raised afterwards.
            /// </summary>
            public void UpdateProxies(ICollection<IVisualizationToolData> dataSource)
            {
                if (UpdatingVisToolProxies)
                {
                    return;
                }

                using (new SetFlag(UpdatingVisToolProxies, true, true))
                {
                    if (pauseUpdateProxies)
                    {
                        return;
                    }

                    // Per type, the kept proxies and their data. A proxy set still null after the
                    // first loop means no live proxy of that type was seen, so the type is removed
                    // from the registry below.
                    var deadProxies = new HashSet<IVisualizationToolProxy>();
                    ICollection<IVisualizationToolProxy> updatedResultFieldProxies = null;
                    ICollection<IVisualizationToolData> updatedResultFieldDataSources =
                        new HashSet<IVisualizationToolData>();
                    ICollection<IVisualizationToolProxy> updatedStreamlineProxies = null;
                    ICollection<IVisualizationToolData> updatedStreamlineDataSources =
                        new HashSet<IVisualizationToolData>();
                    ICollection<IVisualizationToolProxy> updatedParticleProxies = null;
                    ICollection<IVisualizationToolData> updatedParticleDataSources =
                        new HashSet<IVisualizationToolData>();
                    ICollection<IVisualizationToolProxy> updatedVectorProxies = null;
                    ICollection<IVisualizationToolData> updatedVectorDataSources =
                        new HashSet<IVisualizationToolData>();
                    ICollection<IVisualizationToolProxy> updatedLICProxies = null;
                    ICollection<IVisualizationToolData> updatedLICDataSources =
                        new HashSet<IVisualizationToolData>();
                    ICollection<IVisualizationToolProxy> updatedSurfaceAnimationProxies = null;
                    ICollection<IVisualizationToolData> updatedSurfaceAnimationDataSources =
                        new HashSet<IVisualizationToolData>();

                    foreach (var data in allToolProxies)
                    {
                        foreach (var toolProxy in data.Value)
                        {
                            // Every registered proxy must implement IHasVisToolData; otherwise
                            // hasProxy is null and this line throws.
                            var hasProxy = toolProxy as IHasVisToolData;
                            if (!hasProxy.ToolData.IsAlive())
                            {
                                deadProxies.Add(toolProxy);
                                continue;
                            }

                            if (data.Key == VisualizationToolType.FieldVariableDisplay) // Update Results
                            {
                                if (updatedResultFieldProxies == null)
                                {
                                    updatedResultFieldProxies = new HashSet<IVisualizationToolProxy>();
                                }
                                updatedResultFieldProxies.Add(toolProxy);
                                updatedResultFieldDataSources.Add(hasProxy.ToolData);
                            }

                            if (data.Key == VisualizationToolType.Streamline) // Update Streamlines
                            {
                                if (updatedStreamlineProxies == null)
                                {
                                    updatedStreamlineProxies = new HashSet<IVisualizationToolProxy>();
                                }
                                // The old group is disposed before a fresh one is built from the
                                // proxy's current state, so each streamline proxy holds one live
                                // group after the pass.
                                if (toolProxy.HandleGroup != null)
                                {
                                    toolProxy.HandleGroup.Dispose();
                                }
                                toolProxy.HandleGroup = AddStreamlineHandle(toolProxy);
                                updatedStreamlineProxies.Add(toolProxy);
                                updatedStreamlineDataSources.Add(hasProxy.ToolData);
                            }

                            if (data.Key == VisualizationToolType.Particle) // Update Particles
                            {
                                if (updatedParticleProxies == null)
                                {
                                    updatedParticleProxies = new HashSet<IVisualizationToolProxy>();
                                }
                                // Particle proxies get a new group only if they already had one,
                                // which AddSrProxy gives only to emitters, so non-emitters stay
                                // without a group.
                                if (toolProxy.HandleGroup != null)
                                {
                                    toolProxy.HandleGroup.Dispose();
                                    toolProxy.HandleGroup = AddParticleHandle(toolProxy);
                                }
                                updatedParticleProxies.Add(toolProxy);
                                updatedParticleDataSources.Add(hasProxy.ToolData);
                            }

                            if (data.Key == VisualizationToolType.Vector) // Update Vectors
                            {
                                if (updatedVectorProxies == null)
                                {
                                    updatedVectorProxies = new HashSet<IVisualizationToolProxy>();
                                }
                                updatedVectorProxies.Add(toolProxy);
                                updatedVectorDataSources.Add(hasProxy.ToolData);
                            }
                            if (data.Key == VisualizationToolType.LIC) // Update LICs
                            {
                                if (updatedLICProxies == null)
                                {
                                    updatedLICProxies = new HashSet<IVisualizationToolProxy>();
                                }
                                // Same dispose-then-rebuild as for streamlines, so each LIC proxy
                                // ends the pass with one fresh group.
                                if (toolProxy.HandleGroup != null)
                                {
                                    toolProxy.HandleGroup.Dispose();
                                }
                                toolProxy.HandleGroup = AddLICHandle(toolProxy);
                                updatedLICProxies.Add(toolProxy);
                                updatedLICDataSources.Add(hasProxy.ToolData);
                            }
                            if (data.Key == VisualizationToolType.SurfaceAnimation) // Update SurfaceAnimations
                            {
                                if (updatedSurfaceAnimationProxies == null)
                                {
                                    updatedSurfaceAnimationProxies = new HashSet<IVisualizationToolProxy>();
                                }
                                updatedSurfaceAnimationProxies.Add(toolProxy);
                                updatedSurfaceAnimationDataSources.Add(hasProxy.ToolData);
                            }
                        }
                    }

                    // Each type's set is replaced only after the loop has finished: dead proxies
                    // vanish from the registry, and a type without any live proxy loses its key.
                    if (updatedResultFieldProxies != null)
                    {
                        allToolProxies[VisualizationToolType.FieldVariableDisplay] = updatedResultFieldProxies;
                    }
                    else
                    {
                        allToolProxies.Remove(VisualizationToolType.FieldVariableDisplay);
                    }
                    if (updatedStreamlineProxies != null)
                    {
                        allToolProxies[VisualizationToolType.Streamline] = updatedStreamlineProxies;
                    }
                    else
                    {
                        allToolProxies.Remove(VisualizationToolType.Streamline);
                    }
                    if (updatedParticleProxies != null)
                    {
                        allToolProxies[VisualizationToolType.Particle] = updatedParticleProxies;
                    }
                    else
                    {
                        allToolProxies.Remove(VisualizationToolType.Particle);
                    }
                    if (updatedVectorProxies != null)
                    {
                        allToolProxies[VisualizationToolType.Vector] = updatedVectorProxies;
                    }
                    else
                    {
                        allToolProxies.Remove(VisualizationToolType.Vector);
                    }
                    if (updatedLICProxies != null)
                    {
                        allToolProxies[VisualizationToolType.LIC] = updatedLICProxies;
                    }
                    else
                    {
                        allToolProxies.Remove(VisualizationToolType.LIC);
                    }
                    if (updatedSurfaceAnimationProxies != null)
                    {
                        allToolProxies[VisualizationToolType.SurfaceAnimation] = updatedSurfaceAnimationProxies;
                    }
                    else
                    {
                        allToolProxies.Remove(VisualizationToolType.SurfaceAnimation);
                    }

                    // Dead proxies are disposed only after they are out of the registry.
                    foreach (var deadProxy in deadProxies)
                    {
                        deadProxy.Dispose();
                    }

                    // Second pass: create proxies for live data that has none yet. newToolProxies
                    // gathers only the proxies made in this pass.
                    var newToolProxies = new Dictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>>();
                    // Walks the given data source, normally cachedDataSource, skipping dead data
                    // and data already held by a kept proxy.
                    foreach (var data in dataSource)
                    {
                        if (!data.IsAlive())
                        {
                            continue;
                        }

                        IVisualizationToolProxy proxy = null;
                        var dataType = VisualizationToolType.None;
                        if (data is IResultData) // update results
                        {
                            if (updatedResultFieldDataSources.Contains(data))
                            {
                                continue;
                            }
                            throw new NotImplementedException("Factory is not yet implemented for this tool type " +
                                                              data.GetType().Name);
                        }
                        if (data is IStreamlineToolData) // Update Streamlines
                        {
                            var streamlineDataSrc = (data as IStreamlineToolData);
                            if (updatedStreamlineDataSources.Contains(data))
                            {
                                continue;
                            }
                            dataType = VisualizationToolType.Streamline;
                            // The factory may return null; then nothing is registered for this
                            // data.
                            proxy = ToolProxyFactory.Instance.CreateStreamlineProxy(streamlineDataSrc);
                            if (proxy != null)
                            {
                                // AddSrProxy registers the proxy and, with a window active, builds
                                // its handle group.
                                AddSrProxy(proxy);
                                if (newToolProxies.ContainsKey(dataType))
                                {
                                    newToolProxies[dataType].Add(proxy);
                                }
                                else
                                {
                                    newToolProxies.Add(dataType, new List<IVisualizationToolProxy>() {proxy});
                                }
                            }
                        }

                        if (data is IParticleToolData) // Update Particles
                        {
                            if (updatedParticleDataSources.Contains(data))
                            {
                                continue;
                            }
                            throw new NotImplementedException("Factory is not yet implemented for this tool type " +
                                                              data.GetType().Name);
                        }

                        if (data is IVectorToolData) // Update Vectors
                        {
                            if (updatedVectorDataSources.Contains(data))
                            {
                                continue;
                            }
                            throw new NotImplementedException("Factory is not yet implemented for this tool type " +
                                                              data.GetType().Name);
                        }

                        if (data is ILICToolData) // Update LICs
                        {
                            if (updatedLICDataSources.Contains(data))
                            {
                                continue;
                            }
                            throw new NotImplementedException("Factory is not yet implemented for this tool type " +
                                                              data.GetType().Name);
                        }

                        if (data is ISurfaceAnimationToolData) // Update SurfaceAnimations
                        {
                            if (updatedSurfaceAnimationDataSources.Contains(data))
                            {
                                continue;
                            }
                            throw new NotImplementedException("Factory is not yet implemented for this tool type " +
                                                              data.GetType().Name);
                        }
                    }

                    //now requiring at least one active tool, in case the active one
                    //was deleted a surviving one should be activated
                    foreach (var data in allToolProxies)
                    {
                        // Types that still have an active proxy are left alone, so the active
                        // choice survives a rebuild.
                        if (data.Value.Any(p => p.IsActive))
                        {
                            continue;
                        }

                        // For particles, the first proxy that is not an emitter is activated if
                        // there is one. The cast holds because AddSrProxy files only
                        // IParticleToolProxy instances under Particle.
                        if (data.Key == VisualizationToolType.Particle)
                        {
                            //prefer particle sets, otherwise the newest tool
                            var particleEmitter = data.Value.FirstOrDefault(p=>!((IParticleToolProxy)p).IsEmitter);
                            if (particleEmitter != null)
                            {
                                particleEmitter.IsActive = true;
                                continue;
                            }
                        }
                        // Otherwise the last proxy in the set's enumeration order becomes active;
                        // every set here is non-empty, since types without proxies were removed
                        // above.
                        var lastProxy = data.Value.LastOrDefault();
                        if (lastProxy != null)
                        {
                            lastProxy.IsActive = true;
                        }
                    }
                }
                // Raised after the using block, and only when the pass above ran; both early
                // returns skip it.
                OnVisToolProxiesUpdated();
            }

            private void OnVisToolProxiesUpdated()
            {
                VisToolProxiesUpdated?.Invoke(this, EventArgs.Empty);
            }

            #region HandleEvents

            /// <summary>
            /// Builds a streamline group around the proxy with the full callback set: capture
            /// before a drag, move, completion and abort, scale start, drag, completion and abort,
            /// and mouse-up.
            /// </summary>
            private ISpecialResultsHandleGroup AddStreamlineHandle(IVisualizationToolProxy proxy)
            {
                var handleConfig = Live.Handles.SpecialResultsMoveHandleGroupConfig.SrStreamlines;
                handleConfig.HandleBeforeDragged = streamlinesHandle_HandleBeforeDragged;
                handleConfig.HandleDragged = streamlinesHandle_Dragged;
                handleConfig.HandleMouseOperationCompleted = streamlinesHandle_HandleMouseOperationCompleted;
                handleConfig.HandleMouseOperationAborted = streamlinesHandle_MouseOperationAborted;
                handleConfig.AuxHandleDragStarted = streamlinesHandle_ScaleDragStarted;
                handleConfig.AuxHandleDragged = streamlinesHandle_ScaleDragged;
                handleConfig.AuxHandleMouseOperationCompleted = streamlinesHandle_ScaleMouseOperationCompleted;
                handleConfig.AuxHandleMouseOperationAborted = streamlinesHandle_ScaleMouseOperationAborted;
                handleConfig.MouseUp = handle_MouseUp;
                return new Live.Handles.SpecialResultsHandleGroup(proxy, handleConfig);
            }

            /// <summary>
            /// Same callback layout as the streamline group, wired to the particle handlers.
            /// </summary>
            private ISpecialResultsHandleGroup AddParticleHandle(IVisualizationToolProxy proxy)
            {
                var handleConfig = Live.Handles.SpecialResultsMoveHandleGroupConfig.SrParticles;
                handleConfig.HandleBeforeDragged = particlesHandle_HandleBeforeDragged;
                handleConfig.HandleDragged = particlesHandle_Dragged;
                handleConfig.HandleMouseOperationCompleted = particlesHandle_HandleMouseOperationCompleted;
                handleConfig.HandleMouseOperationAborted = particlesHandle_MouseOperationAborted;
                handleConfig.AuxHandleDragStarted = particlesHandle_ScaleDragStarted;
                handleConfig.AuxHandleDragged = particlesHandle_ScaleDragged;
                handleConfig.AuxHandleMouseOperationCompleted = particlesHandle_ScaleMouseOperationCompleted;
                handleConfig.AuxHandleMouseOperationAborted = particlesHandle_ScaleMouseOperationAborted;
                handleConfig.MouseUp = handle_MouseUp;
                return new Live.Handles.SpecialResultsHandleGroup(proxy, handleConfig);
            }

            /// <summary>
            /// A finished LIC scale drag releases the drag state and resyncs, like the other types.
            /// </summary>
            private ISpecialResultsHandleGroup AddLICHandle(IVisualizationToolProxy proxy)
            {
                var handleConfig = Live.Handles.SpecialResultsMoveHandleGroupConfig.SrLIC;
                handleConfig.HandleBeforeDragged = LICHandle_HandleBeforeDragged;
                handleConfig.HandleDragged = LICHandle_Dragged;
                handleConfig.HandleMouseOperationCompleted = LICHandle_HandleMouseOperationCompleted;
                handleConfig.HandleMouseOperationAborted = LICHandle_MouseOperationAborted;
                handleConfig.AuxHandleDragStarted = LICHandle_ScaleDragStarted;
                handleConfig.AuxHandleDragged = LIC_ScaleDragged;
                handleConfig.AuxHandleMouseOperationCompleted = particlesHandle_ScaleMouseOperationCompleted;
                handleConfig.AuxHandleMouseOperationAborted = LICHandle_ScaleMouseOperationAborted;
                handleConfig.MouseUp = handle_MouseUp;
                return new Live.Handles.SpecialResultsHandleGroup(proxy, handleConfig);
            }

            /// <summary>
            /// A mouse-up after a plain click releases the captured proxy; after a drag the proxy
            /// is kept for the completion handler, which releases it.
            /// </summary>
            private void handle_MouseUp(object sender, EventArgs e)
            {
                if (handleDragged)
                {
                    return;
                }
                handleProxy = null;
            }

            /// <summary>
            /// Captures the proxy once per mouse operation: later drag steps find handleProxy
            /// already set and keep it.
            /// </summary>
            private void streamlinesHandle_HandleBeforeDragged(object sender, EventArgs e)
            {
                if (handleProxy == null)
                {
                    var hasGroup = sender as Live.Handles.IHasHandleGroup;
                    if (hasGroup.HandleGroup.IsCopy)
                    {
                        AddSrProxy(handleProxy);
                        hasGroup.HandleGroup.Proxy = handleProxy;
                    }
                    else
                    {
                        // For an ordinary group, the group's own proxy becomes the target of the
                        // move callbacks.
                        handleProxy = hasGroup.HandleGroup.Proxy;
                    }
                }
            }

            /// <summary>
            /// Captures the group's streamline proxy and records its start radius on both axes
            /// before any scale step; a group whose proxy is not a streamline proxy leaves
            /// handleProxy null.
            /// </summary>
            private void streamlinesHandle_ScaleDragStarted(object sender, EventArgs e)
            {
                if (!(sender is Live.Handles.SpecialResultsScaleHandle scaleHandle))
                {
                    return;
                }

                var streamlineToolProxy = scaleHandle.HandleGroup.Proxy as IStreamlineToolProxy;
                handleProxy = streamlineToolProxy;
                if (handleProxy == null)
                {
                    return;
                }

                streamlineToolProxy.SetStartRadius(HandleAxis.X);
                streamlineToolProxy.SetStartRadius(HandleAxis.Y);
            }

            /// <summary>
            /// Particle counterpart of streamlinesHandle_HandleBeforeDragged.
            /// </summary>
            private void particlesHandle_HandleBeforeDragged(object sender, EventArgs e)
            {
                if (handleProxy == null)
                {
                    var hasGroup = sender as Live.Handles.IHasHandleGroup;
                    if (hasGroup.HandleGroup.IsCopy)
                    {
                        AddSrProxy(handleProxy);
                        hasGroup.HandleGroup.Proxy = handleProxy;
                    }
                    else
                    {
                        handleProxy = hasGroup.HandleGroup.Proxy;
                    }
                }
            }

            /// <summary>
            /// Records the emitter's start radius; non-emitter proxies and non-scale senders are
            /// ignored.
            /// </summary>
            private void particlesHandle_ScaleDragStarted(object sender, EventArgs e)
            {
                var scaleHandle = sender as Live.Handles.SpecialResultsScaleHandle;
                if (scaleHandle == null)
                {
                    return;
                }

                var particleToolProxy = scaleHandle.HandleGroup.Proxy as IParticleToolProxy;
                if (particleToolProxy == null)
                {
                    return;
                }
                if (!particleToolProxy.IsEmitter)
                {
                    return;
                }
                particleToolProxy.SetEmitterStartRadius();
            }

            /// <summary>
            /// LIC counterpart of streamlinesHandle_HandleBeforeDragged.
            /// </summary>
            private void LICHandle_HandleBeforeDragged(object sender, EventArgs e)
            {
                if (handleProxy == null)
                {
                    var hasGroup = sender as Live.Handles.IHasHandleGroup;
                    if (hasGroup.HandleGroup.IsCopy)
                    {
                        AddSrProxy(handleProxy);
                        hasGroup.HandleGroup.Proxy = handleProxy;
                    }
                    else
                    {
                        handleProxy = hasGroup.HandleGroup.Proxy;
                    }
                }
            }

            /// <summary>
            /// Records the LIC proxy's start scale on both axes before the first scale step.
            /// </summary>
            private void LICHandle_ScaleDragStarted(object sender, EventArgs e)
            {
                if (!(sender is Live.Handles.SpecialResultsScaleHandle scaleHandle))
                {
                    return;
                }

                var licToolProxy = scaleHandle.HandleGroup.Proxy as ILICToolProxy;
                if (licToolProxy == null)
                {
                    return;
                }

                licToolProxy.SetStartScale(HandleAxis.X);
                licToolProxy.SetStartScale(HandleAxis.Y);
            }

            /// <summary>
            /// Marks the operation as a drag and moves the captured proxy to the group's frame;
            /// handleProxy must already hold a streamline proxy from the before-drag handler, or
            /// this fails.
            /// </summary>
            private void streamlinesHandle_Dragged(object sender, DragEventArgs e)
            {
                handleDragged = true;
                var hasGroup = sender as Live.Handles.IHasHandleGroup;
                (handleProxy as IStreamlineToolProxy).Frame = hasGroup.HandleGroup.Frame;
            }

            /// <summary>
            /// Works on the group's own proxy, not handleProxy. With Shift the factor is e.Value
            /// divided by the start vector length, a zero length being replaced by
            /// Accuracy.LengthAccuracy; otherwise each axis gets its signed in-plane delta.
            /// </summary>
            private void streamlinesHandle_ScaleDragged(object sender, DragEventArgs e)
            {
                if (!(sender is Live.Handles.SpecialResultsScaleHandle scaleHandle))
                {
                    return;
                }

                var streamlineToolProxy = scaleHandle.HandleGroup.Proxy as IStreamlineToolProxy;
                if (streamlineToolProxy == null)
                {
                    return;
                }

                handleDragged = true;

                if (ModifierKeyHelper.IsPressed(Keys.Shift))
                {
                    var startVector = scaleHandle.StartVector;
                    double startMag = startVector.Magnitude;
                    startMag = startMag > 0 ? startMag : Accuracy.LengthAccuracy;
                    double scale = e.Value / startMag;

                    // Once the proxy reports its minimum, a drag against the start direction is
                    // dropped.
                    if (streamlineToolProxy.IsAtMin() &&
                        Vector.Dot(scaleHandle.AbsoluteDragVector, scaleHandle.StartVector) < 0)
                    {
                        return;
                    }

                    streamlineToolProxy.Scale(scale);
                }
                else
                {
                    var deltasXY = scaleHandle.DeltaInPlane;
                    var signs = scaleHandle.GetSigns();
                    streamlineToolProxy.SetRadius(HandleAxis.X, signs[0] * deltasXY[0], false);
                    streamlineToolProxy.SetRadius(HandleAxis.Y, signs[1] * deltasXY[1], false);
                }
            }

            /// <summary>
            /// Marks a drag and moves the captured emitter proxy to the group's origin; handleProxy
            /// must hold a particle proxy.
            /// </summary>
            private void particlesHandle_Dragged(object sender, DragEventArgs e)
            {
                handleDragged = true;
                var hasGroup = sender as Live.Handles.IHasHandleGroup;
                (handleProxy as IParticleToolProxy).SetEmitterPosition(hasGroup.HandleGroup.Frame.Origin);
            }

            /// <summary>
            /// Passes the scale handle's absolute radius to the proxy and marks a drag; unlike the
            /// module-level callback, no cap is computed here.
            /// </summary>
            private void particlesHandle_ScaleDragged(object sender, DragEventArgs e)
            {
                var scaleHandle = sender as Live.Handles.SpecialResultsScaleHandle;
                if (scaleHandle == null)
                {
                    return;
                }

                var particleToolProxy = scaleHandle.HandleGroup.Proxy as IParticleToolProxy;
                if (particleToolProxy == null)
                {
                    return;
                }

                particleToolProxy.SetEmitterRadius(scaleHandle.AbsoluteRadius, true, false);
                handleDragged = true;
            }

            /// <summary>
            /// Marks a drag and moves the captured LIC proxy to the group's frame; handleProxy must
            /// hold a LIC proxy.
            /// </summary>
            private void LICHandle_Dragged(object sender, DragEventArgs e)
            {
                handleDragged = true;
                var hasGroup = sender as Live.Handles.IHasHandleGroup;
                (handleProxy as ILICToolProxy).Frame = hasGroup.HandleGroup.Frame;
            }

            /// <summary>
            /// Scales the group's own LIC proxy: uniformly by e.Value over the start vector length
            /// with Shift, otherwise per axis by signed in-plane deltas.
            /// </summary>
            private void LIC_ScaleDragged(object sender, DragEventArgs e)
            {
                if (!(sender is Live.Handles.SpecialResultsScaleHandle scaleHandle))
                {
                    return;
                }

                var licToolProxy = scaleHandle.HandleGroup.Proxy as ILICToolProxy;
                if (licToolProxy == null)
                {
                    return;
                }

                handleDragged = true;

                if (ModifierKeyHelper.IsPressed(Keys.Shift))
                {
                    var startVector = scaleHandle.StartVector;
                    double startMag = startVector.Magnitude;
                    startMag = startMag > 0 ? startMag : Accuracy.LengthAccuracy;
                    double scale = e.Value / startMag;

                    // Drags against the start direction are dropped once the proxy reports its
                    // minimum.
                    if (licToolProxy.IsAtMin() &&
                        Vector.Dot(scaleHandle.AbsoluteDragVector, scaleHandle.StartVector) < 0)
                    {
                        return;
                    }

                    licToolProxy.UniformScale(scale);
                }
                else
                {
                    var deltasXY = scaleHandle.DeltaInPlane;
                    var signs = scaleHandle.GetSigns();
                    licToolProxy.SetScale(HandleAxis.X, signs[0] * deltasXY[0], false);
                    licToolProxy.SetScale(HandleAxis.Y, signs[1] * deltasXY[1], false);
                }
            }

            /// <summary>
            /// For a copy group, selects and preselects the evaluation behind handleProxy. The
            /// completion handlers call it before they clear handleProxy, since it reads that
            /// field.
            /// </summary>
            private void SetSelection(Live.Handles.IHasHandleGroup hasHandleGroup)
            {
                if (hasHandleGroup != null && hasHandleGroup.HandleGroup.IsCopy)
                {
                    var hasToolData = handleProxy as IHasVisToolData;
                    if (hasToolData != null)
                    {
                        var toolData = hasToolData.ToolData;
                        var evaluation = toolData as IEvaluation;
                        if (evaluation != null)
                        {
                            InteractionWindow.ActiveWindow.RootContext.Preselection = evaluation;
                            InteractionWindow.ActiveWindow.RootContext.Selection =
                                CollectionHelper.Create(evaluation);
                        }
                    }
                }
            }

            /// <summary>
            /// Order matters: selection reads handleProxy, so it runs before the proxy is released,
            /// and the rebuild runs last so the handle groups reflect the finished move.
            /// </summary>
            private void streamlinesHandle_HandleMouseOperationCompleted(object sender, EventArgs e)
            {
                SetSelection(sender as Live.Handles.IHasHandleGroup);
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Releases the drag state and rebuilds; a scale operation changes no selection.
            /// </summary>
            private void streamlinesHandle_ScaleMouseOperationCompleted(object sender, EventArgs e)
            {
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Same order as the streamline completion: select, release, then rebuild.
            /// </summary>
            private void particlesHandle_HandleMouseOperationCompleted(object sender, EventArgs e)
            {
                SetSelection(sender as Live.Handles.IHasHandleGroup);
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Releases the drag state and rebuilds the proxies; no selection change.
            /// </summary>
            private void particlesHandle_ScaleMouseOperationCompleted(object sender, EventArgs e)
            {
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Same order as the streamline completion: select, release, then rebuild.
            /// </summary>
            private void LICHandle_HandleMouseOperationCompleted(object sender, EventArgs e)
            {
                SetSelection(sender as Live.Handles.IHasHandleGroup);
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Does nothing when no proxy was captured; otherwise returns it to its start frame,
            /// releases it and rebuilds.
            /// </summary>
            private void streamlinesHandle_MouseOperationAborted(object sender, EventArgs e)
            {
                if (handleProxy == null)
                {
                    return;
                }

                (handleProxy as IStreamlineToolProxy).ResetToStartFrame();
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Resets both radii of the group's own proxy and clears handleDragged.
            /// </summary>
            private void streamlinesHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
            {
                var scaleHandle = sender as Live.Handles.SpecialResultsScaleHandle;
                if (scaleHandle == null)
                {
                    return;
                }

                var streamlineToolProxy = scaleHandle.HandleGroup.Proxy as IStreamlineToolProxy;
                if (streamlineToolProxy == null)
                {
                    return;
                }

                streamlineToolProxy.ResetToStartRadius(HandleAxis.X);
                streamlineToolProxy.ResetToStartRadius(HandleAxis.Y);
                handleDragged = false;
            }

            /// <summary>
            /// Returns the captured emitter to its start position, releases it and rebuilds; no-op
            /// when nothing was captured.
            /// </summary>
            private void particlesHandle_MouseOperationAborted(object sender, EventArgs e)
            {
                if (handleProxy == null)
                {
                    return;
                }

                (handleProxy as IParticleToolProxy).ResetToEmitterStartPosition();
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Restores the emitter's start radius and clears handleDragged.
            /// </summary>
            private void particlesHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
            {
                var scaleHandle = sender as Live.Handles.SpecialResultsScaleHandle;
                if (scaleHandle == null)
                {
                    return;
                }

                var particleToolProxy = scaleHandle.HandleGroup.Proxy as IParticleToolProxy;
                if (particleToolProxy == null)
                {
                    return;
                }
                particleToolProxy.ResetToEmitterStartRadius();
                handleDragged = false;
            }

            /// <summary>
            /// Returns the captured LIC proxy to its start frame, releases it and rebuilds; no-op
            /// when nothing was captured.
            /// </summary>
            private void LICHandle_MouseOperationAborted(object sender, EventArgs e)
            {
                if (handleProxy == null)
                {
                    return;
                }

                (handleProxy as ILICToolProxy).ResetToStartFrame();
                handleProxy = null;
                handleDragged = false;
                UpdateProxies(cachedDataSource);
            }

            /// <summary>
            /// Restores both LIC scales and clears handleDragged.
            /// </summary>
            private void LICHandle_ScaleMouseOperationAborted(object sender, EventArgs e)
            {
                var scaleHandle = sender as Live.Handles.SpecialResultsScaleHandle;
                if (scaleHandle == null)
                {
                    return;
                }

                var licToolProxy = scaleHandle.HandleGroup.Proxy as ILICToolProxy;
                if (licToolProxy == null)
                {
                    return;
                }

                licToolProxy.ResetScale(HandleAxis.X);
                licToolProxy.ResetScale(HandleAxis.Y);
                handleDragged = false;
            }

            #endregion HandleEvents

            #region CutPlaneHandle

            /// <summary>
            /// Null whenever no cut-plane handle is set up.
            /// </summary>
            public CutPlaneTranslateHandle CutPlaneHandle
            {
                get { return cutPlaneHandle; }
            }

            /// <summary>
            /// Active interaction context of the active window, or null without a window.
            /// </summary>
            private IInteractionContext Context
            {
                get
                {
                    var window = InteractionWindow.ActiveWindow;
                    if (window == null)
                    {
                        return null;
                    }
                    return window.GetActiveContext<IInteractionContext>();
                }
            }

            /// <summary>
            /// Tears down the cut-plane handle. Events are unsubscribed first so the removed handle
            /// raises nothing into this object; the active tool's focused handle is cleared so it
            /// no longer points at the removed handle; then the state is reset and the scenes
            /// redrawn. With no handle it only resets state and redraws.
            /// </summary>
            public void ClearCutPlaneHandles()
            {
                if (cutPlaneHandle != null)
                {
                    cutPlaneHandle.DragStarted -= cutPlaneHandle_DragStarted;
                    cutPlaneHandle.Dragged -= cutPlaneHandle_Dragged;
                    cutPlaneHandle.MouseOperationAborted -= cutPlaneHandle_MouseOperationAborted;
                    cutPlaneHandle.MouseOperationCompleted -= cutPlaneHandle_MouseOperationCompleted;
                }

                var window = InteractionWindow.ActiveWindow;
                if ((window != null) && (cutPlaneHandle != null))
                {
                    InteractionWindow.ActiveWindow.ActiveTool.FocusedHandle = null;
                    if (cutPlaneHandle != null)
                    {
                        window.PersistentRootUIObject.Remove(cutPlaneHandle);
                    }
                }

                cutPlaneStartFrame = null;
                cutPlaneFrame = null;
                cutPlaneHandle = null;

                if (window != null)
                {
                    window.UpdateScenes();
                }
            }

            /// <summary>
            /// Builds a cut-plane handle for a planar datum, only in DiscoveryDatumPlanar section
            /// mode with an active window and context. The datum is stored before its null check,
            /// so a null datum clears analysisDatum. It adds a handle without removing one already
            /// present.
            /// </summary>
            public void SetupCutPlaneHandles(IDatum datum, Point3D? hitPoint)
            {
                var window = InteractionWindow.ActiveWindow;

                if (window == null)
                {
                    return;
                }

                if (window.SectionMode != SectionMode.DiscoveryDatumPlanar)
                {
                    return;
                }

                if (window.GetActiveContext<IInteractionContext>() == null)
                {
                    return;
                }

                analysisDatum = datum;
                if (analysisDatum == null)
                {
                    return;
                }

                cutPlaneFrame = analysisDatum.Frame;
                // The handle sits at the preselection hit point when there is one, otherwise at
                // the datum origin, and moves along the datum normal.
                Point3D center = hitPoint ?? cutPlaneFrame.Origin;
                var normal = cutPlaneFrame.DirZ;
                double radius = 1.0;
                Plane plane = new Plane(center, normal);
                Line nLine = new Line(center, normal);

                cutPlaneHandle = new CutPlaneTranslateHandle(InteractionWindow.ActiveWindow, plane, center,
                    nLine, radius, HandleAxis.Z)
                {
                    SpecificHitRadius = 10000,
                    IsEnabled = true
                };

                // Each subscription here is undone in ClearCutPlaneHandles.
                cutPlaneHandle.DragStarted += cutPlaneHandle_DragStarted;
                cutPlaneHandle.Dragged += cutPlaneHandle_Dragged;
                cutPlaneHandle.MouseOperationAborted += cutPlaneHandle_MouseOperationAborted;
                cutPlaneHandle.MouseOperationCompleted += cutPlaneHandle_MouseOperationCompleted;

                InteractionWindow.ActiveWindow.PersistentRootUIObject.UIObjects.Add(cutPlaneHandle);
                InteractionWindow.ActiveWindow.PersistentRootUIObject.SetFocus(cutPlaneHandle);
            }

            /// <summary>
            /// Starts a new TransformCommand for this drag and records the frame the datum had at
            /// the start.
            /// </summary>
            private void cutPlaneHandle_DragStarted(object sender, EventArgs e)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    return;
                }

                cutPlaneTransformCommand = new TransformCommand(window.RootContext, window);
                cutPlaneStartFrame = cutPlaneFrame;
            }

            /// <summary>
            /// Applies the handle's current transformation to the datum through the drag's command,
            /// then reads the datum's frame back and hands it to the active result proxy. The
            /// command update is skipped without a context or datum.
            /// </summary>
            private void cutPlaneHandle_Dragged(object sender, DragEventArgs e)
            {
                var handle = sender as TransformHandle;
                if (handle == null)
                {
                    return;
                }

                var window = InteractionWindow.ActiveWindow;
                var context = Context;

                var matrix = handle.Transformation;

                if ((analysisDatum != null) && (context != null))
                {
                    var transformOptions = new TransformCommandOptions(false, false,
                        Options.Default.DebugShowDraggedFillets,
                        context.ModificationOptions);
                    cutPlaneTransformCommand.Update(window.RootContext, CollectionHelper.Create<IEvaluation>(analysisDatum),
                        matrix, new List<IEvaluation>(), transformOptions);

                    Session.Current.ApplyCommand(cutPlaneTransformCommand);
                }

                cutPlaneFrame = analysisDatum.Frame;

                if (ActiveResultProxy != null)
                {
                    ActiveResultProxy.Frame = cutPlaneFrame;
                }
            }

            /// <summary>
            /// Aborts the running session command, forgets the drag state and removes the handle.
            /// </summary>
            private void cutPlaneHandle_MouseOperationAborted(object sender, EventArgs e)
            {
                Session.Current.AbortCommand();
                cutPlaneTransformCommand = null;
                analysisDatum = null;
                ClearCutPlaneHandles();
            }

            /// <summary>
            /// Commits the drag: section updates are no longer deferred, the command is re-applied
            /// once with dragged fillets shown when they were off, then finalized and completed,
            /// and the final frame goes to the active result proxy before the handle is removed.
            /// </summary>
            private void cutPlaneHandle_MouseOperationCompleted(object sender, EventArgs e)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                {
                    return;
                }

                window.DeferSection = false;

                if ((cutPlaneTransformCommand.Options != null) && !cutPlaneTransformCommand.Options.ShowDraggedFillets)
                {
                    cutPlaneTransformCommand.Options.ShowDraggedFillets = true;
                    Session.Current.ApplyCommand(cutPlaneTransformCommand);
                }

                cutPlaneTransformCommand.FinalApply();
                Session.Current.CompleteCommand();

                cutPlaneFrame = analysisDatum.Frame;

                if (ActiveResultProxy != null)
                {
                    ActiveResultProxy.Frame = cutPlaneFrame;
                }

                cutPlaneTransformCommand = null;
                ClearCutPlaneHandles();

                // After the teardown a handle is rebuilt for the currently preselected planar
                // datum, if any, at its refined hit point.
                analysisDatum = Context.Preselection as IDatum;

                if (analysisDatum != null)
                {
                    IDatum realDatum = analysisDatum;

                    SetupCutPlaneHandles(realDatum, Context.PreselectionHit?.RefinedPoint);
                }
            }

            public partial class CutPlaneTranslateHandle : TranslateHandle, IClickInteractionHandler,
                IMultipleClickInteractionHandler, IInteractionHandler, IDrag, ISpecialResultsHandle
            {
                /// <summary>
                /// The cut plane's handle: moves the plane along linearTrack (its normal through
                /// location). The axis is this file's HandleAxis, of the same X, Y, Z values as the
                /// transform handle's.
                /// </summary>
                public CutPlaneTranslateHandle(IInteractionWindow window, IPlane snapPlane, Point3D location,
                    ILine linearTrack, double length, HandleAxis handleAxis)
                    : base(window, snapPlane, location, linearTrack, length, (OblaLio.UserInterface.HandleAxis)handleAxis)
                {
                }

                /// <summary>
                /// Read by GetHandleHit through ISpecialResultsHandle.
                /// </summary>
                public bool MouseInHandle { get; set; }

                public bool AllowPreselection
                {
                    get { return true; }
                }

                /// <summary>
                /// Focusable, so SetupCutPlaneHandles can give it focus.
                /// </summary>
                public override bool IsFocusable
                {
                    get { return true; }
                }

                /// <summary>
                /// Sets the time threshold to zero so a drag starts as soon as the pixel threshold,
                /// left unchanged, is crossed.
                /// </summary>
                public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
                {
                    milliseconds = 0;
                }

                /// <summary>
                /// A click starting on the handle is passed to the window's selection handling.
                /// </summary>
                public void StartClick(ILine cursorRay)
                {
                    Window.HandleSelection();
                }

                public void Click(ILine cursorRay)
                {
                }

                /// <summary>
                /// Never reports a click; DoubleClick and TripleClick likewise return false,
                /// leaving those clicks unhandled here.
                /// </summary>
                public bool IsClicked
                {
                    get { return false; }
                }

                public bool DoubleClick(MouseEventArgs e)
                {
                    return false;
                }

                public bool TripleClick(MouseEventArgs e)
                {
                    return false;
                }
            }

            #endregion CutPlaneHandle
        }

        #endregion

        #region Graphics

        /// <summary>
        /// Gets the current result interactions handler.
        /// </summary>
        internal static IGraphicsResultInteractionsHandler ResultInteractionsHandler { get; private set; }

        /// <summary>
        /// This method should be called by the graphics module to register the handler with Discovery.
        /// </summary>
        internal void RegisterGraphicsInteractionsHandler(IGraphicsResultInteractionsHandler handler)
        {
            // Stored in a static property shared by every module instance; the definition classes
            // call it whenever they push a value, so it must be registered before the first push.
            ResultInteractionsHandler = handler;
        }

        #endregion

        /// <summary>
        /// Returns no ribbon markup.
        /// </summary>
        public override string RibbonXml
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Private; instances are made through TryCreate.
        /// </summary>
        private DiscoveryModule(DesignManager designManager, CoreCommandContainer commandContainer)
            : base(designManager, commandContainer)
        {
            // The module follows the session and the active window from the start.
            SetupDiscoveryEventHandlers();
        }

        /// <summary>
        /// Always returns a new module; it never returns null.
        /// </summary>
        public static DiscoveryModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer)
        {
            return new DiscoveryModule(designManager, commandContainer);
        }

        #region Legacy

        /// <summary>
        /// Cached datum behind CutPlaneDatum, re-resolved there when it is dead or belongs to
        /// another document's context.
        /// </summary>
        private IDatum cutPlaneDatum;

        /// <summary>
        /// Get or set the current CutPlane.
        /// </summary>
        internal CutPlaneDefinition CutPlane { get; set; }

        /// <summary>
        /// This should be called in response to GraphicsWindow's CutPlaneMove event so that the state in
        /// Discovery is kept synchronized.
        /// </summary>
        internal void SetCutPlaneExternally(Point3D center, Direction normal)
        {
            // Reads the raw frame field, so a plane never set is not first filled with its default
            // and pushed. Origin and normal are compared exactly; only on a difference is the
            // frame replaced and, when a cut-plane datum exists, the datum moved to it. CutPlane
            // must not be null.
            if ((CutPlane.frame == null) || (CutPlane.frame.Origin != center) || (CutPlane.frame.DirZ != normal))
            {
                CutPlane.Frame = new Frame(center, normal);

                if (CutPlaneDatum != null)
                {
                    MoveCutPlane(CutPlane.Frame);
                }
            }
        }

        /// <summary>
        /// Get or set the current StreamlineSeed.
        /// </summary>
        internal StreamlineSeedDefinition StreamlineSeed { get; set; }

        /// <summary>
        /// Get or set the current ParticleEmitter.
        /// </summary>
        internal ParticleEmitterDefinition ParticleEmitter { get; set; }

        /// <summary>
        /// Get or set the current LIC.
        /// </summary>
        internal LICDefinition LIC { get; set; }

        /// <summary>
        /// Get or set the current FarFieldPlot.
        /// </summary>
        internal FarFieldPlotDefinition FarFieldPlot { get; set; }

        /// <summary>
        /// Stores the datum's frame as the cut plane.
        /// </summary>
        private void SetPlane(IDatum plane)
        {
            var frame = plane.Frame;

            SetPlane(frame);
        }

        /// <summary>
        /// The CutPlane setter forwards the frame to the graphics handler only when the geometry
        /// differs.
        /// </summary>
        private void SetPlane(IFrame frame)
        {
            CutPlane.Frame = frame;
        }

        internal void ShowCutPlane(bool on)
        {
            // closure props create redundant copy-restore cycles during rolls
            // we can also get into state issues if visibility properties get
            // affected by Discovery commands while rolling
            if (UndoManagerBase.Instance.IsRolling)
            {
                return;
            }

            // With a datum present, turning off hides it only if visible, and turning on shows it
            // only if hidden and then moves it to the stored frame. Without a datum, turning on
            // creates a planar datum at the stored frame in the root part and turning off does
            // nothing.
            var datum = CutPlaneDatum;
            if (datum != null)
            {
                var targetDatums = new List<IDatum>() {datum};
                if (!on)
                {
                    var targetVis = new HashSet<IEvaluation>();
                    foreach (var targetDatum in targetDatums)
                    {
                        if (!targetDatum.IsVisible(ActiveWindow.VisualOverrides))
                        {
                            continue;
                        }
                        targetVis.Add(targetDatum);
                    }
                    if (targetVis.Any())
                    {
                        // CommandCompleted returns early while IgnoreSessionCommandCompleted is
                        // set, which the SetFlag scope around this command controls.
                        using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
                        {
                            ChangeObjectVisibilityCommand.Execute(ActiveWindow, false, targetVis);
                        }
                    }
                    return;
                }

                var needsShowVis = new HashSet<IEvaluation>();
                foreach (var targetDatum in targetDatums)
                {
                    if (targetDatum.IsVisible(ActiveWindow.VisualOverrides))
                    {
                        continue;
                    }
                    needsShowVis.Add(targetDatum);
                }
                if (needsShowVis.Any())
                {
                    // Same flag around the show command; MoveCutPlane afterwards runs outside it.
                    using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
                    {
                        ChangeObjectVisibilityCommand.Execute(ActiveWindow, true, needsShowVis);
                    }

                    MoveCutPlane(CutPlane.Frame);
                }
                return;
            }
            if (on)
            {
                var plane = new Plane(CutPlane.Frame.Origin, CutPlane.Frame.DirZ);
                // Created under the same flag, so CommandCompleted returns early for the datum
                // creation.
                using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted, true, true))
                {
                    CreateDatumPlanesCommand.Execute(ActiveWindow, CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow), plane, DatumType.Planar, false);
                }
            }
        }

        /// <summary>
        /// Moves the cut-plane datum with a transform from its current frame to destFrame, executed
        /// as a session command, then stores destFrame as the cut plane. Needs an active window and
        /// a cut-plane datum.
        /// </summary>
        private void MoveCutPlane(IFrame destFrame)
        {
            var transformOptions = new TransformCommandOptions(false,
                !ModifierKeyHelper.IsPressed(Keys.Alt),
                Options.Default.DebugShowDraggedFillets,
                ActiveWindow.RootContext.ModificationOptions);
            // Plain single move: no reversed beam geometry, no pattern copy, one apply.
            transformOptions.ReverseMoveBeamGeometry = false;
            transformOptions.PatternOptions.CopyAsPattern = false;
            transformOptions.OnlyOneApply = true;
            var command = new TransformCommand(ActiveWindow.RootContext, ActiveWindow);
            var matrix = Matrix.CreateTransformFromFrameToFrame(CutPlaneDatum.Frame, destFrame);
            command.Update(ActiveWindow.RootContext, new List<IEvaluation> {CutPlaneDatum}, matrix,
                new List<IEvaluation>(), transformOptions);

            var transformCommand = command;
            Session.Current.ExecuteCommand(transformCommand);

            SetPlane(destFrame);
        }

        /// <summary>
        /// Gets the CutPlane datum.
        /// </summary>
        public IDatum CutPlaneDatum
        {
            // Returns null without an active window or root part. The cached datum is replaced by
            // the root part's first planar datum when it is no longer alive or belongs to another
            // document's context; that result can itself be null.
            get
            {
                var window = InteractionWindow.ActiveWindow;

                if (window == null)
                {
                    return null;
                }

                if(CurrentPartHelper.GetRootPart(window) == null)
                {
                    return null;
                }

                if (!cutPlaneDatum.IsAlive() ||
                    (cutPlaneDatum.Context != DocManager.Instance.GetContext(window.Document)))
                {
                    cutPlaneDatum = CurrentPartHelper.GetRootPart(window).WalkDatums.FirstOrDefault(
                        d => d.Type == DatumType.Planar);
                }

                return cutPlaneDatum;
            }
        }

        /// <summary>
        /// Gets whether the CutPlane datum is visible.
        /// </summary>
        public bool CutPlaneVisible
        {
            get
            {
                // No datum means not visible.
                return CutPlaneDatum != null && CutPlaneDatum.IsVisible(null);
            }
        }

        #endregion Legacy

        #region Infrastructure

        /// <summary>
        /// Refreshes tracked datum changes on each session update; when an analysis datum changed,
        /// its frame becomes the cut plane, and the tracker's analysis datums are then cleared.
        /// </summary>
        private void DiscoveryEventSessionUpdated(object sender, UpdatedEventArgs e)
        {
            SrChangeTracker.Instance.UpdateDatumChanges();

            if (SrChangeTracker.Instance.AnyAnalysisDatumChanges)
            {
                var datum = SrChangeTracker.Instance.ChangedAnalysisDatum;
                if (datum != null)
                {
                    SetPlane(datum);
                }
                SrChangeTracker.Instance.ClearAnalysisDatums();
            }
        }

        /// <summary>
        /// Returns early while IgnoreSessionCommandCompleted is set, as ShowCutPlane arranges
        /// around its own commands.
        /// </summary>
        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            if (BodyManagerBase.IgnoreSessionCommandCompleted)
            {
                return;
            }

            SrChangeTracker.Instance.UpdateDatumChanges();
        }

        /// <summary>
        /// Called from the constructor: session events plus the current window's events, with a
        /// handler that follows window changes.
        /// </summary>
        private void SetupDiscoveryEventHandlers()
        {
            Session.Current.Updated += DiscoveryEventSessionUpdated;
            Session.Current.CommandCompleted += CommandCompleted;
            InteractionWindow.ActiveWindowChanged += OnActiveWindowChanged;
            AddActiveWindowEventHandlers();
        }

        /// <summary>
        /// Undoes SetupDiscoveryEventHandlers, unsubscribing from whichever window is active at the
        /// time of the call.
        /// </summary>
        private void RemoveDiscoveryEventHandlers()
        {
            Session.Current.Updated -= DiscoveryEventSessionUpdated;
            Session.Current.CommandCompleted -= CommandCompleted;
            InteractionWindow.ActiveWindowChanged -= OnActiveWindowChanged;
            RemoveActiveWindowEventHandlers();
        }

        /// <summary>
        /// Unsubscribe action captured together with the window that was subscribed, so the old
        /// window is reached even after ActiveWindow has moved on.
        /// </summary>
        private Action removePreviousWindowEventHandlers;

        /// <summary>
        /// On a real window change the handle groups are cleared, the previous window unsubscribed
        /// and the new one subscribed; other notifications are ignored.
        /// </summary>
        private void OnActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (e.WindowChanged)
            {
                ClearSrHandles();
                // The handlers of the previous window are removed before subscribing to the new one.
                removePreviousWindowEventHandlers?.Invoke();
                AddActiveWindowEventHandlers();
            }
        }

        /// <summary>
        /// Subscribes to the active window, if any, and records how to undo exactly these
        /// subscriptions; without a window the previous action is kept.
        /// </summary>
        private void AddActiveWindowEventHandlers()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                window.PreselectionHitListChanged += WindowOnPreselectionHitListChanged;
                window.ActiveToolChanging += OnActiveToolChanging;
                window.MouseClick += OnMouseClick;
                removePreviousWindowEventHandlers = () =>
                {
                    window.PreselectionHitListChanged -= WindowOnPreselectionHitListChanged;
                    window.ActiveToolChanging -= OnActiveToolChanging;
                    window.MouseClick -= OnMouseClick;
                };
            }
        }

        private void RemoveActiveWindowEventHandlers()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                window.PreselectionHitListChanged -= WindowOnPreselectionHitListChanged;
                window.ActiveToolChanging -= OnActiveToolChanging;
                window.MouseClick -= OnMouseClick;
            }
        }

        /// <summary>
        /// Any tool change removes the cut-plane handle.
        /// </summary>
        private void OnActiveToolChanging(object sender, ToolChangedEventArgs e)
        {
            ClearCutPlaneHandles();
        }

        /// <summary>
        /// Follows preselection: hovering a live planar datum sets up the cut-plane handle at the
        /// hit point, and hovering nothing planar removes it. Nothing happens under the transform
        /// tool or while the handle is dragging, and a handle already present stays when another
        /// planar datum is hovered.
        /// </summary>
        private void WindowOnPreselectionHitListChanged(object sender1, PreselectionHitListEventArgs preselectionHitListEventArgs)
        {
            var window1 = sender1 as IInteractionWindow;

            if (window1 == null)
            {
                return;
            }

            if (window1.ActiveTool is TransformTool)
            {
                return;
            }

            if ((CutPlaneHandle != null) && CutPlaneHandle.IsDragging)
            {
                return;
            }

            Point3D? hitPoint = null;
            IDatum hit = null;
            if (preselectionHitListEventArgs.Hitlist != null)
            {
                foreach (var selHit in preselectionHitListEventArgs.Hitlist)
                {
                    // Dead evaluations are skipped; the first live planar datum wins.
                    var eval = selHit.TargetEvaluation;
                    if (!eval.IsAlive())
                    {
                        continue;
                    }

                    var cpd = eval as IDatum;

                    if ((cpd != null) && cpd.Type == DatumType.Planar)
                    {
                        hit = cpd;
                        hitPoint = selHit.RefinedPoint;
                        break;
                    }
                }
            }
            if ((CutPlaneHandle != null) && (hit == null))
            {
                ClearCutPlaneHandles();
            }

            if ((CutPlaneHandle == null) && (hit != null))
            {
                SetupCutPlaneHandles(hit, hitPoint);
            }
        }

        #endregion Infrastructure

        #region Action Handlers

        /// <summary>
        /// Only left clicks refresh the pinned state of the groups.
        /// </summary>
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                UpdatePinnedHandles();
            }
        }

        #endregion Action Handlers
    }
}
