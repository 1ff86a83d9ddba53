/*
 * Turns one imported GD&T PMI annotation into a semantic feature control frame symbol on the
 * model, or returns null when the annotation cannot be converted. It first rejects annotations it
 * does not handle, then resolves every datum label of both frames into datum features and looks
 * for a linked datum feature symbol. For each of up to two frames it parses the tolerance text and
 * modifiers into a tolerance value, builds a datum system and creates a frame on the referenced
 * faces or pattern. It then sets the frame's caption and layer and places a symbol at the
 * annotation origin. The second frame's symbol is parented to the first, leaders are added only
 * for the first, and the instance fields part, layer, importedAnnotationPlanes, plane and datum
 * are read along the way.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Pmi;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class PmiAnnotationsHelper
    {
        /// <summary>
        /// Returns the first frame's symbol. Any unsupported input yields null, and
        /// bFindDatumFeatures is cleared only when a datum label has no matching feature, so a
        /// caller can tell that failure apart from the others. FeatureControlFrames,
        /// MaterialCondition, FreeState and TangentPlane are indexed at 0 and 1, so each must hold
        /// at least two entries.
        /// </summary>
        private IFeatureControlFrameSymbol InsertSemanticGDT(PmiAnnotationGDT pmiAnnotationGDT, PmiImporter pmiImporter,
            IDictionary<int, IDatumFeature> datumFeatures, IDictionary<int, IDatumFeatureSymbol> datumFeatureSymbols,
            IDimensionPresentation dimPresentation, IFeatureControlFrameSymbol fcfSymbol, out bool bFindDatumFeatures)
        {
            // Starts true because every other early return leaves it untouched; only the datum
            // lookup below sets it false.
            bFindDatumFeatures = true;
            // Only the first frame's tolerance type decides whether the annotation carries GD&T at
            // all.
            if (pmiAnnotationGDT.FeatureControlFrames[0].ToleranceType == ToleranceType.None)
            {
                return null;
            }
            // All referenced faces must belong to the same root part master. Each face is compared
            // through its master, and the first face fixes the root for the rest.
            IList<INominalFace> facesList = GetAnnotationReferenceNominalFaces(pmiAnnotationGDT);
            IPart rootPartMaster = null;
            foreach (INominalFace item in facesList)
            {
                INominalFace item2 = item.GetMaster();
                if (rootPartMaster == null)
                {
                    rootPartMaster = Part.GetRootPartMaster(item2);
                }
                else if (rootPartMaster != Part.GetRootPartMaster(item2))
                {
                    return null;
                }
            }
            // An annotation with a pattern may have no faces; every other annotation needs at
            // least one face.
            if (pmiAnnotationGDT.Pattern == null)
            {
                if (facesList == null || facesList.Count == 0)
                {
                    return null;
                }
            }
            // Annotations with extra text before or after the frame are not converted.
            if (!string.IsNullOrEmpty(pmiAnnotationGDT.TextToInsertAtStart) ||
                !string.IsNullOrEmpty(pmiAnnotationGDT.TextToInsertAtEnd))
            {
                return null;
            }
            // Maps each datum reference's full label text to the features it names. One label can
            // yield several features, because ExtactDatumLabels returns a list for it.
            IDictionary<string, IList<IDatumFeature>> dictionary = new Dictionary<string, IList<IDatumFeature>>();
            // Both frames are scanned, even an empty second one, and at most three references per
            // frame are read, matching the three datum slots filled later.
            for (int i = 0; i < 2; i++)
            {
                DatumReferenceList datumReferenceList = pmiAnnotationGDT.FeatureControlFrames[i].DatumReferenceList;
                for (int j = 0; j < datumReferenceList.Count && j < 3; j++)
                {
                    // A label that appears in both frames is resolved only once.
                    if (!dictionary.ContainsKey(datumReferenceList[j].Label))
                    {
                        IList<string> labels = ExtactDatumLabels(datumReferenceList[j].Label);
                        IList<IDatumFeature> labelFeatures = new List<IDatumFeature>();
                        foreach (string label in labels)
                        {
                            IDatumFeature datumFeature = FindDatumFeature(datumFeatures, label);
                            if (datumFeature == null)
                            {
                                // One unresolved label aborts the whole conversion, so no frame is
                                // created with a partial datum system.
                                bFindDatumFeatures = false;
                                return null;
                            }
                            labelFeatures.Add(datumFeature);
                        }
                        // A label for which ExtactDatumLabels returns nothing is left out here and
                        // skipped in the second pass.
                        if (labelFeatures.Count > 0)
                        {
                            dictionary.Add(datumReferenceList[j].Label, labelFeatures);
                        }
                    }
                }
            }
            // Finds the datum feature symbol of the first associative link that points to a
            // datum-feature-symbol annotation. If the importer holds that annotation but no symbol
            // was created for it, conversion stops.
            IDatumFeatureSymbol datumFeatureSymbol = null;
            foreach (PmiAssociativeLink associativeLink in pmiAnnotationGDT.AssociativeLinks)
            {
                foreach (System.Collections.Generic.KeyValuePair<int, PmiAnnotation> dictAnnotation in pmiImporter.Annotations)
                {
                    if (dictAnnotation.Value is PmiAnnotationDatumFeatureSymbol && dictAnnotation.Key == associativeLink.Id)
                    {
                        if (datumFeatureSymbols.TryGetValue(dictAnnotation.Key, out datumFeatureSymbol))
                        {
                            // Leaves only the inner scan; the check after it ends the scan over
                            // links.
                            break;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                if (datumFeatureSymbol != null)
                {
                    break;
                }
            }
            // Holds the first frame's symbol, which becomes the parent of the second frame's
            // symbol and is the value returned.
            IFeatureControlFrameSymbol featureControlFrameSymbol = null;
            for (int j = 0; j < 2; j++)
            {

                // The second frame is optional; an empty one ends the loop after the first frame.
                if (j == 1)
                {
                    if (pmiAnnotationGDT.FeatureControlFrames[j].IsEmpty)
                    {
                        break;
                    }
                }
                GeometricCharacteristicSymbol characteristic =
                    ConvertToleranceType(pmiAnnotationGDT.FeatureControlFrames[j].ToleranceType);
                // These start as null defaults; value, value2 and diameterValue are overwritten by
                // the parse below.
                double? value = 0;
                double? value2 = null;
                MaterialConditionModifier? materialConditionModifier = null;
                bool? isProjectedZone = null;
                double? diameterValue = null;
                bool? isFreeState = null;
                bool? isTangentPlane = null;
                bool? isStatistical = null;
                bool? isUnequallyDisposed = null;
                bool? isUnilateral = null;

                // Only a single tolerance in Tolerance1 is accepted. Any Tolerance2 text, or a
                // missing Tolerance1, rejects the annotation.
                if (!string.IsNullOrEmpty(pmiAnnotationGDT.FeatureControlFrames[j].Tolerance2) ||
                    string.IsNullOrEmpty(pmiAnnotationGDT.FeatureControlFrames[j].Tolerance1))
                {
                    return null;
                }
                string strToleranceText = pmiAnnotationGDT.FeatureControlFrames[j].Tolerance1.Trim();
                if (string.IsNullOrEmpty(strToleranceText))
                {
                    return null;
                }
                // Parses the primary value, an optional second value and a diameter value, scaled
                // by the annotation's UnitScale.
                if (!TryGetNumericalValueFromText(strToleranceText, pmiAnnotationGDT.UnitScale, out value, out value2, out diameterValue))
                {
                    return null;
                }
                // A negative value from the frame text triggers a second parse of the annotation's
                // full Text. If that succeeds, the modifier searches below run on Text instead.
                if (value.HasValue && value.Value < 0 && !string.IsNullOrEmpty(pmiAnnotationGDT.Text))
                {
                    if (!TryGetNumericalValueFromText(pmiAnnotationGDT.Text, pmiAnnotationGDT.UnitScale, out value, out value2, out diameterValue))
                    {
                        return null;
                    }
                    else
                    {
                        strToleranceText = pmiAnnotationGDT.Text;
                    }
                }
                string diameter = Convert.ToChar(0x2300).ToString();
                // A leading diameter sign marks the tolerance as not unilateral.
                if (strToleranceText.StartsWith(diameter))
                {
                    isUnilateral = false;
                }

                // A parsed diameter value or the projected-zone symbol sets the projected-zone
                // flag.
                if (diameterValue.HasValue || strToleranceText.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE)) > -1)
                {
                    isProjectedZone = true;
                }

                // Each modifier is recognised either in braced text form or as its GDT symbol
                // character.
                if (strToleranceText.IndexOf("{F}") > -1 || strToleranceText.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE)) > -1)
                {
                    isFreeState = true;
                }
                if (strToleranceText.IndexOf("{T}") > -1 || strToleranceText.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TANGENT_PLANE)) > -1)
                {
                    isTangentPlane = true;
                }
                if (strToleranceText.IndexOf("{ST}") > -1 || strToleranceText.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.STATISTICAL_TOLERANCE)) > -1)
                {
                    isStatistical = true;
                }
                string strMC = Convert.ToChar(0x24C2).ToString();
                string strLeast = Convert.ToChar(0x24C1).ToString();
                // Counts the material conditions found in the text. For example, "0.1(M)(L)" sets
                // both, giving a count of 2, and the annotation is rejected as ambiguous.
                int mcCount = 0;
                if (strToleranceText.IndexOf("(M)") > -1 || strToleranceText.IndexOf(strMC) > -1 || strToleranceText.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION)) > -1)
                {
                    materialConditionModifier = MaterialConditionModifier.MaximumMaterial;
                    mcCount++;
                }
                if (strToleranceText.IndexOf("(L)") > -1 || strToleranceText.IndexOf(strLeast) > -1 || strToleranceText.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION)) > -1)
                {
                    materialConditionModifier = MaterialConditionModifier.LeastMaterial;
                    mcCount++;
                }
                if (mcCount > 1)
                {
                    return null;
                }
                // A numerical diameter modifier on the frame also clears the unilateral flag.
                if (pmiAnnotationGDT.FeatureControlFrames[j].DiameterModifier == ToleranceValueType.NumericalValue)
                {
                    isUnilateral = false;
                }
                // An explicit material condition on the annotation overrides the one found in the
                // text, and S maps to regardless of feature size. Any other value keeps the text
                // result.
                switch (pmiAnnotationGDT.MaterialCondition[j])
                {
                    case ToleranceModifier.L:
                        materialConditionModifier = MaterialConditionModifier.LeastMaterial;
                        break;
                    case ToleranceModifier.M:
                        materialConditionModifier = MaterialConditionModifier.MaximumMaterial;
                        break;
                    case ToleranceModifier.S:
                        materialConditionModifier = MaterialConditionModifier.RegardlessOfFeatureSize;
                        break;
                }
                // These flags can only turn the free-state and tangent-plane modifiers on; they
                // never clear what the text set.
                if (pmiAnnotationGDT.FreeState[j] == ToleranceModifier.F)
                {
                    isFreeState = true;
                }
                if (pmiAnnotationGDT.TangentPlane[j] == ToleranceModifier.T)
                {
                    isTangentPlane = true;
                }
                // Checked after all parsing, including the fallback to Text: the primary value
                // must exist and be non-negative, and a second value, if present, must also be
                // non-negative.
                if (!value.HasValue || value.Value < 0)
                {
                    return null;
                }
                if (value2.HasValue && value2.Value < 0)
                {
                    return null;
                }
                // Settings come from the part field. The tangent-plane modifier is kept only under
                // the ASME standard and forced to false under any other, even when it was null.
                IDetailSettings settings = DetailSettingsHelper.GetSettings(part);
                isTangentPlane = settings.GDTStandard.Value == GDTStandard.ASME ? isTangentPlane : false;
                // The second argument is always null, and the unequally-disposed flag is never set
                // in this method.
                IToleranceValue toleranceValue = new ToleranceValue(settings.GDTStandard.Value, value.Value, null, value2, materialConditionModifier, isProjectedZone,
                                    diameterValue, isFreeState, isTangentPlane, isStatistical, isUnequallyDisposed, isUnilateral);
                IDatumReference datumA = null;
                IDatumReference datumB = null;
                IDatumReference datumC = null;
                DatumReferenceList datumReferenceList = pmiAnnotationGDT.FeatureControlFrames[j].DatumReferenceList;
                // Reference position k fills the datum slot of the same rank: 0 fills A, 1 fills B
                // and 2 fills C. Absent references leave their slot null.
                for (int k = 0; k < datumReferenceList.Count && k < 3; k++)
                {
                    string strDatumText = datumReferenceList[k].Label;
                    // The first pass added every label of both frames' first three references
                    // that yields datum features, or returned null on any unresolved datum. A
                    // label that yields none is not in the dictionary and is skipped here.
                    if (!dictionary.TryGetValue(strDatumText, out IList<IDatumFeature> datumFeatures2))
                    {
                        continue;
                    }
                    IList<IDatumFeatureWithModifier> featuresWithModifiers = new List<IDatumFeatureWithModifier>();
                    foreach (IDatumFeature datumFeature3 in datumFeatures2)
                    {
                        MaterialConditionModifier material = MaterialConditionModifier.RegardlessOfFeatureSize;
                        bool? isProjectedZoneFor = null;
                        // The modifier is read from the text right after the first occurrence of
                        // the feature's label. For example, reference "A(M)" with feature label
                        // "A" leaves "(M)" and gives maximum material. With no match the default
                        // is regardless of feature size.
                        if (strDatumText.IndexOf(datumFeature3.Label) > -1)
                        {
                            string strDatumModifier = strDatumText.Substring(strDatumText.IndexOf(datumFeature3.Label) + datumFeature3.Label.Length);
                            if (strDatumModifier.StartsWith("(M)") || strDatumModifier.StartsWith(strMC) || strDatumModifier.StartsWith(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION)))
                            {
                                material = MaterialConditionModifier.MaximumMaterial;
                            }
                            else if (strDatumModifier.StartsWith("(L)") || strDatumModifier.StartsWith(strLeast) || strDatumModifier.StartsWith(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION)))
                            {
                                material = MaterialConditionModifier.LeastMaterial;
                            }
                            if (strDatumModifier.IndexOf(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE)) > -1)
                            {
                                isProjectedZoneFor = true;
                            }
                        }
                        featuresWithModifiers.Add(new DatumFeatureWithModifier(datumFeature3, material, isProjectedZoneFor, null));
                    }
                    if (k == 0)
                    {
                        datumA = new DatumFeatureReference(featuresWithModifiers);
                    }
                    else if (k == 1)
                    {
                        datumB = new DatumFeatureReference(featuresWithModifiers);
                    }
                    else if (k == 2)
                    {
                        datumC = new DatumFeatureReference(featuresWithModifiers);
                    }
                }
                IDatumSystem datumSystem = new DatumSystem(datumA, datumB, datumC);
                IFeatureControlFrame featureControlFrame = null;
                // Faces are used directly when there are one or two of them, or any number for
                // profile, perpendicularity, parallelism or runout. For example, three faces with
                // flatness go the pattern route if a pattern exists and are rejected otherwise.
                if (facesList.Count == 1 || facesList.Count == 2 || (facesList.Count > 0 && (characteristic.IsProfile() || characteristic == GeometricCharacteristicSymbol.PERPENDICULARITY || characteristic == GeometricCharacteristicSymbol.PARALLELISM || characteristic.IsRunout())))
                {
                    if (!FeatureControlFrameEval.TryCreate(facesList, characteristic, toleranceValue, datumSystem, out featureControlFrame))
                    {
                        return null;
                    }
                }
                else if (pmiAnnotationGDT.Pattern != null)
                {
                    object patternObj = null;
                    // If the importer has no such pattern, the frame stays null and the check
                    // after this branch rejects the annotation.
                    if ((pmiImporter.Patterns != null) && pmiImporter.Patterns.TryGetValue(pmiAnnotationGDT.Pattern, out patternObj))
                    {
                        IPattern pattern = patternObj as IPattern;
                        if (!FeatureControlFrameEval.TryCreate(pattern, characteristic, toleranceValue, datumSystem, out featureControlFrame))
                        {
                            return null;
                        }
                        if (dimPresentation != null)
                        {
                            // Adds the pattern count text to the dimension presentation; the
                            // result is not checked.
                            TryCreatePatternCountTextReference(dimPresentation, pattern, out _);
                        }
                    }
                }
                else
                {
                    return null;
                }
                if (featureControlFrame == null)
                {
                    return null;
                }
                // Caption and layer are applied to the master when the frame is an occurrence.
                IFeatureControlFrame master = featureControlFrame;
                if (featureControlFrame is IFeatureControlFrameOcc featureControlFrameOcc)
                {
                    master = featureControlFrameOcc.Master;
                }
                Caption.Demand(Presentation.GetPresentation(master.Parent), master, master.Name);
                // The layer field takes precedence, and importedAnnotationPlanes is the fallback;
                // the leader below follows the same rule.
                if (layer != null)
                {
                    AppearanceHelper.SetLayer(master, layer);
                }
                else
                {
                    AppearanceHelper.SetLayer(master, importedAnnotationPlanes);
                }
                if (dimPresentation != null)
                {
                    // The order matters: the representation first takes the dimension's tolerance,
                    // then the dimension is pointed at the representation's master and takes back
                    // whatever tolerance the representation now holds.
                    if (featureControlFrame.Feature.TryGetDimensionRepresentation(out IDimensionRepresentation dimensionRepresentation))
                    {
                        dimensionRepresentation.Tolerance = dimPresentation.Dimension.Tolerance;
                        dimPresentation.Dimension.DimensionRepresentation = dimensionRepresentation.GetMaster();
                        dimPresentation.Dimension.Tolerance = dimensionRepresentation.Tolerance;
                    }
                }
                // The origin is given in annotation-plane coordinates and is mapped through the
                // transform built from the plane's origin and axes. Leader points are mapped the
                // same way.
                Point3D origin = new Point3D(pmiAnnotationGDT.Origin[0], pmiAnnotationGDT.Origin[1], pmiAnnotationGDT.Origin[2]);
                Matrix matrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
                origin = matrix * origin;
                IEvaluatedAnnotationFrame kFrame = AnnotationFrameFactory.CreateFreeFrame(datum, origin);
                // The first frame attaches to the dimension presentation, fcfSymbol and the datum
                // feature symbol. The second frame gets the first frame's symbol as its parent and
                // neither of the other two.
                IFeatureControlFrameSymbol featureControlFrameSymbol2 = FeatureControlFrameSymbol.Create(datum, featureControlFrame, kFrame, (j == 0) ? dimPresentation : null, (j == 0) ? fcfSymbol : featureControlFrameSymbol, (j == 0) ? datumFeatureSymbol : null);
                if (j == 0)
                {
                    // Leaders are attached only to the first frame, each ending at its last point
                    // as resolved by GetDerivedPointGeometry.
                    foreach (PmiLeader leader in pmiAnnotationGDT.Leaders)
                    {
                        if (leader.Count >= 1)
                        {
                            Point3D pt = new Point3D(leader[leader.Count - 1][0], leader[leader.Count - 1][1], leader[leader.Count - 1][2]);
                            pt = matrix * pt;
                            IDerivedPointGeometry derivedPointGeometry = GetDerivedPointGeometry(pmiAnnotationGDT, pt);
                            if (featureControlFrameSymbol2 != null && derivedPointGeometry != null)
                            {
                                // A leader is added when the symbol has no master, or when its
                                // master is a feature control frame symbol that has no leaders
                                // yet.
                                if (!featureControlFrameSymbol2.TryGetMaster(out IAnnotation masterAnnotation1) || (masterAnnotation1 is IFeatureControlFrameSymbol && masterAnnotation1.GetChildren<ILeader>().Count == 0))
                                {

                                    // Connects at the left-middle edge of the frame, ends in an
                                    // opaque filled arrow, and the connection tag is re-adjusted
                                    // after each added leader.
                                    ILeader leaderFeature = LeaderHelper.AddLeader((masterAnnotation1 ?? featureControlFrameSymbol2), TextConnectPointTagHelper.CreateSideConnectTag(TextConnectPointEdge.Left, TextSideConnectPointLocation.Middle), derivedPointGeometry, true);
                                    if (leaderFeature != null)
                                    {
                                        leaderFeature.EndStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.FilledArrow, LeaderTerminatorFillStyle.Opaque);
                                        if (layer != null)
                                        {
                                            OblaLio.UserInterface.AppearanceHelper.SetLayer(leaderFeature, layer);
                                        }
                                        else
                                        {
                                            OblaLio.UserInterface.AppearanceHelper.SetLayer(leaderFeature, importedAnnotationPlanes);
                                        }
                                        featureControlFrameSymbol2.AdjustConnectionTag();
                                    }
                                }
                            }
                        }
                    }
                    // Only the first frame's symbol is kept, so the result stays the same whether
                    // or not a second frame is created.
                    featureControlFrameSymbol = featureControlFrameSymbol2;
                }
            }
            return featureControlFrameSymbol;
        }
    }
}
