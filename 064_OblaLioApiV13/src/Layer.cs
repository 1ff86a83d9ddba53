using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V13.Modeler;
using OblaLio.Collections;
using UI = OblaLio.UserInterface;
using OblaLio.UserInterface;


namespace OblaLio.Api.V13
{
  /// <summary>
  /// A layer is a document modifier that controls whether the object is visible.  Any object not on a layer with a given name is automatically placed in the default layer indicated by the "Default Layer" string.
  /// </summary>
  public class Layer : DocObject, ILayer
  {
    internal Layer(OblaLio.ILayer subject)
      : base(subject)
    { }

    OblaLio.ILayer Subject { get { return Unwrap("this", this); } }

    internal static new Layer Wrap(OblaLio.ILayer subject) { return (Layer)DocObject.Wrap(subject); }
    internal static ICollection<Layer> Wrap(ICollection<OblaLio.ILayer> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal static IList<Layer> Wrap(IList<OblaLio.ILayer> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }
    internal static OblaLio.ILayer Unwrap(string argName, Layer wrapper) { return (OblaLio.ILayer)DocObject.Unwrap(argName, wrapper); }
    internal static ICollection<OblaLio.ILayer> Unwrap(string argName, ICollection<Layer> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
    internal static IList<OblaLio.ILayer> Unwrap(string argName, IList<Layer> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

    /// <summary>
    /// This wrapper's moniker (which is serializable)
    /// </summary>
    public new Moniker<Layer> Moniker { get { return Moniker<Layer>.GetMoniker(Subject); } }

    Moniker<ILayer> ILayer.Moniker { get { return Moniker<ILayer>.GetMoniker(Subject); } }
    Layer ILayer.Master { get { return this; } }
    ILayer ILayer.Original { get { return null; } }
    public new ILayer GetOccurrence(IList<Instance> instancePath) { return (ILayer)base.GetOccurrence(instancePath); }
    public new ILayer GetOccurrence(Instance instance) { return (ILayer)base.GetOccurrence(instance); }
    public new ILayer GetOccurrence(IDocObject companionOcc) { return (ILayer)base.GetOccurrence(companionOcc); }



    static LayerStatic factory;

    static LayerStatic Static
    {
      get
      {
        // Created on first use through SingleCall and reused afterwards.
        if (factory == null)
          factory = SingleCall.Create<LayerStatic>();
        return factory;
      }
    }




    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Create_Layer
    /// </summary>
    /// <param name="doc"> document</param>
    /// <param name="name"> name of layer</param>
    /// <param name="color"> color (ex: <c><see cref="System.Drawing.Color.Black"/></c>)</param>
    /// <returns></returns>
    public static Layer Create(Document doc, string name, System.Drawing.Color color)
    {
      return Static.Create(doc, name, color);
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Copy_Layer
    /// </summary>
    /// <param name="doc"> document</param>
    /// <param name="name"> name of copied layer</param>
    /// <param name="layer"> the layer you want to copy</param>
    /// <returns></returns>
    public static Layer Copy(Document doc, string name, Layer layer)
    {
      return Static.Copy(doc, name, layer);
    }


    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_Visible
    /// 
    /// This function determines whether a layer is visible or hidden.
    /// </summary>
    /// <param name="context"> appearance context indicating whether visibility is being checked on an instance in a document</param>
    /// <returns></returns>
    public bool IsVisible(IAppearanceContext context)
    {
      // The context must be a DocObject; it is unwrapped to the visual-override holder that scopes
      // the query.
      bool? b = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return AppearanceHelper.IsVisible(Subject, (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context)); });
      // A null result means visibility is undetermined for this context, and the layer is then
      // reported as visible.
      if (b == null)
        return true;
      return b.Value;
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Set_Visible
    /// 
    /// This function is a setter for the visibility of a layer.
    /// </summary>
    /// <param name="context"> appearance context indicating if the visibility is being set on an instance in a document</param>
    /// <param name="visible"> indicates whether or not the layer is visible</param>
    public void SetVisible(IAppearanceContext context, bool visible)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { VisibilityHelper.SetVisible(Subject, context, visible); });
    }



    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_LayerColor
    /// 
    /// This function is a getter for the Color of a layer.
    /// </summary>
    /// <param name="context"> appearance context </param>
    /// <returns></returns>
    public System.Drawing.Color GetColor(IAppearanceContext context)
    {
      System.Drawing.Color? c = RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return AppearanceHelper.GetColor(Subject, (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context)); });
      // With no color set for the context, Black is returned rather than null.
      if (c == null)
        return System.Drawing.Color.Black;
      return c.Value;
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Set_LayerColor
    /// 
    /// This function is a setter for the Color of a layer.
    /// </summary>
    /// <param name="context"> the appearance context</param>
    /// <param name="color"> color (ex: <c><see cref="System.Drawing.Color.Black"/></c>)</param>
    public void SetColor(IAppearanceContext context, System.Drawing.Color color)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { ColorHelper.SetColor(Subject, context, color); });
    }


    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_LayerLineWeight_NonRemoved
    /// 
    /// This function determines the line weight (width) of a layer.
    /// If a layer doesn't have a line weight, return 'default'
    /// </summary>
    /// <param name="context"> the appearance context</param>
    /// <returns></returns>
    public LineWeight GetLineWeight(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
      {
        OblaLio.IHasVisualOverride stuff = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
        // The internal line weight is wrapped in a new public LineWeight on each call.
        return new LineWeight(AppearanceHelper.GetLineWeight(Subject, stuff, false));
      });
    }

    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Set_LayerLineWeight
    /// 
    /// This function is a setter for the line weight of a layer.
    /// </summary>
    /// <param name="context"> appearance context</param>
    /// <param name="weight"> the desired width of the type of line</param>
    public void SetLineWeight(IAppearanceContext context, LineWeight weight)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        OblaLio.IHasVisualOverride stuff = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
        AppearanceHelper.SetLineWeight(Subject, weight.Subject, stuff);
      });
    }


    /// <summary>
    /// 
    /// Invocation: %Get_LayerLineStyle
    /// 
    /// This function determines the Line Style (Solid, Dashed, etc) of a layer.
    /// </summary>
    /// <param name="context"> appearance context</param>
    /// <returns></returns>
    public LineStyle GetLineStyle(IAppearanceContext context)
    {
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
      {
        OblaLio.IHasVisualOverride stuff = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
        // Converts between the internal and public line-style enumerations through DesignCurve;
        // SetLineStyle applies the reverse mapping.
        return DesignCurve.GetExternalLineStyle(AppearanceHelper.GetLineStyle(Subject, stuff));
      });
    }

    /// <summary>
    /// 
    /// Invocation: %Set_LayerLineStyle
    /// 
    /// This function is a setter for the Line Style of a layer.
    /// </summary>
    /// <param name="context"> appearance context</param>
    /// <param name="style"> the desired style of line (see <see cref="LineStyle"/>)</param>
    public void SetLineStyle(IAppearanceContext context, LineStyle style)
    {
      RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        OblaLio.IHasVisualOverride stuff = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
        UI.AppearanceHelper.SetLineStyle(Subject, DesignCurve.GetInternalLineStyle(style), stuff);
      });
    }



    /// <summary>
    /// 
    /// Invocation: Wrapper
    /// 
    /// Name: %Get_LayerName
    /// 
    /// This property is a getter/setter for the name of the layer.
    /// </summary>
    /// <returns></returns>
    public string Name
    {
      get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return NameHelper.GetName(Subject); }); }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
        {
          OblaLio.ILayer layer = Subject;
          IPresentation pres = OblaLio.Presentation.GetPresentation(layer);
          // The default layer is never renamable; objects without a named layer fall back to it.
          if (layer == pres.DefaultLayer)
            throw new InvalidOperationException("The default layer cannot be renamed.");
          // The name comparison uses ordinal string equality, so names differing only in case are
          // treated as distinct.
          foreach (OblaLio.ILayer existingLayer in pres.Layers)
            if (existingLayer.Name == value)
            {
              // Renaming a layer to its current name is a silent no-op rather than a duplicate
              // error.
              if (existingLayer == layer)
                return;
              // Any other layer with the same name blocks the rename, so layer names stay unique
              // within a presentation.
              throw NameAlreadyExists;
            }
          NameHelper.SetName(Subject, value);
        });
      }
    }

    /// <summary>
    /// A new exception is built on each access, so every throw carries its own stack trace.
    /// </summary>
    internal static Exception NameAlreadyExists { get { return new InvalidOperationException("Another layer in the document already has the specified name."); } }


    /// <summary>
    /// Always throws; layers are removed only through Window.DeleteLayers.
    /// </summary>
    public void Delete() { throw new NotSupportedException("Use Window.DeleteLayers instead."); }


    [Extension(typeof(OblaLio.ILayer))]
    internal class Creator : WrapperCreator<IEvaluation, IDocObject>
    {
      public override IDocObject CreateWrapper(IEvaluation subject) { return new Layer((OblaLio.ILayer)subject); }
    }
  }

  internal static class LayerHelper
  {
    public static Layer GetLayer(OblaLio.IHasLayer hasLayer) { return Layer.Wrap(hasLayer.Layer); }
    public static void SetLayer(OblaLio.IHasLayer hasLayer, Layer value)
    {
      Argument.ObjectIsNotNull("value", value);
      OblaLio.ILayer layerValue = Layer.Unwrap("value", value);
      // A layer from another document's context is rejected. An object may only be placed on a
      // layer of its own document.
      if (layerValue.Context != hasLayer.Context)
        throw new ArgumentException("The layer does not belong to the correct document.");
      hasLayer.Layer = layerValue;
    }
  }

  internal class LayerStatic : RemoteStatic
  {
    public Layer Create(Document doc, string name, System.Drawing.Color color)
    {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.StringIsNotEmpty("name", name);
      // Unlike group names, which are trimmed, layer names with leading or trailing whitespace are
      // rejected outright.
      Argument.StringIsNotTrimmable("name", name);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        IPresentation pres = OblaLio.Presentation.GetPresentation(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
        // The name must be free before DemandLayer is called, so Create never hands back an
        // existing layer under that name.
        if (OblaLio.LayerHelper.GetLayer(pres, name) != null)
          throw Layer.NameAlreadyExists;
        return Layer.Wrap(OblaLio.LayerHelper.DemandLayer(pres, name, color));
      });
    }

    public Layer Copy(Document doc, string name, Layer layer)
    {
      Argument.ObjectIsNotNull("doc", doc);
      Argument.StringIsNotEmpty("name", name);
      Argument.StringIsNotTrimmable("name", name);
      Argument.ObjectIsNotNull("layer", layer);
      return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
      {
        IPresentation pres = OblaLio.Presentation.GetPresentation(DocManager.Instance.GetContext(Document.Unwrap("doc", doc)));
        // The copy must receive a name not already used in the target document.
        if (OblaLio.LayerHelper.GetLayer(pres, name) != null)
          throw Layer.NameAlreadyExists;
        // The source layer is unwrapped inside the remote call, and the copy is placed in the
        // presentation of doc.
        return Layer.Wrap(OblaLio.LayerHelper.CopyLayer(pres, name, Layer.Unwrap("layer", layer)));
      });
    }
  }
}
