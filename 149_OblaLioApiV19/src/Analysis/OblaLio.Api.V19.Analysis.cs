/*
 * Exposes the mesher settings of a design body as a wrapper around an internal
 * IAnalysisMeshBodySettings object. Property getters read the internal value under read access on
 * any thread, and convert enum-like values through helper classes. Each property setter runs under
 * write access, compares the new value with the current one, and stops there if they are equal;
 * otherwise it stores the value and calls Apply, which queues every body using these settings for
 * a mesh update. Create goes through a lazily cached MeshBodySettingsStatic, which resolves the
 * body's master, enables meshing, reuses or initializes the settings, and returns the occurrence
 * that matches the caller's body. The static Wrap and Unwrap overloads convert between wrappers
 * and internal objects, singly or over collections.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Represents the settings that direct the mesher.
    /// </summary>
    public class MeshBodySettings : DocObject, IMeshBodySettings
    {
        /// <summary>
        /// Registered as an extension keyed on IAnalysisMeshBodySettings, so the wrapping machinery
        /// can build a MeshBodySettings for such a subject; the static Wrap below depends on that
        /// when it casts the result of DocObject.Wrap.
        /// </summary>
        [Extension(typeof(IAnalysisMeshBodySettings))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Casts the evaluation to IAnalysisMeshBodySettings and builds a new wrapper; an
            /// evaluation of any other type makes the cast throw InvalidCastException.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new MeshBodySettings((IAnalysisMeshBodySettings)subject);
            }
        }
        /// <summary>
        /// The constructor is internal, so outside callers get instances only through Create or the
        /// wrapping machinery, never by constructing one.
        /// </summary>
        internal MeshBodySettings(IAnalysisMeshBodySettings subject) : base(subject) { }
        /// <summary>
        /// Every use of Subject unwraps again through the static Unwrap, with "this" as the
        /// argument name, so a failed unwrap reports "this" rather than a caller's parameter.
        /// </summary>
        IAnalysisMeshBodySettings Subject { get { return Unwrap("this", this); } }
        /// <summary>Wraps the object.</summary>
        /// <param name="subject">The object.</param>
        /// <returns>The wrapper.</returns>
        internal static new MeshBodySettings Wrap(IAnalysisMeshBodySettings subject) { return (MeshBodySettings)DocObject.Wrap((IEvaluation)subject); }
        /// <summary>Wraps multiple objects.</summary>
        /// <param name="subjects">The objects.</param>
        /// <returns>The wrappers.</returns>
        internal static new ICollection<MeshBodySettings> Wrap(ICollection<IAnalysisMeshBodySettings> subjects) { return subjects.ToArray(MeshBodySettings.Wrap); }
        /// <summary>Wraps multiple objects.</summary>
        /// <param name="subjects">The objects.</param>
        /// <returns>The wrappers.</returns>
        internal static new IList<MeshBodySettings> Wrap(IList<IAnalysisMeshBodySettings> subjects) { return ((ICollection<IAnalysisMeshBodySettings>)subjects).ToArray(MeshBodySettings.Wrap); }
        /// <summary>Unwraps the object.</summary>
        /// <param name="argName">The argument name.</param>
        /// <param name="wrapper">The wrapper.</param>
        /// <returns>The object.</returns>
        internal static IAnalysisMeshBodySettings Unwrap(string argName, MeshBodySettings wrapper) { return (IAnalysisMeshBodySettings)DocObject.Unwrap(argName, (DocObject)wrapper); }
        /// <summary>Unwraps multiple objects.</summary>
        /// <param name="argName">The argument name.</param>
        /// <param name="wrappers">The wrappers.</param>
        /// <returns>The objects.</returns>
        internal static ICollection<IAnalysisMeshBodySettings> Unwrap(string argName, ICollection<MeshBodySettings> wrappers) { return wrappers.ToArray((MeshBodySettings wrapper) => MeshBodySettings.Unwrap(argName, wrapper)); }
        /// <summary>Unwraps multiple objects.</summary>
        /// <param name="argName">The argument name.</param>
        /// <param name="wrappers">The wrappers.</param>
        /// <returns>The objects.</returns>
        internal static IList<IAnalysisMeshBodySettings> Unwrap(string argName, IList<MeshBodySettings> wrappers) { return ((ICollection<MeshBodySettings>)wrappers).ToArray((MeshBodySettings wrapper) => MeshBodySettings.Unwrap(argName, wrapper)); }
        /// <summary>
        /// Identifies the object independently of server invocation.
        /// </summary>
        public new Moniker<MeshBodySettings> Moniker { get { return Moniker<MeshBodySettings>.GetMoniker(this.Subject); } }
        /// <summary>
        /// The explicit interface moniker is built from the same subject, typed for the interface
        /// instead of the concrete class.
        /// </summary>
        Moniker<IMeshBodySettings> IMeshBodySettings.Moniker { get { return Moniker<IMeshBodySettings>.GetMoniker(this.Subject); } }
        /// <summary>
        /// The wrapper acts as its own master, and Original returns null, so callers of the
        /// interface get no separate original object from it.
        /// </summary>
        MeshBodySettings IMeshBodySettings.Master { get { return this; } }
        IMeshBodySettings IMeshBodySettings.Original { get { return null; } }
        /// <summary>
        /// Gets a specific occurrence of the object.
        /// </summary>
        /// <param name="instancePath">The path to the occurrence.</param>
        /// <returns>The occurrence.</returns>
        public new IMeshBodySettings GetOccurrence(IList<Instance> instancePath) { return (IMeshBodySettings)((DocObject)this).GetOccurrence(instancePath); }
        /// <summary>
        /// Gets a specific occurrence of the object.
        /// </summary>
        /// <param name="instance">The last occurrence in the path.</param>
        /// <returns>The occurrence.</returns>
        public new IMeshBodySettings GetOccurrence(Instance instance) { return (IMeshBodySettings)((DocObject)this).GetOccurrence(instance); }
        /// <summary>
        /// Gets a specific occurrence of the object.
        /// </summary>
        /// <param name="companionOcc">An occurrence that shares instances with the result.  The path to the result shares instances with the companion occurrence's path.</param>
        /// <returns>The occurrence.</returns>
        public new IMeshBodySettings GetOccurrence(IDocObject companionOcc) { return (IMeshBodySettings)((DocObject)this).GetOccurrence(companionOcc); }
        /// <summary>
        /// Cache for the static factory; it stays null until Static is first read.
        /// </summary>
        static MeshBodySettingsStatic factory;
        /// <summary>
        /// The first read creates the factory through SingleCall.Create and stores it; later reads
        /// return the cached instance.
        /// </summary>
        static MeshBodySettingsStatic Static { get { return MeshBodySettings.factory ?? (MeshBodySettings.factory = SingleCall.Create<MeshBodySettingsStatic>()); } }
        /// <summary>
        /// Creates the mesh settings of a design body, or gets its existing ones.
        /// </summary>
        /// <param name="referenceBody">The design body whose mesh settings are created or found.</param>
        /// <returns>The mesh settings of the design body.</returns>
        public static MeshBodySettings Create(DesignBody referenceBody) { return (MeshBodySettings)Static.Create(referenceBody); }
        /// <summary>
        /// Creates the mesh settings of a design body, or gets its existing ones.
        /// </summary>
        /// <param name="referenceBody">The design body whose mesh settings are created or found.</param>
        /// <returns>The mesh settings of the design body.</returns>
        public static IMeshBodySettings Create(IDesignBody referenceBody) { return (IMeshBodySettings)Static.Create(referenceBody); }
        /// <summary>
        /// Gets the parent of the object.
        /// </summary>
        public new Part Parent { get { return (Part)base.Parent; } }
        /// <summary>
        /// Forwards to the typed Parent, whose cast to Part throws InvalidCastException if
        /// base.Parent holds some other kind of object.
        /// </summary>
        IPart IMeshBodySettings.Parent { get { return Parent; } }
        /// <summary>
        /// Get/Set the SolidElementShape.
        /// </summary>
        public ElementShape? SolidElementShape
        {
            get
            {
                // Reads run under read access on any thread, and the value is returned through
                // RemoteObject.Result.
                return RemoteObject.Result<ElementShape?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The internal solid element shape is mapped to the public ElementShape enum,
                    // and a null can pass through as the nullable result.
                    return ElementShapeHelper.ToExternal(this.Subject.SolidElementShape);
                });
            }
            set
            {
                // Writes run under write access, so the comparison, the assignment and Apply all
                // happen within one Execute call.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // Compares against the converted value, so assigning the current shape writes
                    // nothing and skips Apply; no mesh update is queued for a no-op assignment.
                    if (object.Equals(this.Subject.SolidElementShape, ElementShapeHelper.ToInternal(value))) return;
                    // ToInternal is called a second time here with the same argument, so the
                    // stored value is the one just compared.
                    this.Subject.SolidElementShape = ElementShapeHelper.ToInternal(value);
                    // Apply runs only after the new value is stored, so the bodies queued for a
                    // mesh update see the changed setting.
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the FaceElementShape.
        /// </summary>
        public ElementShape? FaceElementShape
        {
            get
            {
                return RemoteObject.Result<ElementShape?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // FaceElementShape reads the internal ElementShape member, not
                    // SolidElementShape, so the two public properties stay independent.
                    return ElementShapeHelper.ToExternal(this.Subject.ElementShape);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(this.Subject.ElementShape, ElementShapeHelper.ToInternal(value))) return;
                    this.Subject.ElementShape = ElementShapeHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the ElementSize.
        /// </summary>
        public double? ElementSize
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // ElementSize is backed by the internal MaximumSize.
                    return Subject.MaximumSize;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // object.Equals on two boxed nullables treats null and null as equal, so
                    // setting null while the value is already null is a no-op.
                    if (object.Equals(Subject.MaximumSize, value)) return;
                    Subject.MaximumSize = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the DefeaturingTolerance.
        /// </summary>
        public double? DefeaturingTolerance
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.DefeaturingTolerance;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // The early return on an unchanged tolerance also skips deriving the mode
                    // below, so a mode set separately through MeshBasedDefeaturing survives
                    // reassigning the same tolerance.
                    if (object.Equals(Subject.DefeaturingTolerance, value)) return;
                    // The sign of the tolerance picks the defeaturing mode: -1 gives Off, 0 gives
                    // AutomaticallyDetermined, 0.5 gives UserDefined; a null value makes both
                    // lifted comparisons false, so null also lands in the UserDefined branch.
                    if (value < 0)
                        Subject.MeshBasedDefeaturing = MeshBasedDefeaturingType.Off;
                    else if (value == 0)
                        Subject.MeshBasedDefeaturing = MeshBasedDefeaturingType.AutomaticallyDetermined;
                    else
                        Subject.MeshBasedDefeaturing = MeshBasedDefeaturingType.UserDefined;

                    // The tolerance is stored as given, including a negative value, after the mode
                    // has been set from it.
                    Subject.DefeaturingTolerance = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the GrowthRate.
        /// </summary>
        public double? GrowthRate
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The growth rate is returned as stored, with no conversion.
                    return Subject.GrowthRate;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // The same early return as the other setters keeps an unchanged value from
                    // triggering Apply.
                    if (object.Equals(Subject.GrowthRate, value)) return;
                    Subject.GrowthRate = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the SizeFunction.
        /// </summary>
        public SizeFunction? SizeFunction
        {
            get
            {
                return RemoteObject.Result<SizeFunction?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // SizeFunctionTypeHelper maps the internal size function type to the public
                    // SizeFunction enum; the setter maps it back with ToInternal before comparing.
                    return SizeFunctionTypeHelper.ToExternal(Subject.SizeFunction);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.SizeFunction, SizeFunctionTypeHelper.ToInternal(value))) return;
                    Subject.SizeFunction = SizeFunctionTypeHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the CurvatureMinimumSize.
        /// </summary>
        public double? CurvatureMinimumSize
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // CurvatureMinimumSize is backed by the internal MinimumSize member, which is
                    // a separate member from ProximityMinimumSize.
                    return Subject.MinimumSize;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.MinimumSize, value)) return;
                    Subject.MinimumSize = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the CurvatureNormalAngle.
        /// </summary>
        public double? CurvatureNormalAngle
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The normal angle is returned as stored; the code applies no unit conversion
                    // or range check.
                    return Subject.CurvatureNormalAngle;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.CurvatureNormalAngle, value)) return;
                    Subject.CurvatureNormalAngle = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the ProximityMinimumSize.
        /// </summary>
        public double? ProximityMinimumSize
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.ProximityMinimumSize;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // The proximity minimum size is written without any check against the
                    // curvature minimum size or the element size.
                    if (object.Equals(Subject.ProximityMinimumSize, value)) return;
                    Subject.ProximityMinimumSize = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the RemoveSmallHoles.
        /// </summary>
        public bool? RemoveSmallHoles
        {
            get
            {
                return RemoteObject.Result<bool?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Nullable flag read directly from the subject; null is passed through
                    // unchanged.
                    return Subject.RemoveSmallHoles;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.RemoveSmallHoles, value)) return;
                    Subject.RemoveSmallHoles = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the HoleRemovalTolerance.
        /// </summary>
        public double? HoleRemovalTolerance
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.HoleRemovalTolerance;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.HoleRemovalTolerance, value)) return;
                    // The hole removal tolerance is stored independently of RemoveSmallHoles;
                    // neither setter changes the other.
                    Subject.HoleRemovalTolerance = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the ForceStraightEdgeSides.
        /// </summary>
        public bool? ForceStraightEdgeSides
        {
            get
            {
                return RemoteObject.Result<bool?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Subject.ForceStraightEdgeSides;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.ForceStraightEdgeSides, value)) return;
                    Subject.ForceStraightEdgeSides = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the ProximitySizeFunctionSources.
        /// </summary>
        public ProximitySizeFunctionSources ProximitySizeFunctionSources
        {
            get
            {
                return RemoteObject.Result<ProximitySizeFunctionSources>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Unlike the earlier enum properties, this one is not nullable, so the helper
                    // must always produce a defined value.
                    return ProximitySizeFunctionSourcesHelper.ToExternal(Subject.ProximitySizeFunctionSources);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.ProximitySizeFunctionSources, ProximitySizeFunctionSourcesHelper.ToInternal(value))) return;
                    Subject.ProximitySizeFunctionSources = ProximitySizeFunctionSourcesHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the ProximityDirection.
        /// </summary>
        public ProximityDirection ProximityDirection
        {
            get
            {
                return RemoteObject.Result<ProximityDirection>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // ProximityDirectionHelper converts in both directions: ToExternal here and
                    // ToInternal in the setter.
                    return ProximityDirectionHelper.ToExternal(Subject.ProximityDirection);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.ProximityDirection, ProximityDirectionHelper.ToInternal(value))) return;
                    Subject.ProximityDirection = ProximityDirectionHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the MeshBasedDefeaturing.
        /// </summary>
        public MeshBasedDefeaturing MeshBasedDefeaturing
        {
            get
            {
                return RemoteObject.Result<MeshBasedDefeaturing>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Reports the mode most recently stored, whether it came from this setter or
                    // was derived from the DefeaturingTolerance setter.
                    return MeshBasedDefeaturingHelper.ToExternal(Subject.MeshBasedDefeaturing);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // Changing the mode here leaves DefeaturingTolerance untouched; a later
                    // tolerance assignment with a different value sets the mode again from the
                    // tolerance's sign.
                    if (object.Equals(Subject.MeshBasedDefeaturing, MeshBasedDefeaturingHelper.ToInternal(value))) return;
                    Subject.MeshBasedDefeaturing = MeshBasedDefeaturingHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the MidsideNodes.
        /// </summary>
        public MidsideNodes MidsideNodes
        {
            get
            {
                return RemoteObject.Result<MidsideNodes>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // MidsideNodes is converted through its helper in the same way as the other
                    // enum properties.
                    return MidsideNodesHelper.ToExternal(Subject.MidsideNodes);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.MidsideNodes, MidsideNodesHelper.ToInternal(value))) return;
                    Subject.MidsideNodes = MidsideNodesHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the PatchConformingTriangleSurfaceMesher.
        /// </summary>
        public PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher
        {
            get
            {
                return RemoteObject.Result<PatchConformingTriangleSurfaceMesher>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The patch-conforming mesher choice is converted through its own helper
                    // before being returned.
                    return PatchConformingTriangleSurfaceMesherHelper.ToExternal(Subject.PatchConformingTriangleSurfaceMesher);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.PatchConformingTriangleSurfaceMesher, PatchConformingTriangleSurfaceMesherHelper.ToInternal(value))) return;
                    Subject.PatchConformingTriangleSurfaceMesher = PatchConformingTriangleSurfaceMesherHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the BlockingDecomposition.
        /// </summary>
        public BlockingDecomposition BlockingDecomposition
        {
            get
            {
                return RemoteObject.Result<BlockingDecomposition>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // BlockingDecomposition follows the same read pattern, returning the helper's
                    // external value.
                    return BlockingDecompositionHelper.ToExternal(Subject.BlockingDecomposition);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.BlockingDecomposition, BlockingDecompositionHelper.ToInternal(value))) return;
                    Subject.BlockingDecomposition = BlockingDecompositionHelper.ToInternal(value);
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the NumberOfCellsAcrossGap.
        /// </summary>
        public uint? NumberOfCellsAcrossGap
        {
            get
            {
                return RemoteObject.Result<uint?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The cell count is an unsigned nullable, so negative counts can't be
                    // expressed; null is passed through as stored.
                    return Subject.NumberOfCellsAcrossGap;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.NumberOfCellsAcrossGap, value)) return;
                    Subject.NumberOfCellsAcrossGap = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Get/Set the ConnectTolerance.
        /// </summary>
        public double? ConnectTolerance
        {
            get
            {
                return RemoteObject.Result<double?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The connect tolerance is read and written without conversion, like the other
                    // plain numeric properties.
                    return Subject.ConnectTolerance;
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    if (object.Equals(Subject.ConnectTolerance, value)) return;
                    Subject.ConnectTolerance = value;
                    this.Apply();
                });
            }
        }
        /// <summary>
        /// Gets a collection of objects that reference meshing settings.
        /// </summary>
        public ICollection<IDesignBody> Bodies
        {
            get
            {
                return RemoteObject.Result<ICollection<IDesignBody>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The subject's bodies are wrapped as IDesignBody on each read, under read
                    // access.
                    return DesignBodyGeneral.Wrap(Subject.Bodies);
                });
            }
        }
        /// <summary>
        /// Gets a list of faces currently being used as sweep source references to order to define hexahedral mesh edges.
        /// </summary>
        public ICollection<IDesignFace> SweepSourceFaces
        {
            get
            {
                return RemoteObject.Result<ICollection<IDesignFace>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // The sweep source faces are wrapped as IDesignFace objects, in the same way
                    // as Bodies.
                    return DesignFaceGeneral.Wrap(Subject.SweepSourceFaces);
                });
            }
        }
        /// <summary>
        /// Sets the faces to be used as sweep source references in order to define hexahedral mesh edges.
        /// </summary>
        /// <param name="selectedFaces">Face selection.</param>
        public void SetSweepSourceFaces(ICollection<IDocObject> selectedFaces)
        {
            // Only unwrapped items that are INominalFace are kept; any other selected object is
            // dropped without an error.
            var nominalFaces = DocObjectGeneral.Unwrap(nameof(selectedFaces), selectedFaces).OfType<INominalFace>().ToList();
            // Unlike the property setters, this call is not wrapped in RemoteObject.Execute and is
            // not followed by Apply.
            Subject.AddSweepSourceFaces(nominalFaces);
        }
        /// <summary>
        /// Marks the bodies that use these settings for a mesh update.
        /// </summary>
        public void Apply()
        {
            // The mesh modeler comes from the subject's parent, and without one there is nowhere
            // to queue the bodies.
            var meshModeler = AmiMeshHelper.GetMeshModeler(this.Subject.Parent);
            // With no mesh modeler, Apply does nothing, so property setters still store their
            // values.
            if (meshModeler == null) return;
            var modelManager = meshModeler.ModelManager;
            var nominalBodies = new List<ElroNia.ComponentReferences.IMelmedexTopologyReference>();
            foreach (var nominalBody in this.Subject.Bodies)
            {
                // Each body is converted to the topology reference that the mesh modeler's results
                // track.
                var bodyReference = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nominalBody);
                // AddUnique keeps each reference once, so two bodies that resolve to the same
                // reference produce one entry.
                nominalBodies.AddUnique(bodyReference);
            }
            // The results are notified only when at least one body reference was found; settings
            // with no bodies queue nothing.
            if (nominalBodies.Any())
                meshModeler.Results.AddBodiesForSettingsChange(nominalBodies);
        }
    }
    /// <summary>
    /// Holds the server-side creation logic that MeshBodySettings.Create reaches through the cached
    /// factory.
    /// </summary>
    internal class MeshBodySettingsStatic : RemoteStatic
    {
        public IMeshBodySettings Create(IDesignBody referenceBody)
        {
            // Creation runs under write access on the main thread, unlike the property accessors,
            // which allow any thread.
            return RemoteObject.Result<IMeshBodySettings>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, delegate
            {
                // The null check comes before unwrapping, so a null body fails with its own
                // argument name.
                OblaLio.Api.V19.Argument.ObjectIsNotNull(nameof(referenceBody), referenceBody);
                var internalBody = DesignBodyGeneral.Unwrap(nameof(referenceBody), referenceBody);
                // Settings are looked up and created on the master body, so every occurrence of
                // one body shares a single settings object.
                internalBody = Occurrence.GetMaster<INominalBody>(internalBody);
                // The active window is unwrapped because the initialization command is built for a
                // window.
                var internalWindow = OblaLio.Api.V19.Window.Unwrap("window", OblaLio.Api.V19.Window.ActiveWindow);

                // Meshing is enabled before the lookup, so both the lookup and any command run
                // with meshing on.
                OblaLio.Api.V19.Analysis.MeshMethods.EnableMeshing();
                // When settings already exist they are reused, so repeated Create calls for one
                // body return the same settings.
                var existingMeshBodySettings = OblaLio.AnalysisMeshBodySettings.GetSettings(internalBody);
                if (existingMeshBodySettings == null)
                {
                    // Default values are calculated for a list holding only the master body.
                    var createMeshModelingSettingsCommand =  
                        OblaLio.Commands.AmiMeshSettingsHelper.CalculateDefaultsAndInitializeBodySettings(
                            internalWindow, new List<INominalBody>() { internalBody });

                    // The command runs through the current session, and the settings it creates
                    // are then fetched again by lookup.
                    OblaLio.UserInterface.Session.Current.ExecuteCommand(createMeshModelingSettingsCommand);
                    // The second lookup returns the settings the command just created.
                    existingMeshBodySettings = OblaLio.AnalysisMeshBodySettings.GetSettings(internalBody);
                }

                // The master settings are wrapped and then mapped to the occurrence that matches
                // referenceBody, so the result follows the same instance path as the caller's
                // body.
                return OblaLio.Api.V19.Analysis.MeshBodySettings.Wrap(existingMeshBodySettings).GetOccurrence(referenceBody);
            });
        }
    }
}
