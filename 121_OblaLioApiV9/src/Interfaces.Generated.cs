/*
 * Declares the V9 document-object contracts and the small capability interfaces they combine. Most
 * object interfaces repeat one shape: a Moniker typed to the interface, a Master, an Original, and
 * three GetOccurrence overloads taking an instance path, a single Instance or a companion
 * occurrence. Derived interfaces redeclare these with new so each returns its own type. The
 * capability interfaces for color, layer, visibility, material, shape, transform and scale each
 * add one concern on top of IDocObject, IKeepAliveObject, IHasDocument and IDeletable. Appearance
 * members take an IAppearanceContext, so each value is read or written per context.
 */
namespace OblaLio.Api.V9
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting.Lifetime;
    using System.Windows.Forms;
    using System.ComponentModel;
    using OblaLio.Api.V9.Extensibility;
    using OblaLio.Api.V9.Geometry;
    using V9 = OblaLio.Api.V9;

    /// <summary>
    /// Master and Original hide the ISheetMetalFeature versions with Gusset-typed results; a caller
    /// holding the object as ISheetMetalFeature gets the base-typed members instead. Style is the
    /// only gusset-specific member, and it is settable.
    /// </summary>
    public interface IGusset : ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.IGusset> Moniker { get; }
        new Gusset Master { get; }
        new V9.IGusset Original { get; }
        /// <summary>
        /// The three overloads differ only in argument type. A list binds to the path version, an
        /// argument typed Instance to the single-instance version, and any other IDocObject to the
        /// companion version. The same trio recurs on every object interface below.
        /// </summary>
        V9.IGusset GetOccurrence(IList<Instance> pathToMaster);
        V9.IGusset GetOccurrence(Instance instance);
        V9.IGusset GetOccurrence(IDocObject companionOcc);
        GussetStyle Style { get; set; }
    }

    /// <summary>
    /// This interface allows forms to report a bend angle.
    /// </summary>
    public interface IHasBendAngle
    {
        /// <summary>
        /// Read-only, so a form can report its angle but not change it here; radius changes go
        /// through IHasBendRadius, which IJoggleBend implements together with this interface.
        /// </summary>
        double Angle { get; }
    }

    /// <summary>
    /// This interface allows forms to change the radius of a bend
    /// </summary>
    public interface IHasBendRadius
    {
        double InnerRadius { get; set; }
    }

    public interface IHasColor : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// The color is nullable here, so GetColor may return null and SetColor accepts null,
        /// whereas ILayer uses non-nullable Color for the same pair.
        /// </summary>
        Color? GetColor(IAppearanceContext context);
        void SetColor(IAppearanceContext context, Color? color);
    }

    public interface IHasDocument
    {
        Document Document { get; }
    }

    public interface IHasExportIdentifier
    {
        string ExportIdentifier { get; }
    }

    public interface IHasLayer : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// DefaultVisibility is nullable and read-only, while Layer can be reassigned.
        /// </summary>
        bool? DefaultVisibility { get; }
        Layer Layer { get; set; }
    }

    public interface IHasMassProperties
    {
        MassProperties MassProperties { get; }
    }

    public interface IHasMaterial : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        DocumentMaterial Material { get; set; }
    }

    public interface IHasName
    {
        string Name { get; set; }
    }

    public interface IHasPropertyGetter
    {
        /// <summary>
        /// Reading and writing a property value are split into two interfaces, so a provider can
        /// supply display text without implementing SetValue, which returns a bool.
        /// </summary>
        string GetValue(IDocObject obj);
    }


    public interface IHasPropertySetter
    {
        bool SetValue(IDocObject obj, string value);
    }

    public interface IHasShape : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// Shape is the untyped base; IHasCurveShape, IHasSurfaceShape and the trimmed variants
        /// redeclare it with new to return ICurveShape, ISurfaceShape, ITrimmedCurve and similar
        /// types.
        /// </summary>
        V9.Geometry.IShape Shape { get; }
    }

    public interface IHasUnits
    {
        UnitsSystem UnitsSystem { get; set; }
        GridSettings GridSettings { get; set; }
    }

    public interface IHasVisibility : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// Master is typed IHasLayer, so the master exposes DefaultVisibility and Layer; IImage
        /// hides it with an Image-typed Master.
        /// </summary>
        IHasLayer Master { get; }
        /// <summary>
        /// True/False    Visibility is set by the object
        /// Null          Visibility is set by the layer
        /// </summary>
        bool? GetVisibility(IAppearanceContext context);

        /// <summary>
        /// True/False    Set the particular visibility of the object
        /// Null          Reset the visibility to the layer's visibility
        /// </summary>
        void SetVisibility(IAppearanceContext context, bool? visible);

        /// <summary>
        /// Unlike GetVisibility, this returns a non-nullable bool, so it gives true or false in
        /// every case, including when visibility is left to the layer.
        /// </summary>
        bool IsVisible(IAppearanceContext context);
    }

    /// <summary>
    /// Every member, including Moniker, is redeclared with new, so through IHemBend each one
    /// returns hem-specific types instead of the IBend ones.
    /// </summary>
    public interface IHemBend : IBend
    {
        new Moniker<V9.IHemBend> Moniker { get; }
        new HemBend Master { get; }
        new V9.IHemBend Original { get; }
        new V9.IHemBend GetOccurrence(IList<Instance> pathToMaster);
        new V9.IHemBend GetOccurrence(Instance instance);
        new V9.IHemBend GetOccurrence(IDocObject companionOcc);
        HemStyle Style { get; set; }
    }

    /// <summary>
    /// Combines visibility and transformation with the image properties; Width, Height and Opacity
    /// are settable, while TrueAspectRatio is read-only.
    /// </summary>
    public interface IImage : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility, ITransformable
    {
        Moniker<V9.IImage> Moniker { get; }
        new Image Master { get; }
        new V9.IImage Original { get; }
        new V9.IImage GetOccurrence(IList<Instance> pathToMaster);
        new V9.IImage GetOccurrence(Instance instance);
        new V9.IImage GetOccurrence(IDocObject companionOcc);
        string Source { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        double TrueAspectRatio { get; }
        double Opacity { get; set; }
    }

    public interface IImageParent : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        /// <summary>
        /// Parent and master form a pair: the master interface extends this one and is what Master
        /// returns. Its Images lists Image objects, where this interface lists IImage.
        /// </summary>
        IImageParentMaster Master { get; }
        ICollection<IImage> Images { get; }
    }

    public interface IImageParentMaster : IImageParent, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ICollection<Image> Images { get; }
    }

    public interface IInstance : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.IInstance> Moniker { get; }
        new Instance Master { get; }
        new V9.IInstance Original { get; }
        new V9.IInstance GetOccurrence(IList<Instance> pathToMaster);
        new V9.IInstance GetOccurrence(Instance instance);
        new V9.IInstance GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Content is any IDocObject here; ISymbolInsert narrows it to ISymbol with new.
        /// </summary>
        IDocObject Content { get; }
    }

    public interface IJoggleBend : IBend, IHasBendRadius, IHasBendAngle
    {
        Moniker<V9.IJoggleBend> Moniker { get; }
        new JoggleBend Master { get; }
        new V9.IJoggleBend Original { get; }
        new V9.IJoggleBend GetOccurrence(IList<Instance> pathToMaster);
        new V9.IJoggleBend GetOccurrence(Instance instance);
        new V9.IJoggleBend GetOccurrence(IDocObject companionOcc);
	    double Height { get; }
    }

    /// <summary>
    /// Represents the right to keep the proxy alive.
    /// </summary>
    /// <remarks>
    /// This interface exists on proxies used for OblaLio.Api.V9.  Any custom
    /// proxies that are passed between the host and addins need to implement
    /// this interface and provide a non-null <see cref="ILease"/>.
    /// </remarks>
    /// <seealso cref="DocObject.LifetimeLease"/>.
    [ComVisible(false)]
    public interface IKeepAliveObject
    {
        /// <summary>
        /// The lease used to keep this proxy alive across app domains.
        /// </summary>
        ILease LifetimeLease { get; }
    }

    /// <summary>
    /// Records the type of proxying done by a particular object.
    /// </summary>
    interface IKeepAliveWrapper : IKeepAliveObject
    {
        /// <summary>
        /// The object to which calls should be forwarded.
        /// </summary>
        IKeepAliveObject Subject { get; }
    }

    /// <summary>
    /// Unlike IHasColor, every getter and setter here uses non-nullable values, so a layer returns
    /// a color, line weight, line style and visibility for each context rather than null.
    /// </summary>
    public interface ILayer : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.ILayer> Moniker { get; }
        new Layer Master { get; }
        new V9.ILayer Original { get; }
        new V9.ILayer GetOccurrence(IList<Instance> pathToMaster);
        new V9.ILayer GetOccurrence(Instance instance);
        new V9.ILayer GetOccurrence(IDocObject companionOcc);
        bool IsVisible(IAppearanceContext context);
        void SetVisible(IAppearanceContext context, bool visible);
        Color GetColor(IAppearanceContext context);
        void SetColor(IAppearanceContext context, Color color);
        LineWeight GetLineWeight(IAppearanceContext context);
        void SetLineWeight(IAppearanceContext context, LineWeight weight);
        LineStyle GetLineStyle(IAppearanceContext context);
        void SetLineStyle(IAppearanceContext context, LineStyle style);
    }

    public interface ILayoutGrid : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.ILayoutGrid> Moniker { get; }
        new LayoutGrid Master { get; }
        new V9.ILayoutGrid Original { get; }
        new V9.ILayoutGrid GetOccurrence(IList<Instance> pathToMaster);
        new V9.ILayoutGrid GetOccurrence(Instance instance);
        new V9.ILayoutGrid GetOccurrence(IDocObject companionOcc);
        IDrawingView Parent { get; }
    }


    public interface IMarker : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.IMarker> Moniker { get; }
        new Marker Master { get; }
        new V9.IMarker Original { get; }
        new V9.IMarker GetOccurrence(IList<Instance> pathToMaster);
        new V9.IMarker GetOccurrence(Instance instance);
        new V9.IMarker GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// The location is a PointUV paired with a design face rather than a 3D Point.
        /// </summary>
        IDesignFace Face { get; }
        PointUV Location { get; }
    }

    /// <summary>
    /// This interface represents a relationship between two Components.
    /// </summary>
    public interface IMatingCondition : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.IMatingCondition> Moniker { get; }
        new MatingCondition Master { get; }
        new V9.IMatingCondition Original { get; }
        new V9.IMatingCondition GetOccurrence(IList<Instance> pathToMaster);
        new V9.IMatingCondition GetOccurrence(Instance instance);
        new V9.IMatingCondition GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// IsEnabled can be set, while IsSatisfied is read-only.
        /// </summary>
        IPart Parent { get; }
        bool IsEnabled { get; set; }
        bool IsSatisfied { get; }
    }

    public interface INote : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.INote> Moniker { get; }
        new Note Master { get; }
        new V9.INote Original { get; }
        new V9.INote GetOccurrence(IList<Instance> pathToMaster);
        new V9.INote GetOccurrence(Instance instance);
        new V9.INote GetOccurrence(IDocObject companionOcc);
        IAnnotationParent Parent { get; }
        AnnotationSpace AnnotationSpace { get; set; }
        string Text { get; }
        IList<TextRun> TextRuns { get; }
        TextAlignment Alignment { get; set; }
        /// <summary>
        /// GetLocation reads the position of any TextPoint of the note. SetLocation places the note
        /// by naming which TextPoint goes at anchorLocation, and AnchorPoint can also be set on its
        /// own.
        /// </summary>
        PointUV GetLocation(TextPoint textPoint);
        void SetLocation(PointUV anchorLocation, TextPoint anchorPoint);
        TextPoint AnchorPoint { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        TextFit TextFit { get; set; }
        double Angle { get; set; }
        /// <summary>
        /// Text is read-only, so these three index-and-length methods are the only way to change
        /// the note's characters through this interface.
        /// </summary>
        void DeleteText(int index, int length);
        void InsertText(int index, string text);
        void ReplaceText(int index, int length, string text);
        /// <summary>
        /// Each formatting setter comes in two overloads: one without a range, and one taking an
        /// index and length.
        /// </summary>
        void SetBold(bool bold);
        void SetBold(bool bold, int index, int length);
        void SetItalic(bool italic);
        void SetItalic(bool italic, int index, int length);
        void SetUnderline(bool underline);
        void SetUnderline(bool underline, int index, int length);
        void SetStrikethrough(bool strikethrough);
        void SetStrikethrough(bool strikethrough, int index, int length);
        void SetFontName(string fontName);
        void SetFontName(string fontName, int index, int length);
        void SetFontSize(double fontSize);
        void SetFontSize(double fontSize, int index, int length);
        /// <summary>
        /// Outline is returned as trimmed curves, which gives access to the ITrimmedCurve queries
        /// such as Length and bounding boxes.
        /// </summary>
        ICollection<ITrimmedCurve> Outline { get; }
    }

    interface IOptions
    {
        /// <summary>
        /// Returns a new Options object initialized by a given UserSettings object.
        /// </summary>
        IOptions Capture(UserSettings settings);

        /// <summary>
        /// Updates the given UserSettings object with the settings stored in the
        /// Options object.
        /// </summary>
        void Apply(UserSettings settings);
    }

    /// <summary>
    /// CreateControl returns an Internal.ControlCaddy. Load, Save and Refresh take no arguments and
    /// return nothing, so any data they work on lives in the implementing page.
    /// </summary>
    interface IOptionsPage
    {
        Internal.ControlCaddy CreateControl();
        void Load();
        void Save();
        void Refresh();
    }

    /// <summary>
    /// This interface represents the geometric portion of a relationship between two Components.
    /// </summary>
    public interface IOrientCondition : IGeometricCondition, IMatingCondition
    {
        /// <summary>
        /// Derives from both IGeometricCondition and IMatingCondition, and the new members give
        /// callers IOrientCondition-typed results. Offset is settable, and ITangentCondition has
        /// the same shape.
        /// </summary>
        new Moniker<V9.IOrientCondition> Moniker { get; }
        new OrientCondition Master { get; }
        new V9.IOrientCondition Original { get; }
        new V9.IOrientCondition GetOccurrence(IList<Instance> pathToMaster);
        new V9.IOrientCondition GetOccurrence(Instance instance);
        new V9.IOrientCondition GetOccurrence(IDocObject companionOcc);
        double Offset { get; set; }
    }

    /// <summary>
    /// Combines design-curve and image parents with collections of components, bodies, datums,
    /// coordinate systems, spot welds, beams and mating conditions. SheetMetal returns an aspect
    /// whose type argument is IPart.
    /// </summary>
    public interface IPart : IDesignCurveParent, IImageParent
    {
        Moniker<V9.IPart> Moniker { get; }
        new Part Master { get; }
        new V9.IPart Original { get; }
        new V9.IPart GetOccurrence(IList<Instance> pathToMaster);
        new V9.IPart GetOccurrence(Instance instance);
        new V9.IPart GetOccurrence(IDocObject companionOcc);
        IInstance Parent { get; }
        ISheetMetalAspect SheetMetal { get; }
        ICollection<IComponent> Components { get; }
        ICollection<IDesignBody> Bodies { get; }
        ICollection<IDatumPlane> DatumPlanes { get; }
        ICollection<IDatumLine> DatumLines { get; }
        ICollection<ICoordinateSystem> CoordinateSystems { get; }
        ICollection<ISpotWeldJoint> SpotWeldJoints { get; }
        ICollection<IBeam> Beams { get; }
        ICollection<IMatingCondition> MatingConditions { get; }
        ICollection<IDesignCurve> GetDesignCurvesInPlane(Plane plane);
        /// <summary>
        /// Whether a design curve counts as a sketch curve is read and written through this pair on
        /// the part, not through a property on IDesignCurve.
        /// </summary>
        bool IsSketchCurve(IDesignCurve desCurve);
        void SetSketchCurve(IDesignCurve desCurve, bool isSketchCurve);
        bool ShareTopology { get; }
    }

    public interface IPropertyEditorContext
    {
        /// <summary>
        /// Value is read and written as text, like IHasPropertyGetter and IHasPropertySetter, which
        /// also use strings.
        /// </summary>
        string Value { get; set; }
        void CloseEditor();
    }

    public interface IReplaceable
    {
        /// <summary>
        /// Replacements are passed as a collection, so several objects can be supplied at once.
        /// </summary>
        void Replace(ICollection<DocObject> replacements);
    }

    /// <summary>
    /// This interface represents a fused relationship between two components.
    /// </summary>
    public interface IRigidCondition : IMatingCondition
    {
        new Moniker<V9.IRigidCondition> Moniker { get; }
        new RigidCondition Master { get; }
        new V9.IRigidCondition Original { get; }
        new V9.IRigidCondition GetOccurrence(IList<Instance> pathToMaster);
        new V9.IRigidCondition GetOccurrence(Instance instance);
        new V9.IRigidCondition GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Both components are read-only here; of the members this condition inherits from
        /// IMatingCondition, only IsEnabled is settable.
        /// </summary>
        IComponent ComponentA { get; }
        IComponent ComponentB { get; }
    }

    public interface IScalable
    {
        /// <summary>
        /// Takes three separate scale factors together with a frame.
        /// </summary>
        void Scale(Frame frame, double scaleX, double scaleY, double scaleZ);
    }

    /// <summary>
    /// Through IHasSurfaceShape&lt;Plane&gt;, Shape is an ISurfaceShape&lt;Plane&gt; whose Geometry
    /// is a Plane, and IBounded adds bounding-box and extreme-point queries.
    /// </summary>
    public interface ISection : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape<Plane>, IHasShape, IBounded
    {
        Moniker<V9.ISection> Moniker { get; }
        new Section Master { get; }
        new V9.ISection Original { get; }
        new V9.ISection GetOccurrence(IList<Instance> pathToMaster);
        new V9.ISection GetOccurrence(Instance instance);
        new V9.ISection GetOccurrence(IDocObject companionOcc);
        IDesignBody Body { get; }
        /// <summary>
        /// Curves takes no filter, while GetCurves takes a single design face.
        /// </summary>
        ICollection<V9.ISectionCurve> Curves { get; }
        ICollection<V9.ISectionCurve> GetCurves(IDesignFace desFace);
    }

    public interface ISectionCurve : IWireCurve
    {
        Moniker<V9.ISectionCurve> Moniker { get; }
        new SectionCurve Master { get; }
        new V9.ISectionCurve Original { get; }
        new V9.ISectionCurve GetOccurrence(IList<Instance> pathToMaster);
        new V9.ISectionCurve GetOccurrence(Instance instance);
        new V9.ISectionCurve GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Each section curve links back to its section and to a face, and because it is an
        /// IWireCurve its shape is an ITrimmedCurve.
        /// </summary>
        ISection Parent { get; }
        IDesignFace Face { get; }
    }

    /// <summary>
    /// IAspect&lt;IPart&gt; ties the aspect to a part, and IPart.SheetMetal returns it. GetFeature
    /// looks up a feature from a design face.
    /// </summary>
    public interface ISheetMetalAspect : IAspect<IPart>
    {
        ISheetMetalFeature GetFeature(IDesignFace desFace);
        ICollection<IBend> Bends { get; }
        ICollection<ISheetMetalForm> Forms { get; }
        ICollection<IBead> Beads { get; }
        ICollection<IGusset> Gussets { get; }
        ICollection<IHemBend> Hems { get; }
        ICollection<IMarker> Markers { get; }
    }

    public interface ISheetMetalFeature : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<V9.ISheetMetalFeature> Moniker { get; }
        new SheetMetalFeature Master { get; }
        new V9.ISheetMetalFeature Original { get; }
        new V9.ISheetMetalFeature GetOccurrence(IList<Instance> pathToMaster);
        new V9.ISheetMetalFeature GetOccurrence(Instance instance);
        new V9.ISheetMetalFeature GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        ICollection<IDesignFace> Faces { get; }
    }

    public interface ISheetMetalForm : ISheetMetalFeature
    {
        new Moniker<V9.ISheetMetalForm> Moniker { get; }
        new SheetMetalForm Master { get; }
        new V9.ISheetMetalForm Original { get; }
        new V9.ISheetMetalForm GetOccurrence(IList<Instance> pathToMaster);
        new V9.ISheetMetalForm GetOccurrence(Instance instance);
        new V9.ISheetMetalForm GetOccurrence(IDocObject companionOcc);
        bool IsCutout { get; }
    }

    public interface ISpotWeldJoint : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility
    {
        /// <summary>
        /// These members use ISpotWeldJoint without the V9 prefix; that is the same type, because
        /// the interface is declared in this namespace.
        /// </summary>
        Moniker<ISpotWeldJoint> Moniker { get; }
        new SpotWeldJoint Master { get; }
        new ISpotWeldJoint Original { get; }
        new ISpotWeldJoint GetOccurrence(IList<Instance> pathToMaster);
        new ISpotWeldJoint GetOccurrence(Instance instance);
        new ISpotWeldJoint GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        ICollection<IDesignFace> DesignFaces { get; }
        ICollection<SpotWeld> SpotWelds { get; }
    }

    /// <summary>
    /// Like ISection, its shape is a Plane surface shape. Parent leads to its insert, and
    /// ISymbolInsert.Content leads back.
    /// </summary>
    public interface ISymbol : IAnnotationParent, IDesignCurveParent, IHasSurfaceShape<Plane>, IHasShape
    {
        Moniker<V9.ISymbol> Moniker { get; }
        new Symbol Master { get; }
        new V9.ISymbol Original { get; }
        new V9.ISymbol GetOccurrence(IList<Instance> pathToMaster);
        new V9.ISymbol GetOccurrence(Instance instance);
        new V9.ISymbol GetOccurrence(IDocObject companionOcc);
        ISymbolInsert Parent { get; }
        AnnotationSpace AnnotationSpace { get; set; }
        double Height { get; }
    }

    /// <summary>
    /// Content is narrowed to ISymbol with new; Location, Angle and IsReversed are settable, while
    /// Scale is read-only.
    /// </summary>
    public interface ISymbolInsert : IInstance
    {
        Moniker<V9.ISymbolInsert> Moniker { get; }
        new SymbolInsert Master { get; }
        new V9.ISymbolInsert Original { get; }
        new V9.ISymbolInsert GetOccurrence(IList<Instance> pathToMaster);
        new V9.ISymbolInsert GetOccurrence(Instance instance);
        new V9.ISymbolInsert GetOccurrence(IDocObject companionOcc);
        IAnnotationParent Parent { get; }
        new ISymbol Content { get; }
        PointUV Location { get; set; }
        double Angle { get; set; }
        double Scale { get; }
        bool IsReversed { get; set; }
    }

    /// <summary>
    /// This interface represents the tangent portion of a relationship between two Components.
    /// </summary>
    public interface ITangentCondition : IGeometricCondition, IMatingCondition
    {
        new Moniker<V9.ITangentCondition> Moniker { get; }
        new TangentCondition Master { get; }
        new V9.ITangentCondition Original { get; }
        new V9.ITangentCondition GetOccurrence(IList<Instance> pathToMaster);
        new V9.ITangentCondition GetOccurrence(Instance instance);
        new V9.ITangentCondition GetOccurrence(IDocObject companionOcc);
        double Offset { get; set; }
    }

    public interface ITransformable
    {
        /// <summary>
        /// Takes only a Matrix, matching ICustomObjectSupport.Transform, which also takes the
        /// custom object.
        /// </summary>
        void Transform(Matrix trans);
    }

    /// <summary>
    /// As an IHasTrimmedCurve, its Shape is an ITrimmedCurve. This gives wire curves, and the
    /// section curves derived from them, the length, offset, intersection and projection queries
    /// declared in the geometry namespace.
    /// </summary>
    public interface IWireCurve : IHasTrimmedCurve
    {
        Moniker<V9.IWireCurve> Moniker { get; }
        new WireCurve Master { get; }
        new V9.IWireCurve Original { get; }
        new V9.IWireCurve GetOccurrence(IList<Instance> pathToMaster);
        new V9.IWireCurve GetOccurrence(Instance instance);
        new V9.IWireCurve GetOccurrence(IDocObject companionOcc);
    }
}
