using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Represents a layer in the document.
  /// </summary>
  public class Layer : DocObject, ILayer
  {
    /// <summary>
    /// Created on first use through Static and then reused for every Create and Copy call on any
    /// layer.
    /// </summary>
    private static LayerStatic factory;

    internal Layer(OblaLio.ILayer subject)
      : base(subject)
    { }

    /// <summary>
    /// Every read and write below goes through Unwrap, so a wrapper always acts on the host layer
    /// it was created for.
    /// </summary>
    private OblaLio.ILayer Subject
    {
      get { return Layer.Unwrap("this", this); }
    }

    #region Wrappers

    internal static Layer Wrap(OblaLio.ILayer subject)
    {
      // Goes through the shared DocObject wrapper lookup and casts the result, so it relies on the
      // Creator below producing a Layer for every host layer.
      return (Layer)DocObject.Wrap((IEvaluation)subject);
    }

    internal static ICollection<Layer> Wrap(ICollection<OblaLio.ILayer> subjects)
    {
      return subjects.ToArray<OblaLio.ILayer, Layer>(
          new System.Converter<OblaLio.ILayer, Layer>(Layer.Wrap));
    }

    internal static IList<Layer> Wrap(IList<OblaLio.ILayer> subjects)
    {
      return ((ICollection<OblaLio.ILayer>)subjects).ToArray<OblaLio.ILayer, Layer>(
          new System.Converter<OblaLio.ILayer, Layer>(Layer.Wrap));
    }

    internal static OblaLio.ILayer Unwrap(string argName, Layer wrapper)
    {
      return (OblaLio.ILayer)DocObject.Unwrap(argName, (DocObject)wrapper);
    }

    internal static ICollection<OblaLio.ILayer> Unwrap(string argName, ICollection<Layer> wrappers)
    {
      return wrappers.ToArray<Layer, OblaLio.ILayer>(
          new System.Converter<Layer, OblaLio.ILayer>(wrapper => Layer.Unwrap(argName, wrapper)));
    }

    internal static IList<OblaLio.ILayer> Unwrap(string argName, IList<Layer> wrappers)
    {
      return ((ICollection<Layer>)wrappers).ToArray<Layer, OblaLio.ILayer>(
        new System.Converter<Layer, OblaLio.ILayer>(wrapper => Layer.Unwrap(argName, wrapper)));
    }

    #endregion

    /// <summary>
    /// Gets a reference to the layer.
    /// If the layer moves or is deleted, this reference can still be used by the host application to find the new version of this layer.
    /// </summary>
    public OblaLio.Api.V23.Moniker<Layer> Moniker
    {
      get { return OblaLio.Api.V23.Moniker<Layer>.GetMoniker(this.Subject); }
    }
    /// <summary>
    /// The explicit interface version builds a moniker typed for ILayer from the same host layer,
    /// so both monikers point at the same object.
    /// </summary>
    Moniker<ILayer> ILayer.Moniker
    {
      get { return OblaLio.Api.V23.Moniker<ILayer>.GetMoniker(this.Subject); }
    }

    /// <summary>
    /// A layer is its own master, so this returns the wrapper itself rather than a separate object.
    /// </summary>
    Layer ILayer.Master
    {
      get { return this; }
    }

    ILayer ILayer.Original
    {
      // A layer is never an occurrence of another layer, so it has no original.
      get { return null; }
    }

    /// <summary>
    /// <see cref="DocObject.GetOccurrence(IList{Instance})"/>
    /// </summary>
    public new ILayer GetOccurrence(IList<Instance> instancePath)
    {
      return (ILayer)base.GetOccurrence(instancePath);
    }
    /// <summary>
    /// <see cref="DocObject.GetOccurrence(Instance)"/>
    /// </summary>
    public new ILayer GetOccurrence(Instance instance)
    {
      return (ILayer)base.GetOccurrence(instance);
    }
    /// <summary>
    /// <see cref="DocObject.GetOccurrence(IDocObject)"/>
    /// </summary>
    public new ILayer GetOccurrence(IDocObject companionOcc)
    {
      return (ILayer)base.GetOccurrence(companionOcc);
    }

    /// <summary>
    /// Lazy creation with no lock; if two threads race, each may create a LayerStatic and the last
    /// one stored is kept.
    /// </summary>
    private static LayerStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<LayerStatic>()); }
    }

    /// <summary>
    /// Creates a new layer in the target document.
    /// </summary>
    /// <param name="doc">The document in which to create the new layer.</param>
    /// <param name="name">The name of the layer.</param>
    /// <param name="color">The default color for the layer.</param>
    /// <returns>Returns the new layer.</returns>
    public static Layer Create(Document doc, string name, Color color)
    {
      return Static.Create(doc, name, color);
    }

    /// <summary>
    /// Creates a new layer in the target document, matching the settings of an existing layer.
    /// </summary>
    /// <param name="doc">The document in which to create the new layer.</param>
    /// <param name="name">The name of the layer.</param>
    /// <param name="layer">The layer to duplicate.</param>
    /// <returns>Returns the new layer.</returns>
    public static Layer Copy(Document doc, string name, Layer layer)
    {
      return Static.Copy(doc, name, layer);
    }

    /// <summary>
    /// <see cref="IHasVisibility.IsVisible(IAppearanceContext)"/>
    /// </summary>
    public bool IsVisible(IAppearanceContext context)
    {
      // The helper may give back no value; the nullable result lets the fallback below decide what
      // callers see.
      bool? result = RemoteObject.Result<bool?>(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate { return AppearanceHelper.IsVisible(this.Subject, (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context)); });
      // With no answer from the helper, the layer counts as visible.
      return result != null ? (bool)result : true;
    }
    /// <summary>
    /// <see cref="IHasVisibility.SetVisible(IAppearanceContext,bool)"/>
    /// </summary>
    public void SetVisible(IAppearanceContext context, bool visible)
    {
      RemoteObject.Execute(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          delegate { VisibilityHelper.SetVisible(this.Subject, context, visible); });
    }

    /// <summary>
    /// <see cref="IHasColor.GetColor(IAppearanceContext)"/>
    /// </summary>
    public Color GetColor(IAppearanceContext context)
    {
      Color? result = RemoteObject.Result<Color?>(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate { return AppearanceHelper.GetColor(this.Subject, (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context)); });
      // With no answer from the helper, the layer's colour is reported as black.
      return result != null ? (Color)result : Color.Black;
    }
    /// <summary>
    /// <see cref="IHasColor.SetColor(IAppearanceContext, Color)"/>
    /// </summary>
    public void SetColor(IAppearanceContext context, Color color)
    {
      RemoteObject.Execute(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          delegate { ColorHelper.SetColor(this.Subject, context, color); });
    }

    /// <summary>
    /// <see cref="IHasLineWeight.GetLineWeight(IAppearanceContext)"/>
    /// </summary>
    public LineWeight GetLineWeight(IAppearanceContext context)
    {
      // The false argument goes to the helper unchanged; this method passes no other option
      // through.
      return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate
          {
            IHasVisualOverride hasVisualOverride = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            var result = AppearanceHelper.GetLineWeight(this.Subject, hasVisualOverride, false);
            return new LineWeight(result);
          });
    }
    /// <summary>
    /// <see cref="IHasLineWeight.SetLineWeight(IAppearanceContext,LineWeight)"/>
    /// </summary>
    public void SetLineWeight(IAppearanceContext context, LineWeight weight)
    {
      RemoteObject.Execute(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          delegate
          {
            IHasVisualOverride hasVisualOverride = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            AppearanceHelper.SetLineWeight(this.Subject, weight.Subject, hasVisualOverride);
          });
    }

    /// <summary>
    /// <see cref="IHasLineStyle.GetLineStyle(IAppearanceContext)"/>
    /// </summary>
    public LineStyle GetLineStyle(IAppearanceContext context)
    {
      return RemoteObject.Result(
          RemoteObject.Access.Read, RemoteObject.UseThread.Any,
          delegate
          {
            IHasVisualOverride hasVisualOverride = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            OblaLio.ILineStyle style = AppearanceHelper.GetLineStyle(this.Subject, hasVisualOverride);
            // Turns the host line style into the public LineStyle type so that callers never see
            // the host enum.
            return DesignCurve.GetExternalLineStyle(style);
          });
    }
    /// <summary>
    /// <see cref="IHasLineStyle.SetLineStyle(IAppearanceContext, LineStyle)"/>
    /// </summary>
    public void SetLineStyle(IAppearanceContext context, LineStyle style)
    {
      RemoteObject.Execute(
          RemoteObject.Access.Write, RemoteObject.UseThread.Any,
          delegate
          {
            IHasVisualOverride hasVisualOverride = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            // Turns the public style back into the host type before storing, mirroring
            // GetLineStyle.
            AppearanceHelper.SetLineStyle(this.Subject, DesignCurve.GetInternalLineStyle(style), hasVisualOverride);
          });
    }

    /// <summary>
    /// Gets or sets the layer's name.  Exception will be thrown on write operation when two layers share the 
    /// identical name.
    /// </summary>
    public string Name
    {
      get
      {
        return RemoteObject.Result(
            RemoteObject.Access.Read, RemoteObject.UseThread.Any,
            () => NameHelper.GetName(this.Subject));
      }
      set
      {
        RemoteObject.Execute(
            RemoteObject.Access.Write, RemoteObject.UseThread.Any,
            delegate
            {
              // The default-layer check and the duplicate-name scan run inside the same write call
              // as the rename, so the layer list cannot change between the check and SetName.
              OblaLio.ILayer subject = this.Subject;

              IPresentation presentation = Presentation.GetPresentation((IEvaluation)subject);
              // Reference comparison: only the exact default layer object is refused, not a layer
              // that happens to share its name.
              if ((object)subject == (object)presentation.DefaultLayer)
              {
                throw new InvalidOperationException("The default layer cannot be renamed.");
              }
              else
              {
                foreach (OblaLio.ILayer presLayer in presentation.Layers)
                {
                  // Names are compared with an exact, case-sensitive string match, so "Layer1" and
                  // "layer1" can exist side by side.
                  if (presLayer.Name == value)
                  {
                    // Giving a layer the name it already has ends the call without touching the
                    // name.
                    if (presLayer == subject)
                      return;
                    else
                      throw Layer.NameAlreadyExists;
                  }
                }
              }

              // An empty name, or one with leading or trailing whitespace, is still refused here
              // by NameHelper.SetName.
              NameHelper.SetName(this.Subject, value);
            });
      }
    }

    /// <summary>
    /// Each read builds a new exception, so a thrown instance is never shared between calls.
    /// </summary>
    internal static Exception NameAlreadyExists
    {
      get { return new InvalidOperationException("Another layer in the document already has the specified name."); }
    }

    /// <summary>
    /// Deletes the layer.
    /// </summary>
    /// <remarks>
    /// This method is not supported.  Use <see cref="Window.DeleteLayers"/> instead.
    /// </remarks>
    public void Delete()
    {
      // Layers are always deleted through Window.DeleteLayers; this method always throws.
      throw new System.NotSupportedException("Use Window.DeleteLayers instead.");
    }

    /// <summary>
    /// Registered for host ILayer objects so that DocObject.Wrap produces a Layer; the cast in Wrap
    /// depends on this.
    /// </summary>
    [Extension(typeof(OblaLio.ILayer))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject)
      {
        return new Layer((OblaLio.ILayer)subject);
      }
    }
  }
}
