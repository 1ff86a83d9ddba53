/*
 * Supports unfolding sheet metal parts that contain gussets by carrying, for each gusset, a map
 * from sheet faces to the trimmed outline curves on them. ComputeGussetBoundariesOnSheetFaces
 * builds that map from the folded part. FlattenCylBendFaceCurve rewrites it in place so that
 * curves on one cylindrical face are replaced by flattened curves. ProcessGussets then reads the
 * part's flatten setting and hands the map to ReplaceGussetsWithOutlines, which turns the curves
 * into sketch curves in the unfolded layout. The shared state is the caller's dictionary and the
 * ISheetMetalUnfoldInfo, which records each new outline against its gusset.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.Commands;

public class SheetMetalUnfoldGussetHelper
{
    public static bool ContainGussetFaces(IPart partOcc)
    {
        return true;
    }

    /// <summary>
    /// Returns false when the map is null or empty, or when the first gusset's inner map has no
    /// face key; otherwise it returns true.
    /// </summary>
    public static bool TransFlattenFaceCurve(IDictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> gussetOutLines)
    {
        if (gussetOutLines == null || CollectionHelper.IsEmpty(gussetOutLines))
        {
            return false;
        }

        // Looks only at the first gusset's inner map and takes its first face key.
        if (!CollectionHelper.TryGetFirstMember(CollectionHelper.GetFirstMember(gussetOutLines.Values).Keys, out INominalFace face))
        {
            return false;
        }
        IPart nominalPart = face.GetParent<IPart>();
        return true;
    }

    /// <summary>
    /// Rebuilds the caller's map in place and returns true when at least one alive gusset is left.
    /// Gussets and faces that are no longer alive are dropped. Curves on cylNomFace are replaced by
    /// their flattened results, and curves on other faces are copied unchanged. An alive gusset
    /// whose faces are all dead still keeps an empty inner map, so it counts toward the true
    /// result.
    /// </summary>
    public static bool FlattenCylBendFaceCurve(INominalFace cylNomFace, double uScale, IDictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> gussetOutLines)
    {
        if (gussetOutLines == null || CollectionHelper.IsEmpty(gussetOutLines))
        {
            return false;
        }

        // The copy is taken before Clear so the loop can read the old entries while the same
        // dictionary is refilled. Adding to a dictionary while enumerating it would throw.
        Dictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> temp = new Dictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>>(gussetOutLines);
        gussetOutLines.Clear();
        foreach (KeyValuePair<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> keyValuePair in temp)
        {
            if (NominalHelper.IsAlive(keyValuePair.Key))
            {
                MultiValueDictionary<INominalFace, ITrimmedCurve> multiValueDictionary = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
                foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> keyValuePair2 in keyValuePair.Value)
                {
                    if (NominalHelper.IsAlive(keyValuePair2.Key))
                    {
                        if (keyValuePair2.Key == cylNomFace)
                        {
                            // The cylinder of the matched face is the surface each curve is
                            // flattened against, with uScale passed through.
                            ICylinder geometry = keyValuePair2.Key.GetGeometry<ICylinder>();
                            foreach (ITrimmedCurve trimmedCurve in keyValuePair2.Value)
                            {
                                // Each curve keeps its own start and end points and uses the
                                // length accuracy tolerance.
                                ITrimmedCurve unflattenedFaceCurve = OblaLio.SheetMetal.SheetWrapper.FlattenTrimmedCurve(geometry, trimmedCurve, false, false, uScale, trimmedCurve.StartPoint, trimmedCurve.EndPoint, Accuracy.LengthAccuracy, null, null, null);
                                // A null result means that curve is left out, so a face may end up
                                // with fewer curves than it had.
                                if (unflattenedFaceCurve != null)
                                {
                                    multiValueDictionary.Add(keyValuePair2.Key, unflattenedFaceCurve);
                                }
                            }
                        }
                        else
                        {
                            multiValueDictionary.AddRange(keyValuePair2.Key, keyValuePair2.Value);
                        }
                    }
                }

                gussetOutLines.Add(keyValuePair.Key, multiValueDictionary);
            }
        }
        return !CollectionHelper.IsEmpty(gussetOutLines.Keys);
    }

    /// <summary>
    /// Gives every child gusset of the folded part an entry, even an empty one. Each entry keeps
    /// outline curves only on faces that are not bend faces. Dictionary.Add throws if the same
    /// gusset is returned twice.
    /// </summary>
    public static IDictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> ComputeGussetBoundariesOnSheetFaces(IPart foldedPart)
    {
        Dictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> dictionary = new Dictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>>();
        foreach (ISheetMetalGusset sheetMetalGusset in foldedPart.GetChildren<ISheetMetalGusset>())
        {
            MultiValueDictionary<INominalFace, ITrimmedCurve> multiValueDictionary = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> keyValuePair in SheetMetalGusset.FindGussetOutLines(sheetMetalGusset.Faces))
            {
                if (!SheetMetalGeometry.IsBendFace(keyValuePair.Key))
                {
                    multiValueDictionary.AddRange(keyValuePair.Key, keyValuePair.Value);
                }
            }
            dictionary.Add(sheetMetalGusset, multiValueDictionary);
        }
        return dictionary;
    }

    /// <summary>
    /// Maps each gusset that is non-null and not deleted to the unfolded faces produced from its
    /// folded faces. The out dictionary is always assigned, and the method returns true when it
    /// holds at least one gusset.
    /// </summary>
    private static bool FindGussetFaceGroups(ISheetMetalUnfoldInfo unfoldInfo, out IDictionary<ISheetMetalGusset, ICollection<INominalFace>> gusset2FaceGrpUnfold)
    {
        gusset2FaceGrpUnfold = new Dictionary<ISheetMetalGusset, ICollection<INominalFace>>();
        foreach (ISheetMetalGusset sheetMetalGusset in unfoldInfo.FoldedPart.WalkChildren<ISheetMetalGusset>())
        {
            if (sheetMetalGusset != null && !sheetMetalGusset.IsDeleted)
            {
                ICollection<INominalFace> nominalFaces = new List<INominalFace>();
                foreach (INominalFace originalFace in sheetMetalGusset.Faces)
                {
                    CollectionHelper.AddRange(nominalFaces, unfoldInfo.GetUnfoldedNominalFaces(originalFace));
                }

                gusset2FaceGrpUnfold.Add(sheetMetalGusset, nominalFaces);
            }
        }
        return !CollectionHelper.IsEmpty(gusset2FaceGrpUnfold);
    }
    
    /// <summary>
    /// Succeeds when the map is non-null and has at least one entry. The entries themselves are not
    /// examined.
    /// </summary>
    private static bool TryGetAliveGussetFaceGroup(IDictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> gussetOutLines)
    {
        if (gussetOutLines == null || CollectionHelper.IsEmpty(gussetOutLines))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// A per-gusset override takes priority, and when one exists the default is ignored. For
    /// example, with a default of Native, an override of None and a required type of Native, the
    /// result is false.
    /// </summary>
    private static bool CheckFlattenType(ISheetMetalUnfoldInfo unfoldInfo, ISheetMetalGusset gusset, FlattenFormType defaultFlattenFormType, FlattenFormType requiredType)
    {
        if (unfoldInfo.TryGetGussetFlattenTypeOverride(gusset, out var gussetType))
        {
            if (gussetType == requiredType)
            {
                return true;
            }
            return false;
        }

        if (defaultFlattenFormType == requiredType)
        {
            return true;
        }
        return false;
    }

    public static bool ReplaceGussetsWithOutlines(ISheetMetalBehavior behavior, ISheetMetalUnfoldInfo unfoldInfo, ILayer bendLayer, IDictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> gussetOutLines, FlattenFormType defaultFlattenFormType)
    {
        if (!TryGetAliveGussetFaceGroup(gussetOutLines))
        {
            return false;
        }

        IPart foldedPart = unfoldInfo.FoldedPart;
        IPart unfoldedPart = unfoldInfo.Parent;
        IDatum anchorDatum = unfoldInfo.AnchorDatum;
        IPlane refPlane = anchorDatum.Plane;
        // Reuses the layout sketch found for the anchor datum and its plane, and creates one on
        // the same datum and plane only when none is found.
        ISketch sketch = SketchHelper.GetLayoutSketch(unfoldedPart, anchorDatum, refPlane);
        if (sketch == null)
        {
            sketch = Sketch.Sketch.Create(anchorDatum, refPlane);
        }

        ICollection<ISketchCurve> unfoldedOutlines = new List<ISketchCurve>();
        foreach (KeyValuePair<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> keyValuePair in gussetOutLines)
        {
            // Only gussets whose effective flatten type is Native get outlines, so the others are
            // skipped entirely.
            if (CheckFlattenType(unfoldInfo, keyValuePair.Key, defaultFlattenFormType, FlattenFormType.Native))
            {
                foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> keyValuePair2 in keyValuePair.Value)
                {
                    foreach (ITrimmedCurve trimmedCurve in keyValuePair2.Value)
                    {
                        // Each trimmed curve becomes a complete sketch curve on bendLayer with a
                        // null name.
                        ISketchCurve sketchCurve = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, bendLayer, (string)null), trimmedCurve);
                        if (sketchCurve != null)
                        {
                            unfoldedOutlines.Add(sketchCurve);
                            // Records in unfoldInfo which gusset each created sketch curve came
                            // from.
                            unfoldInfo.AddOutlineToGussetRelation(sketchCurve, keyValuePair.Key);
                        }
                    }
                }
            }
        }
        // Returns true only if at least one sketch curve was created, not merely if gussets were
        // present.
        return !CollectionHelper.IsEmpty(unfoldedOutlines);
    }

    /// <summary>
    /// Reads the folded part's behavior for the default flatten type before any outlines are
    /// written.
    /// </summary>
    public static void ProcessGussets(ISheetMetalUnfoldInfo unfoldInfo, ILayer bendLayer, IDictionary<ISheetMetalGusset, IMultiValueDictionary<INominalFace, ITrimmedCurve>> gussetOutLines)
    {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
        FlattenFormType flattenFormType = behavior.FlattenFormType;
        // Stops early only when the default is None and no gusset has an override. A single
        // override makes the method go on, because CheckFlattenType may still select Native for
        // that gusset.
        if (unfoldInfo.GetFormsWithFlattenTypeOverride().Count == 0 && flattenFormType == FlattenFormType.None)
        {
            return;
        }
        ReplaceGussetsWithOutlines(behavior, unfoldInfo, bendLayer, gussetOutLines, flattenFormType);
    }
}
