/*
 * Turns per-object-type line style and line weight settings into renderable line chains and export
 * names. An object type is looked up in detail settings to get a line style id. Chains for each
 * input polyline are collected into real and fast lists and wrapped in a LineStyleRenderItem, or
 * the shared empty item is returned when no style is assigned. Line weights are resolved from an
 * override, then a default, then fixed values, and divided by a scale read from the nearest scaled
 * detail settings. Mesh, an evaluation that forwards most appearance state to its definition, and
 * event arguments holding the old and new document live here too.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
public class LineStyleHelper
    {
        /// <summary>
        /// Takes the layer's name, or defaultLayerName when the layer is null, and maps any result
        /// equal to defaultLayerName to "0". For example, a null layer with default "Main" gives
        /// "0", while a layer named "Walls" gives "Walls".
        /// </summary>
        public static string GetAcadLayerName(ILayer layer, string defaultLayerName)
        {
            var name = string.Empty;
            if (!(layer is null))
            {
                name = layer.Name;
            }
            else
            {
                name = defaultLayerName;
            }

            return name == defaultLayerName ? "0" : name;
        }
        public static string GetAcadLineStyleNameByType(string type, IEvaluation parent)
        {
            // "Continuous" is returned when the parent is null, the type is null or empty, or no
            // style is assigned to the type.
            var defaultType = "Continuous";
            if (parent is null || string.IsNullOrEmpty(type))
            {
                return defaultType;
            }

            // Settings are resolved from the parent evaluation; a null result makes
            // TryGetLineStyleFromObjectType return false, so the default stays.
            var settings = DetailSettingsHelper.GetSettings(parent);

            if (TryGetLineStyleFromObjectType(settings, type, out var value))
            {
                // The assigned id is mapped to a system style and then to its exported name, and
                // whatever that lookup returns replaces the default.
                defaultType = ImportedLineStyles.TryGetAutoCADNameFromOblaLioName(LineStyle.GetSystemStyle(value));
            }

            return defaultType;
        }
        public static bool TryGetLineStyleFromObjectType(IDetailSettings settings, string objectType, out LineStyleId id)
        {
            // The id is cleared first, so every false return leaves it null.
            id = null;
            if (settings is null || string.IsNullOrEmpty(objectType))
            {
                return false;
            }
            // Only an explicit assignment for the object type counts; the id comes from that
            // assignment's GetLineStyleId.
            if (settings.TryGetLineStyleAssignment(objectType, out var value))
            {
                id = value.GetLineStyleId();
                return true;
            }
            return false;

        }
        /// <summary>
        /// Builds line chains for every polyline in input with the style assigned to objectType. It
        /// returns the shared empty item when settings are null, objectType is null or empty, or no
        /// assignment exists.
        /// </summary>
        public static ILineStyleRenderItem GetLineChainsByLineType(Direction dirZ, ICollection<Point3D[]> input, double lineWeight,
    double trimBack, double? secondaryLineWeight, IDetailSettings settings, string objectType, DashedLineEndType endType = DashedLineEndType.Normal, DashedLineEndType? alternativeEnding = null)
        {
            if (settings is null || string.IsNullOrEmpty(objectType))
            {
                return EmptyLineStyleRenderItem.Instance;
            }

            if (settings.TryGetLineStyleAssignment(objectType, out var element))
            {
                var lineStyleId = element.GetLineStyleId();
                var result = GetRenderingForLineStyle(dirZ, lineStyleId, lineWeight, trimBack, secondaryLineWeight, input,
                    endType, alternativeEnding);
                return result;
            }

            return EmptyLineStyleRenderItem.Instance;
        }
        public static ILineStyleRenderItem GetRenderingForLineStyle(Direction dirZ, LineStyleId lineStyleId, double lineWeight,
    double trimBack, double? secondaryLineWeight, ICollection<Point3D[]> input, DashedLineEndType endType = DashedLineEndType.Normal, DashedLineEndType? alternativeEnding = null)
        {
            // Both lists start empty and are passed by ref for each polyline, so chains from all
            // inputs collect in the same pair, in input order.
            IList<ICollection<Point3D[]>> realRendering = new List<ICollection<Point3D[]>>();
            IList<ICollection<Point3D[]>> fastRendering = new List<ICollection<Point3D[]>>();
            // An empty input still yields a LineStyleRenderItem, holding two empty lists.
            foreach (var item in input)
            {
                // The boolean result is ignored here; the called method returns true on every
                // path.
                TryGetRenderingForLineStyle(dirZ, lineStyleId, lineWeight, item, trimBack, secondaryLineWeight, endType, alternativeEnding,
                    ref realRendering, ref fastRendering);
            }
            // The casts widen the lists to the collection type the item stores; the item keeps a
            // single collection for both modes when the two compare equal.
            return new LineStyleRenderItem((ICollection<ICollection<Point3D[]>>)realRendering, (ICollection<ICollection<Point3D[]>>)fastRendering);

        }
        public static bool TryGetRenderingForLineStyle(Direction dirZ, LineStyleId lineStyleId, double lineWeight, Point3D[] input,
            double trimBack, double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding, ref IList<ICollection<Point3D[]>> realRendering,
            ref IList<ICollection<Point3D[]>> fastRendering)
        {
            // A null id or any id that is not a SystemLineStyleId is drawn with the solid system
            // style instead of being rejected.
            if (!(lineStyleId is SystemLineStyleId id))
            {
                LineStyle.AppendLineChains(dirZ, SystemLineStyleId.SystemSolidId, input, lineWeight, trimBack,
                    secondaryLineWeight, endType, alternativeEnding, ref realRendering, ref fastRendering);
                return true;
            }

            LineStyle.AppendLineChains(dirZ, id, input, lineWeight, trimBack,
                    secondaryLineWeight, endType, alternativeEnding, ref realRendering, ref fastRendering);
            return true;
        }

        /// <summary>
        /// Resolves the detail settings from layerEval and delegates to the overload that takes
        /// them, so both paths share the same scaling and fallback rules.
        /// </summary>
        public static bool GetEffectiveOverrideLineWeight(LineWeight defaultLineWeight, IHasLayer layerEval,
    IHasVisualOverride visualOverride, double? fallbackValue, bool fallbackToLayer, out double lineWeight,
    out double? secondaryLineWeight, out double trimBack)
        {

            var detailSettings = DetailSettingsHelper.GetSettings(layerEval);
            return GetEffectiveOverrideLineWeight(defaultLineWeight, layerEval, detailSettings, visualOverride, fallbackValue, fallbackToLayer,
                out lineWeight, out secondaryLineWeight, out trimBack);
        }

        public static void GetEffectiveLineWeightWithFallBack(IDetailSettings detailSettings, LineWeight weight, LineWeight defaultLineWeight, out double lineWeight,
    out double? secondaryLineWeight, out double trimBack)
        {
            // Fallback order: the requested weight, then defaultLineWeight if it is valid, then a
            // fixed 0.00035 for both the primary and secondary weights.
            if (!LineWeight.TryGetEffectiveLineWeight(detailSettings, weight, out lineWeight, out secondaryLineWeight, out trimBack))
            {
                if (!defaultLineWeight.IsValid || !LineWeight.TryGetEffectiveLineWeight(detailSettings, defaultLineWeight, out lineWeight, out secondaryLineWeight,
                        out trimBack))
                {
                    // trimBack is not reset here, so it keeps what the last
                    // TryGetEffectiveLineWeight call wrote: the first call's value when
                    // defaultLineWeight is invalid, otherwise the second call's.
                    lineWeight = 0.00035;
                    secondaryLineWeight = new double?(0.00035);
                }
            }
        }

        /// <summary>
        /// Returns the line style scale of the nearest scaled detail settings parent of eval. It
        /// returns 1.0 when eval is null, no such parent exists, that parent's DetailSettings is
        /// null, or the evaluation has been deleted.
        /// </summary>
        public static double GetLineStyleTransformFromModelScale(IEvaluation eval)
        {
            double result = 1.0;
            if (eval is null)
            {
                return result;
            }
            try
            {
                var scaledDetailSettings = DetailSettingsHelper.GetDetailSettingsParent<IScaledDetailSettings>(eval);
                if (scaledDetailSettings is null)
                {
                    return result;

                }
                // A parent that also implements IHasScaledDetailSettings supplies its own line
                // style scale; other parents use the Scale of their DetailSettings.
                if (!(scaledDetailSettings is IHasScaledDetailSettings hasScaledDetailSettings))
                {
                    var detailSettings = scaledDetailSettings.DetailSettings;
                    if (!(detailSettings is null))
                    {
                        result = detailSettings.Scale;
                    }
                }
                else
                {
                    result = hasScaledDetailSettings.SettingsLineStyleScale;
                }
                return result;
            }
            catch (EvaluationDeletedException)
            {
                // A deleted evaluation is treated as unscaled instead of letting the exception
                // reach the caller.
                return 1.0;
            }
        }
        /// <summary>
        /// Reads Scale from the effective scaled detail settings of eval and falls back to 1.0 when
        /// eval or those settings are null; it has no handler for deleted evaluations.
        /// </summary>
        private static double OldGetTransformFromModelScale(IEvaluation eval)
        {
            var result = 1.0;
            if (!(eval is null))
            {
                var effectiveDetailSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(eval);

                if (!(effectiveDetailSettings is null))
                {
                    result = effectiveDetailSettings.Scale;
                }
            }

            return result;
        }
        /// <summary>
        /// Gets the weight from the layer or visual override and runs it through the fallback
        /// chain. The primary weight, secondary weight and trim back are then divided by the model
        /// scale; for example, a resolved weight of 0.0005 at scale 2 gives 0.00025. Always returns
        /// true.
        /// </summary>
        public static bool GetEffectiveOverrideLineWeight(LineWeight defaultLineWeight, IHasLayer layerEval, IDetailSettings detailSettings,
    IHasVisualOverride visualOverride, double? fallbackValue, bool fallbackToLayer, out double lineWeight,
    out double? secondaryLineWeight, out double trimBack)
        {
            // The outs are zeroed first; the fallback call below overwrites all three.
            lineWeight = 0.0;
            secondaryLineWeight = null;
            trimBack = 0.0;
            var overrideLineWeight = AppearanceHelper.GetLineWeight(layerEval, visualOverride, fallbackToLayer);
            GetEffectiveLineWeightWithFallBack(detailSettings, overrideLineWeight, defaultLineWeight, out lineWeight, out secondaryLineWeight,
                out trimBack);
            // The scale is looked up once for each of the three values, and each lookup walks the
            // detail settings parents again.
            var value1 = lineWeight * (1.0 / GetLineStyleTransformFromModelScale(layerEval));

            var value2 = !secondaryLineWeight.HasValue
                ? (double?)null
                : secondaryLineWeight.GetValueOrDefault() * (1.0 / GetLineStyleTransformFromModelScale(layerEval));

            var value3 = trimBack * (1.0 / GetLineStyleTransformFromModelScale(layerEval));
            // A weight that is zero within Accuracy after scaling is replaced by fallbackValue for
            // both primary and secondary weights. The fallback itself is not scaled, while
            // trimBack stays scaled.
            if (Accuracy.LengthIsZero(value1) && fallbackValue.HasValue)
            {
                value1 = fallbackValue.Value;
                value2 = new double?(fallbackValue.Value);
            }
            lineWeight = value1;
            secondaryLineWeight = value2;
            trimBack = value3;
            return true;
        }
        /// <summary>
        /// Resolves a weight for an object type without model scaling. The object type's default
        /// lineweight wins when it resolves, then the result for defaultLineWeight, then the
        /// initial 0.00035. Always returns true.
        /// </summary>
        public static bool GetEffectiveLineWeightByObjectType(IEvaluation eval, string objectType, LineWeight defaultLineWeight,
    double? fallbackValue, out double lineWeight, out double? secondaryLineWeight, out double trimBack)
        {
            var detailSettings = DetailSettingsHelper.GetSettings(eval);
            secondaryLineWeight = null;
            lineWeight = 0.00035;
            if (defaultLineWeight.IsValid)
            {
                // lineWeight is an out argument here, so even a failed call overwrites the 0.00035
                // starting value with whatever the call assigns.
                LineWeight.TryGetEffectiveLineWeight(detailSettings, defaultLineWeight, out lineWeight, out secondaryLineWeight,
                    out trimBack);
            }

            var lineWeightByType = LineWeight.GetDefaultLineweight(detailSettings, objectType);

            // This call always assigns trimBack, whether or not it succeeds, so the method's
            // trimBack out parameter is set on every path.
            if (LineWeight.TryGetEffectiveLineWeight(detailSettings, lineWeightByType, out var itemLineweight,
                    out var itemSecondaryLineweight, out trimBack))
            {
                lineWeight = itemLineweight;
                secondaryLineWeight = itemSecondaryLineweight;
            }

            // Unlike the override path, this fallback replaces only the primary weight and leaves
            // secondaryLineWeight as resolved.
            if (Accuracy.LengthIsZero(lineWeight) && fallbackValue.HasValue)
            {
                lineWeight = fallbackValue.Value;
            }

            return true;
        }


    }

/// <summary>
/// Evaluation of a mesh definition. Geometry, colours and styles are read from and written to the
/// IMeshDef, while the mesh caches its layer and material and reports fixed values for layer lock,
/// line style and line weight.
/// </summary>
public class Mesh : Evaluation, IMesh, IHasMasterColor
    {
    /// <summary>
    /// Settable static hooks; TryCreateMassProperties and MeshIsSolid call the delegate passed to
    /// them, not these fields.
    /// </summary>
    public static MeshMassPropertiesDelegate CalcMeshMassProps;
    public static MeshIsSolidDelegate CheckMeshIsSolid;
    private ILayer cachedLayer;
    private IMaterial material;

    /// <summary>
    /// Runs once, before the type is first used, and registers the default caption extension for
    /// meshes.
    /// </summary>
    static Mesh()
    {
        CaptionHelper.Manager.AddExtension(new MeshDefaultName());
    }

    /// <summary>
    /// Builds a new definition under the parent's definition with the given transform and evaluates
    /// it in the parent's context. parent is checked first because both its Definition and its
    /// Context are needed.
    /// </summary>
    public static IMesh Create(IEvaluation parent, Geometry.Matrix transform)
    {
        Argument.IsNotNull(nameof(parent), parent);
        var meshDef = new MeshDef(parent.Definition, transform);
        return meshDef.GetEvaluation(parent.Context);
    }

    /// <summary>
    /// Same as the two-argument Create, then copies the material id from mesh when one is given; a
    /// null mesh leaves the new mesh's material as created.
    /// </summary>
    public static IMesh Create(IEvaluation parent, Geometry.Matrix transform, IMesh mesh)
    {
        var iMesh = Create(parent, transform);

        if (mesh != null)
        {
            iMesh.Definition.MaterialId = mesh.Definition.MaterialId;
        }

        return iMesh;
    }

    public static bool TryCreateMassProperties(IMesh mesh, Geometry.Matrix meshMasterTransform, bool surfaceAreaOnly,
        out double[] mp, out IEnumerable<Geometry.Point3D> meshPositions, MeshMassPropertiesDelegate del)
    {
        return del(mesh, meshMasterTransform, surfaceAreaOnly, out mp, out meshPositions);
    }

    public static bool MeshIsSolid(IMesh mesh, MeshIsSolidDelegate del)
    {
        return del(mesh);
    }

    #region IMesh Members

    /// <summary>
    /// Each mesh starts with its own empty map; the setter replaces the whole map.
    /// </summary>
    IDictionary<Geometry.ITrimmedCurve, IGenericCurveProxy> _curveProxyDictionary = new
        Dictionary<Geometry.ITrimmedCurve, IGenericCurveProxy>();

    protected internal Mesh(IEvalContext context, IMeshDef def)
        : base(context, def) { }

    public IMoniker<IMesh> GetTargetMoniker(IEvalContext sourceContext)
    {
        return GetMoniker<IMesh>(sourceContext);
    }

    public IMoniker<IMesh> Moniker
    {
        get { return GetMoniker<IMesh>(Context); }
    }

    public new IMeshDef Definition
    {
        get { return (IMeshDef) base.Definition; }
    }

    public new IPart Parent
    {
        get { return (IPart) base.Parent; }
        set { base.Parent = value; }
    }

    public OblaLio.Collections.Pair<int, ColorValue>[] FacetColor
    {
        get { return Definition.FacetColor; }
        set { Definition.FacetColor = value; }
    }

    public IDictionary<Geometry.ITrimmedCurve, IGenericCurveProxy> CurveProxyDictionary
    {
        get {return _curveProxyDictionary; }
        set { _curveProxyDictionary = value; }
    }

    public void Update()
    {
        base.Update();
    }

    public override IOccurrence CreateOccurrence(IInstance instance)
    {
        return new MeshOcc((ITransformInstance) instance, this);
    }

    public IMaterial OverrideMaterial
    {
        get
        {
            // The cached material is refreshed through BodyMaterial on every read. A material with
            // the unknown material name counts as no override, which makes EffectiveMaterial fall
            // back to the parent part.
            material = BodyMaterial.GetSuitableMaterial(material, this);
            if (material.Name == BodyMaterial.UnknownMaterialName)
            {
                return null;
            }

            return material;
        }
        set { material = BodyMaterial.AssignMaterial(value, this); }
    }

    public IMaterial EffectiveMaterial
    {
        get { return OverrideMaterial ?? Parent.EffectiveMaterial; }
    }

    public bool IsLayerReadOnly
    {
        get { return false; }
    }

    public ILayer Layer
    {
        get
        {
            // Each read refreshes the cached layer through LayerHelper.
            cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
            return cachedLayer;
        }
        set
        {
            // Reading Layer here refreshes the cache. Assignment is skipped only when the
            // definition already has a layer id and the current layer equals value.
            if (!Definition.LayerId.IsEmpty && Layer == value)
            {
                return;
            }

            cachedLayer = LayerHelper.AssignLayer(value, this);
        }
    }

    /// <summary>
    /// Meshes are never locked and carry no layer-level line style or weight; the setters of these
    /// explicit members discard the value.
    /// </summary>
    bool IHasLayer.IsLocked
    {
        get { return false; }
        set { }
    }

    ILineStyle IHasLayer.LineStyle
    {
        get { return null; }
        set { }
    }

    LineWeight IHasLayer.LineWeight
    {
        get { return LineWeight.None; }
        set { }
    }


    System.Nullable<System.Drawing.Color> IHasMasterColor.MasterOverrideColor
    {
        get
        {
            // A surface colour found for the mesh takes precedence over the colour stored in the
            // definition.
            if (SurfaceColor.TryGetSurfaceColor(this, out ISurfaceColor color))
            {
                return new Nullable<System.Drawing.Color>(color.Color);
            }

            return Definition.MasterOverrideColor;
        }
        set
        {
            // The parent's colour material for this mesh is removed before the new override colour
            // is stored.
            Parent.RemoveColorMaterial(this);
            Definition.MasterOverrideColor = value;
        }
    }

    System.Nullable<FillStyle> IHasFillStyle.OverrideFillStyle
    {
        get { return Definition.OverrideFillStyle; }
        set { Definition.OverrideFillStyle = value; }
    }

    public int EdgeColor
    {
        get { return Definition.EdgeColor; }
        set { Definition.EdgeColor = value; }
    }

    public RenderingStyle RenderingStyle
    {
        get { return Definition.RenderingStyle; }
        set { Definition.RenderingStyle = value; }
    }

    public FinishStyle FinishStyle
    {
        get { return Definition.FinishStyle; }
        set { Definition.FinishStyle = value; }
    }

    public static string DefaultName
    {
        get { return Properties.Resources.MeshDefaultName; }
    }

    public bool CanSuppress
    {
        get { return true; }
    }

    public Geometry.Matrix MasterTransform
    {
        get { return Definition.MasterTransform; }
    }

    public void Transform(Geometry.Matrix trans)
    {
        // An identity matrix returns early, so the definition is not touched.
        if (trans.IsIdentity)
        {
            return;
        }
        Definition.Transform(trans);
    }

    #endregion
}
/// <summary>
/// Holds the document being replaced and the one replacing it; both are set once in the
/// constructor.
/// </summary>
public class OnDocumentChangedEventArgs : System.EventArgs
{
    public readonly IDocument NewDocument;
    public readonly IDocument OldDocument;
    public OnDocumentChangedEventArgs(IDocument oldDoc, IDocument newDoc) { OldDocument = oldDoc; NewDocument = newDoc; }
}
}
