/*
 * Exposes a drawing view's layout grid, backed by an ICarGridPresentation, as an API document
 * object. LayoutGrid wraps and unwraps that presentation, and each property reads or writes it
 * inside a RemoteObject Read or Write call. Plane and Extent convert between drawing values and
 * API values using the first of the presentation's view transforms. New grids come from
 * LayoutGrid.Create, which forwards to the LayoutGridStatic singleton. That singleton also builds
 * a LayoutGridExtension from the grid's frame and axis names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V19.Extensibility;
using Point = OblaLio.Api.V19.Geometry.Point;
using Plane = OblaLio.Api.V19.Geometry.Plane;
using Direction = OblaLio.Api.V19.Geometry.Direction;
using Matrix = OblaLio.Geometry.Matrix;
using Vector = OblaLio.Api.V19.Geometry.Vector;
using BoxUV = OblaLio.Api.V19.Geometry.BoxUV;
using Box = OblaLio.Api.V19.Geometry.Box;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// The LayoutGrid class creates and defines a LayoutGrid document object.
    /// </summary>
    public class LayoutGrid : DocObject, ILayoutGrid
    {
        internal LayoutGrid(ICarGridPresentation subject) 
            : base(subject) {}

        /// <summary>
        /// Resolves this wrapper back to its presentation through Unwrap, with "this" as the
        /// argument name passed along.
        /// </summary>
        ICarGridPresentation Subject
        { get { return Unwrap("this", this); } }

        /// <summary>
        /// Wraps through DocObject.Wrap and casts the result, so the subject must produce a
        /// LayoutGrid wrapper.
        /// </summary>
        internal static new LayoutGrid Wrap(ICarGridPresentation subject)
        { return (LayoutGrid)DocObject.Wrap(subject); }

        /// <summary>
        /// Converts each element with the single-item Wrap and returns the results as a new array.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<LayoutGrid> Wrap(System.Collections.Generic.ICollection<ICarGridPresentation> subjects)
        { return Collections.CollectionHelper.ToArray(subjects, Wrap); }

        internal static new System.Collections.Generic.IList<LayoutGrid> Wrap(System.Collections.Generic.IList<ICarGridPresentation> subjects)
        { return Collections.CollectionHelper.ToArray(subjects, Wrap); }

        /// <summary>
        /// Unwraps through DocObject.Unwrap and casts the result to the presentation type.
        /// </summary>
        internal static new ICarGridPresentation Unwrap(string argName, LayoutGrid wrapper)
        { return (ICarGridPresentation)DocObject.Unwrap(argName, wrapper); }

        /// <summary>
        /// Passes the same argName to the unwrap of every element and collects the results into a
        /// new array.
        /// </summary>
        internal static new System.Collections.Generic.ICollection<ICarGridPresentation> Unwrap(string argName, System.Collections.Generic.ICollection<LayoutGrid> wrappers)
        { return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

        internal static new System.Collections.Generic.IList<ICarGridPresentation> Unwrap(string argName, System.Collections.Generic.IList<LayoutGrid> wrappers)
        { return Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

        /// <summary>
        /// The Extension attribute ties this creator to ICarGridPresentation. CreateWrapper casts
        /// the evaluation to that type and builds a LayoutGrid around it.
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
        /// The interface moniker is built from the same subject as the public Moniker, but typed as
        /// ILayoutGrid.
        /// </summary>
        Moniker<ILayoutGrid> ILayoutGrid.Moniker => Moniker<OblaLio.Api.V19.ILayoutGrid>.GetMoniker(Subject);

        /// <summary>
        /// Through the interface, the grid always reports itself as its own master.
        /// </summary>
        LayoutGrid ILayoutGrid.Master => this;

        /// <summary>
        /// Through the interface, the grid always reports no original.
        /// </summary>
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

        /// <summary>
        /// Methods that are available from the class rather than a specific instance of the class.
        /// </summary>
        static LayoutGridStatic Static
        { get { return LayoutGridStatic.Instance; } }

        /// <inheritdoc cref="LayoutGridStatic.Create" />
        public static LayoutGrid Create(DrawingView parent, LayoutGridDisplay display)
        { return Static.Create(parent, display); }

        /// <inheritdoc cref="ILayoutGrid.Display" />
        public LayoutGridDisplay Display
        {
            // A presentation that allows a linear grid reports OneAxis. Any other presentation
            // reports TwoAxes.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.AllowLinearGrid ? LayoutGridDisplay.OneAxis : LayoutGridDisplay.TwoAxes); }
            // AllowLinearGrid becomes true only for OneAxis, so any other value, including
            // TwoAxes, clears it.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.AllowLinearGrid = (value == LayoutGridDisplay.OneAxis); }); }
        }

        /// <inheritdoc cref="ILayoutGrid.Plane" />
        public Plane Plane
        {
            get 
            { 
                // The grid geometry is requested for the XY plane. Null is returned when no
                // geometry exists or it is not valid, rather than a plane being built from it.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
                { 
                    ICarGridPresentation presentation = Subject;
                    ICarGridGeometry geometry = presentation.GetGeometry(OblaLio.Geometry.Plane.PlaneXY);
                    if (geometry == null || !geometry.IsValid)
                        return null;

                    // Only the first view transform is used. The display plane is mapped through
                    // its inverse, taking the plane out of the view's transformed space.
                    Matrix viewTransform = ((IHasDrawingViewReferences)presentation).ViewTransforms[0];
                    return Plane.Wrap(geometry.DisplayPlane.CreateTransformedCopy(viewTransform.Inverse)); 
                });
            }
        }

        /// <inheritdoc cref="ILayoutGrid.Extent" />
        public BoxUV Extent
        {
            get
            {
                // Display extents are divided by the first view transform's scale. For example,
                // with a scale of 0.5, a display width of 10 is returned as 20.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        ICarGridPresentation presentation = (ICarGridPresentation)Subject;
                        return BoxUV.Wrap(presentation.DisplayExtents / ((IHasDrawingViewReferences)presentation).ViewTransforms[0].Scale);
                    });
            }
            set
            {
                // Performs the reverse of the getter: the value is multiplied by the same scale
                // before it is stored in Extents. With a scale of 0.5, an extent of 20 is stored
                // as 10.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    ICarGridPresentation presentation = (ICarGridPresentation)Subject;
                    OblaLio.Geometry.BoxUV drawingValue = BoxUV.Unwrap("value", value) * ((IHasDrawingViewReferences)presentation).ViewTransforms[0].Scale;
                    presentation.Extents = drawingValue;
                });
            }
        }

        /// <summary>
        /// Only the last two label strings, the U and V axis names, are kept. The other ten label
        /// outputs all go into one discarded variable, and the two flags are ignored. On failure,
        /// TryGetHelper.Failed sets both names and supplies the false result.
        /// </summary>
        static bool TryGetAxisNames(ICarGridPresentation subject, out System.String nameU, out System.String nameV)
        {
            System.String text;
            System.Boolean isMajor, isCustomSpacing;
            if (!subject.TryGetLabelStrings(OblaLio.Geometry.Plane.PlaneXY, out text, out text, out text, out text, out text, out text, out text, out text, out text, out text, out nameU, out nameV, out isMajor, out isCustomSpacing))
                return TryGetHelper.Failed(out nameU, out nameV);
            return true;
        }

        /// <inheritdoc cref="ILayoutGrid.AxisNameU" />
        public string AxisNameU
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    System.String nameU, nameV;
                    // A failed label lookup gives null instead of an exception.
                    if (!TryGetAxisNames(Subject, out nameU, out nameV))
                        return null;

                    // An empty name is turned into null, so callers only ever see a non-empty name
                    // or null.
                    if (!string.IsNullOrEmpty(nameU))
                        return nameU;
                    return null;
                });
            }
        }

        /// <inheritdoc cref="ILayoutGrid.AxisNameV" />
        public string AxisNameV
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    System.String nameU, nameV;
                    if (!TryGetAxisNames(Subject, out nameU, out nameV))
                        return null;

                    // An empty V name is treated in the same way as an empty U name and gives
                    // null.
                    if (!string.IsNullOrEmpty(nameV))
                        return nameV;
                    return null;
                });
            }
        }

        /// <inheritdoc cref="ILayoutGrid.UnitSpacing" />
        public double UnitSpacing
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Interval); }
            set
            {
                // The value is validated before the remote write, so a non-positive length throws
                // without changing the presentation.
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.Interval = value; });
            }
        }

        /// <inheritdoc cref="ILayoutGrid.UnitsPerGridLine" />
        public int UnitsPerGridLine
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IntervalsPerGridLine); }
            set
            {
                // The value must be positive, so zero and negative counts throw before the
                // interval count is written.
                Argument.ValueIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { Subject.IntervalsPerGridLine = value; });
            }
        }

        /// <inheritdoc />
        public new DrawingView Parent
        { get { return (DrawingView)base.Parent; } }

        /// <inheritdoc cref="ILayoutGrid.Parent" />
        IDrawingView ILayoutGrid.Parent
        { get { return this.Parent; } }
    }

    /// <summary>
    /// Handles class-level requests for layout grids through a single shared remote instance.
    /// </summary>
    internal class LayoutGridStatic : RemoteStatic
    {
        /// <summary>
        /// Created by SingleCall.Create on first access to Instance and reused after that.
        /// </summary>
        private static LayoutGridStatic instance;

        /// <summary>
        /// Singleton for static service requests
        /// </summary>
        public static LayoutGridStatic Instance
        { get { return instance ?? (instance = SingleCall.Create<LayoutGridStatic>()); } }

        /// <summary>
        /// Runs entirely under one Write access. It refuses a view that already has a layout grid,
        /// then creates the presentation, wraps it and applies the requested display mode before
        /// returning.
        /// </summary>
        public LayoutGrid Create(DrawingView parent, LayoutGridDisplay display)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                OblaLio.Drawing.IDrawingView internalParent = DrawingView.Unwrap("parent", parent);
                // Each view may have at most one layout grid, so a second Create on the same view
                // throws InvalidOperationException.
                if (OblaLio.UserInterface.CarGridHelper.ViewHasCarGridPresentation(internalParent))
                    throw new InvalidOperationException("The drawing view already has a layout grid.");

                ICarGridPresentation presentation;
                // A false result from the creation helper is reported as
                // InvalidOperationException, so a null grid is never returned.
                if (OblaLio.UserInterface.CarGridHelper.TryCreateCarGridPresentation(false, internalParent, out presentation) == false)
                    throw new InvalidOperationException("It was not possible to create the layout grid.");

                LayoutGrid layoutGrid = LayoutGrid.Wrap(presentation);
                // The display mode is set through the wrapper's Display setter, which sets or
                // clears AllowLinearGrid on the new presentation.
                layoutGrid.Display = display;
                return layoutGrid;
            });
        }

        /// <summary>
        /// The null check runs before the remote read, so a null grid throws before any
        /// presentation is touched.
        /// </summary>
        public OblaLio.Api.V19.Unsupported.LayoutGridExtension GetExtension(LayoutGrid grid)
        {
            Argument.ObjectIsNotNull("grid", grid);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                ICarGridPresentation subject = LayoutGrid.Unwrap("grid", grid);
                OblaLio.Geometry.IFrame frame = subject.CarGrid.Frame;
                // The extension is built from the grid frame's origin and three axis directions,
                // together with the names of the X, Y and Z axes.
                return new OblaLio.Api.V19.Unsupported.LayoutGridExtension(Point.Wrap(frame.Origin), Direction.Wrap(frame.DirX), Direction.Wrap(frame.DirY), Direction.Wrap(frame.DirZ), subject.GetAxisName(AxisId.X), subject.GetAxisName(AxisId.Y), subject.GetAxisName(AxisId.Z));
            });
        }
    }
}
