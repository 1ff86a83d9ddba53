/*
 * Moves PMI annotations from the modeler's model into JT toolkit entities, with helpers for
 * geometry and for translating type names. Each Export method creates one JT entity of the
 * matching type under the given owner. It then fills the entity in a fixed order: view-tree and
 * layer flags, name and id, visual frame, references, polyline data, and last a string dictionary
 * of general attributes written to the entity in one call. The type helpers map annotation kinds
 * between the two models and parse attribute strings into enums. The geometry helpers rebuild an
 * annotation plane from stored arrays, re-express a cylinder dimension's points in a corrected
 * frame, and reduce NURBS faces to simpler surfaces.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using OblaLio.Pmi;
using OblaLio.Geometry;
using OblaLio.Modeler;

partial class PmiDimensionHelper
{
    /// <summary>
    /// Project cylinder and dimension to annotation plane.
    /// </summary>
    private static unsafe void AdjustAnnotationPlaneForCylinderDimension(PmiAnnotationDimension dimension , ICylinder cylinder, IPlane annotationPlane)
    {
        Matrix matrix = Matrix.Identity; // 4x4 identity matrix
        // The dimension is left unchanged when the cylinder axis is perpendicular to the plane
        // normal; only the other orientations get a rebuilt Y direction.
        if (cylinder.Axis.Direction.IsPerpendicularTo(annotationPlane.Direction))
            return; 
        // A dimension whose plane reports a Count above one is also left untouched, so the rewrite
        // below applies only to the single-plane case.
        if (dimension.AnnotationPlane.Count > 1) return;
       
        Direction axisDir = cylinder.Axis.Direction;
        Direction normalDir = annotationPlane.Direction;
        // itemp is the plane normal after RemoveComponent with the axis direction; the new Y axis
        // is its cross product with the plane's unchanged X axis.
        Direction itemp = normalDir.RemoveComponent(axisDir);
        Direction dirX = annotationPlane.DirX;
        Direction dirY = Direction.Cross(itemp, dirX);
        // The new Y is written into the dimension's stored plane before any point moves, so the
        // stored plane and the points below describe the same frame; the stored X and origin keep
        // their values.
        dimension.AnnotationPlane.DirY[0] = dirY.X;
        dimension.AnnotationPlane.DirY[1] = dirY.Y;
        dimension.AnnotationPlane.DirY[2] = dirY.Z;

        Direction xDir = annotationPlane.DirX;

        // The correction is the inverse of the transform for the rebuilt frame (same origin and X,
        // new Y) times the transform for the original frame. It is built from the annotationPlane
        // argument, not from the dimension's stored plane, and replaces the identity set above.
        matrix = Matrix.CreateTransformToFrame(new Frame(annotationPlane.Origin, xDir, dirY))
            .Inverse * Matrix.CreateTransformToFrame(annotationPlane.Frame);


        // convert all associted geometry entities of dimension
        // firstExtensionLinePoint
        Point3D FirstExtensionLinePointPoint = new Point3D(dimension.FirstExtensionLinePoint[0], dimension.FirstExtensionLinePoint[1], dimension.FirstExtensionLinePoint[2]);
        // Each stored point is a three-element array read as X, Y, Z. It is turned into a point,
        // multiplied by the same matrix and written back in place, so every such array must hold
        // at least three values.
        Point3D FirstExtensionLinePointPoint_adjusted = matrix * FirstExtensionLinePointPoint;
        dimension.FirstExtensionLinePoint[0] = FirstExtensionLinePointPoint_adjusted.X;
        dimension.FirstExtensionLinePoint[1] = FirstExtensionLinePointPoint_adjusted.Y;
        dimension.FirstExtensionLinePoint[2] = FirstExtensionLinePointPoint_adjusted.Z;

        //SecondExtensionLinePoint
        Point3D SecondExtensionLinePointPoint = new Point3D(dimension.SecondExtensionLinePoint[0], dimension.SecondExtensionLinePoint[1], dimension.SecondExtensionLinePoint[2]);
        // The second extension point gets the same matrix, which keeps the distance between the
        // two extension points measured in one consistent frame.
        Point3D SecondExtensionLinePointPoint_adjusted = matrix * SecondExtensionLinePointPoint;
        dimension.SecondExtensionLinePoint[0] = SecondExtensionLinePointPoint_adjusted.X;
        dimension.SecondExtensionLinePoint[1] = SecondExtensionLinePointPoint_adjusted.Y;
        dimension.SecondExtensionLinePoint[2] = SecondExtensionLinePointPoint_adjusted.Z;
        //DimensionLineStart
        Point3D DimensionLineStartPoint = new Point3D(dimension.DimensionLineStart[0], dimension.DimensionLineStart[1], dimension.DimensionLineStart[2]);
        // Both dimension-line ends move with the extension points, so the dimension line stays
        // attached to them.
        Point3D DimensionLineStartPoint_adjusted = matrix * DimensionLineStartPoint;
        dimension.DimensionLineStart[0] = DimensionLineStartPoint_adjusted.X;
        dimension.DimensionLineStart[1] = DimensionLineStartPoint_adjusted.Y;
        dimension.DimensionLineStart[2] = DimensionLineStartPoint_adjusted.Z;

        //DimensionLineEnd
        Point3D DimensionLineEndPoint = new Point3D(dimension.DimensionLineEnd[0], dimension.DimensionLineEnd[1], dimension.DimensionLineEnd[2]);
        Point3D DimensionLineEndPoint_adjusted = matrix * DimensionLineEndPoint;
        dimension.DimensionLineEnd[0] = DimensionLineEndPoint_adjusted.X;
        dimension.DimensionLineEnd[1] = DimensionLineEndPoint_adjusted.Y;
        dimension.DimensionLineEnd[2] = DimensionLineEndPoint_adjusted.Z;
        //dimension Origin
        Point3D dimOriginPoint = new Point3D(dimension.Origin[0], dimension.Origin[1], dimension.Origin[2]);
        // The dimension origin is moved last with the same matrix, so it keeps its place relative
        // to the four points above.
        Point3D dimOriginPoint_adjusted = matrix * dimOriginPoint;
        dimension.Origin[0] = dimOriginPoint_adjusted.X;
        dimension.Origin[1] = dimOriginPoint_adjusted.Y;
        dimension.Origin[2] = dimOriginPoint_adjusted.Z;
    }

    /// <summary>
    /// Gets the annotation plane.
    /// </summary>
    /// <param name="annotation">The  PMI annotation.</param>
    /// <returns>The annotation plane.</returns>
    private static unsafe IPlane GetAnnotationPlane(PmiAnnotation annotation)
    {
        double[] origin = null;
        double[] vecX = null;
        double[] vecY = null;
        // Origin, X and Y are read as raw arrays. If this runs on a dimension after
        // AdjustAnnotationPlaneForCylinderDimension, the rewritten Y is the one used.
        origin = annotation.AnnotationPlane.Origin;
        vecX = annotation.AnnotationPlane.DirX;
        vecY = annotation.AnnotationPlane.DirY;
        IPlane plane = null;
       
        // Each of the three arrays needs at least three entries. The plane is built from the
        // origin and the two directions exactly as stored.
        Direction dirY = new Direction(vecY[0], vecY[1], vecY[2]);
        Direction dirX = new Direction(vecX[0], vecX[1], vecX[2]);
        Point3D dimOriginPoint = new Point3D(origin[0], origin[1], origin[2]);
        plane =new Plane(dimOriginPoint,dirX, dirY);
        return plane;
    }

    static bool IsThreadDimensionType(string jtkDimType)
    {
        // This is an exact, case-sensitive match, so "Thread" returns false. A null string also
        // returns false rather than throwing.
        if (jtkDimType == "thread")
            return true;
        else
            return false;
    }

    static bool IsDummyDimensionType(string jtkDimType)
    {
        // This is the same exact, case-sensitive test as IsThreadDimensionType, against the
        // literal "dummy".
        if (jtkDimType == "dummy")
            return true;
        else
            return false;
    }

    static OblaLio.DimensionToleranceType ConvertDimensionToleranceType(string tolType)
    {
        OblaLio.DimensionToleranceType type = OblaLio.DimensionToleranceType.None;
        // Null or empty input maps to None without parsing.
        if (string.IsNullOrEmpty(tolType))
        {
            return type;
        }
        else
        {
            // The enum name is parsed ignoring case: "NONE" yields None, and a name that matches
            // no member makes Enum.Parse throw ArgumentException.
            type = (OblaLio.DimensionToleranceType)Enum.Parse(typeof(OblaLio.DimensionToleranceType), tolType, true);
            return type;
        }
    }

    static DatumTargetType ConvertDatumTargetType(string datumTargetType)
    {
        DatumTargetType type = DatumTargetType.PointDatumTarget;
        // A missing value falls back to PointDatumTarget rather than signalling absence.
        if (string.IsNullOrEmpty(datumTargetType))
        {
            return type;
        }
        else
        {
            // Parsing ignores case, so "axisdatumtarget" yields AxisDatumTarget. An unknown name
            // throws instead of falling back to the default.
            type = (DatumTargetType)Enum.Parse(typeof(DatumTargetType), datumTargetType, true);
            return type;
        }
    }


    private static unsafe AnnotationType GetTypeFromUserDefinedSymbol(JtkPMIGenericEntity* pmiEntity)
    {
        string str = null;
        IDictionary<string, string> attris = null;
        string[] names = null;
        string temp = null;
        AnnotationType type = AnnotationType.None;
        // The type string comes from the entity's attribute dictionary. An absent or empty value
        // yields None before any enum lookup.
        attris = GetAttrProperities(pmiEntity);
        str = GetTypeFromAttrProperities(attris);
        if (string.IsNullOrEmpty(str))
        {
            return AnnotationType.None;
        }
        names = Enum.GetNames(typeof(AnnotationType));
        for (int i = 0; i < names.Length; i++)
        {
            temp = names[i];
            // The input is trimmed and compared case-insensitively with the invariant culture, so
            // " noteText " matches the NoteText member.
            if (string.Compare(temp, str.Trim(), true, CultureInfo.InvariantCulture) == 0)
            {
                type = (AnnotationType)Enum.Parse(typeof(AnnotationType), str, true);
                return type;
            }
        }
        // This runs only when no AnnotationType name matched. A string naming a member of both
        // enums therefore resolves through the first loop.
        names = Enum.GetNames(typeof(DatumTargetType));
        for (int i = 0; i < names.Length; i++)
        {
            temp = names[i];
            if (string.Compare(temp, str.Trim(), true, CultureInfo.InvariantCulture) == 0)
            {
                DatumTargetType type2 = (DatumTargetType)Enum.Parse(typeof(DatumTargetType), str, true);
                // Only the three target kinds listed map across. Any other DatumTargetType member
                // leaves the result at None.
                switch (type2)
                {
                    case DatumTargetType.PointDatumTarget:
                        type = AnnotationType.PointDatumTarget;
                        break;

                    case DatumTargetType.LineDatumTarget:
                        type = AnnotationType.LineDatumTarget;
                        break;

                    case DatumTargetType.AxisDatumTarget:
                        type = AnnotationType.AxisDatumTarget;
                        break;
                }
                // The search stops at the first matching name, because enum names are unique.
                break;
            }
        }
        return type;
    }

    private static AnnotationType ConvertJtkAnnTypeToSCAnnType(JtkEntity.TypeID typeID)
    {
        AnnotationType annTypeSC = AnnotationType.None;
        // This maps JT entity kinds to annotation kinds. PMI_GROUP and any unlisted kind keep the
        // initial None.
        switch (typeID)
        {
            case JtkEntity.TypeID.PMI_DIMENSION:
                annTypeSC = AnnotationType.Dimension;

                // Falling through to None for unmapped kinds lets callers test the result against
                // None instead of catching an error.
                break;
            case JtkEntity.TypeID.PMI_POINT_FROM_ENTITIES:
                annTypeSC = AnnotationType.WitnessLine;
                break;
            case JtkEntity.TypeID.PMI_LINE_FROM_TWO_POINTS:
                annTypeSC = AnnotationType.Line3D;
                break;
            case JtkEntity.TypeID.PMI_PLANE_FROM_POINT_AND_NORMAL:
                annTypeSC = AnnotationType.UserDefined;
                break;
            case JtkEntity.TypeID.PMI_ARC_BY_THREE_POINTS:
                annTypeSC = AnnotationType.Cylinder;
                break;
            case JtkEntity.TypeID.PMI_ATTACHED_NOTE:
                annTypeSC = AnnotationType.NoteText;
                break;
            case JtkEntity.TypeID.PMI_GROUP:
                break;
            case JtkEntity.TypeID.PMI_COMPOSITE_FEATURE_CONTROL_FRAME:
                annTypeSC = AnnotationType.GDT;
                break;
            case JtkEntity.TypeID.PMI_DATUM_FEATURE_SYMBOL:
                annTypeSC = AnnotationType.DatumFeatureSymbol;
                break;
            case JtkEntity.TypeID.PMI_SURFACE_FINISH:
                annTypeSC = AnnotationType.SurfaceRoughness;
                break;
        }
        return annTypeSC;
    }

    private static JtkEntity.TypeID ConvertSCAnnTypeToJtkAnnType(AnnotationType annType)
    {
        // This reverses the mapping above for the nine paired kinds. Any other annotation kind
        // returns default(TypeID), which ExportPolylinePMI treats as "no match".
        JtkEntity.TypeID type = default(JtkEntity.TypeID);
        switch (annType)
        {
            case AnnotationType.Dimension:
                type = JtkEntity.TypeID.PMI_DIMENSION;
                break;
            case AnnotationType.WitnessLine:
                type = JtkEntity.TypeID.PMI_POINT_FROM_ENTITIES;
                break;
            case AnnotationType.Line3D:
                type = JtkEntity.TypeID.PMI_LINE_FROM_TWO_POINTS;
                break;
            case AnnotationType.UserDefined:
                type = JtkEntity.TypeID.PMI_PLANE_FROM_POINT_AND_NORMAL;
                break;
            case AnnotationType.Cylinder:
                type = JtkEntity.TypeID.PMI_ARC_BY_THREE_POINTS;
                break;
            case AnnotationType.NoteText:
                type = JtkEntity.TypeID.PMI_ATTACHED_NOTE;
                break;
            case AnnotationType.GDT:
                type = JtkEntity.TypeID.PMI_COMPOSITE_FEATURE_CONTROL_FRAME;
                break;
            case AnnotationType.DatumFeatureSymbol:
                type = JtkEntity.TypeID.PMI_DATUM_FEATURE_SYMBOL;
                break;
            case AnnotationType.SurfaceRoughness:
                type = JtkEntity.TypeID.PMI_SURFACE_FINISH;
                break;
        }
        return type;
    }

    /// <summary>
    /// Convert surface of face into a simplified surface.
    /// </summary>
    private static bool SimPlifyFaceGeometry(IFace face, double simplifyTol, ref ISurface simplifiedSurface)
    {
        // The out surface is cleared first, so every false return leaves it null.
        simplifiedSurface = null;
        if (face != null)
        {
            ISurface surface = face.Surface;
            // Only NURBS faces are simplified. Any other face returns its own surface unchanged
            // with true.
            if (face.IsNurbs)
            {
                INurbsSurface nurbsSurface = face.GetGeometry<INurbsSurface>();
                if (nurbsSurface == null)
                {
                    return false; 
                }
                else
                {
                    // simplifyTol becomes the allowed distance deviation between the original and
                    // the simplified surface.
                    SimplifySurfaceOptions simplifySurfaceOptions = new SimplifySurfaceOptions();
                    simplifySurfaceOptions.DistanceDeviation = simplifyTol;
                    SimplifySurfaceResults results = null;
                    ISolidBody body = face.Body as ISolidBody;
                    // The face's body is cast to a solid body and asked to simplify the face. Only
                    // a true status replaces the output with the result surface.
                    bool retStatus = body.SimplifyFaceSurface( face, simplifySurfaceOptions, out results);
                    if(retStatus)
                    {
                        simplifiedSurface = results.Surface;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                   
                }
            }
            else
            {
                // The surface read before the NURBS test is returned here as it is.
                simplifiedSurface = surface;
                return true;
            }
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Whether current dll company is OblaLio.
    /// </summary>
    public static bool IsOblaLioCompany(string company)
    {
        
        // The comparison is ordinal and ignores case, so a differently cased spelling of the
        // literal returns true. Null or empty input returns false before the comparison.
        return ((!string.IsNullOrEmpty(company)) && string.Compare(company, "OblaLio", StringComparison.OrdinalIgnoreCase) == 0) ? true : false;
    }

    /// <summary>
    /// export out oblalio note to jt note element
    /// </summary>
    /// <param name="annText">
    /// A <see cref="PmiAnnotationText"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportNote(PmiAnnotationText annText, JtkUnitHierarchy* owner)
    {
        // The note is created under the owner first, and every later call fills that same entity
        // through pointer casts to its generic and visual views.
        JtkPMINote* ann = (JtkPMINote*) JtkEntity.Create(JtkEntity.TypeID.PMI_ATTACHED_NOTE, owner);
        PmiAnnotation annotation = null;
        annotation = annText;
        // The view-tree and layer flags are stored as the text of their values produced by
        // Convert.ToString.
        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(annotation.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(annotation.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        // Name, id, frame, references and polyline are written before the text attributes, in the
        // same order the other Export methods use.
        SetNameAndId(annText, (JtkPMIGenericEntity*)ann);
        SetVisualFrame(annText, (JtkPMIVisualEntity*)ann);
        AddReference(annText, (JtkPMIVisualEntity*)ann);
        AddPolylineData(annText, (JtkPMIVisualEntity*)ann);
        double height = 0.0;
        List<string> texts = new List<string>();
        string fontName = string.Empty;
        // Each text run adds its trimmed text in order. Height is overwritten on every pass, so
        // runs of 2.5 then 3.5 give 3.5.
        foreach (AnnotationText text in annText)
        {
            height = text.Height;
            texts.Add(text.Text.Trim());
            // The font name is taken from the first run that has one and is not replaced later.
            // With no runs, the height stays 0.0 and the font stays empty.
            if (!string.IsNullOrEmpty(text.FontName) && string.IsNullOrEmpty(fontName))
            {
                fontName = text.FontName;
            }
        }
        // The height is narrowed to float before it is stored on the visual entity.
        int height_index = SetTextHeight((JtkPMIVisualEntity*)ann, (float)height);
       
        IDictionary<string, string> generalAttris = new Dictionary<string, string>();
        AddLeadersToAttrProperities(annText, generalAttris);
        AddTextsToAttrProperities(texts, generalAttris);
        AddTextFontNameToAttrProperities(fontName, generalAttris);
        // The frame type is stored as its enum member name; Enum.GetName returns null for a value
        // that is not a defined member.
        string frameType = System.Enum.GetName(typeof(FrameType), annotation.FrameType);

        AddNoteTextFramTypeToAttrProperities(frameType, generalAttris);
        // The view name is added only when present, so notes without a view carry no view-name
        // entry.
        if (annotation.AnnotationPlane != null && !string.IsNullOrEmpty(annotation.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(annotation.AnnotationPlane.ViewName, generalAttris);
        // All general attributes reach the entity in this single call, so every entry must be
        // added before it.
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi surface finish to jt pmi surface finish element
    /// </summary>
    /// <param name="rough">
    /// A <see cref="PmiAnnotationRough"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportRough(PmiAnnotationRough rough, JtkUnitHierarchy* owner)
    {
        // This follows the note export order, with the rough's own attributes in place of text,
        // height and font.
        JtkPMISurfaceFinish* ann = (JtkPMISurfaceFinish*)JtkEntity.Create(JtkEntity.TypeID.PMI_SURFACE_FINISH, owner);
        IDictionary<string, string> generalAttris = null;
        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(rough.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(rough.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        SetNameAndId (rough, (JtkPMIGenericEntity*)ann);
        SetVisualFrame (rough, (JtkPMIVisualEntity*)ann);
        AddReference(rough, (JtkPMIVisualEntity*)ann);
        AddPolylineData (rough, (JtkPMIVisualEntity*)ann);
        generalAttris = new Dictionary<string, string>();
        AddLeadersToAttrProperities (rough, generalAttris);
        // Leaders are added before the roughness-specific entries, and both go into the same
        // dictionary.
        AddRoughAttrProperities (rough, generalAttris);
        if (rough.AnnotationPlane != null && !string.IsNullOrEmpty(rough.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(rough.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi datum feature symbol to jt pmi datum feature symbol element
    /// </summary>
    /// <param name="datumFeatureSymbol">
    /// A <see cref="PmiAnnotationDatumFeatureSymbol"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportDatumFeatureSymbol(PmiAnnotationDatumFeatureSymbol datumFeatureSymbol, JtkUnitHierarchy* owner)
    {
        // A datum feature symbol gets its own JT entity kind, plus leaders and its own symbol
        // attributes.
        JtkPMIDatumFeatureSymbol* ann = (JtkPMIDatumFeatureSymbol*)JtkEntity.Create(JtkEntity.TypeID.PMI_DATUM_FEATURE_SYMBOL, owner);
        IDictionary<string, string> generalAttris = null;

        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(datumFeatureSymbol.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(datumFeatureSymbol.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        SetNameAndId(datumFeatureSymbol, (JtkPMIGenericEntity*)ann);
        SetVisualFrame(datumFeatureSymbol, (JtkPMIVisualEntity*)ann);
        AddReference(datumFeatureSymbol, (JtkPMIVisualEntity*)ann);
        AddPolylineData(datumFeatureSymbol, (JtkPMIVisualEntity*)ann);
        generalAttris = new Dictionary<string, string>();
        AddLeadersToAttrProperities(datumFeatureSymbol, generalAttris);
        AddDatumFeatureSymbolAttrProperities(datumFeatureSymbol, generalAttris);
        if (datumFeatureSymbol.AnnotationPlane != null && !string.IsNullOrEmpty(datumFeatureSymbol.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(datumFeatureSymbol.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
     
    }


    /// <summary>
    /// export oblalio pmi datum feature to jt pmi datum feature element
    /// </summary>
    /// <param name="datumFeature">
    /// A <see cref="PmiAnnotationDatumFeature"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportDatumFeature(PmiAnnotationDatumFeature datumFeature, JtkUnitHierarchy* owner)
    {
        // The datum feature is written as a user-defined symbol entity. Unlike the others it gets
        // no polyline data and no leaders.
        JtkPMIUserDefinedSymbol* ann = (JtkPMIUserDefinedSymbol*)JtkEntity.Create(JtkEntity.TypeID.PMI_USER_DEFINED_SYMBOL, owner);
        IDictionary<string, string> generalAttris = null;

        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(datumFeature.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(datumFeature.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        SetNameAndId (datumFeature, (JtkPMIGenericEntity*)ann);
        SetVisualFrame (datumFeature, (JtkPMIVisualEntity*)ann);
        AddReference (datumFeature, (JtkPMIVisualEntity*)ann);
        generalAttris = new Dictionary<string, string>();
        // The datum-feature attributes are the only content-specific entries, and they come before
        // the optional view name.
        AddDatumFeatureAttrProperities (datumFeature, generalAttris);
        if (datumFeature.AnnotationPlane != null && !string.IsNullOrEmpty(datumFeature.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(datumFeature.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi dimension element to JT pmi dimemsion element
    /// </summary>
    /// <param name="dimension">
    /// A <see cref="PmiAnnotationDimension"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportDimension(PmiAnnotationDimension dimension, JtkUnitHierarchy* owner)
    {
        // The dimension has polyline data but no leaders. Its measured values go in through the
        // dimension attribute helper.
        JtkPMIDimension* ann = (JtkPMIDimension*)JtkEntity.Create(JtkEntity.TypeID.PMI_DIMENSION, owner);
        IDictionary<string, string> generalAttris = null;
        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(dimension.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(dimension.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        SetNameAndId (dimension, (JtkPMIGenericEntity*)ann);
        SetVisualFrame (dimension, (JtkPMIVisualEntity*)ann);
        AddReference (dimension, (JtkPMIVisualEntity*)ann);
        AddPolylineData (dimension, (JtkPMIVisualEntity*)ann);
        generalAttris = new Dictionary<string, string>();
        // These attributes are collected after the polyline, so the geometry and the values are
        // both on the entity before the final write.
        AddDimensionAttrProperities (dimension, generalAttris);
        if (dimension.AnnotationPlane != null && !string.IsNullOrEmpty(dimension.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(dimension.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    ///  export out oblalio pmi polyline element to jt pmi polyline element
    /// </summary>
    /// <param name="annotation">
    /// A <see cref="PmiAnnotation"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportPolylinePMI(PmiAnnotation annotation, JtkUnitHierarchy* owner)
    {
        JtkPMIVisualEntity* ann = null;
        // The entity kind comes from the reverse type mapping. An annotation kind without a JT
        // counterpart is exported as an attached note.
        JtkEntity.TypeID type = ConvertSCAnnTypeToJtkAnnType(annotation.Type);
        if (type == default(JtkEntity.TypeID))
        {
            type = JtkEntity.TypeID.PMI_ATTACHED_NOTE;
        }
        // Creation may return null, and in that case nothing further is written.
        ann = (JtkPMIVisualEntity*)JtkEntity.Create(type, owner);
        if (ann != null)
        {

                // Polyline data is written even when the annotation has no plane. Name, id, frame
                // and references are never set on this path.
                AddPolylineData(annotation, ann);
            // The flags and view name are written only when a plane exists, because all three are
            // read from it.
            if (annotation.AnnotationPlane != null)
            {
                AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(annotation.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
                AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(annotation.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
                // The dictionary is created only when a view name exists, so an entity without a
                // view gets no general attributes.
                if (!string.IsNullOrEmpty(annotation.AnnotationPlane.ViewName))
                {
                    IDictionary<string, string> generalAttris = new Dictionary<string, string>();
                    AddPMIViewNameToAttrProperities(annotation.AnnotationPlane.ViewName, generalAttris);
                    AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
                }
               
            }
        }
       
    }

    /// <summary>
    /// export out oblalio pmi gdt element to JT pmi gdt element
    /// </summary>
    /// <param name="gdt">
    /// A <see cref="PmiAnnotationGDT"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportGDT(PmiAnnotationGDT gdt, JtkUnitHierarchy* owner)
    {
        // A GDT annotation becomes a composite feature control frame. It is filled like the note,
        // with leaders followed by its frame attributes.
        JtkPMICompositeFeatureControlFrame* ann = (JtkPMICompositeFeatureControlFrame*)JtkEntity.Create(JtkEntity.TypeID.PMI_COMPOSITE_FEATURE_CONTROL_FRAME, owner);
        IDictionary<string, string> generalAttris = null;

        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(gdt.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(gdt.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        SetNameAndId (gdt, (JtkPMIGenericEntity*)ann);
        SetVisualFrame (gdt, (JtkPMIVisualEntity*)ann);
        AddReference (gdt, (JtkPMIVisualEntity*)ann);
        AddPolylineData(gdt, (JtkPMIVisualEntity*)ann);
        generalAttris = new Dictionary<string, string>();
        // Leaders come first, then the GDT-specific entries; both land in the single dictionary
        // written at the end.
        AddLeadersToAttrProperities(gdt, generalAttris);
        AddGDTAttrProperities(gdt, generalAttris);
        if (gdt.AnnotationPlane != null && !string.IsNullOrEmpty(gdt.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(gdt.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
    }

    /// <summary>
    /// export out oblalio pmi datum target point element to jt pmi datum target point element
    /// </summary>
    /// <param name="datumTargetPoint">
    /// A <see cref="PmiAnnotationDatumTargetPoint"/>
    /// </param>
    /// <param name="owner">
    /// A <see cref="JtkUnitHierarchy"/>
    /// </param>
	unsafe public static void ExportDatumTargetPoint(PmiAnnotationDatumTargetPoint datumTargetPoint, JtkUnitHierarchy* owner)
    {
        // Like the datum feature, the target point uses the user-defined symbol kind. Unlike it,
        // the target point also gets polyline data.
        JtkPMIUserDefinedSymbol* ann = (JtkPMIUserDefinedSymbol*)JtkEntity.Create(JtkEntity.TypeID.PMI_USER_DEFINED_SYMBOL, owner);
        IDictionary<string, string> generalAttris = null;

        AddPMIViewOnTreeCheckedAttrToAttrProperities(Convert.ToString(datumTargetPoint.AnnotationPlane.DatumIsChecked), (JtkPMIGenericEntity*)ann);
        AddPMILayerVisibleAttrToAttrProperities(Convert.ToString(datumTargetPoint.AnnotationPlane.LayerIsVisible), (JtkPMIGenericEntity*)ann);
        SetNameAndId (datumTargetPoint, (JtkPMIGenericEntity*)ann);
        SetVisualFrame (datumTargetPoint, (JtkPMIVisualEntity*)ann);
        AddReference (datumTargetPoint, (JtkPMIVisualEntity*)ann);
        AddPolylineData (datumTargetPoint, (JtkPMIVisualEntity*)ann);
        generalAttris = new Dictionary<string, string>();
        // Only the target-point attributes and the optional view name are collected, with no
        // leaders, before the final write.
        AddDatumTargetPointAttrProperities (datumTargetPoint, generalAttris);
        if (datumTargetPoint.AnnotationPlane != null && !string.IsNullOrEmpty(datumTargetPoint.AnnotationPlane.ViewName))
            AddPMIViewNameToAttrProperities(datumTargetPoint.AnnotationPlane.ViewName, generalAttris);
        AddAttrProperities(generalAttris, (JtkPMIGenericEntity*)ann);
    }
}
