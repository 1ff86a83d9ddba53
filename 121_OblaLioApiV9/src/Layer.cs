using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V9.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Public wrapper over an internal layer; every member reads or writes the wrapped layer
    /// through Result or Execute, which take the access kind and the thread to use.
    /// </summary>
    public class Layer : DocObject, ILayer
    {
        internal Layer(global::OblaLio.ILayer subject) : base(subject)
        { }

        /// <summary>
        /// Goes through Unwrap rather than the stored subject, so every use of the layer passes the
        /// base class check under the argument name "this".
        /// </summary>
        private new global::OblaLio.ILayer Subject
        {
            get { return Layer.Unwrap("this", this); }
        }

        /// <summary>
        /// The cast assumes the base wrapper registry builds a Layer for every internal layer; the
        /// Creator class at the end of this file registers that.
        /// </summary>
        new internal static Layer Wrap(global::OblaLio.ILayer subject)
        {
            return (Layer)DocObject.Wrap(subject);
        }

        new internal static ICollection<Layer> Wrap(ICollection<global::OblaLio.ILayer> subjects)
        {
            // Wraps each element in turn and returns a new array, so the result does not follow
            // later changes to the input collection.
            return global::OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate(global::OblaLio.ILayer subject) { return Wrap(subject); });
        }

        new internal static IList<Layer> Wrap(IList<global::OblaLio.ILayer> subjects)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate(global::OblaLio.ILayer subject) { return Wrap(subject); });
        }

        /// <summary>
        /// The argument name is passed on so that a failing check names the caller's parameter.
        /// </summary>
        new internal static global::OblaLio.ILayer Unwrap(string argName, Layer wrapper)
        {
            return (global::OblaLio.ILayer)DocObject.Unwrap(argName, wrapper);
        }

        new internal static ICollection<global::OblaLio.ILayer> Unwrap(string argName, ICollection<Layer> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(Layer wrapper) { return Unwrap(argName, wrapper); });
        }

        new internal static IList<global::OblaLio.ILayer> Unwrap(string argName, IList<Layer> wrappers)
        {
            return global::OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate(Layer wrapper) { return Unwrap(argName, wrapper); });
        }


        /// <summary>
        /// Gets a moniker that represents this layer, so that it can be moved or copied to a different document.
        /// </summary>
        public new Moniker<Layer> Moniker
        {
            // Built from the internal layer, so the moniker can be resolved again in another
            // document.
            get { return Moniker<Layer>.GetMoniker(this.Subject); }
        }

        Moniker<ILayer> ILayer.Moniker
        {
            get { return Moniker<ILayer>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// A layer has no separate occurrences, so through the interface it is its own master and
        /// has no original.
        /// </summary>
        Layer ILayer.Master
        {
            get { return this; }
        }

        ILayer ILayer.Original
        {
            // Always null: this type stands for the master layer itself, not an occurrence of it.
            get { return null; }
        }
        
        new public ILayer GetOccurrence(IList<Instance> instancePath)
        {
            return (ILayer)base.GetOccurrence(instancePath);
        }

        
        new public ILayer GetOccurrence(Instance instance)
        {
            return (ILayer)base.GetOccurrence(instance);
        }


        new public ILayer GetOccurrence(IDocObject companionOcc)
        {
            return (ILayer)base.GetOccurrence(companionOcc);
        }

        #region static factory methods

        /// <summary>
        /// Created on first use and then kept; two threads arriving at once may each create one,
        /// and the last one assigned is kept.
        /// </summary>
        private static LayerStatic factory = null;

        private static LayerStatic Static
        {
            get { return Layer.factory ?? (Layer.factory = SingleCall.Create<LayerStatic>()); }
        }

        /// <summary>
        /// Creates a new layer in the specified document.
        /// </summary>
        /// <param name="doc">The document that the layer will be created in.</param>
        /// <param name="name">The name of the new layer.</param>
        /// <param name="color">The color that will appear for the layer.</param>
        /// <returns>A new layer.</returns>
        /// <exception cref="ArgumentNullException">doc is null.</exception>
        /// <exception cref="ArgumentNullException">name is null.</exception>
        /// <exception cref="ArgumentException">name is empty or not trimmed.</exception>
        public static Layer Create(Document doc, string name, Color color)
        {
            // Argument checks, the duplicate-name check and the write access all happen in
            // LayerStatic.Create.
            return Static.Create(doc, name, color);
        }

        /// <summary>
        /// Creates a new layer in the specified document that is a copy of the specified layer.
        /// </summary>
        /// <param name="doc">The document that the layer will be created in</param>
        /// <param name="name">The name of the new layer.</param>
        /// <param name="layer">The existing layer that will be copied.</param>
        /// <returns>A copy of the existing layer.</returns>
        /// <exception cref="ArgumentNullException">doc is null.</exception>
        /// <exception cref="ArgumentNullException">name is null.</exception>
        /// <exception cref="ArgumentException">name is empty or not trimmed.</exception>
        /// <exception cref="ArgumentNullException">layer is null.</exception>
        public static Layer Copy(Document doc, string name, Layer layer)
        {
           // Copies the given layer under a new name; a name already used in the target document
           // throws NameAlreadyExists.
           return Static.Copy(doc, name, layer);
        }

        #endregion

        #region IHasVisibility, IHasColor, IHasLineWeight, IHasLineStyle

        /// <summary>
        /// Determines whether the layer is visible.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>true if the dataset is visible; false otherwise.</returns>
        public bool IsVisible(IAppearanceContext context)
        {
            // The context is cast to DocObject before unwrapping, so a context that is not a
            // DocObject throws InvalidCastException.
            bool? result = Result(Access.Read, UseThread.Any, delegate { return AppearanceHelper.IsVisible(Subject, (global::OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context)); });
            // A null result counts as visible.
            return result ?? true;
        }

        /// <summary>
        /// Specifies whether the layer is visible.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="visible">Is the layer visible?</param>
        public void SetVisible(IAppearanceContext context, bool visible)
        {
            Execute(Access.Write, UseThread.Any, delegate { VisibilityHelper.SetVisible(Subject, context, visible); });
        }

        /// <summary>
        /// Gets the logical color that is associated with the layer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The color.</returns>
        public Color GetColor(IAppearanceContext context)
        {
            Color? result = Result(Access.Read, UseThread.Any, delegate { return AppearanceHelper.GetColor(Subject, (global::OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context)); });
            // Falls back to black when no color can be found.
            return result ?? Color.Black;
        }

        /// <summary>
        /// Sets the logical color that is associated with the layer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="color">The color.</param>
        public void SetColor(IAppearanceContext context, Color color)
        {
            Execute(Access.Write, UseThread.Any, delegate { ColorHelper.SetColor(Subject, context, color); });
        }

        /// <summary>
        /// Gets the logical line weight that is associated with the layer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The line weight.</returns>
        public LineWeight GetLineWeight(IAppearanceContext context)
        {
            return Result(Access.Read, UseThread.Any, delegate
            {
                global::OblaLio.IHasVisualOverride visualOverrideContext = (global::OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);

                // The false argument is passed through to the helper unchanged; the raw weight is
                // wrapped in a new LineWeight.
                return new LineWeight(AppearanceHelper.GetLineWeight(Subject, visualOverrideContext, false));
            });
        }

        /// <summary>
        /// Sets the logical line weight that is associated with the layer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="weight">The line weight.</param>
        public void SetLineWeight(IAppearanceContext context, LineWeight weight)
        {
            Execute(Access.Write, UseThread.Any, delegate
            {
                global::OblaLio.IHasVisualOverride visualOverrideContext = (global::OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);

                OblaLio.UserInterface.AppearanceHelper.SetLineWeight(Subject, weight.Subject, visualOverrideContext);
            });
        }


        /// <summary>
        /// Gets the logical line style that is associated with the layer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The line style.</returns>
        public LineStyle GetLineStyle(IAppearanceContext context)
        {
            return Result(Access.Read, UseThread.Any, delegate
            {
                global::OblaLio.IHasVisualOverride visualOverrideContext = (global::OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);

                // Turns the internal line style into the public LineStyle; SetLineStyle does the
                // reverse with GetInternalLineStyle.
                return DesignCurve.GetExternalLineStyle(OblaLio.UserInterface.AppearanceHelper.GetLineStyle(Subject, visualOverrideContext));
            });
        }


        /// <summary>
        /// Sets the logical line style that is associated with the layer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="style">The line style.</param>
        public void SetLineStyle(IAppearanceContext context, LineStyle style)
        {
            Execute(Access.Write, UseThread.Any, delegate
            {
                global::OblaLio.IHasVisualOverride visualOverrideContext = (global::OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);

                AppearanceHelper.SetLineStyle(Subject, (DesignCurve.GetInternalLineStyle(style)), visualOverrideContext);
            });
        }

        #endregion

        public string Name
        {
            // A layer whose caption cannot be read gets an empty string, not null.
            get { return Result(Access.Read, UseThread.Any, delegate { return NameHelper.GetName(Subject); }); }
            set
            {
                Execute(Access.Write, UseThread.Any, delegate
                {
                    // All checks and the rename run inside one write action, so the layer list
                    // cannot change between the collision check and SetName.
                    global::OblaLio.ILayer layer = this.Subject;
                    global::OblaLio.IPresentation presentation = Presentation.GetPresentation(layer);

                    // Disallow the renaming the default layer, and any collisions
                    if (layer == presentation.DefaultLayer)
                    {
                        // The default layer keeps its name because the presentation refers to it
                        // directly.
                        throw new InvalidOperationException("The default layer cannot be renamed.");
                    }
                    foreach (global::OblaLio.ILayer collidingLayer in presentation.Layers)
                    {
                        // A name equal to value with == means an exact, case-sensitive match.
                        if (collidingLayer.Name == value) // There's a problem
                        {
                            // The layer already has exactly this name, so nothing needs to change
                            // and the method returns before SetName.
                            if (collidingLayer == layer)  // It's acceptable that we're changing the case of an existing layer name
                            {
                                return;
                            }
                            else
                            {
                                // Another layer already uses this name; the rename is refused
                                // before anything is changed.
                                throw NameAlreadyExists;
                            }
                        }
                    }

                    // Let the name change go through;  it won't raise an exception
                    NameHelper.SetName(Subject, value);
                });
            }
        }

        /// <summary>
        /// The exception that is thrown inside a Set operation that results in a name conflict.
        /// </summary>
        internal static Exception NameAlreadyExists
        {
            // Returns a new exception object on each call, so a thrown instance is never shared.
            get { return new InvalidOperationException("Another layer in the document already has the specified name."); }
        }
        
        /// <summary>
        /// Delete the layer.
        /// </summary>
        public void Delete()
        {
            // Always throws; deleting a single layer is not supported here.
            throw new NotSupportedException("Use Window.DeleteLayers instead.");
        }

        /// <summary>
        /// Registers this creator for internal layers, so DocObject.Wrap gives back a Layer.
        /// </summary>
        [Extension(typeof(global::OblaLio.ILayer))]
        internal new class Creator : WrapperCreator<global::OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                return new Layer((global::OblaLio.ILayer)subject);
            }
        }
    }


    internal static class LayerHelper
    {
        /// <summary>
        /// Wraps whatever layer the object carries; no null check is done here.
        /// </summary>
        public static Layer GetLayer(global::OblaLio.IHasLayer hasLayer)
        {
            return Layer.Wrap(hasLayer.Layer);
        }

        public static void SetLayer(global::OblaLio.IHasLayer hasLayer, Layer value)
        {
            Argument.ObjectIsNotNull("value", value);
            global::OblaLio.ILayer layer = Layer.Unwrap("value", value);
            // The layer must be in the same document as the object, or a layer from another
            // document would be assigned.
            if(layer.Context != hasLayer.Context)
            {
                throw new ArgumentException("The layer does belong to the correct document.");
            }

            // Assigned only after both the null check and the document check have passed.
            hasLayer.Layer = layer;
        }

    }

    internal class LayerStatic : RemoteStatic
    {
        public Layer Create(Document doc, string name, Color color)
        {
            Argument.ObjectIsNotNull("doc", doc);
            // Checks run before the write action starts, so bad input throws without opening a
            // write.
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);

            return Result(Access.Write, UseThread.Any, delegate
            {
                var presentationContext = global::OblaLio.Api.V9.Document.Unwrap("doc", doc);
                var context = DocManager.Instance.GetContext(presentationContext);
                global::OblaLio.IPresentation presentation = global::OblaLio.Presentation.GetPresentation(context);
                // Checked first so that an existing name gives NameAlreadyExists instead of
                // reaching DemandLayer.
                if (OblaLio.LayerHelper.GetLayer(presentation, name) != null)
                {
                    throw Layer.NameAlreadyExists;
                }
                // Creates the layer with this name and color; the check above ensures no layer of
                // that name exists yet.
                var layer = OblaLio.LayerHelper.DemandLayer(presentation, name, color);
                var wrapped = Layer.Wrap(layer);
                return wrapped;
            });
        }

        public Layer Copy(Document doc, string name, Layer layer)
        {
            Argument.ObjectIsNotNull("doc", doc);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("layer", layer);

            return Result(Access.Write, UseThread.Any, delegate 
            {
                var context = Document.Unwrap("doc", doc);
                var contextObject = DocManager.Instance.GetContext(context); 
                global::OblaLio.IPresentation presentation = global::OblaLio.Presentation.GetPresentation(contextObject);
                // The new name must be free in the target document; the source layer may belong to
                // a different document.
                if (OblaLio.LayerHelper.GetLayer(presentation, name) != null)
                {
                    throw Layer.NameAlreadyExists;
                }

                global::OblaLio.ILayer iLayer = Layer.Unwrap("layer", layer);
                var he = global::OblaLio.LayerHelper.CopyLayer(presentation, name, iLayer);

                var wrapper = Layer.Wrap(he);
                return wrapper; 
            });
        }
    }
}
