/*
 * Maps internal evaluation objects to public API wrappers and walks the tree those wrappers form.
 * The static constructor of DocObjectHelper registers a wrapper creator for each object kind with
 * one shared factory. It also records, for each wrapper type, which types may hold it as a parent.
 * Descendant search climbs from the requested type through those parent entries and comes back
 * down through GetChildren calls. DocObjectGeneral is the base wrapper: it keeps the raw
 * occurrence, checks for deletion when unwrapping, and runs its tree, occurrence and document
 * queries through RemoteObject.Result with read access, while Delete runs on the main thread with
 * write access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Static tables and tree-navigation routines shared by every wrapper class; its state is
    /// filled once by the static constructor and is only read afterwards.
    /// </summary>
    internal static class DocObjectHelper
    {
        /// <summary>
        /// Turns an IEvaluation into its IDocObject wrapper using the creators added in the static
        /// constructor.
        /// </summary>
        private static readonly ReusableWrapperFactory<OblaLio.IEvaluation, IDocObject> factory;
        /// <summary>
        /// Keyed by wrapper type; each value lists the types whose children can include that type.
        /// WalkDescendants reads it to find where a requested type can live.
        /// </summary>
        private static readonly ExtensionManager<IDocObject, System.Type[]> parentTable;
 
        /// <summary>
        /// Each creator registration is followed by the parent entry for the type it produces. A
        /// type registered with an empty parent list (Part, Symbol, Section, IDrawingSheet, ILayer,
        /// IGroup) is found by descendant search only when it is the start object itself or sits
        /// inside instance content.
        /// </summary>
        static DocObjectHelper() {
            factory = new ReusableWrapperFactory<OblaLio.IEvaluation, IDocObject>();
            parentTable = new ExtensionManager<IDocObject, Type[]>();
            factory.AddCreator(new DocObjectGeneral.Creator());
            // IDocObject names itself as its own parent type.
            SetParentTypes<IDocObject>(typeof(IDocObject));
            factory.AddCreator(new InstanceGeneral.Creator());
            // Instances can sit under parts or drawing sheets, so a search for instances checks
            // both kinds of container.
            SetParentTypes<IInstance>(typeof(IPart), typeof(IDrawingSheet));
            factory.AddCreator(new ComponentGeneral.Creator());
            SetParentTypes<IComponent>(typeof(IPart));
            factory.AddCreator(new SymbolInsertGeneral.Creator());
            SetParentTypes<ISymbolInsert>(typeof(IDatumPlane), typeof(IDrawingSheet));
            factory.AddCreator(new PartGeneral.Creator());
            SetParentTypes<IPart>();
            factory.AddCreator(new SymbolGeneral.Creator());
            SetParentTypes<ISymbol>();
            factory.AddCreator(new DesignBodyGeneral.Creator());
            SetParentTypes<IDesignBody>(typeof(IPart));
            factory.AddCreator(new DesignFaceGeneral.Creator());
            SetParentTypes<IDesignFace>(typeof(IDesignBody));
            factory.AddCreator(new DesignEdgeGeneral.Creator());
            SetParentTypes<IDesignEdge>(typeof(IDesignBody));
            factory.AddCreator(new DesignAxisGeneral.Creator());
            // A design axis can hang off a face as well as a part, matching the datum-axis branch
            // of GetInternalParent.
            SetParentTypes<IDesignAxis>(typeof(IDesignFace), typeof(IPart));
            factory.AddCreator(new WireCurveGeneral.Creator());
            SetParentTypes<IWireCurve>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet), typeof(ISection));
            factory.AddCreator(new DesignCurveGeneral.Creator());
            SetParentTypes<IDesignCurve>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
            factory.AddCreator(new NoteGeneral.Creator());
            SetParentTypes<INote>(typeof(IDatumPlane), typeof(IDrawingSheet));
            factory.AddCreator(new DatumPlaneGeneral.Creator());
            SetParentTypes<IDatumPlane>(typeof(IPart));
            factory.AddCreator(new DatumLineGeneral.Creator());
            SetParentTypes<IDatumLine>(typeof(IPart));
            factory.AddCreator(new CoordinateSystemGeneral.Creator());
            SetParentTypes<ICoordinateSystem>(typeof(IPart));
            factory.AddCreator(new CoordinateAxisGeneral.Creator());
            SetParentTypes<ICoordinateAxis>(typeof(ICoordinateSystem));
            factory.AddCreator(new SpotWeldJointGeneral.Creator());
            SetParentTypes<ISpotWeldJoint>(typeof(IPart));
            factory.AddCreator(new V9.Unsupported.PenStrokeGeneral.Creator());
            SetParentTypes<V9.Unsupported.IPenStroke>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
            factory.AddCreator(new SectionGeneral.Creator());
            SetParentTypes<ISection>();
            factory.AddCreator(new SectionCurveGeneral.Creator());
            SetParentTypes<ISectionCurve>(typeof(ISection));
            factory.AddCreator(new BeamGeneral.Creator());
            SetParentTypes<IBeam>(typeof(IPart));
            factory.AddCreator(new ImageGeneral.Creator());
            SetParentTypes<IImage>(typeof(IPart), typeof(IDrawingSheet));
            factory.AddCreator(new CustomObjectGeneral.Creator());
            SetParentTypes<ICustomObject>(typeof(IPart), typeof(IDrawingSheet));
            factory.AddCreator(new MatingConditionGeneral.Creator());
            SetParentTypes<IMatingCondition>(typeof(IPart));
            factory.AddCreator(new SheetMetalFeatureGeneral.Creator());
            SetParentTypes<ISheetMetalFeature>(typeof(IPart));
            // These bend interfaces get parent entries, so descendant search can look for them
            // under parts, but no creator is added for them in this list.
            SetParentTypes<IBend>(typeof(IPart));
            SetParentTypes<ICylindricalBend>(typeof(IPart));
            SetParentTypes<IConicalBend>(typeof(IPart));
            SetParentTypes<IJoggleBend>(typeof(IPart));
            SetParentTypes<IHemBend>(typeof(IPart));
            factory.AddCreator(new SheetMetalFormGeneral.Creator());
            SetParentTypes<ISheetMetalForm>(typeof(IPart));
            factory.AddCreator(new BeadGeneral.Creator());
            SetParentTypes<IBead>(typeof(IPart));
            factory.AddCreator(new GussetGeneral.Creator());
            SetParentTypes<IGusset>(typeof(IPart));
            factory.AddCreator(new MarkerGeneral.Creator());
            SetParentTypes<IMarker>(typeof(IPart));
            // The concrete classes repeat the interface entries, so a search keyed by a class type
            // follows class parents. For example, DesignFace resolves through DesignBody and then
            // Part.
            factory.AddCreator(new DocObject.Creator());
            SetParentTypes<DocObject>(typeof(DocObject));
            factory.AddCreator(new Instance.Creator());
            SetParentTypes<Instance>(typeof(Part), typeof(DrawingSheet));
            factory.AddCreator(new Component.Creator());
            SetParentTypes<Component>(typeof(Part));
            factory.AddCreator(new SymbolInsert.Creator());
            SetParentTypes<SymbolInsert>(typeof(DatumPlane), typeof(DrawingSheet));
            factory.AddCreator(new Part.Creator());
            SetParentTypes<Part>();
            factory.AddCreator(new Symbol.Creator());
            SetParentTypes<Symbol>();
            factory.AddCreator(new DesignBody.Creator());
            SetParentTypes<DesignBody>(typeof(Part));
            factory.AddCreator(new DesignFace.Creator());
            SetParentTypes<DesignFace>(typeof(DesignBody));
            factory.AddCreator(new DesignEdge.Creator());
            SetParentTypes<DesignEdge>(typeof(DesignBody));
            factory.AddCreator(new DesignAxis.Creator());
            SetParentTypes<DesignAxis>(typeof(DesignFace), typeof(Part));
            factory.AddCreator(new WireCurve.Creator());
            SetParentTypes<WireCurve>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet), typeof(Section));
            factory.AddCreator(new DesignCurve.Creator());
            SetParentTypes<DesignCurve>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet));
            factory.AddCreator(new Note.Creator());
            SetParentTypes<Note>(typeof(DatumPlane), typeof(DrawingSheet));
            factory.AddCreator(new DatumPlane.Creator());
            SetParentTypes<DatumPlane>(typeof(Part));
            factory.AddCreator(new DatumLine.Creator());
            SetParentTypes<DatumLine>(typeof(Part));
            factory.AddCreator(new CoordinateSystem.Creator());
            SetParentTypes<CoordinateSystem>(typeof(Part));
            factory.AddCreator(new CoordinateAxis.Creator());
            SetParentTypes<CoordinateAxis>(typeof(CoordinateSystem));
            factory.AddCreator(new SpotWeldJoint.Creator());
            SetParentTypes<SpotWeldJoint>(typeof(Part));
            factory.AddCreator(new V9.Unsupported.PenStroke.Creator());
            SetParentTypes<V9.Unsupported.PenStroke>(typeof(Part), typeof(DatumPlane), typeof(DrawingSheet));
            factory.AddCreator(new Section.Creator());
            SetParentTypes<Section>();
            factory.AddCreator(new SectionCurve.Creator());
            SetParentTypes<SectionCurve>(typeof(Section));
            factory.AddCreator(new Beam.Creator());
            SetParentTypes<Beam>(typeof(Part));
            factory.AddCreator(new Image.Creator());
            SetParentTypes<Image>(typeof(Part), typeof(DrawingSheet));
            factory.AddCreator(new CustomObject.Creator());
            SetParentTypes<CustomObject>(typeof(Part), typeof(DrawingSheet));
            factory.AddCreator(new SheetMetalForm.Creator());
            SetParentTypes<SheetMetalForm>(typeof(Part));
            factory.AddCreator(new MatingCondition.Creator());
            SetParentTypes<MatingCondition>(typeof(Part));
            factory.AddCreator(new SheetMetalFeature.Creator());
            SetParentTypes<SheetMetalFeature>(typeof(Part));
            // Bend classes, like their interfaces above, get parent entries only.
            SetParentTypes<Bend>(typeof(Part));
            SetParentTypes<CylindricalBend>(typeof(Part));
            SetParentTypes<ConicalBend>(typeof(Part));
            SetParentTypes<JoggleBend>(typeof(Part));
            SetParentTypes<HemBend>(typeof(Part));
            factory.AddCreator(new SheetMetalForm.Creator());
            SetParentTypes<SheetMetalForm>(typeof(Part));
            factory.AddCreator(new Bead.Creator());
            SetParentTypes<Bead>(typeof(Part));
            factory.AddCreator(new Gusset.Creator());
            SetParentTypes<Gusset>(typeof(Part));
            factory.AddCreator(new Marker.Creator());
            SetParentTypes<Marker>(typeof(Part));
            factory.AddCreator(new DrawingSheet.Creator());
            // From here on the keys are interfaces, while the listed parents are concrete classes.
            // For example, ILayoutGrid is searched for under DrawingView wrappers.
            SetParentTypes<IDrawingSheet>();
            factory.AddCreator(new DrawingView.Creator());
            SetParentTypes<IDrawingView>(typeof(DrawingSheet));
            factory.AddCreator(new Layer.Creator());
            SetParentTypes<ILayer>();
            factory.AddCreator(new Group.Creator());
            SetParentTypes<IGroup>();
            factory.AddCreator(new LayoutGrid.Creator());
            SetParentTypes<ILayoutGrid>(typeof(DrawingView));
            factory.AddCreator(new AppearanceState.Creator());
            SetParentTypes<IAppearanceState>(typeof(Part));
        }
 
        /// <summary>
        /// The generic argument is the key. An empty params array records a type that has no parent
        /// types.
        /// </summary>
        private static void SetParentTypes<TDocObject>(params Type[] parentTypes) where TDocObject : IDocObject {
            parentTable.AddExtension<TDocObject>(parentTypes);
        }
 
        /// <summary>
        /// A type with no entry yields an empty sequence, so WalkDescendants finds nothing for it
        /// instead of failing on a null lookup.
        /// </summary>
        private static IEnumerable<Type> WalkParentTypes(Type type) {
            return (Type[])parentTable.GetExtension(type) ?? EmptyArray<Type>.Default;
        }
 
        /// <summary>
        /// Gives no special treatment to null; DocObjectGeneral.CreateWrapper filters out null
        /// before calling this.
        /// </summary>
        public static IDocObject CreateWrapper(OblaLio.IEvaluation subject) {
            return factory.CreateWrapper(subject);
        }
 
        /// <summary>
        /// Section sketches and section curves belong to no document, so they return null. Every
        /// other subject reports the document of its context, wrapped.
        /// </summary>
        public static Document GetDocument(OblaLio.IEvaluation subject)
        {
            if(subject is OblaLio.Sketch.ISectionSketch || subject is ISectionCurve)
            {
                return null;
            }
 
            return Document.Wrap(subject.Context.Document);
        }
 
        /// <summary>
        /// Works out the parent that the public API exposes, which can differ from the raw Parent.
        /// A null result means top level. DocObjectGeneral.Parent then falls back to the immediate
        /// instance.
        /// </summary>
        public static OblaLio.IEvaluation GetInternalParent(this OblaLio.IEvaluation subject)
        {
            OblaLio.IDatumAxis axis = subject as OblaLio.IDatumAxis;
            // A datum axis reports its evaluation when that is a nominal face; otherwise it
            // reports the part that contains the evaluation.
            if(axis != null)
            {
                var internalParent = axis.Evaluation;
                return (internalParent is INominalFace ? internalParent : internalParent.GetParent<OblaLio.IPart>());
            }
 
            if(subject is OblaLio.Sketch.ISectionSketch)
            {
                return null;
            }
 
            var p = subject as OblaLio.ICarGridPresentation;
            // A grid presentation is parented by its first view, which requires Views to hold at
            // least one entry.
            if(p != null)
            {
                return p.Views[0];
            }
            OblaLio.IEvaluation parent = subject.Parent;
            // Objects sitting directly under a design, drawing or presentation are top level and
            // have no API parent.
            if((parent is OblaLio.IDesign) ||
                (parent is OblaLio.Drawing.IDrawing) ||
                (parent is OblaLio.IPresentation))
            {
                return null;
            }
 
            // Plain sketch-curve containers are skipped by one level, so their curves appear under
            // the container's own parent. Sheets, blocks and section sketches stay visible as
            // parents.
            if(parent is OblaLio.Sketch.ISketchCurveContainer &&
                !(parent is OblaLio.Drawing.IDrawingSheet) &&
                !(parent is OblaLio.IBlock) &&
                !(parent is OblaLio.Sketch.ISectionSketch)
                )
                parent = parent.Parent;
 
            // Dimension presentations and tables are also skipped by one level. This test runs
            // after the container step, so each kind of skip is applied at most once.
            if(parent is OblaLio.IDimensionPresentation ||
                parent is OblaLio.Annotations.ITable)
                parent = parent.Parent;
 
 
            return parent;
        }
 
        /// <summary>
        /// Appends to the caller's list and returns that same list. Dummy named views are skipped,
        /// and so is any child that wraps only as DocObjectGeneral or DocObject. As a result, only
        /// subjects with a specific wrapper class appear as children.
        /// </summary>
        public static List<IDocObject> GetChildren(IDocObjectWrapper wrapper, List<IDocObject> children)
        {
            foreach(OblaLio.IEvaluation c in wrapper.Subject.GetChildren<OblaLio.IEvaluation>())
            {
                if(IsDummyObject(c)) continue;
                IDocObject child = DocObjectGeneral.Wrap(c);
                if(child.IsBaseWrapper()) continue;

                children.AddAssertUnique(child);
            }
            return children;
        }

        /// <summary>
        /// Only named views can count as dummy objects; for those, PartHelper makes the decision.
        /// </summary>
        private static bool IsDummyObject(OblaLio.IEvaluation obj)
        {
            var namedview = obj as OblaLio.INamedView;
            return namedview != null && PartHelper.IsDummyObject(namedview);
        }
        
        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed unless DEBUG is
        /// defined.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ValidateChild<TDocObject>(this IDocObject parent, TDocObject child) where TDocObject : class, IDocObject
        {
            if(child == null)
            {
                return;
            }
        }
        
        /// <summary>
        /// Finds the top-level object above the wrapper, meaning the ancestor whose parent is a
        /// design, drawing or presentation. Example: face → body → part → design returns the part
        /// wrapped as DocObject.
        /// </summary>
        public static DocObject GetRoot(IDocObjectWrapper wrapper)
        {
            OblaLio.IEvaluation subject = wrapper.Subject;
            
            OblaLio.IOccurrence inst = subject as OblaLio.IOccurrence;
            // An occurrence is replaced by its root instance first, so the climb starts from the
            // outermost instance rather than from inside the instance's content.
            if (inst != null)
            {
                subject = inst.RootInstance;
            }
            
            OblaLio.IEvaluation root = subject.Parent;
            while(root != null)
            {
                if((root is OblaLio.IDesign) ||
                    (root is OblaLio.Drawing.IDrawing) ||
                    (root is OblaLio.IPresentation))
                {
                    return DocObject.Wrap(subject);
                }
                subject = root;
                root = subject.Parent;
            }
            // The parent chain ran out without reaching a design, drawing or presentation. This
            // includes a subject that has no parent at all.
            return null;
        }
        
        /// <summary>
        /// Starts at the parent, so obj itself is never returned even when it has the requested
        /// type. Returns the nearest match, or null at the top.
        /// </summary>
        public static TDocObject GetAncestor<TDocObject>(IDocObject obj)
            where TDocObject : class, IDocObject
        {
            for(IDocObject current = obj.Parent; current != null; current = current.Parent)
            {
                TDocObject match = current as TDocObject;
                if(match != null)
                {
                    return match;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Returns the items of filterType as an array whose runtime element type is filterType.
        /// That is why GetChildren&lt;TDocObject&gt; can cast the result to TDocObject[].
        /// </summary>
        public static IDocObject[] Filter<TDocObject>(this ICollection<TDocObject> collection, Type filterType)
            where TDocObject : class, IDocObject
        {
            // When every TDocObject already is a filterType, no per-item test is needed. An
            // existing TDocObject[] is returned as is, and any other collection is copied.
            if(TypeHelper.IsType(typeof(TDocObject), filterType))
            {
                // ReSharper disable once TryCastAlwaysSucceeds
                return collection as TDocObject[]
                    ?? collection.ToArray();
            }
            LazyList<IDocObject> list = new LazyList<IDocObject>();
            foreach(TDocObject item in collection)
            {
                if(TypeHelper.IsType(item, filterType))
                {
                    list.Add(item);
                }
            }
            // Array.CreateInstance gives the array filterType as its element type. Array
            // covariance then lets it be viewed as IDocObject[] here.
            IDocObject[] result = (IDocObject[])Array.CreateInstance(filterType, list.Count);
            list.CopyTo(result, 0);
            return result;
        }
        
        /// <summary>
        /// Collects every wrapper of type TDocObject below docObject, leaving out docObject itself.
        /// </summary>
        public static ICollection<TDocObject> GetDescendants<TDocObject>(IDocObjectWrapper docObject)
            where TDocObject : class, IDocObject
        {
            Type type = typeof(TDocObject);
            bool walkInstances = TypeHelper.IsType<DocObject>(type);
            // A DocObject type is searched only from a DocObject wrapper; any other start returns
            // an empty collection.
            if (walkInstances && !(docObject is DocObject))
            {
                return EmptyCollection<TDocObject>.Default;
            }
            // Passed into WalkDescendants as its walkInstances argument. Instance contents are
            // therefore entered only when TDocObject is not a DocObject type.
            bool walkBlocks = !walkInstances;
            LazyList<TDocObject> list = new LazyList<TDocObject>();
            foreach (IDocObjectWrapper match in WalkDescendants(docObject, type, walkBlocks))
            {
                // WalkDescendants yields the start object when it matches the type itself, so that
                // object is dropped here.
                if (match != docObject)
                {
                    list.Add((TDocObject)match);
                }
            }
            return list.List;
        }
        
        /// <summary>
        /// Lazy, recursive search. If subject is not of descendantType, the method first finds
        /// every descendant of each allowed parent type, then asks each of them for children of
        /// descendantType. Example for DesignFace from a Part: the Part matches DesignBody's parent
        /// type and yields itself; Part.GetChildren gives bodies, and each body's GetChildren gives
        /// faces.
        /// </summary>
        private static IEnumerable<IDocObjectWrapper> WalkDescendants(IDocObjectWrapper subject, Type descendantType, bool walkInstances)
        {
            if (!TypeHelper.IsType(subject.GetType(), descendantType))
            {
                foreach (Type parentType in WalkParentTypes(descendantType))
                {
                    foreach (IDocObjectWrapper parent in WalkDescendants(subject, parentType, walkInstances))
                    {
                        foreach (IDocObjectWrapper child in parent.GetChildren(descendantType))
                        {
                            yield return child;
                        }
                    }
                }
            }
            else
            {
                // A matching subject is yielded first, before any instance content.
                yield return subject;
                if (walkInstances)
                {
                    // Collects the instances under subject without entering nested instances at
                    // this step. Each instance's content is then searched with the flag set, which
                    // reaches deeper nesting through recursion.
                    foreach (IDocObjectWrapper match in WalkDescendants(subject, typeof(IInstance), false))
                    {
                        IDocObject content = ((IInstance)match).Content;
                        // Instances that have no content add nothing to the results.
                        if (content != null)
                        {
                            foreach (IDocObjectWrapper grandchild in WalkDescendants((IDocObjectWrapper)content, descendantType, true))
                            {
                                yield return grandchild;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Resolves the occurrence of wrapper seen through a chain of instances ordered from
        /// outermost to innermost. A null or empty path returns the wrapper itself.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IList<Instance> instancePath)
        {
            if(instancePath == null || instancePath.Count == 0)
            {
                return wrapper;
            }
            Instance expectedRoot = null;
            // Each instance's Root must equal the Template of the instance before it. Example: for
            // path [A, B], B.Root must be A.Template.
            foreach(Instance occ in instancePath)
            {
                if((expectedRoot != null) && (occ.Root != expectedRoot.Template))
                {
                    throw InvalidInstancePath;
                }
                expectedRoot = occ;
            }
            // The wrapper must belong to the template of the last instance, so for [A, B],
            // wrapper.Root must be B.Template.
            if(wrapper.Root != expectedRoot.Template)
            {
                throw InvalidInstancePath;
            }
            // Converts the wrapped instances back to internal instances so the occurrence helper
            // can follow the same chain.
            IList<OblaLio.IInstance> resolvedPath = ListHelper.ConvertAll<ITransformInstance, OblaLio.IInstance>(Instance.Unwrap("instancePath", instancePath));
            return DocObjectGeneral.Wrap((OblaLio.IEvaluation)Occurrence.GetEquivalentOccurrence<OblaLio.IEvaluation, OblaLio.IInstance>(resolvedPath, wrapper.Subject));
        }
        
        /// <summary>
        /// A new exception is built on each access, so every throw carries its own stack trace.
        /// </summary>
        private static ArgumentException InvalidInstancePath
        {
            get
            {
                return new ArgumentException("Invalid instance path.");
            }
        }
        
        /// <summary>
        /// The single-instance form: the wrapper's root must be exactly the instance's template,
        /// with no chain to check.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, Instance instance)
        {
            Argument.ObjectIsNotNull("instance", instance);
            
            if(wrapper.Root != instance.Template)
            {
                throw new ArgumentException("Object root is not the template of the instance.");
            }

            return DocObjectGeneral.Wrap(((OblaLio.IInstance)Instance.Unwrap("instance", instance)).GetOccurrence(wrapper.Subject));
        }
        
        /// <summary>
        /// Finds the occurrence of wrapper that matches companionOcc. Unwrap throws if the
        /// companion has been deleted.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IDocObject companionOcc)
        {
            Argument.ObjectIsNotNull("companionOcc", companionOcc);
            
            return DocObjectGeneral.Wrap(Occurrence.GetEquivalentOccurrence(DocObjectGeneral.Unwrap("companionOcc", companionOcc), wrapper.Subject));
        }
        
        /// <summary>
        /// Compares exact types, so subclasses of DocObjectGeneral or DocObject return false.
        /// </summary>
        public static bool IsBaseWrapper(this IDocObject wrapper)
        {
            Type type = wrapper.GetType();
            return type == typeof(DocObjectGeneral) || type == typeof(DocObject);
        }
    }
}

#region DocObjectGeneral
namespace OblaLio.Api.V9
{
    /// <summary>
    /// Base wrapper around an internal occurrence; specific wrapper classes can override
    /// GetChildren and Children.
    /// </summary>
    internal class DocObjectGeneral : RemoteObject, IDocObjectWrapper, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// Held directly so that IsDeleted, Original, Master and Document still work after
        /// deletion. Subject goes through Unwrap and throws on a deleted object.
        /// </summary>
        private readonly OblaLio.IOccurrence rawSubject;
        
        /// <summary>
        /// Maps a null subject to a null wrapper before the factory is reached.
        /// </summary>
        internal static IDocObject CreateWrapper(OblaLio.IEvaluation subject)
        {
            if(subject == null)
            {
                return null;
            }
            return DocObjectHelper.CreateWrapper(subject);
        }
        
        internal DocObjectGeneral(OblaLio.IOccurrence subject)
        {
            rawSubject = subject;
        }
        
        internal OblaLio.IOccurrence RawSubject
        {
            get{ return this.rawSubject; }
        }
        
        OblaLio.IEvaluation IDocObjectWrapper.RawSubject
        {
            get{ return RawSubject; }
        }
        
        /// <summary>
        /// Unwrap throws if the object has been deleted, so every member that reads Subject fails
        /// for a deleted object.
        /// </summary>
        private OblaLio.IOccurrence Subject
        {
            get{ return (OblaLio.IOccurrence)DocObjectGeneral.Unwrap("this", this); }
        }
        
        OblaLio.IEvaluation IDocObjectWrapper.Subject
        {
            get{ return Subject; }
        }
        
        internal static IDocObject Wrap(OblaLio.IEvaluation subject)
        {
            return DocObjectGeneral.CreateWrapper(subject);
        }
        
        /// <summary>
        /// Wraps element by element, so a null element becomes a null wrapper.
        /// </summary>
        internal static ICollection<IDocObject> Wrap(ICollection<OblaLio.IEvaluation> subjects)
        {
            return subjects.ToArray(delegate(OblaLio.IEvaluation subject)
            {
                return DocObjectGeneral.Wrap(subject);
            });
        }
        
        internal static IList<IDocObject> Wrap(IList<OblaLio.IEvaluation> subjects)
        {
            return subjects.ToArray(delegate(OblaLio.IEvaluation subject)
            {
                return DocObjectGeneral.Wrap(subject);
            });
        }
        
        /// <summary>
        /// A null wrapper gives null. An IDocObject that is not an IDocObjectWrapper fails the
        /// cast. A deleted subject throws an exception that names argName.
        /// </summary>
        internal static OblaLio.IEvaluation Unwrap(string argName, IDocObject wrapper)
        {
            if(wrapper == null)
            {
                return null;
            }
            IDocObjectWrapper expecting = (IDocObjectWrapper)wrapper;
            OblaLio.IEvaluation rawSubject = expecting.RawSubject;
            if(rawSubject.IsDeleted)
            {
                throw Argument.ObjectIsNotDeletedViolation(argName);
            }
            
            return rawSubject;
        }
        
        internal static ICollection<OblaLio.IEvaluation> Unwrap(string argName, ICollection<IDocObject> wrappers)
        {
            return wrappers.ToArray(delegate(IDocObject wrapper)
            {
                return DocObjectGeneral.Unwrap(argName, wrapper);
            });
        }
        
        internal static IList<OblaLio.IEvaluation> Unwrap(string argName, IList<IDocObject> wrappers)
        {
            return wrappers.ToArray(delegate(IDocObject wrapper)
            {
                return DocObjectGeneral.Unwrap(argName, wrapper);
            });
        }

        public DocObject Root {
            get {
                return RemoteObject.Result<OblaLio.Api.V9.DocObject>(Access.Read, UseThread.Any, delegate
                {
                    return DocObjectHelper.GetRoot(this);
                });
            }
        }
        
        /// <summary>
        /// When GetInternalParent reports top level, the immediate instance of the occurrence
        /// becomes the parent. Inside an instance, this lets a top-level object report that
        /// instance.
        /// </summary>
        public IDocObject Parent {
            get {
                return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
                {
                    OblaLio.IOccurrence occ = this.Subject;
                    
                    OblaLio.IEvaluation p = DocObjectHelper.GetInternalParent(occ);
                    if (p == null) p = occ.ImmediateInstance;
                    
                    return DocObjectGeneral.Wrap(p);
                });
            }
        }
        
        public TDocObject GetAncestor<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result<TDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetAncestor<TDocObject>(this);
            });
        }
        
        /// <summary>
        /// The cast relies on Filter creating its array with element type TDocObject.
        /// </summary>
        public ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result<TDocObject[]>(Access.Read, UseThread.Any, delegate
            {
                return (TDocObject[])this.GetChildren(typeof(TDocObject));
            });
        }
        
        IDocObject[] IDocObjectWrapper.GetChildren(Type childType)
        {
            return this.GetChildren(childType);
        }
        
        /// <summary>
        /// Virtual, so subclasses can supply children their own way; the base version filters the
        /// Children list.
        /// </summary>
        protected virtual IDocObject[] GetChildren(Type childType)
        {
            return this.Children.Filter(childType);
        }
        
        /// <summary>
        /// Built fresh on every access, so there is no cached child list to invalidate.
        /// </summary>
        protected virtual List<IDocObject> Children
        {
            get
            {
                return DocObjectHelper.GetChildren(this, new List<IDocObject>());
            }
        }
        
        public ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject
        {
            return RemoteObject.Result<ICollection<TDocObject>>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetDescendants<TDocObject>(this);
            });
        }
        
        /// <summary>
        /// Reads Subject directly instead of inside RemoteObject.Result, so it throws for a deleted
        /// object.
        /// </summary>
        public Moniker<IDocObject> Moniker
        {
            get
            {
                return OblaLio.Api.V9.Moniker<IDocObject>.GetMoniker(Subject);
            }
        }
        
        public IDocObject Original
        {
            get
            {
                return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
                {
                    return DocObjectGeneral.Wrap(this.rawSubject.Original);
                });
            }
        }
        
        public DocObject Master
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V9.DocObject>(Access.Read, UseThread.Any, delegate
                {
                    return DocObject.Wrap(this.rawSubject.Master);
                });
            }
        }
        
        /// <summary>
        /// The occurrence helper gives the transform from the master to this occurrence; its
        /// inverse maps this occurrence back to the master.
        /// </summary>
        public OblaLio.Api.V9.Geometry.Matrix TransformToMaster
        {
            get
            {
                return RemoteObject.Result<Geometry.Matrix>(Access.Read, UseThread.Any, delegate
                {                
                    return Geometry.Matrix.Wrap(TransformOcc.GetTransformFromMaster((OblaLio.IEvaluation)this.Subject).Inverse);
                });
            }
        }
        
        /// <summary>
        /// The internal path is downcast to transform instances before wrapping, because
        /// Instance.Wrap accepts that type.
        /// </summary>
        public IList<Instance> PathToMaster
        {
            get
            {
                return RemoteObject.Result<IList<Instance>>(Access.Read, UseThread.Any, delegate
                {                
                    return Instance.Wrap(ListHelper.DownCast<OblaLio.IInstance, ITransformInstance>(Occurrence.GetPathToMaster((OblaLio.IEvaluation)Subject)));
                });
            }
        }
        
        public Instance Instance
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V9.Instance>(Access.Read, UseThread.Any, delegate
                {                
                    // Reports the root instance of this occurrence; that is the outermost
                    // instance, not the immediate one used by Parent.
                    return Instance.Wrap((OblaLio.ITransformInstance)Occurrence.GetRootInstance((OblaLio.IEvaluation)Subject));
                });
            }
        }
        
        public IDocObject GetOccurrence(Instance instance)
        {
            return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetOccurrence(this, instance);
            });
        }
        
        public IDocObject GetOccurrence(IList<Instance> instancePath)
        {
            return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetOccurrence(this, instancePath);
            });
        }
        
        public IDocObject GetOccurrence(IDocObject companionOcc)
        {
            return RemoteObject.Result<IDocObject>(Access.Read, UseThread.Any, delegate
            {
                return DocObjectHelper.GetOccurrence(this, companionOcc);
            });
        }
        
        public Document Document
        {
            get
            {
                return RemoteObject.Result<OblaLio.Api.V9.Document>(Access.Read, UseThread.Any, delegate
                {
                    // Uses RawSubject, so asking a deleted object for its document does not throw.
                    return DocObjectHelper.GetDocument(this.RawSubject);
                });
            }
        }
        
        public void Delete()
        {
            // Deletion needs write access and the main thread. The subject is passed as a one-item
            // sequence to the batch delete helper.
            Execute(Access.Write, UseThread.Main, delegate
            {
                OblaLio.Commands.DeleteHelper.DeleteObjects(Walk.Over<OblaLio.IEvaluation>(Subject));
            });
        }
        
        public bool IsDeleted
        {
            get
            {
                return RemoteObject.Result<bool>(Access.Read, UseThread.Any, delegate
                {
                    // Reads the raw subject, because going through Subject would throw for exactly
                    // the objects this is meant to report.
                    return this.rawSubject.IsDeleted;
                });
            }
        }

        /// <summary>
        /// The Extension attribute keys this creator on IOccurrence, so the factory can use it for
        /// any occurrence.
        /// </summary>
        [Extension(typeof(OblaLio.IOccurrence))]
        internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(OblaLio.IEvaluation subject) {
                return new DocObjectGeneral((OblaLio.IOccurrence)subject);
            }
        }
    }
}
#endregion
