/*
 * Wraps design bodies as a scriptable selection whose items are one-body BodyItem objects, built
 * either from a body collection or from a shared item list plus a start index. The Create
 * overloads gather bodies from direct values or from smart variables. Each filter walks the bodies
 * held from the current index onward and returns a fresh BodySelection with the matches, and Tail
 * steps through the shared item list one position at a time. BodyItem and BodySmartVariableWrapper
 * expose the same body members, the first over a body it holds and the second over whatever its
 * smart variable resolves to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Scripting;
using Color = System.Drawing.Color;


namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// The base item list and _bodies describe the same bodies; the filters read _bodies, while
    /// Tail walks the base list and its index.
    /// </summary>
    public class BodySelection : TypedSelection<IBodyItem, IBodySelection>, IBodySelection
    {
        /// <summary>
        /// Set by both constructors; selections built from items and an index hold the bodies of
        /// the items from that index onward.
        /// </summary>
        readonly ICollection<IDesignBody> _bodies;

        /// <summary>
        /// Each body becomes one BodyItem and the start index is 0; the caller's collection object
        /// itself is kept as _bodies.
        /// </summary>
        internal BodySelection(ICollection<IDesignBody> bodies)
            : base(bodies.Select(f => new BodyItem(f)).ToList<IBodyItem>(), 0)
        {
            _bodies = bodies;
        }

        /// <summary>
        /// Used by Tail: the item list is shared, and _bodies is rebuilt from the items at index
        /// onward, so for four items and index 1 it holds the bodies of items 1 to 3.
        /// </summary>
        internal BodySelection(IList<IBodyItem> items, int index)
            : base(items, index)
        {
            _bodies = items.Skip(index).Select(i => i.Body).ToList();
        }

        [CanRenderPrimitiveMethod]
        public static BodySelection Create(IDesignBody designBodies)
        {
            // A single body goes through a one-element list so it can reuse the collection
            // constructor.
            return new BodySelection(new List<IDesignBody> { designBodies });
        }

        [CanRenderPrimitiveMethod]
        public static BodySelection Create(IEnumerable<IDesignBody> designBodies)
        {
            // Materializes the sequence once so the selection holds a fixed list rather than a
            // deferred query.
            return new BodySelection(designBodies.ToList());
        }

        [CanRenderPrimitiveMethod]
        public static BodySelection Create(params IDesignBody[] bodyObjects)
        {
            // The params array itself becomes the stored body collection.
            return new BodySelection(bodyObjects);
        }

        [CanRenderPrimitiveMethod]
        public static BodySelection Create(params ISmartVariableWrapper[] smartVariableWrappers)
        {
            // Unwraps each wrapper to its smart variable and resolves through the smart-variable
            // overload.
            return Create(smartVariableWrappers.Select(s => s.SmartVariable).ToArray());
        }

        [CanRenderPrimitiveMethod]
        public static BodySelection Create(params IScriptSmartVariable[] smartVariables)
        {
            var bodyObjects = new List<IDesignBody>();
            // The current resolve context is saved here so it can be put back after lookup.
            var oldContext = SmartVariableResolveManager.Instance.CurrentContext;
            try
            {
                // Items are resolved under a fresh SearchContext; the finally block restores the
                // saved context even when resolution throws.
                SmartVariableResolveManager.Instance.CurrentContext = new SearchContext();
                foreach (var smartVariable in smartVariables)
                {
                    var target = smartVariable.Item;
                    // A variable that resolves to a collection is flattened, one body per element.
                    var targetColl = target as System.Collections.ICollection;
                    if (targetColl != null)
                    {
                        foreach (object item in targetColl)
                        {
                            var designBody = item as IDesignBody;
                            // Any element that is not a design body aborts the whole call with
                            // EmptySelectionException, so no partial selection is returned.
                            if (designBody == null)
                                throw new EmptySelectionException();
                            bodyObjects.Add(designBody);
                        }
                    }
                    else
                    {
                        var designBody = target as IDesignBody;
                        // A single target that is null or not a design body throws the same way.
                        if (designBody == null)
                            throw new EmptySelectionException();
                        bodyObjects.Add(designBody);
                    }
                }
            }
            finally
            {
                SmartVariableResolveManager.Instance.CurrentContext = oldContext;
            }
            return new BodySelection(bodyObjects);
        }

        public ICollection<IDesignBody> Bodies
        {
            get
            {
                // Returns the stored collection itself, so after the collection constructor it is
                // the very object the caller passed in.
                return _bodies;
            }
        }

        public IBodySelection FilterByNumberEdges(int min, int? max)
        {
            var bodyList = new List<IDesignBody>();
            foreach (var body in _bodies)
            {
                // A body is kept only when the edge-count check yields true; min and max go to
                // that check unchanged.
                if (Selection.DoNumEdges(body, min, max) == true)
                {
                    bodyList.Add(body);
                }
            }
            return new BodySelection(bodyList);
        }

        public IBodySelection FilterByNumberFaces(int min, int? max)
        {
            var bodyList = new List<IDesignBody>();
            foreach (var body in _bodies)
            {
                if (Selection.DoNumFaces(body, min, max) == true)
                {
                    bodyList.Add(body);
                }
            }
            return new BodySelection(bodyList);
        }

        public IBodySelection FilterByColor(Color color)
        {
            var bodyList = new List<IDesignBody>();
            foreach (var body in _bodies)
            {
                // A null body, or a master without IHasColor, is skipped. GetColor can return
                // null, and null never equals a Color, so bodies without a colour are never kept.
                // System.Drawing.Color equality also compares name and known-colour state, so a
                // named colour does not match the same ARGB value built with FromArgb.
                if (body?.Master is IHasColor master && color == master.GetColor())
                {
                    bodyList.Add(body);
                }
            }
            return new BodySelection(bodyList);
        }

        public IBodySelection FilterByColor(ISelection selection)
        {
            // Uses the colour of the first item whose master has IHasColor, or Color.Empty when
            // none does; the argument must be an IScriptSelection or the cast throws.
            return FilterByColor(((IScriptSelection)selection).Items.Select(i => i.Master).OfType<IHasColor>().FirstOrDefault()?.GetColor() ?? Color.Empty);
        }

        public IBodySelection FilterByColor(IHasColor hasColor)
        {
            // A colourless argument falls back to Color.Empty, which is then compared against each
            // body's colour.
            return FilterByColor(hasColor.GetColor() ?? Color.Empty);
        }

        public IBodySelection FilterBySurfaceArea(double min, double? max)
        {
            var bodyList = new List<IDesignBody>();
            foreach (var body in _bodies)
            {
                if (SurfaceAreaMethods.FilterSurf(body, min, max) == true)
                {
                    bodyList.Add(body);
                }
            }
            return new BodySelection(bodyList);
        }

        public IBodySelection FilterMaxSurfaceArea()
        {
            // Bodies are handed over as doc objects and the result is cast back to design bodies;
            // which bodies count as the maximum is decided by SurfaceAreaMethods.MaxSurf.
            return new BodySelection(SurfaceAreaMethods.MaxSurf(_bodies.Cast<IDocObject>().ToList()).Cast<IDesignBody>().ToList());
        }

        public IBodySelection FilterMinSurfaceArea()
        {
            return new BodySelection(SurfaceAreaMethods.MinSurf(_bodies.Cast<IDocObject>().ToList()).Cast<IDesignBody>().ToList());
        }

        public IBodySelection FilterByVolume(double min, double? max)
        {
            var bodyList = new List<IDesignBody>();
            foreach (var body in _bodies)
            {
                if (VolumeMethods.FilterVol(body, min, max) == true)
                {
                    bodyList.Add(body);
                }
            }
            return new BodySelection(bodyList);
        }

        public IBodySelection FilterMaxVolume()
        {
            // Same round trip as the surface-area extremes, with VolumeMethods deciding which
            // bodies have the largest volume.
            return new BodySelection(VolumeMethods.MaxVol(_bodies.Cast<IDocObject>().ToList()).Cast<IDesignBody>().ToList());
        }

        public IBodySelection FilterMinVolume()
        {
            return new BodySelection(VolumeMethods.MinVol(_bodies.Cast<IDocObject>().ToList()).Cast<IDesignBody>().ToList());
        }
        public override IBodySelection Tail
        {
            get
            {
                // Returns null, not an empty selection, when the current item is the last: for
                // three items, index 1 gives a selection at index 2 and index 2 gives null.
                if (list.Count > index + 1)
                    return new BodySelection(list, index + 1);
                return null;
            }
        }
    }
    /// <summary>
    /// Holds one body and passes it to the Selection base as a one-element list.
    /// </summary>
    public class BodyItem : Selection, IBodyItem
    {
        internal BodyItem(IDesignBody body) : base(new List<IDocObject>{ body }) 
        {
            Body = body;
        }
        public IDesignBody Body { get; }

        public string Name
        {
            get { return Body.Name; }
        }    
        public IEdgeSelection Edges
        {
            get { return new EdgeSelection(Body.Edges); }
        }        
        public IBodyItem Master
        {
            // Master, Parent, Edges and Faces build a new wrapper on every read, so two reads give
            // different objects over the same data.
            get { return new BodyItem(Body.Master); }
        } 
        public Matrix TransformToMaster 
        { 
            get { return Body.TransformToMaster; }
        }
        public IPartItem Parent
        {
            get { return new PartItem(Body.Parent); }
        }
        public double Volume
        {
            get { return Body.Shape.Volume; }
        }
        public Box BoundingBox
        {
            // Same as GetBoundingBox with the identity matrix, i.e. the box in the body's own
            // coordinates.
            get { return Body.Shape.GetBoundingBox(Matrix.Identity); }
        }

        public Point ProjectPoint(Point point)
        {
            return Body.Shape.ProjectPoint(point);
        }

        public Box GetBoundingBox(Matrix trans)
        {
            return Body.Shape.GetBoundingBox(trans);
        }

        public ITrimmedSpace Shape
        {
            get { return Body.Shape; }
        }
        public IFaceSelection Faces
        {
            get { return new FaceSelection(Body.Faces); }
        }  
        public IDocObject Object
        {
            get { return Body;}
        }  
    }

    /// <summary>
    /// Reads every member from the smart variable's resolved items each time it is accessed.
    /// </summary>
    public class BodySmartVariableWrapper : SelectionSmartVariableWrapper, IBodyItem
    {
        internal BodySmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable) { }

        public IDesignBody Body
        {
            // The first resolved item if it is a design body, otherwise null; every member below
            // goes through Body and so needs a body to be resolved.
            get { return Items.FirstOrDefault() as IDesignBody; }
        }     
        public string Name
        {
            get { return Body.Name; }
        }   
        public IEdgeSelection Edges
        {
            get { return new EdgeSelection(Body.Edges); }
        }    
        public IFaceSelection Faces
        {
            get { return new FaceSelection(Body.Faces); }
        } 
        public IDocObject Object
        {
            get { return Body;}
        }
        public IBodyItem Master
        {
            get { return new BodyItem(Body.Master); }
        } 
        public Matrix TransformToMaster 
        { 
            get { return Body.TransformToMaster; }
        }
        public IPartItem Parent
        {
            get { return new PartItem(Body.Parent); }
        }
        public double Volume
        {
            get { return Body.Shape.Volume; }
        }
        public Box BoundingBox
        {
            get { return Body.Shape.GetBoundingBox(Matrix.Identity); }
        }

        public Point ProjectPoint(Point point)
        {
            return Body.Shape.ProjectPoint(point);
        }

        public Box GetBoundingBox(Matrix trans)
        {
            return Body.Shape.GetBoundingBox(trans);
        }

        public ITrimmedSpace Shape
        {
            get { return Body.Shape; }
        }
    }
}
