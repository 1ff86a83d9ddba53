/*
 * Declares the interface surface of a document object model, and most of its interfaces extend
 * IDocObject. IDocObject brings in IKeepAliveObject, IHasDocument and IDeletable, and adds
 * navigation to parents, ancestors, children and descendants, plus master and occurrence members.
 * Most object interfaces repeat one block: Moniker, Master, Original and three GetOccurrence
 * overloads, each typed to the interface itself, so a caller gets a typed result without casting.
 * Capability interfaces such as IHasShape, IHasVisibility, IHasColor and IRichText are mixed in,
 * and subinterfaces redeclare inherited members with narrower or settable types. The wrapper,
 * window-handler and options interfaces are internal, so they stay out of the public surface.
 */
namespace OblaLio.Api.V13
{
    
    /// <summary>
    /// Adds visibility, transforms, scaling, trimmed-space shape and mass properties on top of
    /// IDocObject. Moniker, Master, Original and the GetOccurrence overloads reuse names that
    /// IDocObject declares but return IDesignBody-typed values. Code holding an IDesignBody
    /// therefore gets typed results, while code holding the same object as IDocObject still sees
    /// the IDocObject signatures.
    /// </summary>
    public interface IDesignBody : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, OblaLio.Api.V13.Geometry.IHasTrimmedSpace, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, IHasMassProperties
    {
        
        Moniker<IDesignBody> Moniker { get; }
        
        /// <summary>
        /// IDocObject declares Master as DocObject and IHasVisibility declares it as IHasLayer.
        /// This redeclaration lets body.Master resolve without an ambiguity error, and every
        /// interface here that extends IHasVisibility does the same.
        /// </summary>
        DesignBody Master { get; }
        
        IDesignBody Original { get; }
        
        /// <summary>
        /// There are three ways to get an occurrence: from a list of Instance objects, from one
        /// Instance, or from another object passed as companionOcc. All three return IDesignBody.
        /// </summary>
        IDesignBody GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDesignBody GetOccurrence(Instance instance);
        
        IDesignBody GetOccurrence(IDocObject companionOcc);
        
        IPart Parent { get; }
        
        /// <summary>
        /// Faces and Edges are collections of interface types, while Master returns the concrete
        /// DesignBody.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
        
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
        
        BodyStyle Style { get; }
    }
    
    /// <summary>
    /// Combines wire-curve, trimmed-curve and curve-shape roles with transform and visibility.
    /// Unlike IDesignBody it adds Copy and a settable Shape, and it has no scaling or mass
    /// properties.
    /// </summary>
    public interface IDesignCurve : IWireCurve, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasTrimmedCurve, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V13.Geometry.IHasCurveShape, ITransformable, IHasVisibility
    {
        
        Moniker<IDesignCurve> Moniker { get; }
        
        DesignCurve Master { get; }
        
        IDesignCurve Original { get; }
        
        IDesignCurve GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDesignCurve GetOccurrence(Instance instance);
        
        IDesignCurve GetOccurrence(IDocObject companionOcc);
        
        /// <summary>
        /// Parent is typed as IDesignCurveParent, so a curve can sit under any object implementing
        /// it; in this file that includes IPart and IDrawingSheet.
        /// </summary>
        IDesignCurveParent Parent { get; }
        
        /// <summary>
        /// Hides IHasShape.Shape, which is a get-only IShape. Through IDesignCurve the shape is an
        /// ITrimmedCurve and can be assigned, while through IHasShape the same object offers only
        /// the getter. An implementation has to satisfy both signatures.
        /// </summary>
        new OblaLio.Api.V13.Geometry.ITrimmedCurve Shape { get; set; }
        
        IDesignCurve Copy();
    }
    
    /// <summary>
    /// Master is typed as IDesignCurveParentMaster rather than DocObject. Because that master type
    /// extends this interface, a master parent can be used anywhere an IDesignCurveParent is
    /// expected.
    /// </summary>
    public interface IDesignCurveParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        IDesignCurveParentMaster Master { get; }
        
        System.Collections.Generic.ICollection<IDesignCurve> Curves { get; }
    }
    
    public interface IDesignCurveParentMaster : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        /// <summary>
        /// Redeclares Curves with concrete DesignCurve elements, hiding the
        /// ICollection&lt;IDesignCurve&gt; from IDesignCurveParent. Which one a caller gets depends
        /// on the static type it holds.
        /// </summary>
        System.Collections.Generic.ICollection<DesignCurve> Curves { get; }
    }
    
    /// <summary>
    /// Edges have no visibility or transform roles. Parent is the owning IDesignBody, and Faces
    /// mirrors IDesignFace.Edges, so navigation can go from edge to face and back.
    /// </summary>
    public interface IDesignEdge : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasTrimmedCurve, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V13.Geometry.IHasCurveShape
    {
        
        Moniker<IDesignEdge> Moniker { get; }
        
        DesignEdge Master { get; }
        
        IDesignEdge Original { get; }
        
        IDesignEdge GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDesignEdge GetOccurrence(Instance instance);
        
        IDesignEdge GetOccurrence(IDocObject companionOcc);
        
        IDesignBody Parent { get; }
        
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
    }
    
    /// <summary>
    /// Adds area through IHasArea. Edges and AdjacentFaces give two kinds of neighbour lookup from
    /// a face: one returns IDesignEdge items, the other returns IDesignFace items.
    /// </summary>
    public interface IDesignFace : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasTrimmedSurface, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V13.Geometry.IHasSurfaceShape, OblaLio.Api.V13.Geometry.IHasArea
    {
        
        Moniker<IDesignFace> Moniker { get; }
        
        DesignFace Master { get; }
        
        IDesignFace Original { get; }
        
        IDesignFace GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDesignFace GetOccurrence(Instance instance);
        
        IDesignFace GetOccurrence(IDocObject companionOcc);
        
        IDesignBody Parent { get; }
        
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
        
        System.Collections.Generic.ICollection<IDesignFace> AdjacentFaces { get; }
    }
    
    /// <summary>
    /// Shares the visibility, transform and trimmed-space roles of IDesignBody. It has no
    /// IScalable, no mass properties and no Faces or Edges collections.
    /// </summary>
    public interface IDesignMesh : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, OblaLio.Api.V13.Geometry.IHasTrimmedSpace, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape
    {
        
        Moniker<IDesignMesh> Moniker { get; }
        
        DesignMesh Master { get; }
        
        IDesignMesh Original { get; }
        
        IDesignMesh GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDesignMesh GetOccurrence(Instance instance);
        
        IDesignMesh GetOccurrence(IDocObject companionOcc);
        
        IPart Parent { get; }
        
        /// <summary>
        /// Hides IHasShape.Shape with the concrete Mesh type, and like IHasShape it has only a
        /// getter.
        /// </summary>
        new OblaLio.Api.V13.Modeler.Mesh Shape { get; }
        
        /// <summary>
        /// Both lookups turn modeler-level mesh data into document objects. A MeshTopology maps to
        /// an IDesignMeshTopology, and a collection of MeshFace items maps to an IDesignMeshRegion;
        /// these are the two IDesignMeshItem subtypes in this file.
        /// </summary>
        IDesignMeshTopology GetDesignMeshTopology(OblaLio.Api.V13.Modeler.MeshTopology meshTopology);
        
        IDesignMeshRegion GetDesignMeshRegion(System.Collections.Generic.ICollection<OblaLio.Api.V13.Modeler.MeshFace> meshRegion);
    }
    
    /// <summary>
    /// Shared base of IDesignMeshRegion and IDesignMeshTopology, with Parent typed as IDesignMesh.
    /// </summary>
    public interface IDesignMeshItem : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<IDesignMeshItem> Moniker { get; }
        
        DesignMeshItem Master { get; }
        
        IDesignMeshItem Original { get; }
        
        IDesignMeshItem GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDesignMeshItem GetOccurrence(Instance instance);
        
        IDesignMeshItem GetOccurrence(IDocObject companionOcc);
        
        IDesignMesh Parent { get; }
    }
    
    /// <summary>
    /// Uses new on every repeated member so the region's own types take precedence over
    /// IDesignMeshItem's. A caller holding the object as IDesignMeshItem still gets
    /// IDesignMeshItem-typed results from the same calls.
    /// </summary>
    public interface IDesignMeshRegion : IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IDesignMeshRegion> Moniker { get; }
        
        new DesignMeshRegion Master { get; }
        
        new IDesignMeshRegion Original { get; }
        
        new IDesignMeshRegion GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IDesignMeshRegion GetOccurrence(Instance instance);
        
        new IDesignMeshRegion GetOccurrence(IDocObject companionOcc);
        
        /// <summary>
        /// Faces holds modeler MeshFace values, the same element type that
        /// IDesignMesh.GetDesignMeshRegion accepts.
        /// </summary>
        System.Collections.Generic.ICollection<OblaLio.Api.V13.Modeler.MeshFace> Faces { get; }
    }
    
    public interface IDesignMeshTopology : IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IDesignMeshTopology> Moniker { get; }
        
        new DesignMeshTopology Master { get; }
        
        new IDesignMeshTopology Original { get; }
        
        new IDesignMeshTopology GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IDesignMeshTopology GetOccurrence(Instance instance);
        
        new IDesignMeshTopology GetOccurrence(IDocObject companionOcc);
        
        /// <summary>
        /// Topology is the modeler MeshTopology, the same type that
        /// IDesignMesh.GetDesignMeshTopology takes.
        /// </summary>
        OblaLio.Api.V13.Modeler.MeshTopology Topology { get; }
    }
    
    /// <summary>
    /// Base of most interfaces in this file. It carries navigation (Root, Parent, ancestors,
    /// children, descendants) and the occurrence members that subinterfaces redeclare with their
    /// own types.
    /// </summary>
    public interface IDocObject : IKeepAliveObject, IHasDocument, IDeletable
    {
        
        DocObject Root { get; }
        
        IDocObject Parent { get; }
        
        /// <summary>
        /// The generic lookups accept any reference type that implements IDocObject, interfaces
        /// included, so a caller can filter by interface, for example
        /// GetDescendants&lt;IDesignFace&gt;().
        /// </summary>
        TDocObject GetAncestor<TDocObject>() where TDocObject : class, IDocObject;

        System.Collections.Generic.ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject;

        System.Collections.Generic.ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject;
        
        Moniker<IDocObject> Moniker { get; }
        
        IDocObject Original { get; }
        
        DocObject Master { get; }
        
        /// <summary>
        /// TransformToMaster, PathToMaster and Instance give a Matrix, a list of Instance objects
        /// and a single Instance, all read-only.
        /// </summary>
        OblaLio.Api.V13.Geometry.Matrix TransformToMaster { get; }
        
        System.Collections.Generic.IList<Instance> PathToMaster { get; }
        
        Instance Instance { get; }
        
        /// <summary>
        /// Subinterfaces redeclare these three overloads with their own return types, naming the
        /// list parameter pathToMaster.
        /// </summary>
        IDocObject GetOccurrence(System.Collections.Generic.IList<Instance> instancePath);
        
        IDocObject GetOccurrence(Instance instance);
        
        IDocObject GetOccurrence(IDocObject companionOcc);
    }
    
    /// <summary>
    /// Internal interface exposing two IEvaluation views, RawSubject and Subject, behind a public
    /// IDocObject. Its non-generic GetChildren takes a System.Type and returns an array, alongside
    /// the generic ICollection form inherited from IDocObject.
    /// </summary>
    internal interface IDocObjectWrapper : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        IEvaluation RawSubject { get; }
        
        IEvaluation Subject { get; }
        
        IDocObject[] GetChildren(System.Type childType);
    }
    
    /// <summary>
    /// A sheet is both a parent for annotations, design curves, images and custom objects and a
    /// planar trimmed surface with units. Master is redeclared as DrawingSheet, which settles the
    /// Master types inherited from IDesignCurveParent, IImageParent and IDocObject.
    /// </summary>
    public interface IDrawingSheet : IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IImageParent, ICustomObjectParent, OblaLio.Api.V13.Geometry.IHasTrimmedSurface<OblaLio.Api.V13.Geometry.Plane>, OblaLio.Api.V13.Geometry.IHasTrimmedSurface, OblaLio.Api.V13.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V13.Geometry.IHasSurfaceShape, OblaLio.Api.V13.Geometry.IHasSurfaceShape<OblaLio.Api.V13.Geometry.Plane>, IHasUnits
    {
        
        Moniker<IDrawingSheet> Moniker { get; }
        
        DrawingSheet Master { get; }
        
        IDrawingSheet Original { get; }
        
        IDrawingSheet GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDrawingSheet GetOccurrence(Instance instance);
        
        IDrawingSheet GetOccurrence(IDocObject companionOcc);
        
        System.Collections.Generic.ICollection<IDrawingView> Views { get; }
        
        /// <summary>
        /// Width and Height are declared with new and given setters, so a caller holding an
        /// IDrawingSheet can assign the sheet size.
        /// </summary>
        new double Width { get; set; }
        
        new double Height { get; set; }
    }
    
    /// <summary>
    /// An IInstance whose Content is narrowed from IDocObject to IPart and whose Parent is the
    /// owning IDrawingSheet.
    /// </summary>
    public interface IDrawingView : IInstance, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<IDrawingView> Moniker { get; }
        
        DrawingView Master { get; }
        
        IDrawingView Original { get; }
        
        IDrawingView GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IDrawingView GetOccurrence(Instance instance);
        
        IDrawingView GetOccurrence(IDocObject companionOcc);
        
        IDrawingSheet Parent { get; }
        
        IPart Content { get; }
    }
    
    /// <summary>
    /// Internal callbacks that each take a Window. Only OnCreate also receives a ControlCaddy, the
    /// same type that IOptionsPage.CreateControl returns.
    /// </summary>
    internal interface IEmbeddedWindowHandler
    {
        
        void OnCreate(Window window, OblaLio.Api.V13.Internal.ControlCaddy caddy);
        
        void OnDelete(Window window);
        
        void OnActivate(Window window);
    }

    /// <summary>
    /// The extrusion, knockout, louver and raised-countersink forms in this file each offer Copy
    /// onto a substrate IDesignFace at a Frame, returning the same form type. Height here is a
    /// plain double, while IJoggleBend's Height is nullable.
    /// </summary>
    public interface IExtrusionForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IExtrusionForm> Moniker { get; }
        
        new ExtrusionForm Master { get; }
        
        new IExtrusionForm Original { get; }
        
        new IExtrusionForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IExtrusionForm GetOccurrence(Instance instance);
        
        new IExtrusionForm GetOccurrence(IDocObject companionOcc);
        
        IExtrusionForm Copy(IDesignFace substrate, OblaLio.Api.V13.Geometry.Frame frame);
        
        double Height { get; }
    }
    
    /// <summary>
    /// A mating condition between two ICoordinateSystem objects. It does not extend
    /// IGeometricCondition, so it has no GeometricA, GeometricB, IsReversed or IsValid.
    /// </summary>
    public interface IFrameCondition : IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IFrameCondition> Moniker { get; }
        
        new FrameCondition Master { get; }
        
        new IFrameCondition Original { get; }
        
        new IFrameCondition GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IFrameCondition GetOccurrence(Instance instance);
        
        new IFrameCondition GetOccurrence(IDocObject companionOcc);
        
        ICoordinateSystem SystemA { get; }
        
        ICoordinateSystem SystemB { get; }
    }
    
    /// <summary>
    /// Through IGeometricCondition it has two IHasShape operands and IsReversed; IsBelt is the one
    /// settable flag it adds.
    /// </summary>
    public interface IGearCondition : IGeometricCondition, IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IGearCondition> Moniker { get; }
        
        new GearCondition Master { get; }
        
        new IGearCondition Original { get; }
        
        new IGearCondition GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IGearCondition GetOccurrence(Instance instance);
        
        new IGearCondition GetOccurrence(IDocObject companionOcc);
        
        bool IsBelt { get; set; }
    }
    
    /// <summary>
    /// Base of the gear and orient conditions. It adds two IHasShape operands, a settable
    /// IsReversed and a read-only IsValid on top of IMatingCondition's IsEnabled and IsSatisfied.
    /// </summary>
    public interface IGeometricCondition : IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IGeometricCondition> Moniker { get; }
        
        new GeometricCondition Master { get; }
        
        new IGeometricCondition Original { get; }
        
        new IGeometricCondition GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IGeometricCondition GetOccurrence(Instance instance);
        
        new IGeometricCondition GetOccurrence(IDocObject companionOcc);
        
        IHasShape GeometricA { get; }
        
        IHasShape GeometricB { get; }
        
        bool IsReversed { get; set; }
        
        bool IsValid { get; }
    }
    
    /// <summary>
    /// Members holds arbitrary IDocObject items. TryGetDimensionValue reports success as a bool and
    /// returns both the value and its DimensionType through out parameters, and SetDimensionValue
    /// takes only the value.
    /// </summary>
    public interface IGroup : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<IGroup> Moniker { get; }
        
        Group Master { get; }
        
        IGroup Original { get; }
        
        IGroup GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IGroup GetOccurrence(Instance instance);
        
        IGroup GetOccurrence(IDocObject companionOcc);
        
        System.Collections.Generic.ICollection<IDocObject> Members { get; }
        
        bool HasDimension { get; }
        
        bool TryGetDimensionValue(out double value, out DimensionType dimensionType);
        
        void SetDimensionValue(double value);
        
        bool UsesInteractionTool { get; }
    }
    
    /// <summary>
    /// Style is redeclared with new as GussetStyle; IHemBend does the same with HemStyle.
    /// </summary>
    public interface IGusset : ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IGusset> Moniker { get; }
        
        new Gusset Master { get; }
        
        new IGusset Original { get; }
        
        new IGusset GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IGusset GetOccurrence(Instance instance);
        
        new IGusset GetOccurrence(IDocObject companionOcc);

        new GussetStyle Style { get; set; }
    }
    
    /// <summary>
    /// Angle is read-only, while IHasBendRadius.InnerRadius below can be set. In this file only
    /// IJoggleBend extends one of the two, the radius interface.
    /// </summary>
    public interface IHasBendAngle
    {
        
        double Angle { get; }
    }
    
    public interface IHasBendRadius
    {
        
        double InnerRadius { get; set; }
    }
    
    /// <summary>
    /// Color is nullable both ways: GetColor may return null and SetColor may be passed null.
    /// ILayer's color members, by contrast, use non-nullable Color. Both calls take an
    /// IAppearanceContext.
    /// </summary>
    public interface IHasColor : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        System.Drawing.Color? GetColor(IAppearanceContext context);
        
        void SetColor(IAppearanceContext context, System.Drawing.Color? color);
    }
    
    /// <summary>
    /// IDocObject and every interface built on it inherit this.
    /// </summary>
    public interface IHasDocument
    {
        
        Document Document { get; }
    }
    
    public interface IHasExportIdentifier
    {
        
        string ExportIdentifier { get; }
    }
    
    /// <summary>
    /// DefaultVisibility is a nullable bool and Layer is settable. IHasVisibility.Master returns
    /// this interface type.
    /// </summary>
    public interface IHasLayer : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        bool? DefaultVisibility { get; }
        
        Layer Layer { get; set; }
    }
    
    public interface IHasMassProperties
    {
        
        MassProperties MassProperties { get; }
    }
    
    public interface IHasMaterial : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        DocumentMaterial Material { get; set;  }
    }
    
    public interface IHasName
    {
        
        string Name { get; set;  }
    }
    
    /// <summary>
    /// Values travel as strings for any IDocObject. The matching setter in IHasPropertySetter
    /// returns a bool instead of void.
    /// </summary>
    public interface IHasPropertyGetter
    {
        
        string GetValue(IDocObject obj);
    }
    
    public interface IHasPropertySetter
    {
        
        bool SetValue(IDocObject obj, string value);
    }
    
    /// <summary>
    /// Exposes Shape as a read-only IShape. IDesignCurve and IDesignMesh hide it with narrower
    /// types.
    /// </summary>
    public interface IHasShape : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        OblaLio.Api.V13.Geometry.IShape Shape { get; }
    }
    
    /// <summary>
    /// Text comes with a Plane and two outline forms. TextOutline is a collection of trimmed
    /// curves, and GetTextPolylines returns Point arrays shaped by a curve deviation and an angle
    /// deviation.
    /// </summary>
    public interface IHasText
    {
        
        string Text { get; }
        
        OblaLio.Api.V13.Geometry.Plane Plane { get; }
        
        System.Collections.Generic.ICollection<OblaLio.Api.V13.Geometry.ITrimmedCurve> TextOutline { get; }

        System.Collections.Generic.ICollection<OblaLio.Api.V13.Geometry.Point[]> GetTextPolylines(double curveDeviation, double angleDeviation);
    }
    
    public interface IHasUnits
    {
        
        Units Units { get; }
    }
    
    /// <summary>
    /// Pairs a tri-state GetVisibility/SetVisibility, where null is an accepted value, with
    /// IsVisible, whose plain bool return can never be null.
    /// </summary>
    public interface IHasVisibility : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        /// <summary>
        /// Typed as IHasLayer, which clashes with IDocObject.Master (DocObject). Each interface
        /// here that extends IHasVisibility redeclares Master to settle the clash.
        /// </summary>
        IHasLayer Master { get; }
        
        bool? GetVisibility(IAppearanceContext context);
        
        void SetVisibility(IAppearanceContext context, bool? visible);
        
        bool IsVisible(IAppearanceContext context);
    }
    
    public interface IHemBend : IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IHemBend> Moniker { get; }
        
        new HemBend Master { get; }
        
        new IHemBend Original { get; }
        
        new IHemBend GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IHemBend GetOccurrence(Instance instance);
        
        new IHemBend GetOccurrence(IDocObject companionOcc);

        new HemStyle Style { get; set; }
    }
    
    public interface IImage : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, ITransformable
    {
        
        new Moniker<IImage> Moniker { get; }
        
        new Image Master { get; }
        
        new IImage Original { get; }
        
        new IImage GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IImage GetOccurrence(Instance instance);
        
        new IImage GetOccurrence(IDocObject companionOcc);
        
        string Source { get; set; }
        
        double Width { get; set; }
        
        double Height { get; set; }
        
        /// <summary>
        /// Read-only and separate from the settable Width and Height.
        /// </summary>
        double TrueAspectRatio { get; }
        
        double Opacity { get; set; }
    }
    
    /// <summary>
    /// Follows the same split as IDesignCurveParent. Master is an IImageParentMaster, which
    /// redeclares Images with concrete Image elements.
    /// </summary>
    public interface IImageParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        IImageParentMaster Master { get; }
        
        System.Collections.Generic.ICollection<IImage> Images { get; }
    }
    
    public interface IImageParentMaster : IImageParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        System.Collections.Generic.ICollection<Image> Images { get; }
    }
    
    public interface IInstance : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<IInstance> Moniker { get; }
        
        Instance Master { get; }
        
        IInstance Original { get; }
        
        IInstance GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IInstance GetOccurrence(Instance instance);
        
        IInstance GetOccurrence(IDocObject companionOcc);
        
        /// <summary>
        /// Typed as IDocObject; IDrawingView narrows it to IPart.
        /// </summary>
        IDocObject Content { get; }
    }
    
    /// <summary>
    /// Angles is a JoggleAngles value and Height is nullable, so callers reading Height must handle
    /// null.
    /// </summary>
    public interface IJoggleBend : IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendRadius
    {
        
        new Moniker<IJoggleBend> Moniker { get; }
        
        new JoggleBend Master { get; }
        
        new IJoggleBend Original { get; }
        
        new IJoggleBend GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IJoggleBend GetOccurrence(Instance instance);
        
        new IJoggleBend GetOccurrence(IDocObject companionOcc);
        
        JoggleAngles Angles { get; }
        
        double? Height { get; }
    }
    
    /// <summary>
    /// Exposes a .NET Remoting ILease. Most interfaces here inherit it through IDocObject.
    /// </summary>
    public interface IKeepAliveObject
    {
        
        System.Runtime.Remoting.Lifetime.ILease LifetimeLease { get; }
    }
    
    /// <summary>
    /// Internal interface exposing the wrapped object as an IKeepAliveObject Subject, whereas
    /// IDocObjectWrapper's Subject is an IEvaluation.
    /// </summary>
    internal interface IKeepAliveWrapper : IKeepAliveObject
    {
        
        IKeepAliveObject Subject { get; }
    }
    
    public interface IKnockoutForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IKnockoutForm> Moniker { get; }
        
        new KnockoutForm Master { get; }
        
        new IKnockoutForm Original { get; }
        
        new IKnockoutForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IKnockoutForm GetOccurrence(Instance instance);
        
        new IKnockoutForm GetOccurrence(IDocObject companionOcc);
        
        IKnockoutForm Copy(IDesignFace substrate, OblaLio.Api.V13.Geometry.Frame frame);
    }
    
    /// <summary>
    /// Each appearance value is read and written per IAppearanceContext through get/set method
    /// pairs. Visibility and color here are non-nullable, unlike in IHasVisibility and IHasColor.
    /// </summary>
    public interface ILayer : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<ILayer> Moniker { get; }
        
        Layer Master { get; }
        
        ILayer Original { get; }
        
        ILayer GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        ILayer GetOccurrence(Instance instance);
        
        ILayer GetOccurrence(IDocObject companionOcc);
        
        bool IsVisible(IAppearanceContext context);
        
        void SetVisible(IAppearanceContext context, bool visible);
        
        System.Drawing.Color GetColor(IAppearanceContext context);
        
        void SetColor(IAppearanceContext context, System.Drawing.Color color);
        
        LineWeight GetLineWeight(IAppearanceContext context);
        
        void SetLineWeight(IAppearanceContext context, LineWeight weight);
        
        LineStyle GetLineStyle(IAppearanceContext context);
        
        void SetLineStyle(IAppearanceContext context, LineStyle style);
    }
    
    /// <summary>
    /// Beyond the repeated occurrence block, its only member is Parent, an IDrawingView.
    /// </summary>
    public interface ILayoutGrid : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<ILayoutGrid> Moniker { get; }
        
        LayoutGrid Master { get; }
        
        ILayoutGrid Original { get; }
        
        ILayoutGrid GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        ILayoutGrid GetOccurrence(Instance instance);
        
        ILayoutGrid GetOccurrence(IDocObject companionOcc);
        
        IDrawingView Parent { get; }
    }
    
    /// <summary>
    /// Unlike INote, it has no IRichText or IHasVisibility roles, and every property is read-only.
    /// Placement is described by AnchorPoint and AnchorFace.
    /// </summary>
    public interface ILightweightNote : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<ILightweightNote> Moniker { get; }
        
        LightweightNote Master { get; }
        
        ILightweightNote Original { get; }
        
        ILightweightNote GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        ILightweightNote GetOccurrence(Instance instance);
        
        ILightweightNote GetOccurrence(IDocObject companionOcc);
        
        IPart Parent { get; }
        
        Lettering Type { get; }
        
        LocationPoint AnchorPoint { get; }
        
        IDesignFace AnchorFace { get; }
        
        HorizontalAlignment HorizontalAlignment { get; }
        
        string Text { get; }
        
        System.Collections.Generic.ICollection<OblaLio.Api.V13.Geometry.ITrimmedCurve> TextOutline { get; }
    }
    
    /// <summary>
    /// Dimensions are three read-only doubles: Height, Length and Width.
    /// </summary>
    public interface ILouverForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<ILouverForm> Moniker { get; }
        
        new LouverForm Master { get; }
        
        new ILouverForm Original { get; }
        
        new ILouverForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new ILouverForm GetOccurrence(Instance instance);
        
        new ILouverForm GetOccurrence(IDocObject companionOcc);
        
        ILouverForm Copy(IDesignFace substrate, OblaLio.Api.V13.Geometry.Frame frame);
        
        double Height { get; }
        
        double Length { get; }
        
        double Width { get; }
    }
    
    public interface IMarker : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<IMarker> Moniker { get; }
        
        Marker Master { get; }

        IMarker Original { get; }
        
        IMarker GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IMarker GetOccurrence(Instance instance);
        
        IMarker GetOccurrence(IDocObject companionOcc);
        
        /// <summary>
        /// Location is a PointUV, not a Point, and comes paired with Face.
        /// </summary>
        IDesignFace Face { get; }
        
        OblaLio.Api.V13.Geometry.PointUV Location { get; }
    }
    
    /// <summary>
    /// Base of every condition interface in this file. IsEnabled can be set, while IsSatisfied is
    /// read-only.
    /// </summary>
    public interface IMatingCondition : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        Moniker<IMatingCondition> Moniker { get; }
        
        MatingCondition Master { get; }
        
        IMatingCondition Original { get; }
        
        IMatingCondition GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IMatingCondition GetOccurrence(Instance instance);
        
        IMatingCondition GetOccurrence(IDocObject companionOcc);
        
        IPart Parent { get; }
        
        bool IsEnabled { get; set; }
        
        bool IsSatisfied { get; }
    }
    
    /// <summary>
    /// Combines block annotation, rich text, text geometry and visibility. Its Parent is an
    /// IAnnotationParent, which IDrawingSheet also extends.
    /// </summary>
    public interface INote : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation, IRichText, IHasText, IHasVisibility
    {
        
        Moniker<INote> Moniker { get; }
        
        Note Master { get; }
        
        INote Original { get; }
        
        INote GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        INote GetOccurrence(Instance instance);
        
        INote GetOccurrence(IDocObject companionOcc);
        
        IAnnotationParent Parent { get; }
        
        AnnotationSpace AnnotationSpace { get; set; }
        
        NoteCurvature Curvature { get; set; }
        
        TextFit TextFit { get; set; }
    }
    
    /// <summary>
    /// Format and TryParse convert a number to text and back. TryParse follows the .NET Try
    /// pattern: its bool reports success and the number comes back through value.
    /// </summary>
    public interface INumericPresentation
    {
        string Format(double value);

        bool TryParse(string text, out double value);
    }

    internal interface IOptions
    {
        IOptions Capture(UserSettings settings);
        void Apply(UserSettings settings);
    }

    /// <summary>
    /// CreateControl returns the ControlCaddy type that IEmbeddedWindowHandler.OnCreate receives.
    /// Load, Save and Refresh take no arguments, so any state they use lives in the implementation.
    /// </summary>
    internal interface IOptionsPage
    {
        OblaLio.Api.V13.Internal.ControlCaddy CreateControl();

        void Load();

        void Save();
        
        void Refresh();
    }
    
    /// <summary>
    /// Adds a settable Offset on top of IGeometricCondition's members.
    /// </summary>
    public interface IOrientCondition : IGeometricCondition, IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IOrientCondition> Moniker { get; }
        
        new OrientCondition Master { get; }
        
        new IOrientCondition Original { get; }

        new IOrientCondition GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);

        new IOrientCondition GetOccurrence(Instance instance);

        new IOrientCondition GetOccurrence(IDocObject companionOcc);

        double Offset { get; set; }
    }
    
    /// <summary>
    /// A parent for design curves, images and custom objects, with an IInstance as its Parent. Its
    /// contents are split into separately typed collections for components, bodies, meshes, datums,
    /// coordinate systems, spot welds, beams and mating conditions.
    /// </summary>
    public interface IPart : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IImageParent, ICustomObjectParent
    {
        
        Moniker<IPart> Moniker { get; }
        
        Part Master { get; }
        
        IPart Original { get; }
        
        IPart GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        IPart GetOccurrence(Instance instance);
        
        IPart GetOccurrence(IDocObject companionOcc);
        
        IInstance Parent { get; }
        
        ISheetMetalAspect SheetMetal { get; }
        
        System.Collections.Generic.ICollection<IComponent> Components { get; }

        System.Collections.Generic.ICollection<IDesignBody> Bodies { get; }

        System.Collections.Generic.ICollection<IDesignMesh> Meshes { get; }

        System.Collections.Generic.ICollection<IDatumPlane> DatumPlanes { get; }
        System.Collections.Generic.ICollection<IDatumLine> DatumLines { get; }
        System.Collections.Generic.ICollection<IDatumFeature> DatumFeatures { get; }
        System.Collections.Generic.ICollection<ICoordinateSystem> CoordinateSystems { get; }
        System.Collections.Generic.ICollection<ISpotWeldJoint> SpotWeldJoints { get; }
        System.Collections.Generic.ICollection<IBeam> Beams { get; }
        System.Collections.Generic.ICollection<IMatingCondition> MatingConditions { get; }

        /// <summary>
        /// GetDesignCurvesInPlane takes a Plane. Sketch status is a per-curve flag, read with
        /// IsSketchCurve and written with SetSketchCurve.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignCurve> GetDesignCurvesInPlane(OblaLio.Api.V13.Geometry.Plane plane);

        bool IsSketchCurve(IDesignCurve desCurve);
        void SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve);

        ShareTopology ShareTopology { get; }

        bool IsEmpty { get; }
    }
    
    /// <summary>
    /// Value is readable and writable, and CloseEditor takes no arguments.
    /// </summary>
    public interface IPropertyEditorContext
    {
        string Value { get; set; }

        void CloseEditor();
    }
    
    public interface IRaisedCountersinkForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IRaisedCountersinkForm> Moniker { get; }
        
        new RaisedCountersinkForm Master { get; }
        
        new IRaisedCountersinkForm Original { get; }
        
        new IRaisedCountersinkForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IRaisedCountersinkForm GetOccurrence(Instance instance);
        
        new IRaisedCountersinkForm GetOccurrence(IDocObject companionOcc);
        
        IRaisedCountersinkForm Copy(IDesignFace substrate, OblaLio.Api.V13.Geometry.Frame frame);
        
        double Height { get; }
    }
    
    /// <summary>
    /// Takes a collection of concrete DocObject, the type IDocObject.Master returns, rather than
    /// IDocObject.
    /// </summary>
    public interface IReplaceable
    {
        
        void Replace(System.Collections.Generic.ICollection<DocObject> replacements);
    }
    
    /// <summary>
    /// Each Set method has two overloads: one for the whole text and one for a span given by index
    /// and length, the same span form DeleteText and ReplaceText use. InsertText takes only an
    /// index, and EndIndex is a read-only int.
    /// </summary>
    public interface IRichText
    {
        
        System.Collections.Generic.IList<Callout> Callouts { get; }
        
        int EndIndex { get; }
        
        HorizontalAlignment HorizontalAlignment { get; set; }
        
        void DeleteText(int index, int length);

        void InsertText(int index, string text);

        void ReplaceText(int index, int length, string text);
        
        void SetFontName(string fontName);

        void SetFontName(string fontName, int index, int length);

        void SetFontSize(double fontSize);

        void SetFontSize(double fontSize, int index, int length);

        void SetBold(bool bold);

        void SetBold(bool bold, int index, int length);

        void SetItalic(bool italic);

        void SetItalic(bool italic, int index, int length);

        void SetUnderline(bool underline);

        void SetUnderline(bool underline, int index, int length);

        void SetStrikethrough(bool strikethrough);

        void SetStrikethrough(bool strikethrough, int index, int length);
    }
    
    /// <summary>
    /// Links two IComponent objects, not IHasShape operands or coordinate systems.
    /// </summary>
    public interface IRigidCondition : IMatingCondition, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        
        new Moniker<IRigidCondition> Moniker { get; }
        
        new RigidCondition Master { get; }
        
        new IRigidCondition Original { get; }
        
        new IRigidCondition GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        new IRigidCondition GetOccurrence(Instance instance);
        
        new IRigidCondition GetOccurrence(IDocObject companionOcc);
        
        IComponent ComponentA { get; }
        
        IComponent ComponentB { get; }
    }
    
    /// <summary>
    /// Takes a separate factor for each axis, relative to the given Frame. In this file only
    /// IDesignBody mixes this in.
    /// </summary>
    public interface IScalable
    {
        
        void Scale(OblaLio.Api.V13.Geometry.Frame frame, double scaleX, double scaleY, double scaleZ);
    }
    
    /// <summary>
    /// A planar, bounded surface object tied to one IDesignBody. GetCurves takes an IDesignFace and
    /// returns ISectionCurve items, the same element type as Curves.
    /// </summary>
    public interface ISection : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V13.Geometry.IHasSurfaceShape<OblaLio.Api.V13.Geometry.Plane>, OblaLio.Api.V13.Geometry.IHasSurfaceShape, IHasShape, OblaLio.Api.V13.Geometry.IBounded
    {
        
        Moniker<ISection> Moniker { get; }
        
        Section Master { get; }
        
        ISection Original { get; }
        
        ISection GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        
        ISection GetOccurrence(Instance instance);
        
        ISection GetOccurrence(IDocObject companionOcc);
        
        IDesignBody Body { get; }
        
        System.Collections.Generic.ICollection<ISectionCurve> Curves { get; }

        System.Collections.Generic.ICollection<ISectionCurve> GetCurves(IDesignFace desFace);
    }
}
