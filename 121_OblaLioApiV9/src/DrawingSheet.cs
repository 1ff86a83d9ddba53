/*
 * Wraps an internal drawing sheet as a public API object. The static Wrap and Unwrap methods
 * convert between internal sheets and DrawingSheet wrappers, one at a time or as whole
 * collections. Properties read the wrapped sheet through RemoteObject.Result and write it through
 * Task objects handed to RemoteObject.Execute. Child collections are rewrapped on every read, and
 * GetChildren picks among them by the requested type. Unit and grid changes go through a user
 * set-units command. The nested TrimmedSurface presents the sheet as the rectangle from the origin
 * to (width, height) on the XY plane, derived from the sheet's current size.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Public sheet wrapper that is its own annotation, curve and image parent master and exposes a
    /// planar trimmed-surface shape and unit settings.
    /// </summary>
    public class DrawingSheet : DocObject, IDrawingSheet, IAnnotationParentMaster, IDesignCurveParentMaster, IImageParentMaster, IHasTrimmedSurface<Plane>, IHasUnits
    {
        /// <summary>
        /// Created on the first read of Shape and reused after that. It holds only a back reference
        /// to this wrapper, so its values follow later size changes.
        /// </summary>
        ITrimmedSurface<Plane> shape;

        internal DrawingSheet(OblaLio.Drawing.IDrawingSheet subject) : base(subject) { }
        /// <summary>
        /// Unwraps this instance with the argument name "this", so every property goes through the
        /// same conversion as an external argument would.
        /// </summary>
        new OblaLio.Drawing.IDrawingSheet Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// Casts whatever DocObject.Wrap returns. The cast holds because the Creator class below
        /// builds a DrawingSheet for an internal drawing sheet subject.
        /// </summary>
        new internal static DrawingSheet Wrap(OblaLio.Drawing.IDrawingSheet subject)
        {
            return (DrawingSheet)DocObject.Wrap(subject);
        }
        /// <summary>
        /// Converts each element with the single-item Wrap and returns the array built by
        /// CollectionHelper.ToArray.
        /// </summary>
        internal static ICollection<DrawingSheet> Wrap(ICollection<OblaLio.Drawing.IDrawingSheet> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Drawing.IDrawingSheet, DrawingSheet>(subjects, (subject => Wrap(subject)));
        }
        internal static IList<DrawingSheet> Wrap(IList<OblaLio.Drawing.IDrawingSheet> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Drawing.IDrawingSheet, DrawingSheet>(subjects, (subject => Wrap(subject)));
        }

        /// <summary>
        /// Passes argName through, so a failure in the base Unwrap can name the caller's parameter.
        /// </summary>
        new internal static OblaLio.Drawing.IDrawingSheet Unwrap(string argName, DrawingSheet wrapper)
        {
            return (OblaLio.Drawing.IDrawingSheet)DocObject.Unwrap(argName, wrapper);
        }
        /// <summary>
        /// Every element is unwrapped under the same argName, so any report names the collection
        /// parameter rather than an element.
        /// </summary>
        internal static ICollection<OblaLio.Drawing.IDrawingSheet> Unwrap(string argName, ICollection<DrawingSheet> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<DrawingSheet, OblaLio.Drawing.IDrawingSheet>(wrappers, (wrapper => Unwrap(argName, wrapper)));
        }
        internal static IList<OblaLio.Drawing.IDrawingSheet> Unwrap(string argName, IList<DrawingSheet> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<DrawingSheet, OblaLio.Drawing.IDrawingSheet>(wrappers, (wrapper => Unwrap(argName, wrapper)));
        }

        new public Moniker<DrawingSheet> Moniker { get { return Moniker<DrawingSheet>.GetMoniker(Subject); } }
        Moniker<IDrawingSheet> IDrawingSheet.Moniker { get { return Moniker<IDrawingSheet>.GetMoniker(Subject); } }
        /// <summary>
        /// The sheet reports itself as its own master.
        /// </summary>
        DrawingSheet IDrawingSheet.Master { get { return this; } }
        /// <summary>
        /// Returns null because this wrapper stands for the master sheet itself.
        /// </summary>
        IDrawingSheet IDrawingSheet.Original { get { return null; } }

        /// <summary>
        /// The GetOccurrence overloads only narrow the base result to IDrawingSheet, so the cast
        /// fails unless the base returns a sheet occurrence.
        /// </summary>
        new public IDrawingSheet GetOccurrence(IList<Instance> instancePath)
        {
            return (IDrawingSheet)base.GetOccurrence(instancePath);
        }
        new public IDrawingSheet GetOccurrence(Instance instance)
        {
            return (IDrawingSheet)base.GetOccurrence(instance);
        }
        new public IDrawingSheet GetOccurrence(IDocObject companionOcc)
        {
            return (IDrawingSheet)base.GetOccurrence(companionOcc);
        }

        static DrawingSheetStatic Static { get { return DrawingSheetStatic.Instance; } }
        /// <summary>
        /// Tests the requested type against views, design curves, notes, symbol inserts and images
        /// in that order, and the first match wins. Any other type falls through to the base class.
        /// Each branch filters the freshly wrapped collection down to childType.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDrawingView>(childType)) return DocObjectHelper.Filter<DrawingView>(Views, childType);
            if (TypeHelper.IsType<IDesignCurve>(childType)) return DocObjectHelper.Filter<DesignCurve>(Curves, childType);
            if (TypeHelper.IsType<INote>(childType)) return DocObjectHelper.Filter<Note>(Notes, childType);
            if (TypeHelper.IsType<ISymbolInsert>(childType)) return DocObjectHelper.Filter<SymbolInsert>(SymbolInserts, childType);
            if (TypeHelper.IsType<IImage>(childType)) return DocObjectHelper.Filter<Image>(Images, childType);
            return base.GetChildren(childType);
        }
        public static DrawingSheet Create(Document doc, double width, double height)
        {
            return Static.Create(doc, width, height);
        }
        /// <summary>
        /// Rejects a null format first. It then creates a sheet with the format's width and height
        /// and assigns the format as a second step, so the new sheet takes the template's size
        /// before the format is applied.
        /// </summary>
        public static DrawingSheet Create(Document doc, DrawingSheet format)
        {
            Argument.ObjectIsNotNull("format", format);
            DrawingSheet result = Static.Create(doc, format.Width, format.Height);
            result.Format = format;
            return result;
        }

        public DrawingSheet Format
        {
            // Rewraps the internal sheet's format on every read.
            get { return RemoteObject.Result<DrawingSheet>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Wrap(Subject.Format))); }
            set {
                // Queued as a main-thread write. The null part, the CurrentSheet option and the
                // three flags are passed to SetFormat as they stand.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => Subject.SetFormat((OblaLio.IPart)null, Unwrap("value", value), OblaLio.Drawing.SetFormatOption.CurrentSheet, true, true, false)));
            }
        }

        /// <summary>
        /// Rejects a null collection, then unwraps every view and moves them together. The UV
        /// translation becomes a 3D vector with a Z of 0, so views move only within the sheet
        /// plane.
        /// </summary>
        public void TranslateViews(ICollection<DrawingView> views, VectorUV translation)
        {
            Argument.ObjectIsNotNull("views", views);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => OblaLio.Drawing.DrawingViewHelper.MoveView(DrawingView.Unwrap("views", views), new OblaLio.Geometry.Vector(translation.U, translation.V, 0))));
        }
        public double Scale
        {
            // Both accessors cast the subject to the modifiable-view-scale interface, so they
            // depend on the sheet implementing it.
            get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => ((OblaLio.IHasModifiableViewScale)Subject).Scale)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => ((OblaLio.IHasModifiableViewScale)Subject).Scale = value)); }
        }
        public DrawingViewStyle Style
        {
            // A null rendering mode is mapped as the enum's default value before it is converted
            // to the external style.
            get { return RemoteObject.Result<DrawingViewStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => DrawingViewStyleHelper.ToExternal(Subject.RenderingMode ?? default(OblaLio.RenderingMode)))); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => Subject.RenderingMode = DrawingViewStyleHelper.ToInternal(value))); }
        }
        public bool IsThirdAngle
        {
            // True only when the sheet's default view projection equals ThirdAngle. Read-only,
            // with no setter.
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => ((OblaLio.IUserDetailSettings)Subject.DetailSettings).DefaultViewProjection == OblaLio.MultiViewProjection.ThirdAngle)); }
        }
        /// <summary>
        /// Each read builds a new wrapper collection from the sheet's current view children.
        /// </summary>
        public ICollection<DrawingView> Views { get { return RemoteObject.Result<ICollection<DrawingView>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => DrawingView.Wrap(Subject.GetChildren<OblaLio.Drawing.IDrawingView>()))); } }
        /// <summary>
        /// Builds the same wrapped views as Views and then converts them to the interface element
        /// type.
        /// </summary>
        ICollection<IDrawingView> IDrawingSheet.Views { get { return RemoteObject.Result<ICollection<IDrawingView>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => OblaLio.Collections.CollectionHelper.ConvertAll<DrawingView, IDrawingView>(DrawingView.Wrap(Subject.GetChildren<OblaLio.Drawing.IDrawingView>())))); } }
        /// <summary>
        /// The new width is paired with the height read inside the task, so it is the height at the
        /// time the task runs. For example, on a 0.4 by 0.3 sheet, setting Width to 0.5 calls
        /// SetSize(0.5, 0.3, true, true).
        /// </summary>
        public double Width { get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Subject.Width)); } set { Argument.LengthIsPositive("value", value); RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() => Subject.SetSize(value, Subject.Height, true, true))); } }
        /// <summary>
        /// Mirror of Width: it keeps the current width and replaces only the height.
        /// </summary>
        public double Height { get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Subject.Height)); } set { Argument.LengthIsPositive("value", value); RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() => Subject.SetSize(Subject.Width, value, true, true))); } }
        public bool OverridesDocumentUnits
        {
            // A null result from the helper is reported as false.
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => OblaLio.DocumentUnitHelper.HasIndependentOverrideUnits(Subject) ?? false)); }
            set
            {
                // Returns early when nothing would change, so no set-units command runs.
                if (value == OverridesDocumentUnits)
                    return;
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => {
                    OblaLio.Drawing.IDrawingSheet subject = Subject;
                    // Reads the current primary and alternate units and passes them to the command
                    // unchanged. Only the override toggle carries the new value.
                    OblaLio.Numeric.IUnits units = OblaLio.DocumentUnitHelper.GetUnits(subject);
                    OblaLio.Numeric.IUnits altUnits = OblaLio.DocumentUnitHelper.GetAlternateUnits(subject);
                    bool? toggleOverrideUnits = value;
                    OblaLio.Commands.UserSetUnitsCommand.Execute(subject, units, altUnits, false, true, toggleOverrideUnits);
                }));
            }
        }
        public ICollection<Note> Notes { get { return RemoteObject.Result<ICollection<Note>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Note.Wrap(Subject.GetChildren<OblaLio.Annotations.INote>()))); } }
        public ICollection<SymbolInsert> SymbolInserts{get { return RemoteObject.Result<ICollection<SymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => SymbolInsert.Wrap(Subject.GetChildren<OblaLio.IBlockInstance>()))); }}

        IAnnotationParentMaster IAnnotationParent.Master{get { return this; }}
        /// <summary>
        /// Same note children as Notes, but wrapped through NoteGeneral for the interface view.
        /// </summary>
        ICollection<INote> IAnnotationParent.Notes { get { return RemoteObject.Result<ICollection<INote>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => NoteGeneral.Wrap(Subject.GetChildren<OblaLio.Annotations.INote>()))); } }
        ICollection<ISymbolInsert> IAnnotationParent.SymbolInserts { get { return RemoteObject.Result<ICollection<ISymbolInsert>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => SymbolInsertGeneral.Wrap(Subject.GetChildren<OblaLio.IBlockInstance>()))); } }
        /// <summary>
        /// Annotations on a sheet are placed on the fixed XY plane, which matches the Geometry of
        /// the sheet's shape.
        /// </summary>
        public Plane AnnotationPlane { get { return Plane.PlaneXY; } }

        /// <summary>
        /// Curves come from the sheet's sketch curves, so the subject must implement
        /// ISketchCurveContainer.
        /// </summary>
        public ICollection<DesignCurve> Curves { get { return RemoteObject.Result<ICollection<DesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => DesignCurve.Wrap(((OblaLio.Sketch.ISketchCurveContainer)Subject).SketchCurves))); } }
        IDesignCurveParentMaster IDesignCurveParent.Master { get { return this; } }
        ICollection<IDesignCurve> IDesignCurveParent.Curves{ get { return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => DesignCurveGeneral.Wrap(((OblaLio.Sketch.ISketchCurveContainer)Subject).SketchCurves))); } }

        /// <summary>
        /// Built as an IList and returned through the ICollection property type.
        /// </summary>
        public ICollection<Image> Images { get { return RemoteObject.Result<IList<Image>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Image.Wrap(Subject.GetChildren<OblaLio.IRefImage>()))); } }
        IImageParentMaster IImageParent.Master{ get { return this; } }
        ICollection<IImage> IImageParent.Images { get { return RemoteObject.Result<IList<IImage>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => ImageGeneral.Wrap(Subject.GetChildren<OblaLio.IRefImage>()))); } }

        public ITrimmedSurface<Plane> Shape
        {
            // Lazy creation: the first read builds the TrimmedSurface and later reads return the
            // cached one.
            get { return shape ?? (shape = new TrimmedSurface(this)); }
        }
        ITrimmedSurface IHasTrimmedSurface.Shape { get { return Shape; } }
        ITrimmedGeometry IHasTrimmedGeometry.Shape { get { return Shape; } }

        public UnitsSystem UnitsSystem
        {
            // Reports Metric when the primary units say IsMetric, and Imperial in every other
            // case.
            get { return RemoteObject.Result<UnitsSystem>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => OblaLio.DocumentUnitHelper.GetUnits(Subject).IsMetric ? UnitsSystem.Metric : UnitsSystem.Imperial)); }
            set
            {
                // Returns early when the requested system already matches the getter.
                if (value == this.UnitsSystem) return;
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => {
                    OblaLio.Drawing.IDrawingSheet subject = Subject;
                    OblaLio.Numeric.Units units = OblaLio.DocumentUnitHelper.GetUnits(subject).CreateLocalCopy();
                    OblaLio.Numeric.Units altUnits = OblaLio.DocumentUnitHelper.GetAlternateUnits(subject).CreateLocalCopy();
                    // The copies are passed in swapped positions, so the command receives the
                    // former alternate units as primary and the former primary as alternate. For
                    // example, metric primary with imperial alternate becomes imperial primary
                    // with metric alternate. The override toggle is left null.
                    OblaLio.Commands.UserSetUnitsCommand.Execute(subject, altUnits, units, false, true, new bool?());
                }));
            }
        }
        public GridSettings GridSettings
        {
            // Builds the settings from the primary units' minor tick interval and its count of
            // minor ticks per major tick.
            get { return RemoteObject.Result<GridSettings>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => GridSettings.CreateFromMinorSize(OblaLio.DocumentUnitHelper.GetUnits(Subject).LengthProperties.MinorTickInterval, OblaLio.DocumentUnitHelper.GetUnits(Subject).LengthProperties.MinorsInMajor))); }
            set
            {
                // Compares with the current settings using the == operator and skips the command
                // when they are equal.
                if (value == this.GridSettings) return;
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => {
                    OblaLio.Drawing.IDrawingSheet subject = Subject;
                    // Edits a local copy of the primary units so the new grid values reach the
                    // sheet only through the command. A null alternate is passed alongside it.
                    OblaLio.Numeric.Units local = OblaLio.DocumentUnitHelper.GetUnits(subject).CreateLocalCopy();
                    local.LengthProperties.MinorTickInterval = value.MinorGridSize;
                    local.LengthProperties.MinorsInMajor = value.MinorsPerMajor;
                    OblaLio.Commands.UserSetUnitsCommand.Execute(subject, local, (OblaLio.Numeric.IUnits)null, false, true, new bool?());
                }));
            }
        }

        IShape IHasShape.Shape { get { return Shape; } }
        ISurfaceShape IHasSurfaceShape.Shape { get { return Shape; } }
        ISurfaceShape<Plane> IHasSurfaceShape<Plane>.Shape { get { return Shape; } }

        /// <summary>
        /// Planar shape of the sheet that reads width and height from the owning wrapper on each
        /// call.
        /// </summary>
        class TrimmedSurface : RemoteObject, ITrimmedSurface<Plane>
        {
            readonly DrawingSheet wrapper;
            OblaLio.Drawing.IDrawingSheet Subject { get { return wrapper.Subject; } }
            public TrimmedSurface(DrawingSheet wrapper)
            {
                this.wrapper = wrapper;
            }

            /// <summary>
            /// Clamps the point onto the sheet rectangle first, then projects the clamped point
            /// onto the plane to get its surface evaluation.
            /// </summary>
            SurfaceEvaluation ITrimmedSurface.ProjectPoint(Point point)
            {
                return Geometry.ProjectPoint(ProjectPoint(point));
            }
            /// <summary>
            /// The UV box spans 0 to width in U and 0 to height in V, matching the rectangle's
            /// corners at the origin and at (width, height).
            /// </summary>
            public BoxUV BoxUV
            {
                get
                {
                    return RemoteObject.Result<BoxUV>(Access.Read, UseThread.Any, (() => {
                        OblaLio.Drawing.IDrawingSheet subject = Subject;
                        return BoxUV.Create(Interval.Create(0.0, subject.Width), Interval.Create(0.0, subject.Height));
                    }));
                }
            }
            /// <summary>
            /// Width times height, for example 0.4 * 0.3 = 0.12 for a 0.4 by 0.3 sheet.
            /// </summary>
            public double Area { get { return RemoteObject.Result<double>(Access.Read, UseThread.Any, (() => {
                OblaLio.Drawing.IDrawingSheet subject = Subject;
                return subject.Width * subject.Height;
            })); } }
            /// <summary>
            /// Twice the sum of the sides, for example 2 * (0.4 + 0.3) = 1.4.
            /// </summary>
            public double Perimeter { get { return RemoteObject.Result<double>(Access.Read, UseThread.Any, (() => {
                OblaLio.Drawing.IDrawingSheet subject = Subject;
                return 2.0 * (subject.Width + subject.Height);
            })); } }
            public bool ContainsParam(PointUV param)
            {
                return BoxUV.ContainsParam(param);
            }
            /// <summary>
            /// Rejects a null segment. It then intersects the unbounded XY plane with the segment's
            /// full curve geometry.
            /// </summary>
            public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
            {
                Argument.ObjectIsNotNull("segment", segment);
                return RemoteObject.Result<ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>>(Access.Read, UseThread.Any, (() => {
                    ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> intPts = Geometry.IntersectCurve(segment.Geometry);
                    IntPoint<SurfaceEvaluation, CurveEvaluation> intPt;
                    // The intersections are returned only when the helper finds exactly one point
                    // and that point lies in the sheet's UV box and within the segment's bounds.
                    // Every other case, including zero or several points, gives the shared empty
                    // collection.
                    if (OblaLio.Collections.CollectionHelper.TryGetSingleMember<IntPoint<SurfaceEvaluation, CurveEvaluation>>(intPts, out intPt))
                    {
                        if (BoxUV.ContainsParam(intPt.EvaluationA.Param) && segment.Bounds.Contains(intPt.EvaluationB.Param))
                            return intPts;
                    }
                    return OblaLio.Collections.EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;
                }));
            }
            public Plane Geometry { get { return Plane.PlaneXY; } }
            Surface ISurfaceShape.Geometry{ get { return Geometry; } }
            /// <summary>
            /// Runs the shared closest-separation helper against this shape inside a read.
            /// </summary>
            public Separation GetClosestSeparation(ITrimmedGeometry other)
            {
                return RemoteObject.Result<Separation>(Access.Read, UseThread.Any, (() => TrimmedGeometryHelper.GetClosestSeparation(this, other)));
            }
            OblaLio.Api.V9.Geometry.Geometry IShape.Geometry { get { return Geometry; } }
            /// <summary>
            /// Returns the plane when TFilter passes TypeHelper.IsType against Plane, and
            /// default(TFilter) in every other case.
            /// </summary>
            public TFilter GetGeometry<TFilter>() where TFilter : OblaLio.Api.V9.Geometry.Geometry
            {
                return RemoteObject.Result<TFilter>(Access.Read, UseThread.Any, (() => {
                    if (TypeHelper.IsType<Plane>(typeof(TFilter)))
                        return (TFilter)(object)Geometry;
                    return default(TFilter);
                }));
            }
            public bool IsReversed { get { return false; } }
            public Box GetBoundingBox(Matrix trans)
            {
                return GetBoundingBox(trans, false);
            }
            /// <summary>
            /// Transforms the box spanned by the origin and the (width, height, 0) corner by the
            /// unwrapped matrix. The one-argument overload passes false for tight.
            /// </summary>
            public Box GetBoundingBox(Matrix trans, bool tight)
            {
                return RemoteObject.Result<Box>(Access.Read, UseThread.Any, (() => {
                    OblaLio.Drawing.IDrawingSheet subject = Subject;
                    return Box.Wrap(Matrix.Unwrap("trans", trans) * new OblaLio.Geometry.Box(new OblaLio.Geometry.Point3D[]
                    {
                        OblaLio.Geometry.Point3D.Origin,
                        new OblaLio.Geometry.Point3D(subject.Width, subject.Height, 0.0)
                    }));
                }));
            }
            /// <summary>
            /// Rejects zero directions and any pair that is not perpendicular before reading the
            /// sheet.
            /// </summary>
            public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
            {
                Argument.DirectionIsNotZero("dirA", dirA);
                Argument.DirectionIsNotZero("dirB", dirB);
                Argument.DirectionIsNotZero("dirC", dirC);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
                Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
                Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
                return RemoteObject.Result<Point>(Access.Read, UseThread.Any, (() => {
                    OblaLio.Drawing.IDrawingSheet subject = Subject;
                    double width = subject.Width;
                    double height = subject.Height;
                    OblaLio.Geometry.Point3D point3D;
                    // The candidates are the rectangle's four corners. Error.OperationFailed is
                    // thrown when the helper cannot choose one.
                    if (!BoundedHelper.TryGetExtremePoint(new OblaLio.Geometry.Point3D[]
                    {
                        OblaLio.Geometry.Point3D.Origin,
                        new OblaLio.Geometry.Point3D(width, 0.0, 0.0),
                        new OblaLio.Geometry.Point3D(0.0, height, 0.0),
                        new OblaLio.Geometry.Point3D(width, height, 0.0)
                    }, Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out point3D))
                    {
                        throw Error.OperationFailed;
                    }
                    return Point.Wrap(point3D);
                }));
            }
            /// <summary>
            /// Projects the point onto the plane, then clamps U and V into the UV box. For example,
            /// on a 0.4 by 0.3 sheet, a projection at (0.5, -0.1) is clamped to (0.4, 0) and
            /// evaluated back to a 3D point.
            /// </summary>
            public Point ProjectPoint(Point point)
            {
                Plane geometry = Geometry;
                PointUV param = geometry.ProjectPoint(point).Param;
                BoxUV boundingBox = BoxUV;
                double u = param.U;
                u = Math.Max(boundingBox.RangeU.Start, u);
                u = Math.Min(boundingBox.RangeU.End, u);
                double v = param.V;
                v = Math.Max(boundingBox.RangeV.Start, v);
                v = Math.Min(boundingBox.RangeV.End, v);
                return geometry.Evaluate(PointUV.Create(u, v)).Point;
            }
            /// <summary>
            /// True only when the point lies on the plane and its projected parameter falls inside
            /// the sheet's UV box.
            /// </summary>
            public bool ContainsPoint(Point point)
            {
                Plane geometry = Geometry;
                return geometry.ContainsPoint(point) && BoxUV.ContainsParam(geometry.ProjectPoint(point).Param);
            }

        }


        /// <summary>
        /// Registered by its Extension attribute for internal drawing sheets. It builds the
        /// DrawingSheet wrapper that the Wrap cast relies on.
        /// </summary>
        [Extension(typeof(OblaLio.Drawing.IDrawingSheet))]
        new internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject)
            {
                return new DrawingSheet((OblaLio.Drawing.IDrawingSheet)subject);
            }
        }

    }
}
