using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V23.Extensibility;
using Point = OblaLio.Api.V23.Geometry.Point;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using Matrix = OblaLio.Geometry.Matrix;
using Vector = OblaLio.Api.V23.Geometry.Vector;
using BoxUV = OblaLio.Api.V23.Geometry.BoxUV;
using Box = OblaLio.Api.V23.Geometry.Box;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The LayoutGrid class creates and defines a LayoutGrid document object.
    /// </summary>
    public class LayoutGrid : DocObject, ILayoutGrid
    {
        /// <summary>
        /// Wraps an existing grid presentation. Instances are made through the Creator extension or
        /// through Wrap, so each presentation maps to a wrapper through DocObject.Wrap.
        /// </summary>
        internal LayoutGrid(ICarGridPresentation subject) 
            : base(subject) {}

        /// <summary>
        /// Resolves the wrapped presentation through Unwrap on every access, so each member works
        /// on the presentation the wrapper refers to.
        /// </summary>
        ICarGridPresentation Subject
        { get { return Unwrap("this", this); } }

        internal static new LayoutGrid Wrap(ICarGridPresentation subject)
        { return (LayoutGrid)DocObject.Wrap(subject); }

        internal static new ICarGridPresentation Unwrap(string argName, LayoutGrid wrapper)
        { return (ICarGridPresentation)DocObject.Unwrap(argName, wrapper); }

        /// <summary>
        /// Registered as the wrapper factory for ICarGridPresentation. This lets DocObject.Wrap
        /// build a LayoutGrid for any presentation it receives.
        /// </summary>
        [Extension(typeof(ICarGridPresentation))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            /// <inheritdoc />
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            { return new LayoutGrid((ICarGridPresentation)subject); }
        }

        /// <summary>
        /// Returns a valid moniker for this object if it exists in the design hierarchy. Monikers can be used to retrieve this object from following calls to the scripting engine using Option("MonikerResolution", true).
        /// </summary>
        public Moniker<LayoutGrid> Moniker => Moniker<LayoutGrid>.GetMoniker(Subject);

        /// <summary>
        /// The explicit interface moniker is typed on ILayoutGrid but resolves the same
        /// presentation as the public Moniker.
        /// </summary>
        Moniker<ILayoutGrid> ILayoutGrid.Moniker => Moniker<OblaLio.Api.V23.ILayoutGrid>.GetMoniker(Subject);

        /// <summary>
        /// A layout grid has no separate master or original occurrence. The wrapper is its own
        /// master and Original is always null.
        /// </summary>
        LayoutGrid ILayoutGrid.Master => this;

        ILayoutGrid ILayoutGrid.Original => null;

        /// <summary>
        /// Returns the occurrence of this object within the specified instance path. The instance path specifies a list of instances where the first instance is in the active window, and each subsequent instance is within the component of the preceding instance.
        /// </summary>
        public new ILayoutGrid GetOccurrence(IList<Instance> instancePath)
        { return (ILayoutGrid)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Returns the occurrence of this object within the specified instance by applying the instance's self transform.
        /// </summary>
        public new ILayoutGrid GetOccurrence(Instance instance)
        { return (ILayoutGrid)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets the occurrence of this object that is equivalent to <b>companionOcc</b> because it is derived from the same design object through the same path of instances. This is useful for finding the design counterpart for an occurrence of an object in a different window.
        /// </summary>
        public new ILayoutGrid GetOccurrence(IDocObject companionOcc)
        { return (ILayoutGrid)base.GetOccurrence(companionOcc); }

        /// <inheritdoc cref="ILayoutGrid.Display" />
        public LayoutGridDisplay Display
        {
            // The one-axis display corresponds to allowing a linear grid. Any other presentation
            // state reads back as TwoAxes.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.AllowLinearGrid ? LayoutGridDisplay.OneAxis : LayoutGridDisplay.TwoAxes); }
            // Setting any value other than OneAxis turns the linear grid off, so TwoAxes is the
            // only other value this setter produces.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.AllowLinearGrid = (value == LayoutGridDisplay.OneAxis); }); }
        }

        /// <inheritdoc />
        public new DrawingView Parent
        { get { return (DrawingView)base.Parent; } }

        /// <inheritdoc cref="ILayoutGrid.Parent" />
        IDrawingView ILayoutGrid.Parent
        { get { return this.Parent; } }
    }

    internal class LayoutGridStatic : RemoteStatic
    {
        /// <summary>
        /// Created lazily without a lock. Concurrent first calls may each create an instance, and
        /// the last one assigned is kept.
        /// </summary>
        private static LayoutGridStatic instance;

        /// <summary>
        /// Singleton for static service requests
        /// </summary>
        public static LayoutGridStatic Instance
        { get { return instance ?? (instance = SingleCall.Create<LayoutGridStatic>()); } }

        public LayoutGrid Create(DrawingView parent, LayoutGridDisplay display)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Drawing.IDrawingView internalParent = DrawingView.Unwrap("parent", parent);
                // A drawing view may hold only one layout grid, so creating a second one throws
                // instead of replacing the first.
                if (OblaLio.UserInterface.CarGridHelper.ViewHasCarGridPresentation(internalParent))
                    throw new InvalidOperationException("The drawing view already has a layout grid.");

                ICarGridPresentation presentation;
                // Creation through the helper can fail. In that case the method throws instead of
                // returning null.
                if (OblaLio.UserInterface.CarGridHelper.TryCreateCarGridPresentation(false, internalParent, out presentation) == false)
                    throw new InvalidOperationException("It was not possible to create the layout grid.");

                LayoutGrid layoutGrid = LayoutGrid.Wrap(presentation);
                // Display is applied only after wrapping, through the property setter. That setter
                // runs its own write on the same remote access.
                layoutGrid.Display = display;
                return layoutGrid;
            });
        }

        public OblaLio.Api.V23.Unsupported.LayoutGridExtension GetExtension(LayoutGrid grid)
        {
            Argument.ObjectIsNotNull("grid", grid);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                ICarGridPresentation subject = LayoutGrid.Unwrap("grid", grid);
                OblaLio.Geometry.IFrame frame = subject.CarGrid.Frame;
                // The frame and all three axis names, including Z, are read in one read access, so
                // they come from the same state.
                return new OblaLio.Api.V23.Unsupported.LayoutGridExtension(Point.Wrap(frame.Origin), Direction.Wrap(frame.DirX), Direction.Wrap(frame.DirY), Direction.Wrap(frame.DirZ), subject.GetAxisName(AxisId.X), subject.GetAxisName(AxisId.Y), subject.GetAxisName(AxisId.Z));
            });
        }
    }
}
