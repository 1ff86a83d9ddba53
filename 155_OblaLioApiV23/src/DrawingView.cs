namespace OblaLio.Api.V23 {
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V20.Scripting;
    using OblaLio.Collections;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    
    
    /// <summary>
    /// Scripting wrapper around a drawing view. Reads run through RemoteObject.Result on any
    /// thread. Writes run through RemoteObject.Execute on the main thread, so changes to the
    /// document happen on one thread.
    /// </summary>
    public class DrawingView : Instance, IDrawingView, IHasLayer {
        
        internal DrawingView(OblaLio.Drawing.IDrawingView subject) : 
                base(subject) {
        }
        
        /// <summary>
        /// Goes through Unwrap with the name "this", so any failure from Instance.Unwrap reports
        /// this wrapper as the argument.
        /// </summary>
        private OblaLio.Drawing.IDrawingView Subject {
            get {
                return DrawingView.Unwrap("this", this);
            }
        }

        internal static DrawingView Wrap(OblaLio.Drawing.IDrawingView subject) {
            return ((DrawingView)(Instance.Wrap(subject)));
        }
        
        internal static System.Collections.Generic.ICollection<DrawingView> Wrap(System.Collections.Generic.ICollection<OblaLio.Drawing.IDrawingView> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.Drawing.IDrawingView, DrawingView>(DrawingView.Wrap));
        }
        
        internal static System.Collections.Generic.IList<DrawingView> Wrap(System.Collections.Generic.IList<OblaLio.Drawing.IDrawingView> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.Drawing.IDrawingView, DrawingView>(DrawingView.Wrap));
        }
        
        internal static OblaLio.Drawing.IDrawingView Unwrap(string argName, DrawingView wrapper) {
            return ((OblaLio.Drawing.IDrawingView)(Instance.Unwrap(argName, wrapper)));
        }
        
        public Moniker<DrawingView> Moniker {
            get {
                return OblaLio.Api.V23.Moniker<DrawingView>.GetMoniker(this.Subject);
            }
        }
        
        Moniker<IDrawingView> IDrawingView.Moniker {
            get {
                return OblaLio.Api.V23.Moniker<IDrawingView>.GetMoniker(this.Subject);
            }
        }

        /// <summary>
        /// This wrapper is its own master and has no original. Occurrences are obtained through
        /// GetOccurrence.
        /// </summary>
        DrawingView IDrawingView.Master {
            get {
                return this;
            }
        }
        
        IDrawingView IDrawingView.Original {
            get {
                return null;
            }
        }
        
        /// <summary>
        /// These overloads only narrow the base result to IDrawingView. The cast throws if the base
        /// returns a different type.
        /// </summary>
        public new IDrawingView GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
            return ((IDrawingView)(base.GetOccurrence(instancePath)));
        }
        
        public new IDrawingView GetOccurrence(Instance instance) {
            return ((IDrawingView)(base.GetOccurrence(instance)));
        }
        
        public new IDrawingView GetOccurrence(IDocObject companionOcc) {
            return ((IDrawingView)(base.GetOccurrence(companionOcc)));
        }
        
        /// <summary>
        /// Adds the layout grid, when the view has one, to the base children so that it is walked
        /// with the others.
        /// </summary>
        protected override System.Collections.Generic.List<IDocObject> Children {
            get {
                System.Collections.Generic.List<IDocObject> retval = base.Children;
                LayoutGrid layoutGrid = this.LayoutGrid;
                if ((layoutGrid != null)) {
                    retval.Add(layoutGrid);
                }
                return retval;
            }
        }
        
        /// <summary>
        /// Part queries resolve against the view's content, and layout grid queries against the
        /// grid. A view without a grid yields an empty array rather than null. Any other type is
        /// left to the base.
        /// </summary>
        protected override IDocObject[] GetChildren(System.Type childType) {
            if (TypeHelper.IsType<IPart>(childType)) {
                return DocObjectHelper.Filter(CollectionHelper.Collection(this.Content), childType);
            }
            if (TypeHelper.IsType<ILayoutGrid>(childType)) {
                LayoutGrid layoutGrid = this.LayoutGrid;
                if ((layoutGrid == null)) {
                    return EmptyArray<IDocObject>.Default;
                }
                return DocObjectHelper.Filter(CollectionHelper.Collection(layoutGrid), childType);
            }
            return base.GetChildren(childType);
        }
        
        public DetailViewAspect DetailView {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return DetailViewAspect.GetAspect(this.Subject);
                        });
            }
        }
        
        /// <summary>
        /// Reverse succeeds only if TryFlipSectionedView reports success. Otherwise it throws, so a
        /// silent no-op never occurs.
        /// </summary>
        public void Reverse() {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                        if ((DrawingViewHelper.TryFlipSectionedView(this.Subject, false) == false)) {
                            throw new System.InvalidOperationException("It was not possible to reverse the view.");
                        }
                    });
        }
        
        public LayoutGrid LayoutGrid {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            OblaLio.ICarGridPresentation carGridPresentation;
                            if ((OblaLio.UserInterface.CarGridHelper.TryGetCarGridPresentation(this.Subject, out carGridPresentation) == false)) {
                                return null;
                            }
                            return OblaLio.Api.V23.LayoutGrid.Wrap(carGridPresentation);
                        });
            }
        }
        
        public new DrawingSheet Parent {
            get {
                return ((DrawingSheet)(base.Parent));
            }
        }
        
        IDrawingSheet IDrawingView.Parent {
            get {
                return this.Parent;
            }
        }
        
        public new IPart Content {
            get {
                return ((IPart)(base.Content));
            }
        }
        
        public Layer Layer {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return LayerHelper.GetLayer(this.Subject);
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            LayerHelper.SetLayer(this.Subject, value);
                        });
            }
        }
        
        public Nullable<bool> Visibility {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
                            return VisibilityHelper.GetVisible(this.Subject, this.Parent);
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            VisibilityHelper.SetVisible(this.Subject, this.Parent, value);
                        });
            }
        }
        
        /// <summary>
        /// The default visibility mirrors the current Visibility value.
        /// </summary>
        Nullable<bool> IHasLayer.DefaultVisibility {
            get {
                return this.Visibility;
            }
        }

        /// <summary>
        /// Registered for the drawing view type, so the wrapping machinery builds a DrawingView for
        /// each such subject. It also lets Wrap cast the result safely.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.Drawing.IDrawingView))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject> {
            
            public override IDocObject CreateWrapper(IEvaluation subject) {
                return new DrawingView(((OblaLio.Drawing.IDrawingView)(subject)));
            }
        }
    }
}
