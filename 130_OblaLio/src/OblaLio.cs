using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xml=OblaLio.Xml.Serialization;
using sysgeom=System.Drawing;
using System.Collections;

namespace OblaLio
{
    /// <summary>
    /// Stores the detail settings for a capture space object or instance
    /// </summary>
    public interface IHasScaledDetailSettings : IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>
    {
        /// <summary>
        /// The scale of the settings.
        /// </summary>
        double SettingsScale { get;}
        /// <summary>
        /// The line style scale of the settings.
        /// </summary>
		double SettingsLineStyleScale { get;}
        /// <summary>
        /// This capture space detail setting object which contains the setting data.
        /// </summary>
        new IScaledDetailSettings DetailSettings { get; }
        /// <summary>
        /// Gets the settings for the demand object of this object, if it exists.
        /// </summary>
        IScaledDetailSettings DemandSettings { get; }
    }

    /// <summary>
    /// Interface for item that has suppressed state.
    /// The suppressed state determines whether to include the item data in the exported documents.
    /// </summary>
    public interface IHasSuppressState
    {
        /// <summary>
        /// Determines whether this item can be suppressed.
        /// </summary>
        bool CanSuppress { get; }
    }
    /// <summary>
    /// Interface for presentation objects that can have a scale -- <see cref="INamedView"/> or <see cref="ISheet"/>
    /// </summary>
    public interface IHasViewScale : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>
        /// The scale value.
        /// </summary>
        double Scale { get;}
        /// <summary>
        /// The scale value as a string.
        /// </summary>
        string ScaleText { get;}
        /// <summary>
        /// Gets the format of the scale.
        /// </summary>
        Annotations.IScaleFormat ScaleFormat { get; }
    }

    /// <summary>
    /// Interface for overriding visual properties on a view, either view-independent or view-specific.
    /// </summary>
    public interface IHasVisualOverride
    {
        /// <summary>
        /// Removes the color override for the given layered object.
        /// </summary>
        /// <param name="layered">Will remove the color override for any <see cref="IHasLayer"/> objects, which correspond to <see cref="IEvaluationWithLayer"/>.</param>
        void RemoveOverride(IHasLayer layered);

        /// <summary>
        /// Sets the visibility override for the given visual object. Only object within this view's sheet or named view and view-independent objects can be set.
        /// </summary>
        /// <param name="eval">Will consider any <see cref="IHasVisibility"/> objects, which correspond to <see cref="IEvaluation"/>.</param>
        /// <param name="visibility">The object that overrides the visibility of the visual object.</param>
        void SetVisibleOverride(IHasVisibility eval, bool? visibility);

        /// <summary>
        /// Sets the visibility override for the given visual object. Only view-dependent objects within this view's sheet or named view can be set.
        /// </summary>
        /// <param name="eval">Will consider any <see cref="IHasVisibility"/> objects, which correspond to <see cref="IEvaluation"/>.</param>
        /// <param name="visibility">The object that overrides the visibility of the visual object.</param>
        void SetViewSpecificVisibleOverride(IHasVisibility eval, bool? visibility);

        /// <summary>
        /// Gets the visibility of the given visual object within this view's sheet or named view.
        /// If the property is view-specific, there must be a relationship between this object and <see cref="eval"/>.
        /// If eval is <see cref="IInstance"/>, the property will be looked up at its proxy object 
        /// </summary>
        /// <param name="eval">Will do lookups for any <see cref="IHasVisibility"/> objects, which correspond to <see cref="IEvaluation"/>.</param>
        /// <param name="foundInTable">True if the property was found in the overrides table (i.e. overridden). False implies that the default property is being returned.</param>
        bool? GetVisibleOverride(IHasVisibility eval, out bool foundInTable);

        /// <summary>
        /// Gets a particular override type of the given visual object within this view's sheet or named view.
        /// </summary>
        /// <param name="eval">Will do lookups for any <see cref="IHasVisibility"/> objects, which correspond to <see cref="IEvaluation"/>.</param>
        /// <param name="overrideType">The specific override type desired to override.</param>
        /// <param name="foundInTable">True if the property was found in the overrides table (i.e. overridden). False implies that the default property is being returned.</param>
        bool? GetVisibleOverride(IHasVisibility eval, OverrideType overrideType, out bool foundInTable);

        /// <summary>
        /// Gets a collection of visible overrides for the given masters based on a path from the view this overrides.
        /// Assumes that the path is valid and correctly corresponds to the master in the provided order.
        /// This is needed because {eval}.GetAll<IRelationship> allows many to many. 
        /// Instances have only one to many.
        /// </summary>
        /// <param name="masters">Collection of evaluations to get overrides for (non-null)</param>
        /// <param name="path">The path to take to get to the evaluations (left to right).  This argument may be null.</param>
        /// <param name="overrideType">An enumeration indicating which override types are desired (view-independent, view-specific or all).</param>
        IEnumerable<Tuple<IHasVisibility, bool?>> GetVisibleOverrides(ICollection<IHasVisibility> masters, IList<IInstance> path, OverrideType overrideType);

        /// <summary>
        /// Gets all the view-specific override types the given layered object has.
        /// </summary>
        /// <param name="layered">Will do lookups for any <see cref="IHasLayer"/> objects, which correspond to <see cref="IEvaluation"/>.</param>
        ViewSpecificOverrideState GetAllViewSpecificOverrideTypes(IHasVisibility layered);

        /// <summary>
        /// The <see cref="IUpdateState"/> that is updated whenever overrides are changed.
        /// </summary>
        IUpdateState OverrideUpdateState { get; }

        /// <summary>
        /// Gets the View-specific override evaluation object.
        /// </summary>
        IHasVisualOverrideEvaluation OverrideEvaluation { get; }

        /// <summary>
        /// Gets the visual properties overide attribute table.
        /// </summary>
        /// <returns>The attribute table used to store override information.</returns>
        IAttributeTable AttributeTable { get; }

        /// <summary>
        /// Gets the visual properties demand overide attribute table.
        /// </summary>
        /// <returns>The attribute table used to store override information.</returns>
        IAttributeTable DemandAttributeTable();

        /// <summary>
        /// Gets whether the object has a custom face color table on the given body and the table.
        /// </summary>
        /// <param name="body">The body to return the face color override table for.</param>
        /// <param name="table">The table of custom colors.</param>
        /// <returns>True if there's custom face colors on the body.</returns>
        bool TryGetBodyFaceColorOverrideTable(IEvaluation body, out IDictionary<Modeler.IFace, IColor> table);
    }

    /// <summary>
    /// Represents a view-specific visual override evaluation.
    /// </summary>
    public interface IHasVisualOverrideEvaluation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisualOverride
    {
        /// <summary>
        /// The definition of this evaluation.
        /// </summary>
        IHasVisualOverrideEvaluationDef Definition { get; }
    }

    /// <summary>
    /// Represents a view-specific visual override evaluation definition.
    /// </summary>
    public interface IHasVisualOverrideEvaluationDef : IDefinition, ICloneable
    {
        /// <summary>
        /// Gets the evaluation associated with this evaluation definition.
        /// </summary>
        /// <param name="context">An <see cref="IEvalContext"/> to be used to get the specific evaluation.</param>
        /// <returns>A specific <see cref="IHasVisualOverrideEvaluation"/> evaluation.</returns>
        IHasVisualOverrideEvaluation GetEvaluation(IEvalContext context);
    }
    
    /// <summary>
    /// Interface that enable HasVisualOverride interface properties to be accessed via a provider
    /// </summary>
    public interface IHasVisualOverrideProvider
    {
        /// <summary>
        /// The VisualOverride property of this objects's masterEvaluation
        /// </summary>
        IHasVisualOverride VisualOverrides { get; }
    }

    //Schema-hidden interface
    /// <summary>
    /// Represents a HyperShot surface color.
    /// </summary>
    public interface IHyperShotSurface : IColor
    {
        /// <summary>
        /// Gets the surface material library full name.
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// Gets the surface material library category.
        /// </summary>
        string Category { get; }
        /// <summary>
        /// Gets the surface material library name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the surface texture file full path.
        /// </summary>
        string TextureFile { get; }
        /// <summary>
        /// Gets the surface texture scale in x axis.
        /// </summary>
        float TextureScaleX { get; }
        /// <summary>
        /// Gets the surface texture scale in y axix.
        /// </summary>
        float TextureScaleY { get; }
        /// <summary>
        /// Gets the surface texture address mode in x axis.
        /// </summary>
        short TextureAddressModeX { get; }
        /// <summary>
        /// Gets the surface texture address mode in y axis.
        /// </summary>
        short TextureAddressModeY { get; }

        /// <summary>
        /// Exports material library as string.
        /// </summary>
        string ToBip(string indent);
        /// <summary>
        /// Makes a deep copy of this object.
        /// </summary>
        IHyperShotSurface Clone();
    }


    /// <summary>
    /// Represents a keyshot surface color.
    /// </summary>
    public interface IKeyShotSurface : IColor
    {
        /// <summary>
        /// Gets the surface material library full name.
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// Gets the surface material library category.
        /// </summary>
        string Category { get; }
        /// <summary>
        /// Gets the surface material library name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the surface texture file full path.
        /// </summary>
        string TextureFile { get; }
        /// <summary>
        /// Gets the surface texture scale in x axis.
        /// </summary>
        float TextureScaleX { get; }
        /// <summary>
        /// Gets the surface texture scale in y axix.
        /// </summary>
        float TextureScaleY { get; }
        /// <summary>
        /// Gets the surface texture address mode in x axis.
        /// </summary>
        short TextureAddressModeX { get; }
        /// <summary>
        /// Gets the surface texture address mode in y axis.
        /// </summary>
        short TextureAddressModeY { get; }
 
        /// <summary>
        /// Exports material library as string.
        /// </summary>
        string ToBip(string indent);
        /// <summary>
        /// Makes a deep copy of this object.
        /// </summary>
        IKeyShotSurface Clone();
    }
    /// <summary>
    /// Represents a keyshot texture color.
    /// </summary>
    public interface IKeyShotTexture : IColor
    {
        /// <summary>
        /// Exports material library as string.
        /// </summary>
        string ToBip(string indent);
        /// <summary>
        /// Makes a deep copy of this object.
        /// </summary>
        IKeyShotTexture Clone();
    }
    /// <summary>
    /// Represents an annotation keyword evaluation.
    /// </summary>
    public interface IKeyword : IHasName, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IKeyword>
    {
        /// <summary><see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> For this object</summary>
        new IMoniker<IKeyword> Moniker { get;}
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object 
        /// in the target document given by the supplied context.
        /// </summary>
        /// <param name="sourceContext">The context of this object</param>
        /// <returns>A complete and resolvable <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/></returns>
        new IMoniker<IKeyword> GetTargetMoniker(IEvalContext sourceContext);

        IKeywordDef Definition { get;}
        /// <summary>
        /// The parent <see cref="IPresentation"/> of this <see cref="IKeyword"/>
        /// </summary>
        IPresentation Parent { get;}

        ///<summary>
        ///The set of functional datums used for the callout.
        ///</summary>
        ICollection<ICaption> Captions { get;}
    }

    /// <summary>
    /// Defintion interface for the <see cref="IHasName"/> presentation object
    /// </summary>
    public interface IKeywordDef : IHasName, IDefinition, ICloneable
    {
        /// <summary>
        /// The <see cref="IKeyword"/> associated with this definition.
        /// </summary>
        /// <param name="context">The context for the <see cref="IKeyword"/></param>
        /// <returns>the <see cref="IKeyword"/></returns>
        new IKeyword GetEvaluation(IEvalContext context); 
        /// <summary>
        /// The parent <see cref="IPresentationDef"/> of this <see cref="IKeywordDef"/>
        /// </summary>
        IPresentationDef Parent { get;}
        ICollection<IMoniker<ICaption>> Captions { get; }
    }

    /// <summary>
    /// Represents a presentation layer.
    /// </summary>
    public interface ILayer : IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasName, IHasMoniker<ILayer>, IHasColor, IUsesVisualOverrides
    {
        /// <summary>
        /// Layer's moniker.
        /// </summary>
        new IMoniker<ILayer> Moniker { get; }

        /// <summary>
        /// Gets the target moniker.
        /// </summary>
        /// <param name="sourceContext">The source context.</param>
        /// <returns >A target moniker.</returns>
        new IMoniker<ILayer> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// An associated layer definition.
        /// </summary>
        ILayerDef Definition { get; }

        /// <summary>
        /// An associated parent presentation.
        /// </summary>
        IPresentation Parent { get; }


        /// <summary>
        /// Gets or sets is layer visible.
        /// </summary>
        new bool IsVisible { get; set; }
        /// <summary>
        /// Gets or sets the layer color.
        /// </summary>
        new System.Drawing.Color Color { get; set; }

        /// <summary>
        /// Gets or sets the layer fill style.
        /// </summary>
        FillStyle FillStyle { get;  set; }

        /// <summary>
        /// External API name
        /// </summary>
        string InvariantName { get; set; }

        /// <summary>
        /// Gets whether the layer is a default layer.
        /// </summary>
        bool IsDefault { get; }
    }

    /// <summary>
    /// Interface for layer definitions.
    /// </summary>
    public interface ILayerDef : IHasLayerDef, IDefinition, ICloneable, IHasName
    {
        /// <summary>
        /// Gets or sets is layer visible.
        /// </summary>
        new bool IsVisible { get; set; }
        /// <summary>
        /// Gets or sets the layer color.
        /// </summary>
        new System.Drawing.Color Color { get; set; }

        /// <summary>
        /// Gets or sets the layer fill style.
        /// </summary>
        FillStyle FillStyle { get; set; }

        /// <summary>
        /// External API name
        /// </summary>
        string InvariantName { get; set; }

        /// <summary>
        /// Gets the layer definition with a new name from the table.
        /// </summary>
        /// <param name="newDoc">The doc to add the merged parts to.</param>
        /// <param name="mergedLayerName">The new name of the layer.</param>
        /// <returns>A merged layer definition.</returns>
        ILayerDef GetMergedLayerId(IDocument newDoc, out string mergedLayerName);

        /// <summary>
        /// Gets the evaluation for the given context.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>A layer evaluation.</returns>
        new ILayer GetEvaluation(IEvalContext context); 

        /// <summary>
        /// An associated parent presentation.
        /// </summary>
        IPresentationDef Parent { get; }
    }

    /// <summary>
    /// Defines how a line should be styled, i.e. continuous, dash-dot, dashed, spaced dashed, with or w/o arrows.
    /// </summary>
    public interface ILineStyle : IHasName, IEquatable<ILineStyle>
    {
        /// <summary>
        /// The unique identifier of this line style.
        /// </summary>
        LineStyleId StyleId { get; }
        
        /// <summary>
        /// Given the data available about a line, return the chains of points which make up this chain of lines.
        /// </summary>
        ICollection<ICollection<Geometry.Point3D[]>> GetLineChains(Geometry.Direction dirZ, Geometry.Point3D[] polyline, bool lineWeightEnabled, double lineWeight, double trimBack, double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding);

        /// <summary>
        /// Is this a read only line style, gathered from the architecture.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Is this line style continuous.
        /// </summary>
        bool IsContinuous { get; }

        /// <summary>
        /// Has this line style simplified appearance.
        /// </summary>
        bool HasSimplifiedAppearance { get; }
    }

    /// <summary>
    /// <see cref="IMaterial"/> is an evaluation of a material object
    /// </summary>
    public interface IMaterial : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IMaterial>
    {
        /// <summary>
        /// <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this evaluation
        /// within its context.
        /// </summary>
        new IMoniker<IMaterial> Moniker { get; }

        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object 
        /// in the target document given by the supplied context.
        /// </summary>
        /// <param name="sourceContext">The context of this object</param>
        /// <returns>A complete and resolvable <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/></returns>
        new IMoniker<IMaterial> GetTargetMoniker(IEvalContext sourceContext);   

        /// <summary>
        /// The definition object holding the static data for this material.
        /// </summary>
        IMaterialDef Definition { get;}

        /// <summary>
        /// The parent DocumentSettings object, holding the extra data for this material.
        /// </summary>
        IDocumentSettings Parent { get; set; }

        /// <summary>
        /// Gets or sets the name of the material.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets the density of this material.
        /// </summary>
        double Density { get; set; }
        /// <summary>
        /// Gets or sets whether this material is fluid or not.
        /// </summary>
        bool IsFluid { get;  set; }
        /// <summary>
        /// Gets whether this material is default or not.
        /// </summary>
        bool IsDefaultMaterial { get; }
        /// <summary>
        /// Gets or sets the material properties of this material.
        /// </summary>
        MaterialProperties MaterialProperties { get; set; }
        /// <summary>
        /// Gets or sets the material gauge table of this material.
        /// </summary>
        MaterialGaugeTable MaterialGaugeTable { get; set; }
    }

    /// <summary>
    /// The base definition interface for a <see cref="IMaterial"/>
    /// </summary>
    public interface IMaterialDef : IDefinition, ICloneable
    {
        /// <summary>
        /// The <see cref="IMaterial"/> associated with this definition.
        /// </summary>
        /// <param name="context">The context for the <see cref="IMaterial"/></param>
        /// <returns>the <see cref="IMaterial"/></returns>
        new IMaterial GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets or sets the name of the material.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets the density of this material.
        /// </summary>
        double Density { get; set; }
        /// <summary>
        /// Gets or sets whether this material is fluid or not.
        /// </summary>
        bool IsFluid { get; set; }
        /// <summary>
        /// Gets or sets the material properties of this material.
        /// </summary>
        MaterialProperties MaterialProperties { get; set; }
        /// <summary>
        /// Gets or sets the material gauge table of this material.
        /// </summary>
        MaterialGaugeTable MaterialGaugeTable { get; set; }
    }

    /// <summary>
    /// The material properties are held in materialProps and density on connect is 
    /// held in complex. Complex is held in a binary tree and slows direct access, 
    /// so proxy objects are used for speed up.
    /// </summary>
    public interface IMaterialPropertiesProxy
    {
        /// <summary>
        /// Gets materialProps
        /// </summary>
        /// <returns>The cached value as as a MaterialProps, or null if no cache available.</returns>
        object GetMaterialProps();
        /// <summary>
        /// Gets density from the complex table.
        /// </summary>
        /// <returns>The cached value as a material enum value, or null if no cache available.</returns>
        object GetMaterialDensity();
        /// <summary>
        /// Gets the user-defined material from PLMMaterial and then
        /// SurfaceMaterial in the complex table.
        /// </summary>
        /// <returns>The cached value as a material enum value, or null if no cache available.</returns>
        object GetMaterial();
     
        /// <summary>
        /// Gets either PLMMaterial and be default.
        /// </summary>
        /// <returns>The cached value as as a material enum value, or null if no cache available.</returns>
        object GetAnyMaterial();

        /// <summary>
        /// Sets materialProps
        /// </summary>
        /// <param name="complicated">The value to set materialProps to.</param>
        void SetMaterialProps(object complicated);

        /// <summary>
        /// Gets the material targets for this item, which is an enumeration of
        /// the objects that have material defined objects on them.
        /// </summary>
        IEnumerable<IHasMaterial> MaterialTargets { get; }

        /// <summary>Units for the mass density on this proxy, as defined by MaterialProperties</summary>
        Numeric.IUnits ProxyUnits { get; }
    }    

    /// <summary>
    /// A named view
    /// </summary>
    public interface INamedView : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INamedView>, IIgnoreHistoryTrack, IHasName
    {
        /// <summary>
        /// Return the moniker of this view, which remains static if the name or settings change.
        /// </summary>
        new IMoniker<INamedView> Moniker { get; }
        /// <summary>
        /// Returns a target moniker to this view, in the target document.
        /// </summary>
        new IMoniker<INamedView> GetTargetMoniker(IEvalContext sourceContext);
        /// <summary>
        /// Returns the definition of this named view. Specifying the matrix to align this view will automatically
        /// result in a clone being generated when the document is saved.
        /// </summary>
        INamedViewDef Definition { get; }

        /// <summary>
        /// The view orientation, as a matrix such that when the matrix is inverted, it would
        /// result in the camera transform that would be needed to reproduce this view exactly.
        /// Notably, the X axis points into the view (-Z is out of the screen), Z is the screen-up axis, Y is horizontal.
        /// </summary>
        Geometry.Matrix Matrix { get; set; }
        /// <summary>
        /// IsCustom property
        /// </summary>
        bool IsCustom { get; }
        /// <summary>
        /// Invariant view Name
        /// </summary>
        string InvariantName { get; }
        /// <summary>
        /// Gets or sets the shortcut.
        /// </summary>
        int Shortcut { get; set; }

        /// <summary>
        /// Should the view be automatically fit on selecting it?
        /// </summary>
        bool AutoScale { get; }

        /// <summary>
        /// Layer Names List
        /// </summary>
        IList<string> LayerNamesList { get; set; }

        /// <summary>Indicates whether this Named View applies view matrix</summary>
        bool HasMatrix { get; }
        
        /// <summary>Indicates whether this Named View applies layer color</summary>
        bool HasLayerColor { get; }
        /// <summary>
        /// Layer Color List
        /// </summary>
        IList<Color> LayerColorList { get; set; }

        /// <summary>Indicates whether this Named View applies layer line style</summary>
        bool HasLayerLineStyle { get; }
        /// <summary>
        /// Layer Line Style List
        /// </summary>
        IList<LineStyleId> LayerLineStyleList { get; set; }

        /// <summary>Indicates whether this Named View applies layer line weight</summary>
        bool HasLayerLineWeight { get; }
        /// <summary>
        /// Layer Line Weight List
        /// </summary>
        IList<LineWeight> LayerLineWeightList { get; set; }

        /// <summary>Indicates whether this Named View applies entity visibility</summary>
        bool HasEntityVisibility { get; }
        /// <summary>
        /// Entity Visibility Table - mapping hiding/showing of particular Entities
        /// contained in sheet part(s) from ScVisibilityOverrides SpacePart.
        /// </summary>
        IDictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> EntityVisibilityTable { get; set; }
        /// <summary>
        /// Layer Visibility List
        /// </summary>
        IList<bool> LayerVisibilityList { get; set; }

        /// <summary>Indicates whether this Named View applies entity visibility, layer color, layer line style, and layer line weight</summary>
        bool HasEntityAppearance { get; }

        /// <summary>Indicates whether this Named View applies layer visibility, color, line style, and line weight</summary>
        bool HasLayerGraphics { get; }

        /// <summary>
        /// Gets or sets RestoreBehvaior for updating the Named View
        /// </summary>
        RestoreVisibilityBehavior? RestoreBehavior { get; set;}

        /// <summary>
        /// Gets the collection of Paths defined in EntityVisibilityTable
        /// </summary>
        ICollection<IList<IInstance>> VisibilityPaths { get; }

        /// <summary>
        /// Replace an existing path with a new copy
        /// </summary>
        /// <param name="oldPath">Path to replace</param>
        /// <param name="newPath">New version of path</param>
        void ReplacePath(IList<IInstance> oldPath, IList<IInstance> newPath);
    }

    /// <summary>  
    /// The definition object for <see cref="INamedView"/>
    /// </summary>
    public interface INamedViewDef : IHasName, IVersionedDefinition, IDefinition, ICloneable
    {
        /// <summary>Returns the evaluation associated with the definition ID.</summary>
        new INamedView GetEvaluation(IEvalContext context);

        /// <summary>
        /// The view orientation, as a matrix such that when the matrix is inverted, it would
        /// result in the camera transform that would be needed to reproduce this view exactly.
        /// Notably, the X axis points into the view (-Z is out of the screen), Z is the screen-up axis, Y is horizontal.
        /// </summary>
        Geometry.Matrix Matrix { get; set;}
        /// <summary>
        /// IsCustom property
        /// </summary>
        bool IsCustom { get; }
        /// <summary>
        /// Gets or sets the shortcut.
        /// </summary>
        int Shortcut { get; set; }
        /// <summary>
        /// Should the view be automatically fit on selecting it?
        /// </summary>
        bool AutoScale { get; }

        /// <summary>
        /// Layer Names List
        /// </summary>
        IList<string> LayerNamesList { get; set; }

        /// <summary>
        /// Indicates whether this Named View applies layer visibility
        /// </summary>
        bool HasLayerVisibility { get; }
        /// <summary>
        /// Layer Visibility List
        /// </summary>
        IList<bool> LayerVisibilityList { get; set; }

        /// <summary>
        /// Indicates whether this Named View applies layer color
        /// </summary>
        bool HasLayerColor { get; }
        /// <summary>
        /// Layer Color List
        /// </summary>
        IList<Color> LayerColorList { get; set; }

        /// <summary>
        /// Indicates whether this Named View applies layer line style
        /// </summary>
        bool HasLayerLineStyle { get; }
        /// <summary>
        /// Layer Line Style List
        /// </summary>
        IList<LineStyleId> LayerLineStyleList { get; set; }

        /// <summary>
        /// Indicates whether this Named View applies layer line weight
        /// </summary>
        bool HasLayerLineWeight { get; }
        /// <summary>
        /// Layer Line Weight List
        /// </summary>
        IList<LineWeight> LayerLineWeightList { get; set; }

        /// <summary>
        /// Indicates whether this Named View applies entity visibility
        /// </summary>
        bool HasEntityVisibility { get; }
        /// <summary>
        /// Entity Visibility Table - mapping hiding/showing of particular Entities
        /// contained in sheet part(s) from ScVisibilityOverrides SpacePart.
        /// </summary>
        IDictionary<InstanceMonikerList, Dictionary<ObjectId, bool?>> EntityVisibilityTable { get; set; }

        /// <summary>
        /// Gets or sets RestoreBehvaior for updating the Named View
        /// </summary>
        RestoreVisibilityBehavior? RestoreBehavior { get; set; }

        /// <summary>
        /// Gets the collection of Paths defined in EntityVisibilityTable
        /// </summary>
        ICollection<InstanceMonikerList> VisibilityPaths { get; }

        /// <summary>
        /// Replace an existing path with a new copy
        /// </summary>
        /// <param name="oldPath">Path to replace</param>
        /// <param name="newPath">New version of path</param>
        void ReplacePath(InstanceMonikerList oldPath, InstanceMonikerList newPath);
    }

    /// <summary>
    /// Occurrence of <see cref="INamedView"/>.
    /// </summary>
    public interface INamedViewOcc : INamedView, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INamedView>, IIgnoreHistoryTrack, IHasName, IOccurrence<INamedView>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Navigate to the occurrence of the parent occurrence in the master definition tree.
        /// </summary>
        new INamedView Original { get; }
        /// <summary>
        /// Navigate to the occurrence of the same type in the master detail setting tree.
        /// </summary>
        new INamedView Master { get; }
    }


    /// <summary>
    /// Defines the detail setting of a capture space object 
    /// </summary>
    public interface IObjectDetailSettings : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings
    {
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> to this object in the context of its containing <see cref="IPart"/>.
        /// </summary>
        new IMoniker<IObjectDetailSettings> Moniker { get; }
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> to this object in the supplied target context.
        /// </summary>
        new IMoniker<IObjectDetailSettings> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The parent <see cref="IObjectDetailSettingsDef"/> object.
        /// </summary>
        IObjectDetailSettingsDef Definition { get; }

        /// <summary>
        /// This setting object which contains the setting data.
        /// </summary>
        IUserDetailSettings UserSettings { get; set; }

        /// <summary>
        /// Gets the effective settings for this object which could be self, inherited from master, or inherited from occurrence.
        /// </summary>
        IUserDetailSettings EffectiveSettings { get; }
    }

    /// <summary>
    /// Defines the detail setting of a linear measure capture space object 
    /// </summary>
    public interface IObjectDetailSettingsDef : IDefinition, ICloneable
    { 
        /// <summary>
        /// Gets the evaluation from the context.
        /// </summary>
        /// <param name="context">The context to get the evaluation</param>
        /// <returns>The result evaluation</returns>
        new IObjectDetailSettings GetEvaluation(IEvalContext context);        
    }
    /// <summary>
    /// Occurrence of <see cref="IObjectDetailSettings"/>.
    /// </summary>
    public interface IObjectDetailSettingsOcc : IObjectDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IOccurrence<IObjectDetailSettings>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Navigate to the occurrence of the parent occurrence in the master definition tree.
        /// </summary>
        new IObjectDetailSettings Original { get; }
        /// <summary>
        /// Navigate to the occurrence of the same type in the master detail setting tree.
        /// </summary>
        new IObjectDetailSettings Master { get; }
    }


    /// <summary>
    /// Defines the units of a capture space object 
    /// </summary>
    public interface IObjectUnits : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectUnits>, IHasEvaluationWithUnits<IObjectUnits>, IHasEvaluationWithUnits, IEvaluationWithUnits, Numeric.IHasUnits
    {
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object
        /// within its context.
        /// </summary>
        new IMoniker<IObjectUnits> Moniker { get; }
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object 
        /// in the target document given by the supplied context.
        /// </summary>
        /// <param name="sourceContext">The context of this object</param>
        /// <returns>A complete and resolvable <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/></returns>
        new IMoniker<IObjectUnits> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The parent <see cref="IObjectUnitsDef"/> object.
        /// </summary>
        IObjectUnitsDef Definition { get; }

        /// <summary>
        /// The evaluation parent of this unit (capture space object).
        /// </summary>
        IEvaluation Parent { get; set; }

        /// <summary>
        /// The units of this object.
        /// </summary>
        Numeric.IUnits Units { get; set; }

        /// <summary>
        /// The secondary units of this object.
        /// </summary>
        new Numeric.IUnits UnitsSecondary { get; set; }

        /// <summary>
        /// The alternate units of this object.
        /// </summary>
        Numeric.IUnits AlternateUnits { get; set; }

        /// <summary>
        /// The secondary alternate units of this object.
        /// </summary>
        Numeric.IUnits AlternateUnitsSecondary { get; set; }
    }

    /// <summary>
    /// Defines the units of a capture space object 
    /// </summary>
    public interface IObjectUnitsDef : IDefinition, ICloneable
    {
        /// <summary>
        /// Gets the evaluation from the context.
        /// </summary>
        /// <param name="context">The context to get the evaluation</param>
        /// <returns>The result IObjectUnits</returns>
        new IObjectUnits GetEvaluation(IEvalContext context);
    }
    /// <summary>
    /// Occurrence of <see cref="IObjectUnits"/>.
    /// </summary>
    public interface IObjectUnitsOcc : IObjectUnits, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectUnits>, IHasEvaluationWithUnits<IObjectUnits>, IHasEvaluationWithUnits, IEvaluationWithUnits, Numeric.IHasUnits, IOccurrence<IObjectUnits>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Navigate to the occurrence of the parent occurrence in the master definition tree.
        /// </summary>
        new IObjectUnits Original { get; }
        /// <summary>
        /// Navigate to the occurrence of the same type in the master detail setting tree.
        /// </summary>
        new IObjectUnits Master { get; }
    }

    /// <summary>
    /// Defines the detail setting of a capture space object 
    /// </summary>
    public interface IOverrideDetailSettings : IObjectDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IHasMoniker<IOverrideDetailSettings>, IHasOverrideDetailSettings, IHasDetailSettings<IOverrideDetailSettings>, IHasObjectDetailSettings
    {
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object
        /// within its context.
        /// </summary>
        new IMoniker<IOverrideDetailSettings> Moniker { get; }

        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object 
        /// in the target document given by the supplied context.
        /// </summary>
        /// <param name="sourceContext">The context of this object</param>
        /// <returns>A complete and resolvable <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/></returns>
        new IMoniker<IOverrideDetailSettings> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The parent <see cref="IObjectDetailSettingsDef"/> object.
        /// </summary>
        IOverrideDetailSettingsDef Definition { get; }

        /// <summary>
        /// The evaluation parent of this unit (capture space object).
        /// </summary>
        new IEvaluation Parent { get; set; }


        /// <summary>
        /// Detail settings to override master 
        /// </summary>
        IUserDetailSettings OverrideSettings { get; set; }
        /// <summary>
        /// Flag to indicate whether the detail settings are overridden
        /// </summary>
        bool HasOverrideSettings { get; set; }
    }

    /// <summary>
    /// Defines the detail setting of a linear measure capture space object 
    /// </summary>
    public interface IOverrideDetailSettingsDef : IObjectDetailSettingsDef, IDefinition, ICloneable
    {
        /// <summary>
        /// Gets the evaluation from the context.
        /// </summary>
        /// <param name="context">The context to get the evaluation</param>
        /// <returns>The result evaluation</returns>
        new IOverrideDetailSettings GetEvaluation(IEvalContext context);

        /// <summary>
        /// Detail settings to override master
        /// </summary>
        new IUserDetailSettings OverrideSettings { get; set; }
    }
    /// <summary>
    /// Occurrence of <see cref="IOverrideDetailSettings"/>.
    /// </summary>
    public interface IOverrideDetailSettingsOcc : IOverrideDetailSettings, IObjectDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IHasMoniker<IOverrideDetailSettings>, IHasOverrideDetailSettings, IHasDetailSettings<IOverrideDetailSettings>, IHasObjectDetailSettings, IOccurrence<IOverrideDetailSettings>, IOccurrence, IHasMoniker<IOccurrence>, IObjectDetailSettingsOcc, IOccurrence<IObjectDetailSettings>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Navigate to the occurrence of the parent occurrence in the master definition tree.
        /// </summary>
        new IOverrideDetailSettings Original { get; }
        /// <summary>
        /// Navigate to the occurrence of the same type in the master detail setting tree.
        /// </summary>
        new IOverrideDetailSettings Master { get; }
    }


    /// <summary>
    /// Defines the units of a capture space object 
    /// </summary>
    public interface IOverrideUnits : IObjectUnits, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectUnits>, IHasEvaluationWithUnits<IObjectUnits>, IHasEvaluationWithUnits, IEvaluationWithUnits, Numeric.IHasUnits, IHasMoniker<IOverrideUnits>
    {
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object
        /// within its context.
        /// </summary>
        new IMoniker<IOverrideUnits> Moniker { get; }
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object 
        /// in the target document given by the supplied context.
        /// </summary>
        /// <param name="sourceContext">The context of this object</param>
        /// <returns>A complete and resolvable <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/></returns>
        new IMoniker<IOverrideUnits> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The parent <see cref="IOverrideUnitsDef"/> object.
        /// </summary>
        IOverrideUnitsDef Definition { get; }

        /// <summary>
        /// The evaluation parent of this unit (capture space object).
        /// </summary>
        new IHasEvaluationWithUnits<IOverrideUnits> Parent { get; set; }
    
        /// <summary>
        /// Flag to indicate whether this units object overrides the master's settings (<see cref="IOverrideUnits"/>).
        /// </summary>
        bool HasOverrideUnits { get; set; }

        /// <summary>
        /// Override units for this object (<see cref="IOverrideUnits"/>).
        /// </summary>
        Numeric.IUnits OverrideMainUnits { get; set; }

        /// <summary>
        /// Override units for secondary value for this object (<see cref="IOverrideUnits"/>).
        /// </summary>
        new Numeric.IUnits OverrideMainUnitsSecondary { get; set; }

        /// <summary>
        /// Getter function of main unit.
        /// This unit will be the main unit, not necessary this setting.
        /// This unit could be inherited from a master (<see cref="IOverrideUnits"/>).
        /// </summary>
        Numeric.IUnits EffectiveMainUnits { get; }

        /// <summary>
        /// Getter function of main secondary unit.
        /// This unit will be the main unit, not necessary this setting.
        /// This unit could be inherited from a master (<see cref="IOverrideUnits"/>).
        /// </summary>
        new Numeric.IUnits EffectiveMainUnitsSecondary { get; }

        /// <summary>
        /// Override units for alternate units of this object (<see cref="IOverrideUnits"/>).
        /// </summary>
        Numeric.IUnits OverrideAlternateUnits { get; set; }
        /// <summary>
        /// Override units for alternate secondary units of this object (<see cref="IOverrideUnits"/>).
        /// </summary>
        new Numeric.IUnits OverrideAlternateUnitsSecondary { get; set; }

        /// <summary>
        /// Getter function of alternate units.
        /// This unit will be the alternate unit, not necessary this setting.
        /// This unit could be inherited from a master (<see cref="IOverrideUnits"/>).
        /// </summary>
        Numeric.IUnits EffectiveAlternateUnits { get; }

        /// <summary>
        /// Getter function of alternate secondary units.
        /// This unit will be the alternate unit, not necessary this setting.
        /// This unit could be inherited from a master (<see cref="IOverrideUnits"/>).
        /// </summary>
        new Numeric.IUnits EffectiveAlternateUnitsSecondary { get; }
    }

    /// <summary>
    /// Defines the units of a capture space object 
    /// </summary>
    public interface IOverrideUnitsDef : IObjectUnitsDef, IDefinition, ICloneable
    {
        /// <summary>
        /// Gets the evaluation from the context.
        /// </summary>
        /// <param name="context">The context to get the evaluation</param>
        /// <returns>The result evaluation</returns>
        new IOverrideUnits GetEvaluation(IEvalContext context);

        /// <summary>
        /// Override units for this object (<see cref="IOverrideUnitsDef"/>).
        /// </summary>
        new Numeric.IUnits OverrideMainUnits { get; set; }

        /// <summary>
        /// Override units for secondary value for this object (<see cref="IOverrideUnitsDef"/>).
        /// </summary>
        new Numeric.IUnits OverrideMainUnitsSecondary { get; set; }

        /// <summary>
        /// Override units for alternate units of this object (<see cref="IOverrideUnitsDef"/>).
        /// </summary>
        new Numeric.IUnits OverrideAlternateUnits { get; set; }
        /// <summary>
        /// Override units for alternate secondary units of this object (<see cref="IOverrideUnitsDef"/>).
        /// </summary>
        new Numeric.IUnits OverrideAlternateUnitsSecondary { get; set; }
    }
    /// <summary>
    /// Occurrence of <see cref="IOverrideUnits"/>.
    /// </summary>
    public interface IOverrideUnitsOcc : IOverrideUnits, IObjectUnits, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectUnits>, IHasEvaluationWithUnits<IObjectUnits>, IHasEvaluationWithUnits, IEvaluationWithUnits, Numeric.IHasUnits, IHasMoniker<IOverrideUnits>, IOccurrence<IOverrideUnits>, IOccurrence, IHasMoniker<IOccurrence>, IObjectUnitsOcc, IOccurrence<IObjectUnits>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Navigate to the occurrence of the parent occurrence in the master definition tree.
        /// </summary>
        new IOverrideUnits Original { get; }
        /// <summary>
        /// Navigate to the occurrence of the same type in the master detail setting tree.
        /// </summary>
        new IOverrideUnits Master { get; }
    }


    /// <summary>
    /// A presentation container holds all the presentation parts (views, tables, etc) and their types.
    /// </summary>
    public interface IPresentation : IHasMoniker<IPresentation>, IHasAttributeTable, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>Returns the moniker to all Presentations.</summary>
        new IMoniker<IPresentation> Moniker { get; }

        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> for this object 
        /// in the target document given by the supplied context.
        /// </summary>
        /// <param name="sourceContext">The context of this object</param>
        /// <returns>A complete and resolvable <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/></returns>
        new IMoniker<IPresentation> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The <see cref="IPresentationDef"/> definition object of this presentation.
        /// </summary>
        IPresentationDef Definition { get; }

        /// <summary>
        /// Get the Layers for the current Presentation
        /// </summary>
        ICollection<ILayer> Layers { get; }

        /// <summary>
        /// The set of <see cref="ICaption"/> used in this presentation.
        /// </summary>
        ICollection<ICaption> Captions { get;}
        /// <summary>
        /// The set of active <see cref="ICaption"/> used in this presentation.
        /// </summary>
        ICollection<ICaption> ActiveCaptions { get;}
        /// <summary>
        /// The set of active <see cref="ICaptionDef"/> used in this presentation.
        /// </summary>
        ICollection<ICaptionDef> ActiveCaptionDefinitions { get;}
        /// <summary>
        /// The set of <see cref="IKeyword"/> callouts used in this presentation.
        /// </summary>
        ICollection<IKeyword> Keywords { get;}
        /// <summary>
        /// The set of <see cref="IFolder"/> 
        /// </summary>
        ICollection<IFolder> Folders { get;}
        /// <summary>
        /// The set of <see cref="ICustomLineStyle"/> defined in this presentation.
        /// </summary>
        ICollection<ICustomLineStyle> LineStyles { get;}
        /// <summary>
        /// Read-only property for accessing the mapping of <see cref="IEvaluation"/> associated
        /// items to their caption.
        /// </summary>
        IDictionary<IEvaluation, ICaption> CaptionTable { get; }

        /// <summary>
        /// Read-only property for accessing the mapping of <see cref="IEvaluation"/> associated
        /// items to their caption.
        /// </summary>
        IDictionary<IEvaluation, ICaptionDef> CaptionDefinitionTable { get; }
        /// <summary>
        /// Read-only property for accessing the mapping for related item types
        /// </summary>
        IDictionary<string, Decoration> DecorationTable { get; }

        /// <summary>
        /// Returns the default layer.
        /// </summary>
        ILayer DefaultLayer { get; }

        /// <summary>Ensures the current default layer is valid (making a new one if necessary)</summary>
        void CheckDefaultLayer();

        /// <summary>
        /// Generate a color to be used to draw new graphics based on the layer scheme in use currently.
        /// </summary>
        /// <returns>A color to be assigned to the next new layer added to the currently active <see cref="IPresentation"/>.</returns>
        System.Drawing.Color GenerateLayerColor();

        /// <summary>
        /// Generate a color to be used to draw new graphics based on the appearance scheme in use currently.
        /// </summary>
        /// <returns>A color to be assigned to the next new appearance created.</returns>
        System.Drawing.Color GenerateAppearanceColor();
   
        /// <summary>
        /// Check and update attributes while suspending all notifications.
        /// This will activate all update states.
        /// </summary>
        /// <returns>An IDisposable that should be disposed at end of method</returns>
        IDisposable CheckUpdateAndSuspend();
    }

    /// <summary>
    /// A presentation container holds presentation definition objects.  
    /// It is the definition of a <see cref="IPresentation"/>.
    /// </summary>
    public interface IPresentationDef : ISectionRoot, IDefinition, ICloneable, IHasAttributeTableDef
    {
        /// <summary>
        /// Gets the presentation evaluation for the specified context.
        /// </summary>
        new IPresentation GetEvaluation(IEvalContext context);

        /// <summary>
        /// Generate a color to be used to draw new graphics based on the layer scheme in use currently.
        /// </summary>
        /// <returns>A color to be assigned to the next new layer added to the currently active <see cref="IPresentation"/>.</returns>
        System.Drawing.Color GenerateLayerColor();

        /// <summary>
        /// Generate a color to be used to draw new graphics based on the appearance scheme in use currently.
        /// </summary>
        /// <returns>A color to be assigned to the next new appearance created.</returns>
        System.Drawing.Color GenerateAppearanceColor();

        /// <summary>
        /// Read-only property for accessing the mapping for related item types (<see cref="IPresentationDef"/>).
        /// </summary>
        IDictionary<string, Decoration> DecorationTable { get; }
    }


    /// <summary>
    /// Stores the detail settings for a capture space object
    /// </summary>
    public interface IScaledDetailSettings : IObjectDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IHasMoniker<IScaledDetailSettings>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasObjectDetailSettings, IHasModifiableViewScale, IHasViewScale
    {
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> to this object in the context of its containing <see cref="IPart"/>.
        /// </summary>
        new IMoniker<IScaledDetailSettings> Moniker { get; }
        /// <summary>
        /// Returns a <see cref="Melmedex.Core.Monikers.IMoniker&lt;T&gt;"/> to this object in the supplied target context.
        /// </summary>
        new IMoniker<IScaledDetailSettings> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The parent <see cref="IScaledDetailSettingsDef"/> object.
        /// </summary>
        IScaledDetailSettingsDef Definition { get; }
        /// <summary>
        /// The evaluation parent of this setting (capture space object).
        /// </summary>
        new IEvaluation Parent { get; set; }
    }

    /// <summary>
    /// Definition of a detail settings with a scale factor
    /// </summary>
    public interface IScaledDetailSettingsDef : IObjectDetailSettingsDef, IDefinition, ICloneable, IHasModifiableViewScaleDef
    {
        /// <summary>
        /// Gets the evaluation object from the specified context.
        /// </summary>
        /// <param name="context">The context to get the evaluation</param>
        /// <returns>The result IScaledDetailSettings</returns>
        new IScaledDetailSettings GetEvaluation(IEvalContext context);
    }
    /// <summary>
    /// Occurrence of <see cref="IScaledDetailSettings"/>.
    /// </summary>
    public interface IScaledDetailSettingsOcc : IScaledDetailSettings, IObjectDetailSettings, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectDetailSettings>, IDetailSettings, IUserDetailSettings, IEquatable<IUserDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IHasDetailSettings, IHasMoniker<IScaledDetailSettings>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasObjectDetailSettings, IHasModifiableViewScale, IHasViewScale, IOccurrence<IScaledDetailSettings>, IOccurrence, IHasMoniker<IOccurrence>, IObjectDetailSettingsOcc, IOccurrence<IObjectDetailSettings>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// Navigate to the occurrence of the parent occurrence in the master definition tree.
        /// </summary>
        new IScaledDetailSettings Original { get; }
        /// <summary>
        /// Navigate to the occurrence of the same type in the master detail setting tree.
        /// </summary>
        new IScaledDetailSettings Master { get; }
    }

    /// <summary>
    /// Defines an object that can only exist within the context of a parent object.
    /// </summary>
    public interface ISectionRoot : IDefinition, ICloneable
    {
        /// <summary>Called on deletion of child definitions</summary>
        void OnDelete(IDefinition def);
    }

   /// <summary>
   /// Surface finish template evaluation.
   /// </summary>
    public interface ISurfaceFinishTemplate : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISurfaceFinishTemplate>
   {
       /// <summary>
       /// Name of the surface finish template.  Not necessarily unique
       /// </summary>
       string Name { get;}
       /// <summary>
       /// Fields of a template, unique by name
       /// </summary>
       IDictionary<string, SurfaceFinishFieldPosition> Fields { get;}
       /// <summary>
       /// Field names only, for convenience
       /// </summary>
        IList<string> FieldNames { get;}
       /// <summary>
       /// Positions of fields corresponding to the FieldNames at the same index
       /// </summary>
        IList<SurfaceFinishFieldPosition> FieldValues { get;}

       /// <summary>
       /// If defining a drawing of the part using standard ASME surface finish ment,
       /// what portion of fields will be shown
       /// Example: IValueField5Position.SurfaceFinishPosition.TopLeft means show all fields by placed them around the compass point of the hexagonal symbol:
       /// (6) (5) (4)
       ///  |\ /|\ /|
       ///  | (0) |
       ///  |/ \|/ \|
       ///   1 . 2 3 
       /// Example: (4) would not show textfields at (0), (6) (5)
       ///  |  / |  |
       ///  | (0)|  |
       ///  |  \ \|  |
       ///   1 .  2  3 
       ///  Example: (4) (5) (6) would be an upside-down "L"
       ///  |     /  |
       /// (6) (5)(4)|
       ///  |     \  |
       ///   1 .  2  3 
       /// </summary>
        int RightSideFields { get;}
       #region IHasMoniker<IEvaluation> Members
       /// <summary>Moniker to this object.</summary>
       new IMoniker<ISurfaceFinishTemplate> Moniker { get; }
       /// <summary>Moniker to get a target object.</summary>
       new IMoniker<ISurfaceFinishTemplate> GetTargetMoniker(IEvalContext sourceContext);

       #endregion
       /// <summary>
       /// Returns the definition of this evaluation object.  Enables generating cloned positions on definitions.
       /// </summary>
       ISurfaceFinishTemplateDef Definition { get; }
       /// <summary>
       /// Document settings, if available
       /// </summary>
       IDocumentSettings Parent { get;set;}
   }

    /// <summary>
    /// Definition of a <see cref="ISurfaceFinishTemplate"/>
    /// </summary>
    public interface ISurfaceFinishTemplateDef : IDefinition, ICloneable
   {
       /// <summary>
       /// Name of the surface finish template.  Not necessarily unique
       /// </summary>
       string Name { get;}

       /// <summary>
       /// Field names only, for convenience
       /// </summary>
        IList<string> FieldNames { get;}
       /// <summary>
        /// Positions of fields corresponding to the FieldNames at the same index
       /// </summary>
       IList<SurfaceFinishFieldPosition> FieldValues { get;}

       /// <summary>
       /// Gets the renamed, new template that would exist if this object had to be copied into an external document.
       /// This function allows you to move a template between documents when the document boundary requires it.
       /// </summary>
       /// <param name="newDoc">Document that will receive the template.</param>
       /// <param name="mergedLayerName">Name of the merged template if the incoming template name conflicts with an existing one.</param>
       /// <returns>A renamed, new template that may conflict with an exiting one, depending on settings.</returns>
       ISurfaceFinishTemplateDef GetMergedTemplateId(IDocument newDoc, out string mergedLayerName);

       /// <summary>
       /// Gets the evaluation object from the specified context.
       /// </summary>
       /// <param name="context">The context to get the evaluation</param>
       /// <returns>The result ISurfaceFinishTemplate</returns>
       new ISurfaceFinishTemplate GetEvaluation(IEvalContext context);
   }
    /// <summary>
    /// Material parameter types (to MaterialParameter class)
    /// </summary>
    public enum MaterialPropertyType
    {
        /// <summary>Name type.</summary>
        Name = 0,

        /// <summary>Density type.</summary>
        Density = 1,

        /// <summary>Tensile strength type.</summary>
        TensileStrength = 2,

        /// <summary>Elastic modulus type.</summary>
        ElasticModulus = 3,

        /// <summary>Shear modulus type.</summary>
        ShearModulus = 4,

        /// <summary>Poissons ratio type.</summary>
        PoissonsRatio = 5,

        /// <summary>Thermal conductivity type.</summary>
        ThermalConductivity = 6,

        /// <summary>Specific heat type.</summary>
        SpecificHeat = 7,

        /// <summary>External reference type.</summary>
        ExternalReference = 8,

    }

    /// <summary>
    /// Unit types.
    /// </summary>
    public enum MaterialUnitType
    {
        /// <summary>None type (no units).</summary>
        None = 0,

        /// <summary>Inverse temperature K^-1 type.</summary>
        InverseTemperature = 1,

        /// <summary>Pressure N/m^2 type.</summary>
        Pressure = 2,

        /// <summary>Electrical conductivity S/m type.</summary>
        ElectricalConductivity = 3,

        /// <summary>Viscosity N⋅s/m^2 type.</summary>
        Viscosity = 4,

        /// <summary>Heat conductivity W/(m⋅K) type.</summary>
        HeatConductivity = 5,

        /// <summary>Heat capacity J/(K⋅kg) type.</summary>
        HeatCapacity = 6,

        /// <summary>Density kg/m^3 type.</summary>
        Density = 7,

        /// <summary>Weight Density N/m^3 type.</summary>
        WeightDensity = 8,

        /// <summary>Percentage % type.</summary>
        Percentage = 9,
    } 

    /// <summary>
    /// Determines what type of ObjectName an object has.  The names are divided into domains as follows:
    /// - Design Structure: Design, Component
    /// - Bodies: Solid, Surface, Plane, SketchingPlane
    /// - Geometry: Sketch, Axis, Point, Origin
    /// - Curve List Table
    /// - Group
    /// </summary>
    public enum ObjectNameType
    {
        /// <summary>Design name.</summary>
        Design = 0,
        /// <summary>Component name.</summary>
        Component = 1,
        /// <summary>Solid name.</summary>
        Solid = 2,
        /// <summary>Surface name.</summary>
        Surface = 3,
        /// <summary>Plane name.</summary>
        Plane = 4,
        /// <summary>SketchingPlane name.</summary>
        SketchingPlane = 5,
        /// <summary>The sketching plane's name as the sketch commands spell it. It stands right after
        /// SketchingPlane: in this place Mono's Enum.ToString, which GetName looks the resource up by,
        /// still gives every value its own name.</summary>
        Tag = SketchingPlane,
        /// <summary>Sketch name.</summary>
        Sketch = 6,
        /// <summary>Axis name.</summary>
        Axis = 7,
        /// <summary>DatumPoint name.</summary>
        DatumPoint = 8,
        /// <summary>Origin name.</summary>
        Origin = 9,
        /// <summary>MfgCurveTable name.</summary>
        MfgCurveTable = 10,
        /// <summary>Group name.</summary>
        Group = 11,
        /// <summary>Volume name.</summary>
        Volume = 12,
        /// <summary>Midsurface name.</summary>
        Midsurface = 13,
        /// <summary>Enclosure name.</summary>
        Enclosure = 14,
        /// <summary>Workpiece name.</summary>
        Workpiece = 15,
        /// <summary>WeldSurface name.</summary>
        WeldSurface = 16,
        /// <summary>Arc name.</summary>
        Arc = 17,
        /// <summary>Circle name.</summary>
        Circle = 18,
        /// <summary>Line name.</summary>
        Line = 19,
        /// <summary>Spline name.</summary>
        Spline = 20,
        /// <summary>ConstructionLine name.</summary>
        ConstructionLine = 21,
        /// <summary>ConstructionCircle name.</summary>
        ConstructionCircle = 22,
        /// <summary>Curve name.</summary>
        Curve = 23,
        /// <summary>Ellipse name.</summary>
        Ellipse = 24,
        /// <summary>Point name.</summary>
        Point = 25,
        /// <summary>Polygon name.</summary>
        Polygon = 26,
        /// <summary>Helix name.</summary>
        Helix = 27,
        /// <summary>Parameter name.</summary>
        Parameter = 28,
        /// <summary>Area name.</summary>
        Area = 29,
        /// <summary>Mass name.</summary>
        Mass = 30,
        /// <summary>CoordinateSystem name.</summary>
        CoordinateSystem = 31,
        /// <summary>DatumLine name.</summary>
        DatumLine = 32,
        /// <summary>Value name.</summary>
        Value = 33,
        /// <summary>ReferencePlane name.</summary>
        ReferencePlane = 34,
        /// <summary>NamedSelection name.</summary>
        NamedSelection = 35,
        /// <summary>SuperSketch name.</summary>
        SuperSketch = 36,
        /// <summary>NoteFolder name.</summary>
        NoteFolder = 37,
        /// <summary>Selection name (a group of imported objects).</summary>
        Selection = 38,
        /// <summary>ControlPoint name (a point of an imported point set).</summary>
        ControlPoint = 39,
        /// <summary>DatumPlane name (an imported construction plane).</summary>
        DatumPlane = 40,
        /// <summary>DatumAxis name (an imported construction axis).</summary>
        DatumAxis = 41,
        /// <summary>ClosedBody name (an imported closed body, a solid).</summary>
        ClosedBody = 42,
        /// <summary>OpenBody name (an imported open body, a surface).</summary>
        OpenBody = 43,
        /// <summary>The importer's spelling of Group (the named selection it makes for imported groups).</summary>
        Groups = Group,
    }

    /// <summary>
    /// Flags describing the types of overrides considered on a visual object.
    /// </summary>
    [Flags]
    public enum OverrideType
    {
        /// <summary>
        /// ViewIndependent overrides on a visual object
        /// </summary>
        ViewIndependent = 1,
        /// <summary>
        /// ViewSpecific overrides on a visual object.
        /// </summary>
        ViewSpecific = 2,
        /// <summary>
        /// All ViewIndependent and ViewSpecific overrides on a visual object.
        /// </summary>
        All = ViewIndependent | ViewSpecific,
        /// <summary>
        /// Only ViewIndependent overrides; view-specific overrides are ignored.
        /// </summary>
        ViewIndependentOnly = ViewIndependent,
        /// <summary>
        /// ViewSpecific overrides where they exist, else ViewIndependent ones.
        /// </summary>
        ViewSpecificIfExisting = All,
        /// <summary>
        /// Every override that sets the appearance in a context, view-independent and view-specific.
        /// </summary>
        Appearance = All,
        /// <summary>
        /// The overrides an interaction context sets (API V9's spelling; V19 and V23 ask for Appearance
        /// at the same place).
        /// </summary>
        Interaction = All,
        /// <summary>
        /// View-specific and view-independent overrides together (the structure tree's view-specific mode).
        /// </summary>
        Mixed = All,
        /// <summary>
        /// The view-independent visibility overrides only (the structure tree's plain mode).
        /// </summary>
        Visibility = ViewIndependent,
        /// <summary>
        /// A replay parameter is overridden by a shared parameter block.
        /// </summary>
        Parameter = 4,
        /// <summary>
        /// A replay parameter is overridden by a variable block set at run time.
        /// </summary>
        RuntimeParameter = 8,
        /// <summary>
        /// A global parameter: a parameter block after the last shared parameter.
        /// </summary>
        Global = Parameter,
        /// <summary>
        /// A local parameter: a variable block just before the step.
        /// </summary>
        Local = RuntimeParameter,
        /// <summary>
        /// The numeric value as a parameter block.
        /// </summary>
        ValueNumeric = Parameter,
        /// <summary>
        /// The value by name as a variable block.
        /// </summary>
        ValueName = RuntimeParameter,
        // The move tool's spelling: a component's visibility override is view independent, as Visibility.
        Component = ViewIndependent
    }

    /// <summary>
    /// Delegate method
    /// </summary>
    /// <param name="parameter">parameter</param>
    /// <param name="inShader">inShader</param>
    public delegate void ParameterCallbackDelegate(MaterialParameter parameter, bool inShader);

    /// <summary>
    /// Parameter types (to Parameter class)
    /// </summary>
    public enum ParameterType
    {
        /// <summary>Integer type.</summary>
        Integer = 0,
        /// <summary>IntegerArray type.</summary>
        IntegerArray = 1,
        /// <summary>UnsignedInteger type.</summary>
        UnsignedInteger = 2,
        /// <summary>Float type.</summary>
        Float = 3,
        /// <summary>FloatArray type.</summary>
        FloatArray = 4,
        /// <summary>Boolean type.</summary>
        Boolean = 5,
        /// <summary>String type.</summary>
        String = 6,
        /// <summary>Color type.</summary>
        Color = 7,
        /// <summary>ColorArray type.</summary>
        ColorArray = 8,
        /// <summary>Matrix type.</summary>
        Matrix = 9,
        /// <summary>Shader type.</summary>
        Shader = 10,
        /// <summary>Surface type.</summary>
        Surface = 11,
        /// <summary>ShaderArray type.</summary>
        ShaderArray = 12,
        /// <summary>Binary encoded shader array type.</summary>
        BinaryShaderArray = 13,
        /// <summary>BooleanOrInteger type.</summary>
        BooleanOrInteger = 14
    }

    /// <summary>
    /// Rendering styles for face display:
    /// </summary>
    public enum RenderingStyle : byte
    {
        /// <summary>Empty styles.</summary>
        Empty = 0,
        /// <summary>Default styles.</summary>
        Default = 1,
        /// <summary>Plastic (non-metallic) styles.</summary>
        Plastic = 1,
        /// <summary>Metallic styles.</summary>
        Metallic = 2,
        /// <summary>Sketch styles.</summary>
        Sketch = 3,
        /// <summary>Hatch styles.</summary>
        Hatch = 4,
        /// <summary>Shaded styles: the default look.</summary>
        Shaded = Default,
        /// <summary>Transparent styles.</summary>
        Transparent = 5,
        /// <summary>Outline styles: only the outline is drawn.</summary>
        Outline = 6,
        /// <summary>Outline styles over a transparent fill.</summary>
        Outline_Transparent = 7,

        /// <summary>Lit styles: the default shaded look, lit by the scene lights.</summary>
        Lit = Default,
        /// <summary>Flat styles: faces drawn without lighting.</summary>
        Flat = 8,
        /// <summary>No style (no substyle): the empty style.</summary>
        None = Empty
    }

    /// <summary>
    /// Enum for Enclosure Material Removal field
    /// </summary>
    public enum SurfaceFinishMaterialRemovalAllowance : int
    {
        /// <summary>Undefined.</summary>
        Undefined,
        /// <summary>Required.</summary>
        Required,
        /// <summary>Prohibited.</summary>
        Prohibited,
        /// <summary>Unspecified: the same as Undefined.</summary>
        Unspecified = Undefined,
        /// <summary>Material removal required: the same as Required.</summary>
        MaterialRemovalRequired = Required,
        /// <summary>Standard symbol (closing bar): material removal required.</summary>
        Standard = Required,
        /// <summary>No material removal: the same as Prohibited.</summary>
        NoMaterialRemoval = Prohibited,
        /// <summary>Not allowed: the same as Prohibited.</summary>
        NotAllowed = Prohibited,
        /// <summary>Precise symbol (circle): material removal prohibited.</summary>
        Precise = Prohibited
    }

    /// <summary>
    /// Stores string constants for key material tokens.
    /// </summary>
    public static class Tokens
    {
        /// <summary>Icon token.</summary>
        public const string Icon = "icon";
        /// <summary>Icon Data Tag token.</summary>
        public const string IconDataTag = "bX30";
        /// <summary>Define token.</summary>
        public const string Define = "#define";
        /// <summary>Material token.</summary>
        public const string Material = "material";
        /// <summary>Shader token.</summary>
        public const string Shader = "shader";
        /// <summary>Geometry token.</summary>
        public const string Geometry = "geometry";
        /// <summary>Sub-shader token.</summary>
        public const string SubShader = "!";
        /// <summary>Shaders token.</summary>
        public const string Shaders = "shaders";
        /// <summary>Pattern image token.</summary>
        public const string PatternImage = "pattern_image";
        /// <summary>Pattern data token.</summary>
        public const string PatternData = "pattern_data";
        /// <summary>Bump map token.</summary>
        public const string BumpMap = "bumpmap";
        /// <summary>Bump one token.</summary>
        public const string Bump1 = "bump_1";
        /// <summary>Bump two token.</summary>
        public const string Bump2 = "bump_2";
        /// <summary>Clearcoat bump map token.</summary>
        public const string ClearcoatBump = "clearcoat bump";
        /// <summary>Displace token.</summary>
        public const string Displace = "displace";
        /// <summary>Caps shader token.</summary>
        public const string CapsShader = "caps_shader";
        /// <summary>Density Multiplier token.</summary>
        public const string DensityMultiplier = "density_multiplier";
        /// <summary>UV shader token.</summary>
        public const string UVShader = "uv_shader";
        /// <summary>Density texture token.</summary>
        public const string DensityTexture = "density_texture";
        /// <summary>Direction texture token.</summary>
        public const string DirectionTexture = "direction_texture";
        /// <summary>Length texture token.</summary>
        public const string LengthTexture = "length_texture";
        /// <summary>Input token.</summary>
        public const string Input = "input";
        /// <summary>Comment token.</summary>
        public const string Comment = "//";
        /// <summary>Version start comment token.</summary>
        public const string VersionStart = "//--lux:mat:";
        /// <summary>Shader version start comment token.</summary>
        public const string ShaderVersionStart = "//--lux:shader:";
        /// <summary>Open brace token.</summary>
        public const string OpenBrace = "{";
        /// <summary>Close brace token.</summary>
        public const string CloseBrace = "}";
        /// <summary>Comma token.</summary>
        public const string Comma = ",";
        /// <summary>Surface token.</summary>
        public const string Surface = "surface";
        /// <summary>Id token.</summary>
        public const string Id = "id";
        /// <summary>On token.</summary>
        public const string On = "on";
        /// <summary>Off token.</summary>
        public const string Off = "off";
        /// <summary>Hex string.</summary>
        public const string HexString = "xX";
        /// <summary>Array open token.</summary>
        public const char ArrayOpen = '[';
        /// <summary>Array close token.</summary>
        public const char ArrayClose = ']';
        /// <summary>Binary array file signature token.</summary>
        public const string BinaryArraySignature = "\u2008\u2017\u231F\u197F";
        /// <summary>Divider token between material name and bitmap data.</summary>
        public const string IconDivider = "=======";
        /// <summary>Flags token.</summary>
        public const string Flags = "flags";
        /// <summary>Attribute token.</summary>
        public const string Attribute = "attribute";

    }

    /// <summary>
    /// Enum flags indicating the types of view-specific overrides a visual object has
    /// </summary>
    [Flags]
    public enum ViewSpecificOverrideState
    {
        /// <summary>No view-specific overrides</summary>
        None = 0,
        /// <summary>Object is not overridden</summary>
        NotOverridden = 1 << 0,
        /// <summary>Object is overridden to be Blanked</summary>
        Blanked = 1 << 1,
        /// <summary>Object is forced visible</summary>
        ForceVisible = 1 << 2,
        /// <summary>All override states</summary>
        All = NotOverridden | Blanked | ForceVisible,
        /// <summary>No view-specific overrides (the same as None)</summary>
        Undefined = None,
        /// <summary>The views agree: not overridden in any (the same as NotOverridden)</summary>
        Same = NotOverridden,
        /// <summary>Blanked in some views (the Blanked bit)</summary>
        FalseInSomeViews = Blanked,
        /// <summary>Forced visible in some views (the ForceVisible bit)</summary>
        TrueInSomeViews = ForceVisible
    }

    /// <summary>
    /// Determines how a parent and child in a hierarchy should have their visibilities linked. 
    /// </summary>
    public enum VisibilityLinkageType
    {
        /// <summary>
        /// No linkage between the parent and child's visibility.
        /// </summary>
        None,
        /// <summary>
        /// The child's visibility can only be on if the parent is visible.
        /// Ie. It is possible for the child to be off and the parent visible.
        /// This relationship should be set in the UI and not via commands.
        /// <para/>
        /// For example: If a sub-assembly is hidden, the child component visibility has no significance.
        /// </summary>
        OnlyIfParentIsVisible,
        /// <summary>
        /// The child's visibility is the same as the parent's.  I.e. the child will always be visible iff the parent is.
        /// <para/>
        /// For example: very few.
        /// </summary>
        IfAndOnlyIfParentIsVisible,
        /// <summary>
        /// The child's visibility is the same as the parent's, but only if the parent is explicitly hidden.
        /// This is useful for explicit hiding modes and a relationship is not set to reduce the number of relationships formed.
        /// <para/>
        /// For example: If a component is hidden, then all its components will be hidden explicitly.  
        /// Contrarily, if a component is shown, its child components may be shown or hidden explicitly.
        /// </summary>
        HiddenIfParentIsExplicitlyHidden,
        Parent = IfAndOnlyIfParentIsVisible,
        /// <summary>
        /// Visibility follows the layer only: no linkage with a parent, as <see cref="None"/>.
        /// </summary>
        Layer = None,
        /// <summary>
        /// An occurrence in the slot of an insert is visible only while its insert is, as <see cref="OnlyIfParentIsVisible"/>.
        /// </summary>
        SlotAndInsert = OnlyIfParentIsVisible,
        /// <summary>
        /// Visible only while both the object and its parent are (the AND of the two), as <see cref="OnlyIfParentIsVisible"/>.
        /// </summary>
        VisibleIsAndOfChange = OnlyIfParentIsVisible,
        /// <summary>No linkage, as <see cref="None"/>.</summary>
        Undefined = None,
        /// <summary>
        /// Kept only while the parent (the master's owner, or the special parent) is visible, as <see cref="OnlyIfParentIsVisible"/>.
        /// </summary>
        Master = OnlyIfParentIsVisible,
        /// <summary>A sketch is shown only while its parent is, as <see cref="OnlyIfParentIsVisible"/>.</summary>
        Section = OnlyIfParentIsVisible,
        /// <summary>Hidden while the parent is hidden, as <see cref="OnlyIfParentIsVisible"/>.</summary>
        LinkedToParent = OnlyIfParentIsVisible,
        /// <summary>Hiding the special parent hides the object, as <see cref="OnlyIfParentIsVisible"/>.</summary>
        SpecialVisibilityParent = OnlyIfParentIsVisible,
        /// <summary>As <see cref="OnlyIfParentIsVisible"/>.</summary>
        Special = OnlyIfParentIsVisible,
        /// <summary>As <see cref="OnlyIfParentIsVisible"/>.</summary>
        DynamicTracking = OnlyIfParentIsVisible,
        /// <summary>The object takes its visibility from the object it follows, as <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        Object = IfAndOnlyIfParentIsVisible,
        /// <summary>As <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        ParentAppearance = IfAndOnlyIfParentIsVisible,
        /// <summary>The whole decision is the parent's, as <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        LinkedForApperanceOnly = IfAndOnlyIfParentIsVisible,
        /// <summary>As <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        InheritFromParent = IfAndOnlyIfParentIsVisible,
        /// <summary>As <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        SameAsMaster = IfAndOnlyIfParentIsVisible,
        /// <summary>A copy shown or hidden along with its original, as <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        AnnotationToOriginal = IfAndOnlyIfParentIsVisible,
        /// <summary>As <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        WithOriginal = IfAndOnlyIfParentIsVisible,
        /// <summary>As <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        Always = IfAndOnlyIfParentIsVisible,
        /// <summary>A generated body follows its source body, as <see cref="IfAndOnlyIfParentIsVisible"/>.</summary>
        MeshAndOtherStuff = IfAndOnlyIfParentIsVisible,
        /// <summary>
        /// An aligned section sub-view follows its principal view (the link runs from the sub-view to the principal),
        /// as <see cref="IfAndOnlyIfParentIsVisible"/>.
        /// </summary>
        MasterReverse = IfAndOnlyIfParentIsVisible,
        /// <summary>Hidden when the parent's master override hides it, as <see cref="HiddenIfParentIsExplicitlyHidden"/>.</summary>
        MasterOverrideVisible = HiddenIfParentIsExplicitlyHidden
    }

    /// <summary>
    /// Structure containing all of the possible visual properties that could be specified.
    /// The underlying object decides what could actually be used and might ignore the rest (i.e specifying a color to a curve does nothing).
    /// </summary>
    public struct VisualProperties
    {
        /// <summary>
        /// Color that would override: Curve color, Face color, Point color.
        /// </summary>
        public Color? Color;
        /// <summary>
        /// The fill style of faces.  When transparency is used, the color alpha is ignored.
        /// </summary>
        public FillStyle? FillStyle;
        /// <summary>
        /// The visibility of an object.
        /// </summary>
        public bool? IsVisible;
        /// <summary>
        /// The selection property of an object.
        /// </summary>
        public bool? IsLocked;
    }

}
