/*
 * Wraps internal document objects as public API objects for coordinate systems and cylindrical
 * bends, and converts emboss options between the API form and the command form. Each wrapper holds
 * an internal subject, reaches it through Unwrap, and runs its reads and writes inside
 * RemoteObject.Result or RemoteObject.Execute with a read or write access mode.
 * CylindricalBendGeneral stands for a bend occurrence and forwards radius and die width to its
 * master CylindricalBend. Coordinate system creation goes through a CoordinateSystemStatic that is
 * created on first use. EmbossOptions checks ranges in its setters, and two helper classes map its
 * values and its treatment enum to and from the command's options.
 */
namespace OblaLio.Api.V9 {
    /// <summary>
    /// Public wrapper over an internal coordinate system. It is its own master, answers axis-type
    /// child queries from its axes, and builds its shape from the subject's origin point.
    /// </summary>
    public class CoordinateSystem : DocObject, ICoordinateSystem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, OblaLio.Api.V9.Geometry.IHasFrame, ITransformable, OblaLio.Api.V9.Geometry.IHasCurveShape<OblaLio.Api.V9.Geometry.PointCurve>, OblaLio.Api.V9.Geometry.IHasCurveShape, IHasShape, IHasLayer, IHasName {
        /// <summary>
        /// Holds the CoordinateSystemStatic used by the static Create overloads. It is filled on
        /// the first access to Static and reused after that.
        /// </summary>
        private static CoordinateSystemStatic factory;
        internal CoordinateSystem(OblaLio.ICoordinateSystem subject) : base(subject) {
        }
        /// <summary>
        /// Resolves the internal subject through the static Unwrap with the argument name "this".
        /// Every member below works on the subject this wrapper was built for.
        /// </summary>
        private OblaLio.ICoordinateSystem Subject {
            get {
                return ((OblaLio.ICoordinateSystem)(Unwrap("this", this)));
            }
        }
        /// <summary>
        /// Delegates to DocObject.Wrap and casts the result. The cast holds when the wrapper built
        /// for an ICoordinateSystem subject is a CoordinateSystem, which is what the nested Creator
        /// produces.
        /// </summary>
        internal static OblaLio.Api.V9.CoordinateSystem Wrap(OblaLio.ICoordinateSystem subject) {
            return ((CoordinateSystem)(OblaLio.Api.V9.DocObject.Wrap(subject)));
        }
        /// <summary>
        /// Converts each subject with the single-object Wrap and returns the results as an array
        /// typed as a collection.
        /// </summary>
        internal static System.Collections.Generic.ICollection<CoordinateSystem> Wrap(System.Collections.Generic.ICollection<OblaLio.ICoordinateSystem> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate (OblaLio.ICoordinateSystem subject) {
                        return Wrap(subject);
                    });
        }
        /// <summary>
        /// Does the same per-element conversion for lists.
        /// </summary>
        internal static System.Collections.Generic.IList<CoordinateSystem> Wrap(System.Collections.Generic.IList<OblaLio.ICoordinateSystem> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, delegate (OblaLio.ICoordinateSystem subject) {
                        return Wrap(subject);
                    });
        }
        /// <summary>
        /// Inverse of Wrap. It hands argName on to DocObject.Unwrap unchanged and casts the subject
        /// back to the internal interface.
        /// </summary>
        internal static OblaLio.ICoordinateSystem Unwrap(string argName, CoordinateSystem wrapper) {
            return ((OblaLio.ICoordinateSystem)(OblaLio.Api.V9.DocObject.Unwrap(argName, wrapper)));
        }
        internal static System.Collections.Generic.ICollection<OblaLio.ICoordinateSystem> Unwrap(string argName, System.Collections.Generic.ICollection<CoordinateSystem> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (OblaLio.Api.V9.CoordinateSystem wrapper) {
                        return Unwrap(argName, wrapper);
                    });
        }
        /// <summary>
        /// Unwraps each wrapper in the list with the same argName.
        /// </summary>
        internal static System.Collections.Generic.IList<OblaLio.ICoordinateSystem> Unwrap(string argName, System.Collections.Generic.IList<CoordinateSystem> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (OblaLio.Api.V9.CoordinateSystem wrapper) {
                        return Unwrap(argName, wrapper);
                    });
        }
        /// <summary>
        /// Moniker typed to the concrete class, built from the subject. The explicit interface
        /// version below builds a moniker typed to ICoordinateSystem from the same subject.
        /// </summary>
        public Moniker<OblaLio.Api.V9.CoordinateSystem> Moniker {
            get {
                return Moniker<CoordinateSystem>.GetMoniker(Subject);
            }
        }
        OblaLio.Api.V9.Moniker<ICoordinateSystem> OblaLio.Api.V9.ICoordinateSystem.Moniker {
            get {
                return Moniker<ICoordinateSystem>.GetMoniker(Subject);
            }
        }
        /// <summary>
        /// An object wrapped here is treated as a master, so Master returns itself and Original
        /// returns null.
        /// </summary>
        OblaLio.Api.V9.CoordinateSystem OblaLio.Api.V9.ICoordinateSystem.Master {
            get {
                return this;
            }
        }
        OblaLio.Api.V9.ICoordinateSystem OblaLio.Api.V9.ICoordinateSystem.Original {
            get {
                return null;
            }
        }
        /// <summary>
        /// Each GetOccurrence overload calls the base lookup and casts the result to
        /// ICoordinateSystem.
        /// </summary>
        public OblaLio.Api.V9.ICoordinateSystem GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
            return ((ICoordinateSystem)(base.GetOccurrence(instancePath)));
        }
        public OblaLio.Api.V9.ICoordinateSystem GetOccurrence(Instance instance) {
            return ((ICoordinateSystem)(base.GetOccurrence(instance)));
        }
        public OblaLio.Api.V9.ICoordinateSystem GetOccurrence(IDocObject companionOcc) {
            return ((ICoordinateSystem)(base.GetOccurrence(companionOcc)));
        }
        /// <summary>
        /// Creates the factory through SingleCall.Create on first use. Later calls return the
        /// stored instance.
        /// </summary>
        private static OblaLio.Api.V9.CoordinateSystemStatic Static {
            get {
                if ((factory == null)) {
                    factory = SingleCall.Create<CoordinateSystemStatic>();
                }
                return factory;
            }
        }
        /// <summary>
        /// Answers child queries for axis types from Axes, filtered by the requested type. Any
        /// other type goes to the base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(System.Type childType) {
            if (TypeHelper.IsType<ICoordinateAxis>(childType)) {
                return DocObjectHelper.Filter<CoordinateAxis>(this.Axes, childType);
            }
            return base.GetChildren(childType);
        }
        /// <summary>
        /// Both Create overloads hand off to the Static factory, which checks the arguments and
        /// performs the creation.
        /// </summary>
        public static CoordinateSystem Create(Part parent, string name, OblaLio.Api.V9.Geometry.Frame frame) {
            return Static.Create(parent, name, frame);
        }
        public static ICoordinateSystem Create(IPart parent, string name, OblaLio.Api.V9.Geometry.Frame frame) {
            return Static.Create(parent, name, frame);
        }
        /// <summary>
        /// Casts the base parent to Part. The interface view below returns the same object typed as
        /// IPart.
        /// </summary>
        public OblaLio.Api.V9.Part Parent {
            get {
                return ((Part)(base.Parent));
            }
        }
        OblaLio.Api.V9.IPart OblaLio.Api.V9.ICoordinateSystem.Parent {
            get {
                return Parent;
            }
        }
        /// <summary>
        /// A subject that reports IsDefault is treated as read-only. Setters that call
        /// CheckReadOnly refuse to change it.
        /// </summary>
        public bool IsReadOnly {
            get {
                return Subject.IsDefault;
            }
        }
        /// <summary>
        /// Throws Error.ReadOnly before the remote write starts, so a read-only subject is never
        /// handed to the write call.
        /// </summary>
        private void CheckReadOnly() {
            if (IsReadOnly) {
                throw Error.ReadOnly;
            }
        }
        /// <summary>
        /// Reads the subject's ICoordinateSystemAxis children under read access and wraps them as
        /// CoordinateAxis. The interface version below wraps the same children with
        /// CoordinateAxisGeneral instead.
        /// </summary>
        public System.Collections.Generic.ICollection<CoordinateAxis> Axes {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return CoordinateAxis.Wrap(((IEvaluation)(Subject)).GetChildren<ICoordinateSystemAxis>());
                        });
            }
        }
        System.Collections.Generic.ICollection<OblaLio.Api.V9.ICoordinateAxis> OblaLio.Api.V9.ICoordinateSystem.Axes {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return CoordinateAxisGeneral.Wrap(((IEvaluation)(Subject)).GetChildren<ICoordinateSystemAxis>());
                        });
            }
        }
        /// <summary>
        /// Scans the axis children and returns the first one whose AxisId maps to the requested
        /// AxisType. If no child carries that type, the result is null rather than an exception.
        /// </summary>
        public OblaLio.Api.V9.CoordinateAxis GetAxis(AxisType axisType) {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                        foreach (OblaLio.ICoordinateSystemAxis axis in ((IEvaluation)(Subject)).GetChildren<ICoordinateSystemAxis>()) {
                            if ((CoordinateAxis.GetAxisType(axis.AxisId) == axisType)) {
                                return CoordinateAxis.Wrap(axis);
                            }
                        }
                        return null;
                    });
        }
        OblaLio.Api.V9.ICoordinateAxis OblaLio.Api.V9.ICoordinateSystem.GetAxis(AxisType axisType) {
            return GetAxis(axisType);
        }
        /// <summary>
        /// The getter reads directly under read access. The setter checks read-only first and then
        /// writes under write access.
        /// </summary>
        public bool IsLeftHanded {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return Subject.IsLeftHanded;
                        });
            }
            set {
                this.CheckReadOnly();
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
                            Subject.IsLeftHanded = value;
                        });
            }
        }
        /// <summary>
        /// Unwraps the API matrix to the internal one and applies it through the subject's
        /// ITransformable interface inside a write call, after the read-only check.
        /// </summary>
        public void Transform(OblaLio.Api.V9.Geometry.Matrix trans) {
            this.CheckReadOnly();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
                        ((OblaLio.Geometry.ITransformable)(Subject)).Transform(OblaLio.Api.V9.Geometry.Matrix.Unwrap("trans", trans));
                    });
        }
        /// <summary>
        /// Layer lookup and assignment go through LayerHelper on the subject, each inside its own
        /// remote call.
        /// </summary>
        public OblaLio.Api.V9.Layer Layer {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return LayerHelper.GetLayer(Subject);
                        });
            }
            set {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
                            LayerHelper.SetLayer(Subject, value);
                        });
            }
        }
        /// <summary>
        /// Returns null, so no default visibility is supplied for coordinate systems.
        /// </summary>
        public System.Nullable<bool> DefaultVisibility {
            get {
                return null;
            }
        }
        OblaLio.Api.V9.IHasLayer OblaLio.Api.V9.IHasVisibility.Master {
            get {
                return this;
            }
        }
        /// <summary>
        /// Visibility is read and written per appearance context through VisibilityHelper.
        /// GetVisibility returns the nullable setting, while IsVisible returns the plain bool from
        /// VisibilityHelper.IsVisible.
        /// </summary>
        public System.Nullable<bool> GetVisibility(IAppearanceContext context) {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                        return VisibilityHelper.GetVisible(Subject, context);
                    });
        }
        /// <summary>
        /// Refuses a read-only subject before writing the visibility setting for the given context.
        /// </summary>
        public void SetVisibility(IAppearanceContext context, System.Nullable<bool> visible) {
            this.CheckReadOnly();
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
                        VisibilityHelper.SetVisible(Subject, context, visible);
                    });
        }
        public bool IsVisible(IAppearanceContext context) {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                        return VisibilityHelper.IsVisible(Subject, context);
                    });
        }
        /// <summary>
        /// Name access goes through NameHelper. The setter rejects a read-only subject before the
        /// write.
        /// </summary>
        public string Name {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return NameHelper.GetName(Subject);
                        });
            }
            set {
                this.CheckReadOnly();
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
                            NameHelper.SetName(Subject, value);
                        });
            }
        }
        /// <summary>
        /// Reads the frame through the subject's IFramedEvaluation interface and wraps it as an API
        /// Frame. The property has no setter.
        /// </summary>
        public OblaLio.Api.V9.Geometry.Frame Frame {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return OblaLio.Api.V9.Geometry.Frame.Wrap(((IFramedEvaluation)(Subject)).Frame);
                        });
            }
        }
        public OblaLio.Api.V9.Geometry.ICurveShape<OblaLio.Api.V9.Geometry.PointCurve> Shape {
            get {
                // The origin is read and wrapped inside RemoteObject.Result, so Subject.Origin is
                // accessed under the remote read call.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            OblaLio.Api.V9.Geometry.PointCurve origin = OblaLio.Api.V9.Geometry.PointCurve.Wrap(new OblaLio.Geometry.PointGeometryCurve(Subject.Origin));
                            return new OblaLio.Api.V9.Geometry.CurveShape<OblaLio.Api.V9.Geometry.PointCurve>(origin, false);
                        });
            }
        }
        /// <summary>
        /// Both untyped Shape views return the same typed point-curve shape as the public Shape
        /// property.
        /// </summary>
        OblaLio.Api.V9.Geometry.ICurveShape OblaLio.Api.V9.Geometry.IHasCurveShape.Shape {
            get {
                return Shape;
            }
        }
        OblaLio.Api.V9.Geometry.IShape OblaLio.Api.V9.IHasShape.Shape {
            get {
                return Shape;
            }
        }
        /// <summary>
        /// Tagged with the internal ICoordinateSystem type. CreateWrapper casts the given subject
        /// to that type, so a subject of any other type throws InvalidCastException.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.ICoordinateSystem))]
        internal class Creator : OblaLio.Api.V9.WrapperCreator<IEvaluation, OblaLio.Api.V9.IDocObject> {
            public override OblaLio.Api.V9.IDocObject CreateWrapper(IEvaluation subject) {
                return new CoordinateSystem(((OblaLio.ICoordinateSystem)(subject)));
            }
        }
    }
    /// <summary>
    /// Performs coordinate system creation for the static Create methods. Argument checks run
    /// before any remote call starts.
    /// </summary>
    internal class CoordinateSystemStatic : RemoteStatic {
        public OblaLio.Api.V9.CoordinateSystem Create(Part parent, string name, OblaLio.Api.V9.Geometry.Frame frame) {
            // Rejects a null parent, an empty name and a name that trimming would change. The
            // first failing check throws, so nothing is created.
            Argument.ObjectIsNotNull("parent", parent);
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            // Creation runs under write access. The parent and frame are unwrapped inside the call
            // and the new subject is wrapped back. Note that the internal Create takes the frame
            // before the name.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
                        return CoordinateSystem.Wrap(OblaLio.CoordinateSystem.Create(Part.Unwrap("parent", parent), OblaLio.Api.V9.Geometry.Frame.Unwrap("frame", frame), name));
                    });
        }
        /// <summary>
        /// Creates the coordinate system in parent.Master, with the frame mapped into master space
        /// by parent.TransformToMaster, then returns the occurrence seen through parent. The name
        /// checks happen in the Part overload it calls.
        /// </summary>
        public OblaLio.Api.V9.ICoordinateSystem Create(IPart parent, string name, OblaLio.Api.V9.Geometry.Frame frame) {
            Argument.ObjectIsNotNull("parent", parent);
            return Create(parent.Master, name, (parent.TransformToMaster * frame)).GetOccurrence(parent);
        }
    }
    /// <summary>
    /// Wrapper for a bend occurrence. Die width and radius are delegated to the master
    /// CylindricalBend, while hem conversion acts on the occurrence subject itself.
    /// </summary>
    internal class CylindricalBendGeneral : AxialBendGeneral, ICylindricalBend, IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle, IHasBendRadius {
        internal CylindricalBendGeneral(OblaLio.SheetMetal.ISheetMetalJunctionOcc subject) : base(subject) {
        }
        internal OblaLio.SheetMetal.ISheetMetalJunctionOcc RawSubject {
            get {
                return base.RawSubject;
            }
        }
        /// <summary>
        /// Resolves the occurrence junction through the inherited Unwrap with the argument name
        /// "this".
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalJunctionOcc Subject {
            get {
                return ((OblaLio.SheetMetal.ISheetMetalJunctionOcc)(Unwrap("this", this)));
            }
        }
        /// <summary>
        /// Delegates to AxialBendGeneral.Wrap and casts the result to ICylindricalBend.
        /// </summary>
        internal static OblaLio.Api.V9.ICylindricalBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject) {
            return ((ICylindricalBend)(OblaLio.Api.V9.AxialBendGeneral.Wrap(subject)));
        }
        internal static System.Collections.Generic.ICollection<ICylindricalBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static System.Collections.Generic.IList<ICylindricalBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// Casts the wrapper to IAxialBend to reach the base Unwrap and returns the junction it
        /// yields.
        /// </summary>
        internal static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, ICylindricalBend wrapper) {
            return OblaLio.Api.V9.AxialBendGeneral.Unwrap(argName, ((IAxialBend)(wrapper)));
        }
        internal static System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.ICollection<ICylindricalBend> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (OblaLio.Api.V9.ICylindricalBend wrapper) {
                        return Unwrap(argName, wrapper);
                    });
        }
        internal static System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.IList<ICylindricalBend> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (OblaLio.Api.V9.ICylindricalBend wrapper) {
                        return Unwrap(argName, wrapper);
                    });
        }
        /// <summary>
        /// Builds a moniker typed to ICylindricalBend from the occurrence subject.
        /// </summary>
        public Moniker<OblaLio.Api.V9.ICylindricalBend> Moniker {
            get {
                return Moniker<ICylindricalBend>.GetMoniker(Subject);
            }
        }
        /// <summary>
        /// Original and Master come from the base class, cast to the cylindrical types.
        /// </summary>
        public OblaLio.Api.V9.ICylindricalBend Original {
            get {
                return ((ICylindricalBend)(base.Original));
            }
        }
        public OblaLio.Api.V9.CylindricalBend Master {
            get {
                return ((CylindricalBend)(base.Master));
            }
        }
        /// <summary>
        /// Each GetOccurrence overload casts the base result to ICylindricalBend.
        /// </summary>
        public OblaLio.Api.V9.ICylindricalBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
            return ((ICylindricalBend)(base.GetOccurrence(instancePath)));
        }
        public OblaLio.Api.V9.ICylindricalBend GetOccurrence(Instance instance) {
            return ((ICylindricalBend)(base.GetOccurrence(instance)));
        }
        public OblaLio.Api.V9.ICylindricalBend GetOccurrence(IDocObject companionOcc) {
            return ((ICylindricalBend)(base.GetOccurrence(companionOcc)));
        }
        /// <summary>
        /// Reads and writes go to the master bend, so a change made through this occurrence is
        /// applied to the master's junction.
        /// </summary>
        public System.Nullable<double> VDieWidth {
            get {
                return Master.VDieWidth;
            }
            set {
                Master.VDieWidth = value;
            }
        }
        /// <summary>
        /// Runs IdentifyHem on the occurrence subject under write access and wraps the result as a
        /// general hem bend wrapper.
        /// </summary>
        public OblaLio.Api.V9.IHemBend ConvertToHem() {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
                        return HemBendGeneral.Wrap(OblaLio.Commands.SheetMetal.IdentifyHemsCommand.IdentifyHem(Subject));
                    });
        }
        /// <summary>
        /// Delegates to the master, whose getter computes the radius from the junction geometry and
        /// whose setter issues a command.
        /// </summary>
        public double InnerRadius {
            get {
                return Master.InnerRadius;
            }
            set {
                Master.InnerRadius = value;
            }
        }
        [ExtensionAttribute(typeof(OblaLio.SheetMetal.ISheetMetalJunctionOcc))]
        internal class Creator : OblaLio.Api.V9.WrapperCreator<IEvaluation, OblaLio.Api.V9.IDocObject> {
            public override OblaLio.Api.V9.IDocObject CreateWrapper(IEvaluation subject) {
                return new CylindricalBendGeneral(((OblaLio.SheetMetal.ISheetMetalJunctionOcc)(subject)));
            }
        }
    }
    /// <summary>
    /// Wrapper for a master bend junction. It reads die width and radius from the subject and its
    /// geometry, and writes them through commands.
    /// </summary>
    public class CylindricalBend : AxialBend, ICylindricalBend, IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle, IHasBendRadius {
        internal CylindricalBend(OblaLio.SheetMetal.ISheetMetalJunction subject) : base(subject) {
        }
        /// <summary>
        /// Resolves the junction through the static Unwrap with the argument name "this".
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalJunction Subject {
            get {
                return Unwrap("this", this);
            }
        }
        /// <summary>
        /// Delegates to AxialBend.Wrap and casts the result to CylindricalBend.
        /// </summary>
        internal static OblaLio.Api.V9.CylindricalBend Wrap(OblaLio.SheetMetal.ISheetMetalJunction subject) {
            return ((CylindricalBend)(OblaLio.Api.V9.AxialBend.Wrap(subject)));
        }
        internal static System.Collections.Generic.ICollection<CylindricalBend> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static System.Collections.Generic.IList<CylindricalBend> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> subjects) {
            return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
        }
        /// <summary>
        /// Passes straight through to AxialBend.Unwrap.
        /// </summary>
        internal static OblaLio.SheetMetal.ISheetMetalJunction Unwrap(string argName, CylindricalBend wrapper) {
            return OblaLio.Api.V9.AxialBend.Unwrap(argName, wrapper);
        }
        internal static System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.ICollection<CylindricalBend> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (OblaLio.Api.V9.CylindricalBend wrapper) {
                        return Unwrap(argName, wrapper);
                    });
        }
        internal static System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalJunction> Unwrap(string argName, System.Collections.Generic.IList<CylindricalBend> wrappers) {
            return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (OblaLio.Api.V9.CylindricalBend wrapper) {
                        return Unwrap(argName, wrapper);
                    });
        }
        /// <summary>
        /// Moniker typed to the concrete class. The interface version below builds one typed to
        /// ICylindricalBend from the same subject.
        /// </summary>
        public Moniker<OblaLio.Api.V9.CylindricalBend> Moniker {
            get {
                return Moniker<CylindricalBend>.GetMoniker(Subject);
            }
        }
        OblaLio.Api.V9.Moniker<ICylindricalBend> OblaLio.Api.V9.ICylindricalBend.Moniker {
            get {
                return Moniker<ICylindricalBend>.GetMoniker(Subject);
            }
        }
        /// <summary>
        /// As a master, this wrapper is its own Master and has no Original.
        /// </summary>
        OblaLio.Api.V9.CylindricalBend OblaLio.Api.V9.ICylindricalBend.Master {
            get {
                return this;
            }
        }
        OblaLio.Api.V9.ICylindricalBend OblaLio.Api.V9.ICylindricalBend.Original {
            get {
                return null;
            }
        }
        /// <summary>
        /// Each GetOccurrence overload casts the base result to ICylindricalBend.
        /// </summary>
        public OblaLio.Api.V9.ICylindricalBend GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
            return ((ICylindricalBend)(base.GetOccurrence(instancePath)));
        }
        public OblaLio.Api.V9.ICylindricalBend GetOccurrence(Instance instance) {
            return ((ICylindricalBend)(base.GetOccurrence(instance)));
        }
        public OblaLio.Api.V9.ICylindricalBend GetOccurrence(IDocObject companionOcc) {
            return ((ICylindricalBend)(base.GetOccurrence(companionOcc)));
        }
        /// <summary>
        /// Deduction and allowance are linked by one relation: deduction plus allowance equals
        /// twice the setback at innerRadius + thickness for bendAngle. With innerRadius 1 and
        /// thickness 2, the setback is taken at 3. If GetSetback returns 5 there and the allowance
        /// is 4, the deduction is 10 − 4 = 6.
        /// </summary>
        public static double ToDeduction(double bendAllowance, double innerRadius, double thickness, double bendAngle) {
            return ((2 * OblaLio.SheetMetal.SheetMetalGeometry.GetSetback((innerRadius + thickness), bendAngle)) - bendAllowance);
        }
        /// <summary>
        /// Inverse of ToDeduction. With the same setback of 5, a deduction of 6 gives back an
        /// allowance of 4.
        /// </summary>
        public static double ToAllowance(double bendDeduction, double innerRadius, double thickness, double bendAngle) {
            return ((2 * OblaLio.SheetMetal.SheetMetalGeometry.GetSetback((innerRadius + thickness), bendAngle)) - bendDeduction);
        }
        /// <summary>
        /// The getter reads VeeDieWidth under read access. A null value is passed to the command as
        /// it is, while a present value must be a non-negative length.
        /// </summary>
        public System.Nullable<double> VDieWidth {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            return Subject.VeeDieWidth;
                        });
            }
            set {
                if (value.HasValue) {
                    OblaLio.Api.V9.Argument.LengthIsNotNegative("value", value.Value);
                }
                // Runs on the main thread through ModifySheetMetalBendVeeDieWidthCommand, with the
                // active interaction window and a one-item collection holding this junction,
                // rather than setting the subject property directly.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            this.ExecuteCommand(new OblaLio.Commands.SheetMetal.ModifySheetMetalBendVeeDieWidthCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.Collections.CollectionHelper.Collection(Subject), value));
                        });
            }
        }
        /// <summary>
        /// The interface version returns the concrete HemBend from ConvertToHem below.
        /// </summary>
        OblaLio.Api.V9.IHemBend OblaLio.Api.V9.ICylindricalBend.ConvertToHem() {
            return ConvertToHem();
        }
        /// <summary>
        /// Same IdentifyHem call as the occurrence wrapper, but the result is wrapped as a master
        /// HemBend.
        /// </summary>
        public OblaLio.Api.V9.HemBend ConvertToHem() {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
                        return HemBend.Wrap(OblaLio.Commands.SheetMetal.IdentifyHemsCommand.IdentifyHem(Subject));
                    });
        }
        /// <summary>
        /// Computes the inner radius from the junction geometry on each read. The offset it also
        /// yields is discarded, and a failed computation throws InvalidOperationException.
        /// </summary>
        public double InnerRadius {
            get {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
                            double innerRadius;
                            double offset;
                            if (GetJunctionGeometry().ComputeBendRadius(out innerRadius, out offset)) {
                                return innerRadius;
                            }
                            throw new System.InvalidOperationException("Could not compute bend radius.");
                        });
            }
            set {
                // As with VDieWidth, the write runs on the main thread through a command. The
                // radius is passed as a nullable value and null is passed for the command's last
                // argument.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate() {
                            this.ExecuteCommand(new OblaLio.Commands.SheetMetal.ModifySheetMetalBendRadiusCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.Collections.CollectionHelper.Collection(Subject), new System.Nullable<double>(value), null));
                        });
            }
        }
        /// <summary>
        /// Tagged with ISheetMetalJunction. CreateWrapper casts the subject to that type and builds
        /// a master bend wrapper from it.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]
        internal class Creator : OblaLio.Api.V9.WrapperCreator<IEvaluation, OblaLio.Api.V9.IDocObject> {
            public override OblaLio.Api.V9.IDocObject CreateWrapper(IEvaluation subject) {
                return new CylindricalBend(((OblaLio.SheetMetal.ISheetMetalJunction)(subject)));
            }
        }
    }
    /// <summary>
    /// Serializable value type whose numeric fields start at zero. Zero passes every setter's rule,
    /// so a default instance holds valid numbers.
    /// </summary>
    [System.SerializableAttribute()]
    public struct EmbossOptions {
        private double draftAngle;
        private double topRadius;
        private double bottomRadius;
        /// <summary>
        /// The accepted range is [0, π/2). AngleIsNotNegative rejects a negative angle, and any
        /// value that Accuracy.CompareAngles rates equal to or above π/2 throws
        /// ArgumentOutOfRangeException. For example, 0.5 is kept, while π/2 itself fails.
        /// </summary>
        public double DraftAngle {
            get {
                return this.draftAngle;
            }
            set {
                OblaLio.Api.V9.Argument.AngleIsNotNegative("value", value);
                if ((OblaLio.Api.V9.Geometry.Accuracy.CompareAngles((System.Math.PI / 2), value) <= 0)) {
                    throw new System.ArgumentOutOfRangeException("value", "The draft angle must be less than 90 degrees.");
                }
                this.draftAngle = value;
            }
        }
        /// <summary>
        /// Radii must be non-negative lengths. Zero is allowed, and ToInternal leaves the matching
        /// round radius unset for it.
        /// </summary>
        public double TopRadius {
            get {
                return this.topRadius;
            }
            set {
                OblaLio.Api.V9.Argument.LengthIsNotNegative("value", value);
                this.topRadius = value;
            }
        }
        public double BottomRadius {
            get {
                return this.bottomRadius;
            }
            set {
                OblaLio.Api.V9.Argument.LengthIsNotNegative("value", value);
                this.bottomRadius = value;
            }
        }
        /// <summary>
        /// Passed through unchanged in both conversions.
        /// </summary>
        public bool RemoveTopFace {
            get;
            set;
        }
        public OblaLio.Api.V9.EmbossTreatment Treatment {
            get;
            set;
        }
    }
    /// <summary>
    /// Extension methods that convert between the API struct and the command's emboss options.
    /// </summary>
    internal static class EmbossOptionsHelper {
        /// <summary>
        /// Unset values become zero: a missing draft angle gives 0, and a missing round radius
        /// gives 0, otherwise its Inner value is used. The assignments go through the API setters,
        /// so a command value outside their ranges throws here.
        /// </summary>
        public static OblaLio.Api.V9.EmbossOptions ToExternal(this OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.EmbossOptions options) {
            OblaLio.Api.V9.EmbossOptions external = default(OblaLio.Api.V9.EmbossOptions);
            external.DraftAngle = (options.DraftAngle ?? 0);
            external.TopRadius = ((options.TopRoundRadius != null) ? options.TopRoundRadius.Inner : 0);
            external.BottomRadius = ((options.BottomRoundRadius != null) ? options.BottomRoundRadius.Inner : 0);
            external.RemoveTopFace = options.RemoveTopFace;
            external.Treatment = options.ThicknessTreatment.ToExternal();
            return external;
        }
        /// <summary>
        /// Copies only values that Accuracy treats as positive, so zero values leave the command
        /// fields at their defaults. TopRadius 0.002 becomes a RoundRadius of 0.002, while
        /// TopRadius 0 leaves TopRoundRadius unset, and converting back yields 0 again.
        /// </summary>
        public static OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.EmbossOptions ToInternal(this OblaLio.Api.V9.EmbossOptions options) {
            OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.EmbossOptions internalOptions = default(OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.EmbossOptions);
            if (OblaLio.Api.V9.Geometry.Accuracy.AngleIsPositive(options.DraftAngle)) {
                internalOptions.DraftAngle = options.DraftAngle;
            }
            if (OblaLio.Api.V9.Geometry.Accuracy.LengthIsPositive(options.TopRadius)) {
                internalOptions.TopRoundRadius = new OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.RoundRadius(options.TopRadius);
            }
            if (OblaLio.Api.V9.Geometry.Accuracy.LengthIsPositive(options.BottomRadius)) {
                internalOptions.BottomRoundRadius = new OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.RoundRadius(options.BottomRadius);
            }
            internalOptions.RemoveTopFace = options.RemoveTopFace;
            internalOptions.ThicknessTreatment = options.Treatment.ToInternal();
            return internalOptions;
        }
    }
    internal static class EmbossTreatmentHelper {
        /// <summary>
        /// Any treatment other than Shift maps to Offset.
        /// </summary>
        public static OblaLio.Api.V9.EmbossTreatment ToExternal(this OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment treatment) {
            if (treatment != OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment.Shift) {
                return OblaLio.Api.V9.EmbossTreatment.Offset;
            }
            return OblaLio.Api.V9.EmbossTreatment.Shift;
        }
        /// <summary>
        /// Offset maps to Preserve, Shift maps to Shift, and any other value falls back to
        /// Preserve. A round trip from Preserve goes to Offset and back to Preserve.
        /// </summary>
        public static OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment ToInternal(this OblaLio.Api.V9.EmbossTreatment treatment) {
            switch (treatment) {
                case OblaLio.Api.V9.EmbossTreatment.Offset:
                    return OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment.Preserve;
                case OblaLio.Api.V9.EmbossTreatment.Shift:
                    return OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment.Shift;
            }
            return OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.FormThicknessTreatment.Preserve;
        }
    }
}
