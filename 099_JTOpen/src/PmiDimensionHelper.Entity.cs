using System;
using System.Collections.Generic;
using System.Globalization;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Pmi;

internal partial class PmiDimensionHelper
{
    /// <summary>
    /// The entity's attribute properties, keys compared ignoring case: the readers ask for keys
    /// both lower-cased ("datumischecked") and as written ("ReferenceLinesCount").
    /// </summary>
    private static unsafe IDictionary<string, string> GetAttrProperities(JtkPMIGenericEntity* pmiEntity)
    {
        return new Dictionary<string, string>(NativeModule.GetPmiAttributeProperties(pmiEntity), StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Attaches every key and value of the dictionary to the entity; a null value goes as an empty
    /// string.
    /// </summary>
    private static unsafe void AddAttrProperities(IDictionary<string, string> attrProps, JtkPMIGenericEntity* pmiEntity)
    {
        foreach (KeyValuePair<string, string> pair in attrProps)
        {
            NativeModule.AddPmiAttributeProperty(pmiEntity, pair.Key, pair.Value ?? string.Empty);
        }
    }

    private static unsafe void AddPMIViewOnTreeCheckedAttrToAttrProperities(string pmiViewOnTreeChecked, JtkPMIGenericEntity* pmiEntity)
    {
        NativeModule.AddPmiAttributeProperty(pmiEntity, PMIViewOnTreeChecked, pmiViewOnTreeChecked);
    }

    private static unsafe void AddPMILayerVisibleAttrToAttrProperities(string pmiLayerVisible, JtkPMIGenericEntity* pmiEntity)
    {
        NativeModule.AddPmiAttributeProperty(pmiEntity, PMILayerIsVisible, pmiLayerVisible);
    }

    /// <summary>
    /// The entity takes the annotation's name (a null name as empty) and its id.
    /// </summary>
    private static unsafe void SetNameAndId(PmiAnnotation annotation, JtkPMIGenericEntity* pmiEntity)
    {
        NativeModule.SetPmiName(pmiEntity, annotation.Name ?? string.Empty);
        NativeModule.SetPmiId(pmiEntity, annotation.Id);
    }

    /// <summary>
    /// The entity's frame is the annotation plane: its origin and its X and Y directions. An
    /// annotation without a plane leaves the entity's frame as it is.
    /// </summary>
    private static unsafe void SetVisualFrame(PmiAnnotation annotation, JtkPMIVisualEntity* pmiEntity)
    {
        AnnotationView plane = annotation.AnnotationPlane;
        if (plane == null)
        {
            return;
        }
        NativeModule.SetPmiVisualFrame(pmiEntity, plane.Origin, plane.DirX, plane.DirY);
    }

    /// <summary>
    /// One reference for each model entity id the annotation is attached to.
    /// </summary>
    private static unsafe void AddReference(PmiAnnotation annotation, JtkPMIVisualEntity* pmiEntity)
    {
        foreach (string entityId in annotation.EntitiesIds)
        {
            NativeModule.AddPmiReference(pmiEntity, entityId);
        }
    }

    /// <summary>
    /// Each polyline of each of the annotation's polyline lists goes to the entity with the list's
    /// type, its points flattened to x, y, z triples.
    /// </summary>
    private static unsafe void AddPolylineData(PmiAnnotation annotation, JtkPMIVisualEntity* pmiEntity)
    {
        foreach (PmiPolylineList polylineList in annotation.PolylineLists)
        {
            foreach (PmiPolyline polyline in polylineList)
            {
                List<double> points = new List<double>(polyline.Count * 3);
                foreach (double[] point in polyline)
                {
                    points.Add(point[0]);
                    points.Add(point[1]);
                    points.Add(point[2]);
                }
                NativeModule.AddPmiPolyline(pmiEntity, polylineList.Type, points.ToArray());
            }
        }
    }

    /// <summary>
    /// Adds the text height to the entity and gives the index it takes there.
    /// </summary>
    private static unsafe int SetTextHeight(JtkPMIVisualEntity* pmiEntity, float height)
    {
        return NativeModule.AddPmiTextHeight(pmiEntity, height);
    }

    /// <summary>
    /// Writes the texts as GetTextsFromAttrProperities reads a list of them: their count under
    /// NumTexts and each text under "Text_n_Item_n_Content", n counted from 1. No texts, nothing
    /// written.
    /// </summary>
    private static void AddTextsToAttrProperities(ICollection<string> texts, IDictionary<string, string> attrProps)
    {
        if (texts == null || texts.Count == 0)
        {
            return;
        }
        attrProps[NumTexts] = Convert.ToString(texts.Count, CultureInfo.InvariantCulture);
        int index = 0;
        foreach (string text in texts)
        {
            index++;
            attrProps[string.Format("Text_{0}_Item_{0}_Content", index)] = text;
        }
    }

    /// <summary>
    /// The entity's polylines grouped by their type, each point scaled by the unit scale as
    /// points read from the attribute properties are.
    /// </summary>
    private static unsafe IDictionary<int, IList<IList<Point3D>>> GetPolylineData(JtkPMIVisualEntity* pmiEntity, double unitScale)
    {
        IDictionary<int, IList<IList<Point3D>>> polylineData = new Dictionary<int, IList<IList<Point3D>>>();
        foreach (KeyValuePair<int, double[]> polyline in NativeModule.GetPmiPolylines(pmiEntity))
        {
            IList<IList<Point3D>> polylines;
            if (!polylineData.TryGetValue(polyline.Key, out polylines))
            {
                polylines = new List<IList<Point3D>>();
                polylineData.Add(polyline.Key, polylines);
            }
            List<Point3D> points = new List<Point3D>();
            for (int i = 0; i + 2 < polyline.Value.Length; i += 3)
            {
                points.Add(new Point3D(polyline.Value[i] * unitScale, polyline.Value[i + 1] * unitScale, polyline.Value[i + 2] * unitScale));
            }
            polylines.Add(points);
        }
        return polylineData;
    }

    /// <summary>
    /// Gives the annotation the entity's polylines: one polyline list for each type, points scaled
    /// by the unit scale.
    /// </summary>
    private static unsafe void GetPolylinePMI(JtkPMIVisualEntity* pmiEntity, PmiAnnotation annotation, double unitScale)
    {
        foreach (KeyValuePair<int, IList<IList<Point3D>>> polylines in GetPolylineData(pmiEntity, unitScale))
        {
            PmiPolylineList polylineList = new PmiPolylineList(polylines.Key);
            foreach (IList<Point3D> points in polylines.Value)
            {
                PmiPolyline polyline = new PmiPolyline();
                foreach (Point3D point in points)
                {
                    polyline.Add(new double[] { point.X, point.Y, point.Z });
                }
                polylineList.Add(polyline);
            }
            annotation.AddPolylineList(polylineList);
        }
    }

    /// <summary>
    /// Gives the annotation the JT annotation's own leaders, their points scaled by the unit scale
    /// and expressed in the annotation plane's axes as ImportLeadersFromAttributeProperties does.
    /// True when at least one leader with points was added.
    /// </summary>
    private static unsafe bool ImportLeadersFromJtkLeaders(JtkPMIAnnotation* pmiEntity, IPlane annotationPlane, double unitScale, PmiAnnotation pmiAnnotation)
    {
        Matrix matrix = Matrix.CreateTransformToFrame(annotationPlane.Origin, annotationPlane.DirX, annotationPlane.DirY);
        bool imported = false;
        foreach (double[] leaderPoints in NativeModule.GetPmiLeaders(pmiEntity))
        {
            PmiLeader pmiLeader = new PmiLeader();
            for (int i = 0; i + 2 < leaderPoints.Length; i += 3)
            {
                Point3D point3D = matrix.Inverse * new Point3D(leaderPoints[i] * unitScale, leaderPoints[i + 1] * unitScale, leaderPoints[i + 2] * unitScale);
                pmiLeader.Add(new double[] { point3D.X, point3D.Y, point3D.Z });
            }
            if (pmiLeader.Count > 0)
            {
                pmiAnnotation.Leaders.Add(pmiLeader);
                imported = true;
            }
        }
        return imported;
    }

    /// <summary>
    /// Writes the annotation's leaders as ImportLeadersFromAttributeProperties reads them: their
    /// count, then for each leader "leader{i}" its point count, its points (from the annotation
    /// plane's axes to model space, divided by the unit scale, "x,y,z"), its arrow (as
    /// GetArrowFromAttrProperities reads arrow 1) and its all-around flag.
    /// </summary>
    private static void AddLeadersToAttrProperities(PmiAnnotation annotation, IDictionary<string, string> attrProps)
    {
        Matrix matrix = Matrix.Identity;
        AnnotationView plane = annotation.AnnotationPlane;
        if (plane != null)
        {
            matrix = Matrix.CreateTransformToFrame(new Point3D(plane.Origin[0], plane.Origin[1], plane.Origin[2]),
                new Direction(plane.DirX[0], plane.DirX[1], plane.DirX[2]), new Direction(plane.DirY[0], plane.DirY[1], plane.DirY[2]));
        }
        attrProps[NumLeaders] = Convert.ToString(annotation.Leaders.Count, CultureInfo.InvariantCulture);
        for (int index1 = 0; index1 < annotation.Leaders.Count; ++index1)
        {
            PmiLeader pmiLeader = annotation.Leaders[index1];
            string str = string.Format("leader{0}", index1);
            attrProps[AddPrefixString(str, NumLeaderPoints)] = Convert.ToString(pmiLeader.Count, CultureInfo.InvariantCulture);
            for (int index2 = 0; index2 < pmiLeader.Count; ++index2)
            {
                Point3D point3D = matrix * new Point3D(pmiLeader[index2][0], pmiLeader[index2][1], pmiLeader[index2][2]);
                string key = string.Format("{0}_{1}", AddPrefixString(str, LeaderPoint), index2);
                attrProps[key] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}",
                    point3D.X / annotation.UnitScale, point3D.Y / annotation.UnitScale, point3D.Z / annotation.UnitScale);
            }
            if (pmiLeader.Arrow != null)
            {
                attrProps[AddPrefixString(str, Arrow1Length)] = Convert.ToString(pmiLeader.Arrow.ArrowLength / annotation.UnitScale, CultureInfo.InvariantCulture);
                attrProps[AddPrefixString(str, Arrow1Width)] = Convert.ToString(pmiLeader.Arrow.ArrowWidth / annotation.UnitScale, CultureInfo.InvariantCulture);
                attrProps[AddPrefixString(str, Arrow1FillStyle)] = pmiLeader.Arrow.ArrowFillStyle.ToString();
                attrProps[AddPrefixString(str, Arrow1Shape)] = pmiLeader.Arrow.ArrowShape.ToString();
            }
            attrProps[AddPrefixString(str, AllAround)] = Convert.ToString(pmiLeader.AllAround, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Arrow 1 or 2 of the item with the prefix: its length and width (scaled by the unit scale),
    /// its fill style and its shape (enum names or numbers, case ignored). Null when the item has
    /// no arrow length; a missing width, fill style or shape takes the arrow's default (0).
    /// </summary>
    private static Arrow GetArrowFromAttrProperities(IDictionary<string, string> attrProps, int arrowIndex, string prefix, double unitScale)
    {
        string length = GetProperityFromAttrProperities(attrProps, AddPrefixString(prefix, arrowIndex == 1 ? Arrow1Length : Arrow2Length));
        if (string.IsNullOrEmpty(length))
        {
            return null;
        }
        string width = GetProperityFromAttrProperities(attrProps, AddPrefixString(prefix, arrowIndex == 1 ? Arrow1Width : Arrow2Width));
        string fillStyle = GetProperityFromAttrProperities(attrProps, AddPrefixString(prefix, arrowIndex == 1 ? Arrow1FillStyle : Arrow2FillStyle));
        string shape = GetProperityFromAttrProperities(attrProps, AddPrefixString(prefix, arrowIndex == 1 ? Arrow1Shape : Arrow2Shape));
        return new Arrow(Convert.ToDouble(length, CultureInfo.InvariantCulture) * unitScale,
            string.IsNullOrEmpty(width) ? 0.0 : Convert.ToDouble(width, CultureInfo.InvariantCulture) * unitScale,
            string.IsNullOrEmpty(fillStyle) ? default(LeaderTerminatorFillStyle) : (LeaderTerminatorFillStyle)Enum.Parse(typeof(LeaderTerminatorFillStyle), fillStyle, true),
            string.IsNullOrEmpty(shape) ? default(LeaderTerminatorShape) : (LeaderTerminatorShape)Enum.Parse(typeof(LeaderTerminatorShape), shape, true));
    }

    /// <summary>
    /// Writes the surface finish as ImportRough reads it: the positional fields (max, min, spacing,
    /// machining allowance, the combined roughness that is derived again on reading and so not
    /// written, lay, roughness, waviness height; empty fields left out), the obtention type and
    /// the all-around symbol.
    /// </summary>
    private static void AddRoughAttrProperities(PmiAnnotationRough rough, IDictionary<string, string> attrProps)
    {
        string[] keys = new string[] { MaxRoughness, MinRoughness, Spacing, MachiningAllowance, null, Lay, Roughness, WavinessHeight };
        for (int i = 0; i < keys.Length && i < rough.RoughnessFields.Count; i++)
        {
            if (keys[i] != null && rough.RoughnessFields[i] != null)
            {
                AddProperityToAttrProperities(attrProps, keys[i], rough.RoughnessFields[i].Text);
            }
        }
        AddProperityToAttrProperities(attrProps, ObtentionType, rough.RoughnessObtentionType.ToString());
        AddProperityToAttrProperities(attrProps, AllAroundSymbol, Convert.ToString(rough.AllAroundSymbol, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The all-around flag of a surface finish as AddRoughAttrProperities writes it; false when
    /// absent (the toolkit's surface finish keeps no flag of its own here).
    /// </summary>
    private static unsafe bool GetAllAroundSymbolFromAttrProperities(IDictionary<string, string> attrProps, JtkPMISurfaceFinish* surfaceFinish)
    {
        string value = GetProperityFromAttrProperities(attrProps, AllAroundSymbol);
        return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The obtention type of a surface finish as AddRoughAttrProperities writes it (its name or
    /// number, case ignored); Undefined when absent.
    /// </summary>
    private static unsafe RoughnessObtentionType GetObtentionTypeFromAttrProperities(IDictionary<string, string> attrProps, JtkPMISurfaceFinish* surfaceFinish)
    {
        string value = GetProperityFromAttrProperities(attrProps, ObtentionType);
        if (string.IsNullOrEmpty(value))
        {
            return RoughnessObtentionType.Undefined;
        }
        return (RoughnessObtentionType)Enum.Parse(typeof(RoughnessObtentionType), value, true);
    }
}
