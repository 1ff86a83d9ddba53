/*
 * Translates parsed characteristic, note and datum definitions into annotation objects that the
 * caller has already created, writing into them and never building new top-level annotations. The
 * tolerance methods turn numeric values and flags into the text of the first feature control frame
 * (and the second one for composite profiles), resolve datum labels through
 * datumReferenceFrameDict and datumDefinitionDict, and set the modifier slots. The note and datum
 * methods read fontDict, UnitScale and featureNominal2EntityIds, copy leader geometry and attach
 * entity ids. Those lookups must be filled before these methods run. Most methods end by marking
 * the target IsValid, some only conditionally.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Pmi;
using System.Collections.Generic;
using System.Xml;

namespace OblaLio.QIF
{
    public partial class QIFReader
    {
        /// <summary>
        /// Fills a line profile annotation: frame 0 always, frame 1 only when a second composite
        /// segment exists. The caller must supply an annotation whose FeatureControlFrames already
        /// holds index 0, and index 1 for composite input, because this method indexes frames and
        /// creates none.
        /// </summary>
        private void ImportLineProfileCharacteristic(LineProfileCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            // The tolerance text starts as the plain value and modifier markers are appended in a
            // fixed order: unequal zone, free state, statistical. For example, 0.1 with an unequal
            // zone of 0.05, free state and statistical gives "0.1{U}0.05{F}{ST}".
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);
            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.LineProfile;


            // A missing unequal zone adds nothing. When it is present, its value follows the "{U}"
            // marker directly, with no separator.
            if (definition.UnequallyDisposedZone.HasValue)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{U}" + XmlConvert.ToString(definition.UnequallyDisposedZone.Value);

            }

            // Nullable flags count only when present and true, so null and false both leave the
            // text unchanged.
            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            // Datum labels are added in the order the frame enumerates its Datums, and the
            // precedence object itself is not read. An unknown frame id adds no datums. Any datum
            // id missing from datumDefinitionDict is skipped without error, so the list can be
            // shorter than the frame.
            if (datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame))
            {
                foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame.Datums)
                {
                    if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                    {
                        DatumReference datumReference = new DatumReference(datum.DatumLabel);

                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(datumReference);
                    }
                }
            }

            // For profile characteristics the material condition slot is fixed to MMC, whatever
            // the definition holds. The orientation methods below instead convert the definition's
            // own value.
            annGDT.MaterialCondition[0] = ToleranceModifier.MMC;

            // The free state shows up twice: as the "{F}" text marker above and as this modifier
            // slot. Both read the same flag, so they stay in step.
            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            // The tangent plane slot gets the enum's default value. Nothing in the definition is
            // read for it here.
            annGDT.TangentPlane[0] = default(ToleranceModifier);

            // A second segment turns the annotation composite. Only the bare tolerance value is
            // copied into frame 1; no {U}, {F} or {ST} markers are appended to it.
            if(definition.SecondCompositeSegmentProfileDefinition != null)
            {
                annGDT.FeatureControlFrames[1].Tolerance1 = XmlConvert.ToString(definition.SecondCompositeSegmentProfileDefinition.ToleranceValue);
                annGDT.FeatureControlFrames[1].ToleranceType = ToleranceType.LineProfile;

                // IsComposite is only ever set to true here. A profile without a second segment
                // leaves whatever value the annotation already had.
                annGDT.IsComposite = true;
                
                if (datumReferenceFrameDict.TryGetValue(definition.SecondCompositeSegmentProfileDefinition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame1))
                {
                    foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame1.Datums)
                    {
                        if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                        {
                            DatumReference datumRef = new DatumReference(datum.DatumLabel);

                            annGDT.FeatureControlFrames[1].DatumReferenceList.Add(datumRef);

                        }
                    }
                }
                // The second segment's modifier slots are fixed: MMC, no free state and the
                // default tangent plane, independent of the first segment's flags.
                annGDT.MaterialCondition[1] = ToleranceModifier.MMC;
                annGDT.FreeState[1] = ToleranceModifier.NONE;
                annGDT.TangentPlane[1] = default(ToleranceModifier);

       
            }

            // All-around is only switched on. For any other extent the existing AllAround value is
            // kept.
            if(definition.Extent == ExtentEnumType.ALLAROUND)
            {
                annGDT.AllAround = true;
            }

            // Reaching this line marks the annotation valid unconditionally, even when no datums
            // resolved.
            annGDT.IsValid = true;

        }

        /// <summary>
        /// Follows the same steps as the line profile import, with the surface profile tolerance
        /// type. Here the type is assigned after the modifier text is built rather than before,
        /// which changes nothing because the two writes touch different properties.
        /// </summary>
        private void ImportSurfaceProfileCharacteristic(SurfaceProfileCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.UnequallyDisposedZone.HasValue)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{U}" + XmlConvert.ToString(definition.UnequallyDisposedZone.Value);

            }

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            // The same frame-count precondition applies: frame 0 must exist, and frame 1 as well
            // when a second composite segment is present.
            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.SurfaceProfile;

            if (datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame))
            {
                foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame.Datums)
                {
                    if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                    {
                        DatumReference datumReference = new DatumReference(datum.DatumLabel);

                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(datumReference);

                    }
                }
            }

            annGDT.MaterialCondition[0] = ToleranceModifier.MMC;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            // Composite handling matches the line profile case: bare value in frame 1, fixed
            // modifier slots and datums from the second segment's own frame.
            if (definition.SecondCompositeSegmentProfileDefinition != null)
            {
                annGDT.FeatureControlFrames[1].Tolerance1 = XmlConvert.ToString(definition.SecondCompositeSegmentProfileDefinition.ToleranceValue);

                annGDT.FeatureControlFrames[1].ToleranceType = ToleranceType.SurfaceProfile;

                annGDT.IsComposite = true;

                if (datumReferenceFrameDict.TryGetValue(definition.SecondCompositeSegmentProfileDefinition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame1))
                {
                    foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame1.Datums)
                    {
                        if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                        {
                            DatumReference datumRef = new DatumReference(datum.DatumLabel);

                            annGDT.FeatureControlFrames[1].DatumReferenceList.Add(datumRef);

                        }
                    }
                }
                annGDT.MaterialCondition[1] = ToleranceModifier.MMC;
                annGDT.FreeState[1] = ToleranceModifier.NONE;
                annGDT.TangentPlane[1] = default(ToleranceModifier);

            }

            if (definition.Extent == ExtentEnumType.ALLAROUND)
            {
                annGDT.AllAround = true;
            }

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Fills an angularity annotation with a single frame. Unlike the profiles, the material
        /// condition comes from the definition and the tangent plane flag becomes a "{T}" text
        /// marker.
        /// </summary>
        private void ImportAngularityCharacteristic(AngularityCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            // The projected zone is recorded twice: here as "{P}" plus its value in the text, and
            // below as ProjectedToleranceLength. For example, 0.2 with a projected zone of 10 and
            // tangent plane gives "0.2{P}10{T}".
            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{P}" + XmlConvert.ToString(definition.ProjectedToleranceZoneValue.Value);

            }

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            if (definition.TangentPlane.HasValue && definition.TangentPlane.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{T}";

            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Angularity;

            // Only a diametrical zone sets the diameter modifier. Any other shape leaves
            // DiameterModifier as it was.
            if(definition.ZoneShape == OrientationZoneShape.DiametricalZone)
            {
                annGDT.FeatureControlFrames[0].DiameterModifier = ToleranceValueType.Diameter;
            }

            if (datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame))
            {
                foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame.Datums)
                {
                    if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                    {
                        DatumReference datumReference = new DatumReference(datum.DatumLabel);

                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(datumReference);

                    }
                }
            }

            // The modifier slot depends on ConvertMaterialModifier, so unusual material conditions
            // are mapped there, not here.
            annGDT.MaterialCondition[0] = ConvertMaterialModifier(definition.MaterialCondition);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            // Even when the {T} marker was appended, the tangent plane slot still receives the
            // enum default.
            annGDT.TangentPlane[0] = default(ToleranceModifier);

            // Without a projected zone, ProjectedToleranceLength keeps its previous value rather
            // than being cleared.
            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.ProjectedToleranceLength = definition.ProjectedToleranceZoneValue.Value;
            }

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Parallelism follows the angularity steps exactly: projected zone, free state,
        /// statistical and tangent plane markers, diametrical zone, datums and the converted
        /// material condition. Only the tolerance type differs.
        /// </summary>
        private void ImportParallelismCharacteristic(ParallelismCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{P}" + XmlConvert.ToString(definition.ProjectedToleranceZoneValue.Value);

            }

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            if (definition.TangentPlane.HasValue && definition.TangentPlane.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{T}";

            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Parallelism;

            if (definition.ZoneShape == OrientationZoneShape.DiametricalZone)
            {
                annGDT.FeatureControlFrames[0].DiameterModifier = ToleranceValueType.Diameter;
            }

            if (datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame))
            {
                foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame.Datums)
                {
                    if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                    {
                        DatumReference datumReference = new DatumReference(datum.DatumLabel);

                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(datumReference);

                    }
                }
            }

            annGDT.MaterialCondition[0] = ConvertMaterialModifier(definition.MaterialCondition);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.ProjectedToleranceLength = definition.ProjectedToleranceZoneValue.Value;
            }

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Perpendicularity uses the same sequence as angularity and parallelism. A change to the
        /// text format in one of the three would have to be repeated in the other two to keep them
        /// consistent.
        /// </summary>
        private void ImportPerpendicularityCharacteristic(PerpendicularityCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{P}" + XmlConvert.ToString(definition.ProjectedToleranceZoneValue.Value);

            }

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            if (definition.TangentPlane.HasValue && definition.TangentPlane.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{T}";

            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Perpendicularity;

            if (definition.ZoneShape == OrientationZoneShape.DiametricalZone)
            {
                annGDT.FeatureControlFrames[0].DiameterModifier = ToleranceValueType.Diameter;
            }

            if (datumReferenceFrameDict.TryGetValue(definition.DatumReferenceFrameId, out DatumReferenceFrame datumReferenceFrame))
            {
                foreach (DatumWithPrecedence datumWithPrecedence in datumReferenceFrame.Datums)
                {
                    if (datumDefinitionDict.TryGetValue(datumWithPrecedence.SimpleDatum.DatumDefinitionId, out DatumDefinition datum))
                    {
                        DatumReference datumReference = new DatumReference(datum.DatumLabel);

                        annGDT.FeatureControlFrames[0].DatumReferenceList.Add(datumReference);

                    }
                }
            }

            annGDT.MaterialCondition[0] = ConvertMaterialModifier(definition.MaterialCondition);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            if (definition.ProjectedToleranceZoneValue.HasValue)
            {
                annGDT.ProjectedToleranceLength = definition.ProjectedToleranceZoneValue.Value;
            }

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Circularity is a form tolerance. The text carries only the free state and statistical
        /// markers, no datums or zone shape are read, and the material slot is fixed to MMC.
        /// </summary>
        private void ImportCircularityCharacteristic(CircularityCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Circularity;

            // MMC is written regardless of the definition, as in the profile methods.
            annGDT.MaterialCondition[0] = ToleranceModifier.MMC;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Cylindricity follows the circularity steps with only the tolerance type changed, so no
        /// datum references are added to the frame.
        /// </summary>
        private void ImportCylindricityCharacteristic(CylindricityCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Cylindricity;

            annGDT.MaterialCondition[0] = ToleranceModifier.MMC;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Flatness also follows the circularity steps: the value with optional {F} and {ST}
        /// markers, fixed MMC, and no datums.
        /// </summary>
        private void ImportFlatnessCharacteristic(FlatnessCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";
            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";
            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Flatness;

            annGDT.MaterialCondition[0] = ToleranceModifier.MMC;

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            annGDT.IsValid = true;

        }
               
        /// <summary>
        /// Straightness has no datums, but unlike the other form tolerances it reads a zone shape
        /// and converts its own material condition.
        /// </summary>
        private void ImportStraightnessCharacteristic(StraightnessCharacteristicDefinition definition, PmiAnnotationGDT annGDT)
        {
            annGDT.FeatureControlFrames[0].Tolerance1 = XmlConvert.ToString(definition.ToleranceValue);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{F}";

            }

            if (definition.StatisticalCharacteristic.HasValue && definition.StatisticalCharacteristic.Value)
            {
                annGDT.FeatureControlFrames[0].Tolerance1 += "{ST}";

            }

            annGDT.FeatureControlFrames[0].ToleranceType = ToleranceType.Straightness;

            // The zone shape uses a different enum from the orientation methods, so only its
            // DiametricalZone value sets the diameter modifier.
            if (definition.ZoneShape == StraightnessZoneShape.DiametricalZone)
            {
                annGDT.FeatureControlFrames[0].DiameterModifier = ToleranceValueType.Diameter;
            }

            annGDT.MaterialCondition[0] = ConvertMaterialModifier(definition.MaterialCondition);

            if (definition.FreeState.HasValue && definition.FreeState.Value)
            {
                annGDT.FreeState[0] = ToleranceModifier.F;
            }
            else
            {
                annGDT.FreeState[0] = ToleranceModifier.NONE;
            }

            annGDT.TangentPlane[0] = default(ToleranceModifier);

            annGDT.IsValid = true;

        }

        /// <summary>
        /// Builds one text entry for a note, then copies its leaders and entity ids. Everything
        /// depends on the display's font being found, so an unknown font index leaves annText
        /// completely untouched.
        /// </summary>
        private void ImportNote(NoteType note, PMIDisplay pmiDisplay, PmiAnnotation annText)
        {
            // The early return happens before anything is added, so the annotation is neither
            // filled nor marked valid.
            if (!fontDict.TryGetValue(pmiDisplay.FontIndex, out Font font))
            {
                return;
            }
            // Everything except the font name, bold, italic, underline and height is fixed:
            // TrueType, proportional, no overline or strikethrough, line spacing 1 and no
            // rotation.
            FontType fontType = FontType.TrueType;

            bool isProportional = true;

            // A null font flag is treated as off.
            bool isBold = font.Bold ?? false;

            bool isItalic = font.Italic ?? false;

            bool isUnderline = font.Underline ?? false;

            bool isOverline = false;

            bool isStrikethrough = false;

            float lineSpacing = 1;

            double rotationAngle = 0;

            // The colour has four components, all set to 1, whatever the display holds.
            double[] textColor = { 1, 1, 1, 1 };

            // The line height is scaled by the reader's UnitScale. For example, a line height of 5
            // with UnitScale 10 gives a text height of 50.
            double height = pmiDisplay.LineHeight * this.UnitScale;

            AnnotationText annotationText = new AnnotationText(note.Text, fontType, font.Name, isProportional, isBold, isItalic,
                isUnderline, isOverline, isStrikethrough, lineSpacing, rotationAngle, height, textColor);

            annText.Add(annotationText);

            foreach (Leader leader in pmiDisplay.Leaders)
            {
                PmiLeader ld = new PmiLeader();

                // Each leader becomes a two-point polyline stored end point first, then start
                // point. Code that reads PmiLeader points expects this order.
                ld.Add(new double[] { leader.EndPoint.X, leader.EndPoint.Y, leader.EndPoint.Z });

                ld.Add(new double[] { leader.StartPoint.X, leader.StartPoint.Y, leader.StartPoint.Z });

                annText.Leaders.Add(ld);
            }

            IList<int> entityIdList = new List<int>();

            // The null check guards AddRange against a missing id collection. An empty collection
            // simply adds no entity ids.
            if (note.EntityInternalIds != null && !CollectionHelper.IsEmpty(note.EntityInternalIds))
            {
                CollectionHelper.AddRange(entityIdList, note.EntityInternalIds);
            }

            foreach (int id in entityIdList)
            {
                // Each integer id is written as invariant XML text and then wrapped by
                // PmiAttributeValueMarkup before it is stored, so EntitiesIds holds marked-up
                // strings, not raw numbers.
                string entityId = PmiImporter.PmiAttributeValueMarkup(XmlConvert.ToString(id));

                annText.EntitiesIds.Add(entityId);
            }

            // Validity depends on annText.Count being positive after the text entry was added
            // above.
            if (annText.Count > 0)

            {

                annText.IsValid = true;

            }
           
        }

        /// <summary>
        /// Fills a datum feature symbol with its label, leaders and the entities of every feature
        /// nominal the datum names. It marks the symbol valid even when no leaders or entities are
        /// found.
        /// </summary>
        private void ImportDatumFeatureSymbol(DatumDefinition datumDef, PMIDisplay pmiDisplay, PmiAnnotationDatumFeatureSymbol datumFeatureSymbol)
        {
            datumFeatureSymbol.Label = datumDef.DatumLabel;

            foreach (Leader leader in pmiDisplay.Leaders)
            {
                PmiLeader leader2 = new PmiLeader();

                leader2.Add(new double[] { leader.EndPoint.X, leader.EndPoint.Y, leader.EndPoint.Z });

                leader2.Add(new double[] { leader.StartPoint.X, leader.StartPoint.Y, leader.StartPoint.Z });

                datumFeatureSymbol.Leaders.Add(leader2);
            }

            IList<int> entityIdList = new List<int>();

            // Each feature nominal id is resolved through featureNominal2EntityIds, and unknown
            // ids are skipped. Entity lists are concatenated without removing duplicates, so an
            // entity shared by two nominals appears twice.
            if (datumDef.FeatureNominalIds != null && !CollectionHelper.IsEmpty(datumDef.FeatureNominalIds))
            {
                foreach(int featureNominalId in datumDef.FeatureNominalIds)
                {
                    if (featureNominal2EntityIds.TryGetValue(featureNominalId, out IList<int> idList))
                    {
                        CollectionHelper.AddRange(entityIdList, idList);

                    }
                }
            }

            // The ids go through the same markup conversion as note entity ids.
            foreach (int id in entityIdList)
            {
                string entityId = PmiImporter.PmiAttributeValueMarkup(XmlConvert.ToString(id));

                datumFeatureSymbol.EntitiesIds.Add(entityId);
            }

            datumFeatureSymbol.IsValid = true;

        }

        /// <summary>
        /// Fills a datum target annotation with entities from one feature nominal and with geometry
        /// chosen by the definition's runtime type. Origin must already hold at least three
        /// elements, because it is written by index.
        /// </summary>
        private void ImportDatumTargetPoint(DatumTargetDefinitionBaseType datumTargetDef, PMIDisplay pmiDisplay, PmiAnnotationDatumTargetPoint point)
        {
            IList<int> entityIdList = new List<int>();

            // An unknown feature nominal id adds no entities but does not stop the geometry step.
            if(featureNominal2EntityIds.TryGetValue(datumTargetDef.FeatureNominalId, out IList<int> idList))
            {
                CollectionHelper.AddRange(entityIdList, idList);
            }

            foreach(int id in entityIdList)
            {
                string entityId = PmiImporter.PmiAttributeValueMarkup(XmlConvert.ToString(id));

                point.EntitiesIds.Add(entityId);
            }

            // The three type checks are independent ifs. A definition of none of these types still
            // receives its entity ids but gets no origin, type or validity.
            if(datumTargetDef is DatumTargetPointDefinition datumTargetPointDef)
            {
                point.Origin[0] = datumTargetPointDef.Point.X;
                point.Origin[1] = datumTargetPointDef.Point.Y;
                point.Origin[2] = datumTargetPointDef.Point.Z;

                point.DatumTargetPointType = DatumTargetPointType.Point;

                point.IsValid = true;

            }

            // For a circular area the origin is the circle centre and the radius is copied. Width
            // and Height are left untouched.
            if(datumTargetDef is DatumTargetCircularAreaDefinition datumTargetCircularAreaDef)
            {
                point.Origin[0] = datumTargetCircularAreaDef.Circle.Origin.X;
                point.Origin[1] = datumTargetCircularAreaDef.Circle.Origin.Y;
                point.Origin[2] = datumTargetCircularAreaDef.Circle.Origin.Z;

                point.DatumTargetPointType = DatumTargetPointType.Circle;

                point.Radius = datumTargetCircularAreaDef.Circle.Radius;

                point.IsValid = true;

            }

            // For a rectangular area the origin is the corner point, not the centre.
            if (datumTargetDef is DatumTargetRectangularAreaDefinition datumTargetRectangularAreaDef)
            {
                point.Origin[0] = datumTargetRectangularAreaDef.CornerPoint.X;
                point.Origin[1] = datumTargetRectangularAreaDef.CornerPoint.Y;
                point.Origin[2] = datumTargetRectangularAreaDef.CornerPoint.Z;

                point.DatumTargetPointType = DatumTargetPointType.Rectangle;

                point.Width = datumTargetRectangularAreaDef.Width;

                // The rectangle's Length is stored as the annotation's Height. For example, width
                // 4 and length 6 give Width 4 and Height 6.
                point.Height = datumTargetRectangularAreaDef.Length;

                point.IsValid = true;

            }

        }

    }
}
