/*
 * Declares the public contract for a family of document objects: sheet-metal forms and bends,
 * datums, coordinate systems, blocking and mesh items, and the design body, face, edge and curve
 * types. It holds no implementations. Most of these interfaces share one shape: a typed Moniker, a
 * Master typed as a concrete class, an Original of the interface's own type, and three
 * GetOccurrence overloads that return that same type. Parent properties link the types into
 * navigation chains, such as face or edge to body to part, vertex or volume to blocking to part,
 * and mesh item to mesh to part. Every interface except IDeletable itself and the internal
 * ICustomWrapperInternal inherits IDeletable.
 */
namespace OblaLio.Api.V19
{
    /// <summary>
    /// Parent is an IDesignBody rather than a part, so this analysis hangs off a body the way faces
    /// and edges do. NodeCount and ElementCount are get-only ints, so nothing in this contract lets
    /// a caller change them.
    /// </summary>
    public interface IBlockMeshAnalysis : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// The moniker is generic over the declaring interface, so one taken from an
        /// IBlockMeshAnalysis is statically typed to that interface. Every interface here that
        /// declares a Moniker uses its own type as the generic argument.
        /// </summary>
        Moniker<IBlockMeshAnalysis> Moniker { get; }
        /// <summary>
        /// Master is typed as the concrete BlockMeshAnalysis class while Original returns the
        /// interface, so code that needs the concrete type goes through Master and code that stays
        /// on the interface uses Original.
        /// </summary>
        BlockMeshAnalysis Master { get; }
        IBlockMeshAnalysis Original { get; }
        /// <summary>
        /// The three GetOccurrence overloads differ only in how the target is given: a list of
        /// Instance objects, one Instance, or a companion IDocObject. All three return
        /// IBlockMeshAnalysis, so further interface calls can be chained without a cast.
        /// </summary>
        IBlockMeshAnalysis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockMeshAnalysis GetOccurrence(Instance instance);
        IBlockMeshAnalysis GetOccurrence(IDocObject companionOcc);
        IDesignBody Parent { get; }
        int NodeCount { get; }
        int ElementCount { get; }
    }

    /// <summary>
    /// IBlockVertex and IBlockVolume both report an IBlocking as Parent, and IBlocking lists them
    /// back through BlockVertices and BlockVolumes, so navigation runs in both directions.
    /// </summary>
    public interface IBlockVertex : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockVertex> Moniker { get; }
        BlockVertex Master { get; }
        IBlockVertex Original { get; }
        IBlockVertex GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockVertex GetOccurrence(Instance instance);
        IBlockVertex GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
    }

    public interface IBlockVolume : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockVolume> Moniker { get; }
        BlockVolume Master { get; }
        IBlockVolume Original { get; }
        IBlockVolume GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockVolume GetOccurrence(Instance instance);
        IBlockVolume GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
    }

    /// <summary>
    /// IBlocking adds IHasVisibility, which its vertex and volume children do not inherit, and it
    /// exposes four separate child collections instead of one mixed list.
    /// </summary>
    public interface IBlocking : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlocking> Moniker { get; }
        Blocking Master { get; }
        IBlocking Original { get; }
        IBlocking GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlocking GetOccurrence(Instance instance);
        IBlocking GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Parent is IPart, which completes the chain from a block vertex or volume up through the
        /// blocking to its part.
        /// </summary>
        IPart Parent { get; }
        System.Collections.Generic.ICollection<IBlockVertex> BlockVertices { get; }
        System.Collections.Generic.ICollection<IBlockEdge> BlockEdges { get; }
        System.Collections.Generic.ICollection<IBlockMaterial> BlockMaterials { get; }
        System.Collections.Generic.ICollection<IBlockVolume> BlockVolumes { get; }
    }

    /// <summary>
    /// IBossForm is one of several forms that pair ISheetMetalForm with ISheetMetalFeature. Unlike
    /// the bends, the forms expose Copy, and all of their dimensions are get-only doubles.
    /// </summary>
    public interface IBossForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBossForm> Moniker { get; }
        BossForm Master { get; }
        IBossForm Original { get; }
        IBossForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBossForm GetOccurrence(Instance instance);
        IBossForm GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Copy takes a face and a Frame and returns IBossForm, the same interface, so the result
        /// keeps the full form contract. Every form interface declared here has this same Copy
        /// signature.
        /// </summary>
        IBossForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
        double Height { get; }
        double InnerRadius { get; }
    }

    /// <summary>
    /// IBridgeForm exposes the same four dimensions as ICupForm: Height, TaperAngle, TopRadius and
    /// BottomRadius. The two share no interface beyond ISheetMetalForm, so code that reads these
    /// values from both must branch on the type.
    /// </summary>
    public interface IBridgeForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBridgeForm> Moniker { get; }
        BridgeForm Master { get; }
        IBridgeForm Original { get; }
        IBridgeForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBridgeForm GetOccurrence(Instance instance);
        IBridgeForm GetOccurrence(IDocObject companionOcc);
        IBridgeForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
        double Height { get; }
        double TaperAngle { get; }
        double TopRadius { get; }
        double BottomRadius { get; }
    }

    /// <summary>
    /// ICardGuideForm swaps TaperAngle for Spacing and keeps Height and the two radii.
    /// </summary>
    public interface ICardGuideForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICardGuideForm> Moniker { get; }
        CardGuideForm Master { get; }
        ICardGuideForm Original { get; }
        ICardGuideForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICardGuideForm GetOccurrence(Instance instance);
        ICardGuideForm GetOccurrence(IDocObject companionOcc);
        ICardGuideForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
        double Height { get; }
        double Spacing { get; }
        double TopRadius { get; }
        double BottomRadius { get; }
    }

    /// <summary>
    /// The interface is marked INCLUDE for script usage filtering, but its Name member is marked
    /// EXCLUDE. The member-level attribute therefore gives Name the opposite filter value from its
    /// interface.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IComponent : IInstance, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable
    {
        Moniker<IComponent> Moniker { get; }
        Component Master { get; }
        IComponent Original { get; }
        IComponent GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IComponent GetOccurrence(Instance instance);
        IComponent GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Parent and Content are both typed IPart yet exposed separately, so an implementation can
        /// return two different parts. Components returns IComponent, which lets the structure nest
        /// to any depth.
        /// </summary>
        IPart Parent { get; }
        IPart Content { get; }
        System.Collections.Generic.ICollection<IComponent> Components { get; }
        [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EXCLUDE)]
        string Name { get; }
    }

    /// <summary>
    /// IConicalBend and ICylindricalBend both extend IAxialBend and IHasBendAngle, but only the
    /// cylindrical one adds IHasBendRadius. The conical one offers NominalInnerRadius instead, so
    /// code that reads a radius through IHasBendRadius will not match a conical bend.
    /// </summary>
    public interface IConicalBend : IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle
    {
        Moniker<IConicalBend> Moniker { get; }
        ConicalBend Master { get; }
        IConicalBend Original { get; }
        IConicalBend GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IConicalBend GetOccurrence(Instance instance);
        IConicalBend GetOccurrence(IDocObject companionOcc);
        double NominalInnerRadius { get; }
    }

    /// <summary>
    /// ICoordinateAxis carries a Line shape through IHasCurveShape&lt;Line&gt; and points back to
    /// its ICoordinateSystem. Label has a setter, while AxisType does not.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface ICoordinateAxis : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V19.Geometry.IHasCurveShape<OblaLio.Api.V19.Geometry.Line>, OblaLio.Api.V19.Geometry.IHasCurveShape, IHasShape
    {
        Moniker<ICoordinateAxis> Moniker { get; }
        CoordinateAxis Master { get; }
        ICoordinateAxis Original { get; }
        ICoordinateAxis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICoordinateAxis GetOccurrence(Instance instance);
        ICoordinateAxis GetOccurrence(IDocObject companionOcc);
        ICoordinateSystem Parent { get; }
        AxisType AxisType { get; }
        string Label { get; set; }
    }

    /// <summary>
    /// ICoordinateSystem carries a PointCurve shape, a frame through IHasFrame, and suppression
    /// state. Its axes can be reached as a collection or one at a time through GetAxis, which is
    /// keyed by the same AxisType that each axis reports about itself.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface ICoordinateSystem : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, OblaLio.Api.V19.Geometry.IHasFrame, ITransformable, OblaLio.Api.V19.Geometry.IHasCurveShape<OblaLio.Api.V19.Geometry.PointCurve>, OblaLio.Api.V19.Geometry.IHasCurveShape, IHasShape, IHasSuppressState
    {
        Moniker<ICoordinateSystem> Moniker { get; }
        CoordinateSystem Master { get; }
        ICoordinateSystem Original { get; }
        ICoordinateSystem GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICoordinateSystem GetOccurrence(Instance instance);
        ICoordinateSystem GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        /// <summary>
        /// IsReadOnly is get-only, while IsLeftHanded below has a setter. The interface does not
        /// tie the two together, so whether a read-only system refuses a change of handedness is
        /// left to the implementation.
        /// </summary>
        bool IsReadOnly { get; }
        System.Collections.Generic.ICollection<ICoordinateAxis> Axes { get; }
        ICoordinateAxis GetAxis(AxisType axisType);
        bool IsLeftHanded { get; set; }
    }

    public interface ICountersinkForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICountersinkForm> Moniker { get; }
        CountersinkForm Master { get; }
        ICountersinkForm Original { get; }
        ICountersinkForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICountersinkForm GetOccurrence(Instance instance);
        ICountersinkForm GetOccurrence(IDocObject companionOcc);
        ICountersinkForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
        double InnerRadius { get; }
    }

    /// <summary>
    /// ICrossBreak names a Substrate face but does not inherit ISheetMetalForm or
    /// ISheetMetalFeature, and it has no Copy. Its two creases are separate LineSegment properties,
    /// CreaseA and CreaseB.
    /// </summary>
    public interface ICrossBreak : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICrossBreak> Moniker { get; }
        CrossBreak Master { get; }
        ICrossBreak Original { get; }
        ICrossBreak GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICrossBreak GetOccurrence(Instance instance);
        ICrossBreak GetOccurrence(IDocObject companionOcc);
        IDesignFace Substrate { get; }
        OblaLio.Api.V19.Geometry.LineSegment CreaseA { get; }
        OblaLio.Api.V19.Geometry.LineSegment CreaseB { get; }
    }

    /// <summary>
    /// ICupForm has the same four get-only dimensions as IBridgeForm.
    /// </summary>
    public interface ICupForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICupForm> Moniker { get; }
        CupForm Master { get; }
        ICupForm Original { get; }
        ICupForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICupForm GetOccurrence(Instance instance);
        ICupForm GetOccurrence(IDocObject companionOcc);
        ICupForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
        double Height { get; }
        double TaperAngle { get; }
        double TopRadius { get; }
        double BottomRadius { get; }
    }

    /// <summary>
    /// Parent is typed IHasTrimmedCurve rather than a document class, so by type any implementer of
    /// that interface can be the parent, including IDesignCurve and IDesignEdge here.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface ICurvePoint : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICurvePoint> Moniker { get; }
        CurvePoint Master { get; }
        ICurvePoint Original { get; }
        ICurvePoint GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICurvePoint GetOccurrence(Instance instance);
        ICurvePoint GetOccurrence(IDocObject companionOcc);
        OblaLio.Api.V19.Geometry.IHasTrimmedCurve Parent { get; }
        OblaLio.Api.V19.Geometry.Point Position { get; }
    }

    public interface ICustomForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICustomForm> Moniker { get; }
        CustomForm Master { get; }
        ICustomForm Original { get; }
        ICustomForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICustomForm GetOccurrence(Instance instance);
        ICustomForm GetOccurrence(IDocObject companionOcc);
        ICustomForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
    }

    /// <summary>
    /// Type is a plain string, so any distinction between kinds of custom object rests on string
    /// comparison rather than on the type system.
    /// </summary>
    public interface ICustomObject : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility
    {
        Moniker<ICustomObject> Moniker { get; }
        CustomObject Master { get; }
        ICustomObject Original { get; }
        ICustomObject GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICustomObject GetOccurrence(Instance instance);
        ICustomObject GetOccurrence(IDocObject companionOcc);
        ICustomObjectParent Parent { get; }
        string Type { get; }
    }

    /// <summary>
    /// ICustomObjectParent and its master form follow the same split as the design-curve parent
    /// pair: the base lists interface-typed children, and the master form redeclares the list with
    /// the concrete CustomObject element type.
    /// </summary>
    public interface ICustomObjectParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ICustomObjectParentMaster Master { get; }
        System.Collections.Generic.ICollection<ICustomObject> CustomObjects { get; }
    }

    public interface ICustomObjectParentMaster : ICustomObjectParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// This CustomObjects has the same name as the inherited one but a different element type,
        /// so it hides that member. An implementing class must supply both, and at least one must
        /// be an explicit interface implementation, because a class cannot declare two properties
        /// with the same name.
        /// </summary>
        System.Collections.Generic.ICollection<CustomObject> CustomObjects { get; }
    }

    /// <summary>
    /// Being internal, this interface is visible only inside its own assembly. Its Copy returns the
    /// concrete CustomWrapper rather than an interface.
    /// </summary>
    internal interface ICustomWrapperInternal
    {
        CustomWrapper Copy();
    }

    public interface ICutoutForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICutoutForm> Moniker { get; }
        CutoutForm Master { get; }
        ICutoutForm Original { get; }
        ICutoutForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICutoutForm GetOccurrence(Instance instance);
        ICutoutForm GetOccurrence(IDocObject companionOcc);
        ICutoutForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
    }

    /// <summary>
    /// VDieWidth is a nullable double with a setter, so null is a valid value to store and read
    /// back. Callers must handle the no-value case before using it in arithmetic.
    /// </summary>
    public interface ICylindricalBend : IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle, IHasBendRadius
    {
        Moniker<ICylindricalBend> Moniker { get; }
        CylindricalBend Master { get; }
        ICylindricalBend Original { get; }
        ICylindricalBend GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICylindricalBend GetOccurrence(Instance instance);
        ICylindricalBend GetOccurrence(IDocObject companionOcc);
        double? VDieWidth { get; set; }
        /// <summary>
        /// ConvertToHem returns an IHemBend, an interface separate from ICylindricalBend, so the
        /// result is reached through the returned object.
        /// </summary>
        IHemBend ConvertToHem();
    }

    /// <summary>
    /// IDatumFeature groups a collection of IDesignFace under a read-only Label.
    /// IDatumFeatureSymbol below refers back to it through Feature.
    /// </summary>
    public interface IDatumFeature : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDatumFeature> Moniker { get; }
        DatumFeature Master { get; }
        IDatumFeature Original { get; }
        IDatumFeature GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumFeature GetOccurrence(Instance instance);
        IDatumFeature GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        string Label { get; }
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
    }

    public interface IDatumFeatureSymbol : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDatumFeatureSymbol> Moniker { get; }
        DatumFeatureSymbol Master { get; }
        IDatumFeatureSymbol Original { get; }
        IDatumFeatureSymbol GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumFeatureSymbol GetOccurrence(Instance instance);
        IDatumFeatureSymbol GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// The symbol's Parent is IAnnotationParent, and IDatumPlane implements that interface, so
        /// by type a datum plane can serve as this parent.
        /// </summary>
        IAnnotationParent Parent { get; }
        IDatumFeature Feature { get; }
    }

    /// <summary>
    /// IDatumLine, IDatumPlane and IDatumPoint share a Pinned flag and a Determinants collection
    /// typed as plain IDocObject. The determinants can therefore be any kind of document object and
    /// need a type check before use.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDatumLine : OblaLio.Api.V19.Geometry.IHasCurveShape<OblaLio.Api.V19.Geometry.Line>, OblaLio.Api.V19.Geometry.IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IHasVisibility
    {
        Moniker<IDatumLine> Moniker { get; }
        DatumLine Master { get; }
        IDatumLine Original { get; }
        IDatumLine GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumLine GetOccurrence(Instance instance);
        IDatumLine GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        bool Pinned { get; }
        System.Collections.Generic.ICollection<IDocObject> Determinants { get; }
    }

    /// <summary>
    /// IDatumPlane is both an IAnnotationParent and an IDesignCurveParent, so besides its Plane
    /// shape it can hold annotations and design curves. IsReference is get-only.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDatumPlane : IAnnotationParent, IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V19.Geometry.IHasSurfaceShape<OblaLio.Api.V19.Geometry.Plane>, OblaLio.Api.V19.Geometry.IHasSurfaceShape, IHasShape, ITransformable, IHasVisibility, IHasSuppressState
    {
        Moniker<IDatumPlane> Moniker { get; }
        DatumPlane Master { get; }
        IDatumPlane Original { get; }
        IDatumPlane GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumPlane GetOccurrence(Instance instance);
        IDatumPlane GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        bool Pinned { get; }
        System.Collections.Generic.ICollection<IDocObject> Determinants { get; }
        bool IsReference { get; }
    }

    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDatumPoint : ITransformable, IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSuppressState
    {
        Moniker<IDatumPoint> Moniker { get; }
        DatumPoint Master { get; }
        IDatumPoint Original { get; }
        IDatumPoint GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumPoint GetOccurrence(Instance instance);
        IDatumPoint GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        OblaLio.Api.V19.Geometry.Point Position { get; }
        bool Pinned { get; }
        System.Collections.Generic.ICollection<IDocObject> Determinants { get; }
    }

    /// <summary>
    /// IDeletable pairs Delete with an IsDeleted query. Because nearly every interface here
    /// inherits it, a caller holding any of these objects can check IsDeleted before using it
    /// further.
    /// </summary>
    public interface IDeletable
    {
        void Delete();
        bool IsDeleted { get; }
    }

    /// <summary>
    /// IDesignAxis adds no members beyond the shared pattern, and its geometry comes through
    /// IHasCurveShape&lt;Line&gt;.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignAxis : OblaLio.Api.V19.Geometry.IHasCurveShape<OblaLio.Api.V19.Geometry.Line>, OblaLio.Api.V19.Geometry.IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDesignAxis> Moniker { get; }
        DesignAxis Master { get; }
        IDesignAxis Original { get; }
        IDesignAxis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignAxis GetOccurrence(Instance instance);
        IDesignAxis GetOccurrence(IDocObject companionOcc);
    }

    /// <summary>
    /// IDesignBody, IDesignFace and IDesignEdge link in both directions. The body lists Faces and
    /// Edges; each face names the body as Parent and lists its Edges and AdjacentFaces; each edge
    /// names the body and lists its Faces.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignBody : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, IScalable, OblaLio.Api.V19.Geometry.IHasTrimmedSpace, OblaLio.Api.V19.Geometry.IHasTrimmedGeometry, IHasShape, IHasMassProperties, IHasSuppressState
    {
        Moniker<IDesignBody> Moniker { get; }
        DesignBody Master { get; }
        IDesignBody Original { get; }
        IDesignBody GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignBody GetOccurrence(Instance instance);
        IDesignBody GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
        BodyStyle Style { get; }
        /// <summary>
        /// As on IComponent, Name is marked EXCLUDE inside an interface marked INCLUDE.
        /// </summary>
        [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EXCLUDE)]
        string Name { get; }
    }

    /// <summary>
    /// IDesignCurve redeclares Shape with a setter typed ITrimmedCurve, so a curve's geometry can
    /// be replaced by assignment. Its Copy takes no arguments, unlike the form Copy methods, which
    /// need a face and a frame.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignCurve : IWireCurve, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V19.Geometry.IHasTrimmedCurve, OblaLio.Api.V19.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V19.Geometry.IHasCurveShape, ITransformable, IHasVisibility, IHasSuppressState, IScalable
    {
        Moniker<IDesignCurve> Moniker { get; }
        DesignCurve Master { get; }
        IDesignCurve Original { get; }
        IDesignCurve GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignCurve GetOccurrence(Instance instance);
        IDesignCurve GetOccurrence(IDocObject companionOcc);
        IDesignCurveParent Parent { get; }
        OblaLio.Api.V19.Geometry.ITrimmedCurve Shape { get; set; }
        IDesignCurve Copy();
    }

    public interface IDesignCurveGroup : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasName, ITransformable, IHasVisibility, IHasLayer
    {
        IDesignCurveParent Parent { get; }
        DesignCurveGroupType Type { get; }
        System.Collections.Generic.ICollection<IDesignCurve> Curves { get; }
        /// <summary>
        /// Curves has only a getter, so the group's membership is swapped as a whole through
        /// ReplaceCurves. That method takes interface-typed curves rather than concrete DesignCurve
        /// objects.
        /// </summary>
        void ReplaceCurves(System.Collections.Generic.ICollection<IDesignCurve> desCurves);
        Moniker<IDesignCurveGroup> Moniker { get; }
        DesignCurveGroup Master { get; }
        IDesignCurveGroup Original { get; }
        IDesignCurveGroup GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignCurveGroup GetOccurrence(Instance instance);
        IDesignCurveGroup GetOccurrence(IDocObject companionOcc);
    }

    /// <summary>
    /// IDesignCurveParent lists both loose curves and curve groups. Its master form below
    /// redeclares both with concrete element types and hides the inherited pair, in the same way as
    /// the custom-object parent master.
    /// </summary>
    public interface IDesignCurveParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        IDesignCurveParentMaster Master { get; }
        System.Collections.Generic.ICollection<IDesignCurve> Curves { get; }
        System.Collections.Generic.ICollection<IDesignCurveGroup> CurveGroups { get; }
    }

    public interface IDesignCurveParentMaster : IDesignCurveParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        System.Collections.Generic.ICollection<DesignCurve> Curves { get; }
        System.Collections.Generic.ICollection<DesignCurveGroup> CurveGroups { get; }
    }

    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignEdge : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V19.Geometry.IHasTrimmedCurve, OblaLio.Api.V19.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V19.Geometry.IHasCurveShape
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
    /// Beyond the shared trimmed-surface members, a face also implements IHasArea.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignFace : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V19.Geometry.IHasTrimmedSurface, OblaLio.Api.V19.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V19.Geometry.IHasSurfaceShape, OblaLio.Api.V19.Geometry.IHasArea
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
    /// IDesignMesh maps modeler values to document items. GetDesignMeshTopology takes a
    /// MeshTopology and returns an item whose Topology property holds that type.
    /// GetDesignMeshRegion takes a collection of MeshFace and returns an item whose Faces has the
    /// same element type. MasterTransform is exposed as a separate Matrix.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignMesh : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, OblaLio.Api.V19.Geometry.IHasTrimmedSpace, OblaLio.Api.V19.Geometry.IHasTrimmedGeometry, IHasShape, IHasSuppressState
    {
        Moniker<IDesignMesh> Moniker { get; }
        DesignMesh Master { get; }
        IDesignMesh Original { get; }
        IDesignMesh GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignMesh GetOccurrence(Instance instance);
        IDesignMesh GetOccurrence(IDocObject companionOcc);
        OblaLio.Api.V19.Geometry.Matrix MasterTransform { get; }
        IPart Parent { get; }
        /// <summary>
        /// Shape is a modeler Mesh with no setter, unlike IDesignCurve.Shape.
        /// </summary>
        OblaLio.Api.V19.Modeler.Mesh Shape { get; }
        IDesignMeshTopology GetDesignMeshTopology(OblaLio.Api.V19.Modeler.MeshTopology meshTopology);
        IDesignMeshRegion GetDesignMeshRegion(System.Collections.Generic.ICollection<OblaLio.Api.V19.Modeler.MeshFace> meshRegion);
    }

    /// <summary>
    /// IDesignMeshItem is the common base of the loop, region and topology interfaces below. They
    /// inherit its IDesignMesh Parent and add their own typed Moniker and Master.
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

    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignMeshLoop : IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDesignMeshLoop> Moniker { get; }
        DesignMeshLoop Master { get; }
        IDesignMeshLoop Original { get; }
        IDesignMeshLoop GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignMeshLoop GetOccurrence(Instance instance);
        IDesignMeshLoop GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// A loop exposes MeshEdge values, while a region exposes MeshFace values. IDesignMesh has
        /// getters for regions and topologies but none for loops.
        /// </summary>
        System.Collections.Generic.ICollection<OblaLio.Api.V19.Modeler.MeshEdge> Edges { get; }
    }

    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignMeshRegion : IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDesignMeshRegion> Moniker { get; }
        DesignMeshRegion Master { get; }
        IDesignMeshRegion Original { get; }
        IDesignMeshRegion GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignMeshRegion GetOccurrence(Instance instance);
        IDesignMeshRegion GetOccurrence(IDocObject companionOcc);
        System.Collections.Generic.ICollection<OblaLio.Api.V19.Modeler.MeshFace> Faces { get; }
    }

    public interface IDesignMeshTopology : IDesignMeshItem, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDesignMeshTopology> Moniker { get; }
        DesignMeshTopology Master { get; }
        IDesignMeshTopology Original { get; }
        IDesignMeshTopology GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignMeshTopology GetOccurrence(Instance instance);
        IDesignMeshTopology GetOccurrence(IDocObject companionOcc);
        OblaLio.Api.V19.Modeler.MeshTopology Topology { get; }
    }

    /// <summary>
    /// IDimpleForm carries Height as its only dimension, whereas IBossForm also has InnerRadius.
    /// </summary>
    public interface IDimpleForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDimpleForm> Moniker { get; }
        DimpleForm Master { get; }
        IDimpleForm Original { get; }
        IDimpleForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDimpleForm GetOccurrence(Instance instance);
        IDimpleForm GetOccurrence(IDocObject companionOcc);
        IDimpleForm Copy(IDesignFace substrate, OblaLio.Api.V19.Geometry.Frame frame);
        double Height { get; }
    }

}
