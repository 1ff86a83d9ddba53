/*
 * Keeps a registry of visualization tool proxies grouped by tool kind, with lookups, visibility
 * switches and display toggles over it. Proxies enter through AddSrProxy, which works out the kind
 * from the interfaces a proxy implements and, for some kinds, creates an on-screen handle group in
 * the active interaction window. The lookups then read that dictionary for the first, last, active
 * or selected proxy of a kind, or for its handle group. The static helpers reach the same registry
 * through MainForm.Instance.SpecialResults, so they act on the module the main form holds. The
 * bulk operations loop over every VisualizationToolType value and skip kinds with no entry and
 * proxies already disposed.
 */
using RalvoLio.ViewModels;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Live.Handles;
using OblaLio.Modules.SpecialResults;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Overlay;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.VisualizationTool;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;


namespace OblaLio
{
  internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
  {
    /// <summary>
    /// Registry of proxies per tool kind. AddSrProxy fills it and creates each collection as a
    /// HashSet, so adding the same proxy twice stores it once. The kind Unknown is never given an
    /// entry here.
    /// </summary>
    private IDictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>> allToolProxies = (IDictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>>) new Dictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>>();
    private bool handleDragged = false;
    private IVisualizationToolProxy handleProxy = (IVisualizationToolProxy) null;
    private Flag pauseUpdateProxies;
    private TransformCommand cutPlaneTransformCommand;
    private IDatum analysisDatum;
    private IFrame cutPlaneStartFrame;
    private IFrame cutPlaneFrame;
    private SpecialResultsModule.CutPlaneTranslateHandle cutPlaneHandle;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel deforamtionDispOptions;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel deforamtionOptionsGroup;
    private MelmedexOptionSliderViewModel deformationScaleSlider;
    private MelmedexOptionSliderViewModel deformationSpeedSlider;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel deforamtionTrueDeforamtionContainer;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel licDispOptions;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel particlesDispOptions;
    private MelmedexOptionSliderViewModel particlesDeltaTSlider;
    private MelmedexOptionSliderViewModel particlesSizeSlider;
    private MelmedexOptionSliderViewModel particlesTransparencySlider;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel particlesEmitterSliders;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel particlesLeftSliderContainer;
    private MelmedexOptionRangeSliderViewModel particlesFilterSlider;
    private MelmedexOptionSliderViewModel particlesEmissionRateSlider;
    private MelmedexOptionSliderViewModel particlesEmissionEmitterRadiusSlider;
    private bool updateAllEmitters = false;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel solverOptions;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionRowContainerViewModel solverTransientOptions;
    private MelmedexOptionNumericTextBoxViewModel manualTimeStep;
    private MelmedexOptionButtonViewModel solverEndTimeButton;
    private MelmedexOptionNumericTextBoxViewModel solverEndTime;
    private MelmedexOptionButtonViewModel solverTransientButton;
    private MelmedexOptionButtonViewModel timeAveragedResultButton;
    private MelmedexOptionLabelViewModel minFeatureSizeLabel;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel solverFidelityOptionGroup;
    private MelmedexOptionSliderViewModel solverFidelitySlider;
    private MelmedexOptionNumericTextBoxWithCheckViewModel resolutionMultiplier;
    private MelmedexOptionButtonViewModel showDeviationButton;
    private MelmedexOptionDropdownSliderAbsoluteViewModel percentVoxelSlider;
    private MelmedexOptionButtonViewModel toggleHybridRendererButton;
    private string voxelSizeScaleText = "0.01";
    internal Flag isProgrammaticChange;
    private Flag ignoreResolutionMultiplerValueChanged;
    private double? minFeatureSize;
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel vectorDispOptions;
    private MelmedexOptionSliderViewModel vectorRadiusSlider;
    private MelmedexOptionSliderViewModel vectorMaxStepsSlider;
    private MelmedexOptionRangeSliderViewModel vectorCullingSlider;
    private MelmedexOptionSliderViewModel vectorSymbolCountSlider;
    /// <summary>
    /// Maps four display strings from Resources to a culling mode and a pair of range values. All
    /// four entries hold the range 0 to 100. The keys are resource strings, so any lookup must use
    /// the same Resources values. The capacity of 4 matches the entry count.
    /// </summary>
    private static IDictionary<string, Tuple<VectorToolCullingMode?, double, double>> cullingRanges = (IDictionary<string, Tuple<VectorToolCullingMode?, double, double>>) new Dictionary<string, Tuple<VectorToolCullingMode?, double, double>>(4)
    {
      {
        Resources.VectorsStart,
        new Tuple<VectorToolCullingMode?, double, double>(new VectorToolCullingMode?(VectorToolCullingMode.Start), 0.0, 100.0)
      },
      {
        Resources.VectorsMidpoint,
        new Tuple<VectorToolCullingMode?, double, double>(new VectorToolCullingMode?(VectorToolCullingMode.Midpoint), 0.0, 100.0)
      },
      {
        Resources.VectorsEnd,
        new Tuple<VectorToolCullingMode?, double, double>(new VectorToolCullingMode?(VectorToolCullingMode.End), 0.0, 100.0)
      },
      {
        Resources.VectorsNoCulling,
        new Tuple<VectorToolCullingMode?, double, double>(new VectorToolCullingMode?(VectorToolCullingMode.None), 0.0, 100.0)
      }
    };
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel streamlineDispOptions;
    private MelmedexOptionSliderViewModel streamlinesSeedCountSlider;
    private MelmedexOptionSliderViewModel streamlinesWidthSlider;
    private MelmedexOptionDropdownSliderAbsoluteViewModel streamlinesMaxStepsSlider;
    private MelmedexOptionDropdownSliderAbsoluteViewModel streamlinesDeltaTSlider;
    private MelmedexOptionDropdownSliderAbsoluteViewModel streamlinesLengthSlider;
    private MelmedexOptionDropdownSliderAbsoluteViewModel streamlinesTailLengthSlider;
    private MelmedexOptionDropdownSliderAbsoluteViewModel streamlinesAnimationSpeedSlider;
    private MelmedexOptionDropdownSliderAbsoluteViewModel streamlinesIntervalSlider;
    private double maxStreamlineUiAnimationSpeed = 200.0;
    internal static Bitmap StructuralGroup;
    internal static Bitmap ThermalGroup;
    internal static Bitmap ElectricalGroup;
    internal static Bitmap StructuralSolutionIcon;
    internal static Bitmap StructuralActiveSolutionIcon;
    internal static Bitmap ThermalSolutionIcon;
    internal static Bitmap ThermalActiveSolutionIcon;
    internal static Bitmap FluidSolutionIcon;
    internal static Bitmap FluidActiveSolutionIcon;
    internal static Bitmap ModalSolutionIcon;
    internal static Bitmap ModalActiveSolutionIcon;
    internal static Bitmap ElectricalSolutionIcon;
    internal static Bitmap ElectricalActiveSolutionIcon;
    internal static Bitmap ThermalStressSolutionIcon;
    internal static Bitmap ThermalStressActiveSolutionIcon;
    internal static Bitmap ElectroThermalSolutionIcon;
    internal static Bitmap ElectroThermalActiveSolutionIcon;
    internal static Bitmap ElectroThermalStressSolutionIcon;
    internal static Bitmap ElectroThermalStressActiveSolutionIcon;
    internal static Bitmap TopoOptIcon;
    internal static Bitmap ActiveTopoOptIcon;
    public static EventHandler AnimationStarted;
    public static EventHandler AnimationStopped;
    private ISpecialResultsViewModel srViewModel;
    private WatchActiveTool watchTool;
    private SpecialResultsModule.ResultDisplay resultDisp;
    private readonly SpecialResultsMiniToolbar miniToolbar;
    internal SpecialResultsFlyoutGroupViewModel srToolsFlyoutGroup;
    private ObservableCollection<ICommandViewModel> electricalCommandVms;
    private ObservableCollection<ICommandViewModel> thermalCommandVms;
    private ObservableCollection<ICommandViewModel> structuralCommandVms;
    private ObservableCollection<ICommandViewModel> fluidCommandVms;
    private ICommandViewModel backCommandVm;
    private IDictionary<SrSolutionType, ICollection<BoundaryConditionType>> creatableTypeGrouping;
    private ICollection<ICommandViewModel> bcCommandVms;
    private bool shadowsOn = true;
    private bool sphereOn = true;
    private SpecialResultsModule.UISolverState solverUIState;
    private bool streamlinePanelPoppedOnce;
    private bool particlesPanelPoppedOnce;
    private bool solveComplete;
    private IDictionary<IDocument, SpecialResultsModule.SingleOperationStates> documentSingleOperations = (IDictionary<IDocument, SpecialResultsModule.SingleOperationStates>) new Dictionary<IDocument, SpecialResultsModule.SingleOperationStates>();
    private bool isWaitingForSolverStop;
    private UICommand resultOnCommand;
    private UICommand planeOnCommand;
    private UICommand shadowsOnCommand;
    private UICommand sphereOnCommand;
    private UICommand showChartCommand;
    private UICommand showParticlesCommand;
    private UICommand slStreamlinesOnCommand;
    private UICommand createSrFileCommand;
    private UICommand saveSrDatabaseCommand;
    internal static IDictionary<SrSolutionType, ICollection<UICommand>> MiniToolbarCalcCommands;
    private const string DiscoveryForumBaseUrl = "http://forum.example/";
    private Melmedex.Toolkit.Wpf.ViewModels.Options.OptionContainerViewModel topologyOptimizationOptions;
    private MelmedexOptionNumericTextBoxViewModel topoOptIterationsInput;
    private Dictionary<IEvaluation, TopOptPreviewItem> topoOptPreview = new Dictionary<IEvaluation, TopOptPreviewItem>();

    public event EventHandler VisToolProxiesUpdated;

    /// <summary>
    /// Each Active* property returns the proxy of its kind whose IsActive is true, or its handle
    /// group, and null when there is none. The typed properties cast with as, so a registered proxy
    /// of a different class also gives null.
    /// </summary>
    public ISpecialResultsHandleGroup ActiveStreamlineHandleGroup => this.GetActiveHandleGroup(VisualizationToolType.Streamlines);

    public SpecialResultsModule.StreamlineToolProxy ActiveStreamlineProxy => this.GetActiveProxy(VisualizationToolType.Streamlines) as SpecialResultsModule.StreamlineToolProxy;

    public ISpecialResultsHandleGroup ActiveParticleHandleGroup => this.GetActiveHandleGroup(VisualizationToolType.Particles);

    public SpecialResultsModule.ParticleToolProxy ActiveParticleProxy => this.GetActiveProxy(VisualizationToolType.Particles) as SpecialResultsModule.ParticleToolProxy;

    public SpecialResultsModule.VectorToolProxy ActiveVectorProxy => this.GetActiveProxy(VisualizationToolType.Vectors) as SpecialResultsModule.VectorToolProxy;

    public ISpecialResultsHandleGroup ActiveLICHandleGroup => this.GetActiveHandleGroup(VisualizationToolType.LIC);

    public SpecialResultsModule.LICToolProxy ActiveLICProxy => this.GetActiveProxy(VisualizationToolType.LIC) as SpecialResultsModule.LICToolProxy;

    public SpecialResultsModule.SurfaceAnimationToolProxy ActiveSurfaceAnimationProxy => this.GetActiveProxy(VisualizationToolType.SurfaceAnimation) as SpecialResultsModule.SurfaceAnimationToolProxy;

    public SpecialResultsModule.ResultProxy ActiveResultProxy => this.GetActiveProxy(VisualizationToolType.Result) as SpecialResultsModule.ResultProxy;

    /// <summary>
    /// Returns true only when the kind has an entry and that collection holds at least one proxy,
    /// so callers can call First or Last without checking for an empty sequence. A kind whose
    /// collection exists but is empty returns false, with proxies still set to that empty
    /// collection.
    /// </summary>
    private bool TryGetHandleTypeProxies(
      VisualizationToolType handleType,
      out ICollection<IVisualizationToolProxy> proxies)
    {
      return this.allToolProxies.TryGetValue(handleType, out proxies) && proxies.Any<IVisualizationToolProxy>();
    }

    /// <summary>
    /// Returns null when the kind has no proxies. The result can also be null when the first proxy
    /// has no handle group, because AddSrProxy creates handles only for some kinds and only while a
    /// window is active.
    /// </summary>
    private ISpecialResultsHandleGroup GetFirstHandleGroup(VisualizationToolType handleType)
    {
      ICollection<IVisualizationToolProxy> proxies;
      return this.TryGetHandleTypeProxies(handleType, out proxies) ? proxies.First<IVisualizationToolProxy>().HandleGroup : (ISpecialResultsHandleGroup) null;
    }

    /// <summary>
    /// Same as GetFirstHandleGroup but takes the last proxy in the collection's enumeration order.
    /// </summary>
    private ISpecialResultsHandleGroup GetLastHandleGroup(VisualizationToolType handleType)
    {
      ICollection<IVisualizationToolProxy> proxies;
      return this.TryGetHandleTypeProxies(handleType, out proxies) ? proxies.Last<IVisualizationToolProxy>().HandleGroup : (ISpecialResultsHandleGroup) null;
    }

    /// <summary>
    /// Picks the first proxy of the kind with IsActive set. If more than one is active, the one met
    /// first in enumeration wins. DeactivateOtherHandles is what keeps a single proxy active per
    /// kind.
    /// </summary>
    private IVisualizationToolProxy GetActiveProxy(VisualizationToolType handleType)
    {
      ICollection<IVisualizationToolProxy> source;
      return this.TryGetHandleTypeProxies(handleType, out source) ? source.FirstOrDefault<IVisualizationToolProxy>((Func<IVisualizationToolProxy, bool>) (p => p.IsActive)) : (IVisualizationToolProxy) null;
    }

    /// <summary>
    /// Null when no proxy of the kind is active, otherwise that proxy's handle group, which may
    /// itself be null.
    /// </summary>
    private ISpecialResultsHandleGroup GetActiveHandleGroup(VisualizationToolType handleType)
    {
      IVisualizationToolProxy activeProxy = this.GetActiveProxy(handleType);
      return activeProxy != null ? activeProxy.HandleGroup : (ISpecialResultsHandleGroup) null;
    }

    /// <summary>
    /// Hands the dictionary's Filter extension a selection predicate and a one-element key array
    /// naming the requested kind.
    /// </summary>
    private IEnumerable<IVisualizationToolProxy> GetSelectedVisToolProxies(
      VisualizationToolType handleType)
    {
      return this.allToolProxies.Filter<VisualizationToolType, ICollection<IVisualizationToolProxy>, IVisualizationToolProxy>((Func<IVisualizationToolProxy, bool>) (p => p.IsSelected), (IEnumerable<VisualizationToolType>) new VisualizationToolType[1]
      {
        handleType
      });
    }

    /// <summary>
    /// Reuses the active handle group rather than creating one. On true it has been made visible.
    /// On false the out value is null and the caller must create a handle itself.
    /// </summary>
    private bool ShowExistingSingleHandle(
      VisualizationToolType handleType,
      out ISpecialResultsHandleGroup handleGroup)
    {
      ISpecialResultsHandleGroup activeHandleGroup = this.GetActiveHandleGroup(handleType);
      handleGroup = activeHandleGroup;
      if (activeHandleGroup == null)
        return false;
      handleGroup.Visible = true;
      return true;
    }

    /// <summary>
    /// Maps tool data to its kind with separate if checks rather than else-if, so when the data
    /// implements several interfaces the last matching check wins. For example, data that is both
    /// ISrVectorToolData and ISrLICToolData is looked up under LIC.
    /// </summary>
    internal IVisualizationToolProxy GetProxyFromToolData(ISrVisualizationToolData toolData)
    {
      VisualizationToolType key = VisualizationToolType.Unknown;
      if (toolData is ISrResultData)
        key = VisualizationToolType.Result;
      if (toolData is ISrStreamlineToolData)
        key = VisualizationToolType.Streamlines;
      if (toolData is ISrParticleToolData)
        key = VisualizationToolType.Particles;
      if (toolData is ISrVectorToolData)
        key = VisualizationToolType.Vectors;
      if (toolData is ISrLICToolData)
        key = VisualizationToolType.LIC;
      if (toolData is ISrSurfaceAnimationToolData)
        key = VisualizationToolType.SurfaceAnimation;
      // Data of no known kind, or of a kind never registered, gives null before the dictionary
      // indexer is used, so the indexer cannot throw here.
      if (key == VisualizationToolType.Unknown || !this.allToolProxies.ContainsKey(key))
        return (IVisualizationToolProxy) null;
      // Linear scan of the kind's proxies. Only proxies that expose tool data through
      // IHasVisToolData can match.
      foreach (IVisualizationToolProxy allToolProxy in this.allToolProxies[key])
      {
        if (allToolProxy is IHasVisToolData hasVisToolData && hasVisToolData.ToolData == toolData)
          return allToolProxy;
      }
      return (IVisualizationToolProxy) null;
    }

    /// <summary>
    /// Null when no registered proxy carries this tool data, or when the matching proxy has no
    /// handle group.
    /// </summary>
    private ISpecialResultsHandleGroup GetHandleGroupFromToolData(
      ISrVisualizationToolData toolData)
    {
      IVisualizationToolProxy proxyFromToolData = this.GetProxyFromToolData(toolData);
      return proxyFromToolData != null ? proxyFromToolData.HandleGroup : (ISpecialResultsHandleGroup) null;
    }

    /// <summary>
    /// Registers a proxy under its kind and returns the handle group created for it, or null. The
    /// kind checks are separate ifs, so a later match overrides an earlier one, unlike
    /// GetToolTypeFromProxy where the first match wins. Handles are created only while an
    /// interaction window is active: for streamlines, for LIC, and for particles that are emitters.
    /// Results, vectors and surface animations never get a handle here. A null return does not mean
    /// the proxy was rejected, since every known kind is still registered.
    /// </summary>
    private ISpecialResultsHandleGroup AddSrProxy(IVisualizationToolProxy proxy)
    {
      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
      ISpecialResultsHandleGroup srProxy = (ISpecialResultsHandleGroup) null;
      VisualizationToolType key = VisualizationToolType.Unknown;
      if (proxy is ISrResultProxy)
        key = VisualizationToolType.Result;
      if (proxy is IStreamlineToolProxy)
      {
        key = VisualizationToolType.Streamlines;
        if (activeWindow != null)
          srProxy = this.AddStreamlineHandle(proxy);
      }
      if (proxy is IParticleToolProxy particleToolProxy)
      {
        key = VisualizationToolType.Particles;
        if (particleToolProxy.IsEmitter && activeWindow != null)
          srProxy = this.AddParticleHandle(proxy);
      }
      if (proxy is IVectorToolProxy)
        key = VisualizationToolType.Vectors;
      if (proxy is ILICToolProxy)
      {
        key = VisualizationToolType.LIC;
        if (activeWindow != null)
          srProxy = this.AddLICHandle(proxy);
      }
      if (proxy is ISurfaceAnimationToolProxy)
        key = VisualizationToolType.SurfaceAnimation;
      // Only proxies of no recognised kind are left out of the registry. No handle can have been
      // created for them, because each handle branch also sets the kind.
      if (key == VisualizationToolType.Unknown)
        return (ISpecialResultsHandleGroup) null;
      ICollection<IVisualizationToolProxy> visualizationToolProxyCollection;
      // The collection for a kind is created when its first proxy arrives.
      if (this.allToolProxies.TryGetValue(key, out visualizationToolProxyCollection))
        visualizationToolProxyCollection.Add(proxy);
      else
        this.allToolProxies.Add(key, (ICollection<IVisualizationToolProxy>) new HashSet<IVisualizationToolProxy>()
        {
          proxy
        });
      return srProxy;
    }

    /// <summary>
    /// Sets Visible on the proxies themselves. Disposed proxies stay in the collection, so each
    /// must be skipped here. A kind with no entry is a no-op.
    /// </summary>
    internal void ShowSrHandles(VisualizationToolType handleType)
    {
      if (!this.allToolProxies.ContainsKey(handleType))
        return;
      foreach (IVisualizationToolProxy allToolProxy in (IEnumerable<IVisualizationToolProxy>) this.allToolProxies[handleType])
      {
        if (!allToolProxy.IsDisposed)
          allToolProxy.Visible = true;
      }
    }

    internal void HideSrHandles(VisualizationToolType handleType)
    {
      if (!this.allToolProxies.ContainsKey(handleType))
        return;
      foreach (IVisualizationToolProxy allToolProxy in (IEnumerable<IVisualizationToolProxy>) this.allToolProxies[handleType])
      {
        if (!allToolProxy.IsDisposed)
          allToolProxy.Visible = false;
      }
    }

    /// <summary>
    /// Covers every enum value, including Unknown, which normally has no entry and is skipped by
    /// the overload's ContainsKey check.
    /// </summary>
    internal void HideSrHandles()
    {
      foreach (VisualizationToolType enumValue in Enum.GetValues(typeof (VisualizationToolType)))
        this.HideSrHandles(enumValue);
    }

    /// <summary>
    /// Calls EnableApolloDisplay on each live proxy of one kind, skipping disposed ones. A kind
    /// with no entry is a no-op.
    /// </summary>
    internal void EnableApolloDisplay(VisualizationToolType handleType)
    {
      if (!this.allToolProxies.ContainsKey(handleType))
        return;
      foreach (IVisualizationToolProxy allToolProxy in (IEnumerable<IVisualizationToolProxy>) this.allToolProxies[handleType])
      {
        if (!allToolProxy.IsDisposed)
          allToolProxy.EnableApolloDisplay();
      }
    }

    /// <summary>
    /// Applies EnableApolloDisplay to every kind in turn.
    /// </summary>
    internal void EnableApolloDisplay()
    {
      foreach (VisualizationToolType enumValue in Enum.GetValues(typeof (VisualizationToolType)))
        this.EnableApolloDisplay(enumValue);
    }

    /// <summary>
    /// Mirror of EnableApolloDisplay for one kind. Disposed proxies are skipped.
    /// </summary>
    internal void DisableApolloDisplay(VisualizationToolType handleType)
    {
      if (!this.allToolProxies.ContainsKey(handleType))
        return;
      foreach (IVisualizationToolProxy allToolProxy in (IEnumerable<IVisualizationToolProxy>) this.allToolProxies[handleType])
      {
        if (!allToolProxy.IsDisposed)
          allToolProxy.DisableApolloDisplay();
      }
    }

    /// <summary>
    /// Applies DisableApolloDisplay to every kind in turn.
    /// </summary>
    internal void DisableApolloDisplay()
    {
      foreach (VisualizationToolType enumValue in Enum.GetValues(typeof (VisualizationToolType)))
        this.DisableApolloDisplay(enumValue);
    }

    /// <summary>
    /// Clears IsActive on every other proxy of the same kind and leaves the given proxy's own flag
    /// unchanged. Proxies are compared by reference. It uses the dictionary indexer directly, so a
    /// proxy whose kind has no entry, including one that resolves to Unknown, makes the lookup
    /// throw KeyNotFoundException.
    /// </summary>
    internal static void DeactivateOtherHandles(IVisualizationToolProxy activeProxy)
    {
      foreach (IVisualizationToolProxy allToolProxy in (IEnumerable<IVisualizationToolProxy>) MainForm.Instance.SpecialResults.allToolProxies[SpecialResultsModule.GetToolTypeFromProxy(activeProxy)])
      {
        if (allToolProxy != activeProxy)
          allToolProxy.IsActive = false;
      }
    }

    /// <summary>
    /// Uses an else-if chain, so the first matching interface in the order Result, Streamlines,
    /// Particles, Vectors, LIC, SurfaceAnimation decides. A proxy matching none gives Unknown.
    /// </summary>
    internal static VisualizationToolType GetToolTypeFromProxy(
      IVisualizationToolProxy activeProxy)
    {
      VisualizationToolType fromProxy = VisualizationToolType.Unknown;
      if (activeProxy is ISrResultProxy)
        fromProxy = VisualizationToolType.Result;
      else if (activeProxy is IStreamlineToolProxy)
        fromProxy = VisualizationToolType.Streamlines;
      else if (activeProxy is IParticleToolProxy)
        fromProxy = VisualizationToolType.Particles;
      else if (activeProxy is IVectorToolProxy)
        fromProxy = VisualizationToolType.Vectors;
      else if (activeProxy is ILICToolProxy)
        fromProxy = VisualizationToolType.LIC;
      else if (activeProxy is ISurfaceAnimationToolProxy)
        fromProxy = VisualizationToolType.SurfaceAnimation;
      return fromProxy;
    }

    /// <summary>
    /// Returns the registry's own collection rather than a copy, so later AddSrProxy calls are
    /// visible through it. When the kind has no entry it returns the shared EmptyCollection
    /// default.
    /// </summary>
    internal static ICollection<IVisualizationToolProxy> GetToolProxies(
      VisualizationToolType toolType)
    {
      ICollection<IVisualizationToolProxy> visualizationToolProxyCollection;
      return MainForm.Instance.SpecialResults.allToolProxies.TryGetValue(toolType, out visualizationToolProxyCollection) ? visualizationToolProxyCollection : Collections.EmptyCollection<IVisualizationToolProxy>.Default;
    }

    /// <summary>
    /// Builds a new list on each call from the VisTool of every proxy of the kind. Tools that do
    /// not implement IVisualizationAnimatable are dropped, so the list can be shorter than the
    /// proxy collection.
    /// </summary>
    internal static ICollection<IVisualizationAnimatable> GetAnimatables(
      VisualizationToolType toolType)
    {
      ICollection<IVisualizationToolProxy> visualizationToolProxyCollection;
      return MainForm.Instance.SpecialResults.allToolProxies.TryGetValue(toolType, out visualizationToolProxyCollection) ? (ICollection<IVisualizationAnimatable>) visualizationToolProxyCollection.Select<IVisualizationToolProxy, IVisualizationAnimatable>((Func<IVisualizationToolProxy, IVisualizationAnimatable>) (p => p.VisTool as IVisualizationAnimatable)).Where<IVisualizationAnimatable>((Func<IVisualizationAnimatable, bool>) (a => a != null)).ToList<IVisualizationAnimatable>() : Collections.EmptyCollection<IVisualizationAnimatable>.Default;
    }

    /// <summary>
    /// Builds a new list with one entry per proxy. Unlike GetAnimatables it does not drop null
    /// handle groups, so callers must expect null entries.
    /// </summary>
    internal static ICollection<ISpecialResultsHandleGroup> GetHandleGroups(
      VisualizationToolType toolType)
    {
      ICollection<IVisualizationToolProxy> visualizationToolProxyCollection;
      return MainForm.Instance.SpecialResults.allToolProxies.TryGetValue(toolType, out visualizationToolProxyCollection) ? (ICollection<ISpecialResultsHandleGroup>) visualizationToolProxyCollection.Select<IVisualizationToolProxy, ISpecialResultsHandleGroup>((Func<IVisualizationToolProxy, ISpecialResultsHandleGroup>) (p => p.HandleGroup)).ToList<ISpecialResultsHandleGroup>() : Collections.EmptyCollection<ISpecialResultsHandleGroup>.Default;
    }

    /// <summary>
    /// Returns the handle group under the mouse, or null. There must be an active window with an
    /// active view. It scans the window's persistent UI objects in order and returns the first
    /// special-results handle that reports MouseInHandle and also exposes a handle group.
    /// </summary>
    internal static ISpecialResultsHandleGroup GetHandleHit()
    {
      IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
      if (activeWindow == null || ((IHostWindow) activeWindow).ActiveView == null)
        return (ISpecialResultsHandleGroup) null;
      foreach (UIObject uiObject in activeWindow.PersistentRootUIObject.UIObjects)
      {
        if (uiObject is ISpecialResultsHandle specialResultsHandle && specialResultsHandle.MouseInHandle && specialResultsHandle is IHasHandleGroup hasHandleGroup)
          return hasHandleGroup.HandleGroup;
      }
      return (ISpecialResultsHandleGroup) null;
    }

    /// <summary>
    /// handleGroup must not be null, because its Proxy is read straight away. Proxies without tool
    /// data are ignored. Otherwise the deletion runs through Session.Current.ExecuteCommand, named
    /// by the DeleteSrVisualization resource string, with the lambda passed as the command's task.
    /// The proxy is not removed from the registry here.
    /// </summary>
    internal static void DeleteHandle(ISpecialResultsHandleGroup handleGroup)
    {
      if (!(handleGroup.Proxy is IHasVisToolData proxy))
        return;
      Session.Current.ExecuteCommand(Resources.DeleteSrVisualization, (Task) (() => DeleteHelper.DeleteObjects((IEnumerable<IEvaluation>) new ISrVisualizationToolData[1]
      {
        proxy.ToolData as ISrVisualizationToolData
      })));
    }
  }
}
