using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Maps the app's internal design objects to add-in wrappers and records, for each wrapper
    /// type, which wrapper types can directly contain it. The descendant search relies on that
    /// containment table.
    /// </summary>
    internal static class DocObjectHelper
    {
        private static readonly ReusableWrapperFactory<OblaLio.IEvaluation, IDocObject> factory;
        private static readonly ExtensionManager<IDocObject, System.Type[]> parentTable;
 
        /// <summary>
        /// Each creator is registered together with the parent types its wrappers can sit under. A
        /// call with no types marks a top-level kind, so the descendant walk finds it only when the
        /// starting object is already of that type. The interface types and the concrete wrapper
        /// types each get their own entries, because the walk looks up the exact type that was
        /// requested.
        /// </summary>
        static DocObjectHelper() {
            factory = new ReusableWrapperFactory<OblaLio.IEvaluation, IDocObject>();
            parentTable = new ExtensionManager<IDocObject, Type[]>();
            factory.AddCreator(new DocObjectGeneral.Creator());
            SetParentTypes<IDocObject>(typeof(IDocObject));
            factory.AddCreator(new InstanceGeneral.Creator());
            factory.AddCreator(new DesignFaceGeneral.Creator());
            factory.AddCreator(new DesignEdgeGeneral.Creator());
            SetParentTypes<IInstance>(typeof(IPart), typeof(IDrawingSheet));
            SetParentTypes<IComponent>(typeof(IPart));
            SetParentTypes<ISymbolInsert>(typeof(IDatumPlane), typeof(IDrawingSheet));
            SetParentTypes<IPart>();
            SetParentTypes<ISymbol>();
            SetParentTypes<IDesignBody>(typeof(IPart));
            SetParentTypes<IDesignFace>(typeof(IDesignBody));
            SetParentTypes<IDesignEdge>(typeof(IDesignBody));
            SetParentTypes<IDesignAxis>(typeof(IDesignFace), typeof(IPart));
            SetParentTypes<IWireCurve>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet), typeof(ISection));
            SetParentTypes<IDesignCurve>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
            SetParentTypes<INote>(typeof(IDatumPlane), typeof(IDrawingSheet));
            SetParentTypes<IDatumPlane>(typeof(IPart));
            SetParentTypes<IDatumLine>(typeof(IPart));
            SetParentTypes<ICoordinateSystem>(typeof(IPart));
            SetParentTypes<ICoordinateAxis>(typeof(ICoordinateSystem));
            SetParentTypes<ISpotWeldJoint>(typeof(IPart));
            SetParentTypes<V13.Unsupported.IPenStroke>(typeof(IPart), typeof(IDatumPlane), typeof(IDrawingSheet));
            SetParentTypes<ISection>();
            SetParentTypes<ISectionCurve>(typeof(ISection));
            SetParentTypes<IBeam>(typeof(IPart));
            SetParentTypes<IImage>(typeof(IPart), typeof(IDrawingSheet));
            SetParentTypes<ICustomObject>(typeof(IPart), typeof(IDrawingSheet));
            SetParentTypes<IMatingCondition>(typeof(IPart));
            SetParentTypes<ISheetMetalFeature>(typeof(IPart));
            // The bend kinds get parent entries but no creator of their own. They are wrapped by
            // the sheet-metal feature creator, and the entries exist only so descendant searches
            // by bend type can find a path up to the part.
            SetParentTypes<IBend>(typeof(IPart));
            SetParentTypes<ICylindricalBend>(typeof(IPart));
            SetParentTypes<IConicalBend>(typeof(IPart));
            SetParentTypes<IJoggleBend>(typeof(IPart));
            SetParentTypes<IHemBend>(typeof(IPart));
            SetParentTypes<ISheetMetalForm>(typeof(IPart));
            SetParentTypes<IBead>(typeof(IPart));
            SetParentTypes<IGusset>(typeof(IPart));
            SetParentTypes<IMarker>(typeof(IPart));
            factory.AddCreator(new DocObject.Creator());
            SetParentTypes<DocObject>(typeof(DocObject));
            factory.AddCreator(new Instance.Creator());
            factory.AddCreator(new Part.Creator());
            factory.AddCreator(new DesignBody.Creator());
            factory.AddCreator(new DesignFace.Creator());
            factory.AddCreator(new DesignEdge.Creator());
            factory.AddCreator(new CustomObject.Creator());
            SetParentTypes<IDrawingSheet>();
            factory.AddCreator(new DrawingSheet.Creator());
            factory.AddCreator(new Layer.Creator());
            SetParentTypes<ILayer>();
            factory.AddCreator(new Group.Creator());
            SetParentTypes<IGroup>();
        }
 
        private static void SetParentTypes<TDocObject>(params Type[] parentTypes) where TDocObject : IDocObject {
            parentTable.AddExtension<TDocObject>(parentTypes);
        }
 
        /// <summary>
        /// A type with no entry yields an empty sequence rather than null, so the descendant walk
        /// simply stops there.
        /// </summary>
        private static IEnumerable<Type> WalkParentTypes(Type type) {
            return (Type[])parentTable.GetExtension(type) ?? EmptyArray<Type>.Default;
        }
 
        public static IDocObject CreateWrapper(OblaLio.IEvaluation subject) {
            return factory.CreateWrapper(subject);
        }
 
        /// <summary>
        /// Section sketches and section curves report no document.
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
        /// Gives the parent as seen by the API, which skips internal containers that have no
        /// wrapper. Returns null for objects that sit directly under a design, drawing or
        /// presentation, so those count as top level.
        /// </summary>
        public static OblaLio.IEvaluation GetInternalParent(this OblaLio.IEvaluation subject)
        {
            OblaLio.IDatumAxis axis = subject as OblaLio.IDatumAxis;
            if(axis != null)
            {
                // A datum axis belongs to the face it was built from when that is a nominal face.
                // Otherwise it belongs to the enclosing part.
                var internalParent = axis.Evaluation;
                return (internalParent is INominalFace ? internalParent : internalParent.GetParent<OblaLio.IPart>());
            }
 
            if(subject is OblaLio.Sketch.ISectionSketch)
            {
                return null;
            }
 
            var p = subject as OblaLio.ICarGridPresentation;
            if(p != null)
            {
                // A grid presentation is reported as belonging to its first view.
                return p.Views[0];
            }
            OblaLio.IEvaluation parent = subject.Parent;
            if((parent is OblaLio.IDesign) ||
                (parent is OblaLio.Drawing.IDrawing) ||
                (parent is OblaLio.IPresentation))
            {
                return null;
            }
 
            // Sketch curve containers are passed over and the object is attached to the
            // container's parent. Drawing sheets, blocks and section sketches are kept because
            // they have wrappers of their own.
            if(parent is OblaLio.Sketch.ISketchCurveContainer &&
                !(parent is OblaLio.Drawing.IDrawingSheet) &&
                !(parent is OblaLio.IBlock) &&
                !(parent is OblaLio.Sketch.ISectionSketch)
                )
                parent = parent.Parent;
 
            // Objects inside a dimension presentation or a table are reported one level higher.
            if(parent is OblaLio.IDimensionPresentation ||
                parent is OblaLio.Annotations.ITable)
                parent = parent.Parent;
 
 
            return parent;
        }
 
        /// <summary>
        /// Dummy named views are skipped, as are children that wrap to the base wrapper only,
        /// because those would expose no useful type.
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

        private static bool IsDummyObject(OblaLio.IEvaluation obj)
        {
            var namedview = obj as OblaLio.INamedView;
            // Non-custom views and occurrence views are dummies.
            return namedview != null && (!namedview.IsCustom || namedview is OblaLio.IOccurrence);
        }
        
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ValidateChild<TDocObject>(this IDocObject parent, TDocObject child) where TDocObject : class, IDocObject
        {
            if(child == null)
            {
                return;
            }
        }
        
        /// <summary>
        /// Climbs to the object that sits directly under a design, drawing or presentation. An
        /// occurrence starts from its root instance, so the result is the top object of the
        /// assembly path. Returns null if the chain ends without reaching such a container.
        /// </summary>
        public static DocObject GetRoot(IDocObjectWrapper wrapper)
        {
            OblaLio.IEvaluation subject = wrapper.Subject;
            
            OblaLio.IOccurrence inst = subject as OblaLio.IOccurrence;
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
            return null;
        }
        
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
        /// Returns an array whose runtime element type is the filter type itself. Because arrays
        /// are covariant, the caller can cast the result straight to the requested array type.
        /// </summary>
        public static IDocObject[] Filter<TDocObject>(this ICollection<TDocObject> collection, Type filterType)
            where TDocObject : class, IDocObject
        {
            // If every element already has the filter type, the collection can be returned as it
            // is, without checking each item.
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
            // An array created as IDocObject[] would make the caller's cast to the concrete array
            // type fail, so the array is created with the filter type as its element type.
            IDocObject[] result = (IDocObject[])Array.CreateInstance(filterType, list.Count);
            list.CopyTo(result, 0);
            return result;
        }
        
        /// <summary>
        /// Returns the matches below the object, without the object itself. For master-side wrapper
        /// types the search only runs from a master wrapper; from any other wrapper the result is
        /// empty. Only the other wrapper types have instance contents followed.
        /// </summary>
        public static ICollection<TDocObject> GetDescendants<TDocObject>(IDocObjectWrapper docObject)
            where TDocObject : class, IDocObject
        {
            Type type = typeof(TDocObject);
            bool walkInstances = TypeHelper.IsType<DocObject>(type);
            if (walkInstances && !(docObject is DocObject))
            {
                return EmptyCollection<TDocObject>.Default;
            }
            bool walkBlocks = !walkInstances;
            LazyList<TDocObject> list = new LazyList<TDocObject>();
            foreach (IDocObjectWrapper match in WalkDescendants(docObject, type, walkBlocks))
            {
                // The walk yields the starting object when it matches the requested type, so it is
                // filtered out here.
                if (match != docObject)
                {
                    list.Add((TDocObject)match);
                }
            }
            return list.List;
        }
        
        /// <summary>
        /// Finds every object of the requested type by working backwards through the parent table.
        /// If the subject is not itself of that type, each allowed parent type is searched first
        /// and those parents are asked for children of the requested type. For example, to find
        /// IDesignFace from a part: the face's parent is IDesignBody, the body's parent is IPart,
        /// and the part matches itself. So the part's bodies are listed, then each body's faces.
        /// When the flag is set, a matching object also walks its instances and repeats the whole
        /// search inside each instance's content.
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
                yield return subject;
                if (walkInstances)
                {
                    // The instance search itself always passes false, so instances are not
                    // followed again while they are being collected. Nesting is handled by the
                    // recursive call on each content below.
                    foreach (IDocObjectWrapper match in WalkDescendants(subject, typeof(IInstance), false))
                    {
                        IDocObject content = ((IInstance)match).Content;
                        // An instance whose content is null is skipped.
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
        /// Each instance in the path must come from the template of the one before it, and the last
        /// template must be this object's root. For a path [A, B], B.Root must equal A.Template and
        /// this root must equal B.Template. A null or empty path returns this object unchanged.
        /// </summary>
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IList<Instance> instancePath)
        {
            if(instancePath == null || instancePath.Count == 0)
            {
                return wrapper;
            }
            Instance expectedRoot = null;
            foreach(Instance occ in instancePath)
            {
                if((expectedRoot != null) && (occ.Root != expectedRoot.Template))
                {
                    throw InvalidInstancePath;
                }
                expectedRoot = occ;
            }
            if(wrapper.Root != expectedRoot.Template)
            {
                throw InvalidInstancePath;
            }
            IList<OblaLio.IInstance> resolvedPath = ListHelper.ConvertAll<ITransformInstance, OblaLio.IInstance>(Instance.Unwrap("instancePath", instancePath));
            return DocObjectGeneral.Wrap((OblaLio.IEvaluation)Occurrence.GetEquivalentOccurrence<OblaLio.IEvaluation, OblaLio.IInstance>(resolvedPath, wrapper.Subject));
        }
        
        /// <summary>
        /// A new exception is built on each read so each throw has its own stack trace.
        /// </summary>
        private static ArgumentException InvalidInstancePath
        {
            get
            {
                return new ArgumentException("Invalid instance path.");
            }
        }
        
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, Instance instance)
        {
            Argument.ObjectIsNotNull("instance", instance);
            
            if(wrapper.Root != instance.Template)
            {
                throw new ArgumentException("Object root is not the template of the instance.");
            }

            return DocObjectGeneral.Wrap(((OblaLio.IInstance)Instance.Unwrap("instance", instance)).GetOccurrence(wrapper.Subject));
        }
        
        public static IDocObject GetOccurrence(IDocObjectWrapper wrapper, IDocObject companionOcc)
        {
            Argument.ObjectIsNotNull("companionOcc", companionOcc);
            
            return DocObjectGeneral.Wrap(Occurrence.GetEquivalentOccurrence(DocObjectGeneral.Unwrap("companionOcc", companionOcc), wrapper.Subject));
        }
        
        /// <summary>
        /// The type check is exact, so subclasses of the two base wrappers do not count.
        /// </summary>
        public static bool IsBaseWrapper(this IDocObject wrapper)
        {
            Type type = wrapper.GetType();
            return type == typeof(DocObjectGeneral) || type == typeof(DocObject);
        }
    }
}

