/*
 * Turns a part's annotation data into QIF entities and writes them out as one XML document. Run
 * first links each data entry to its parent, then lets TraversalModel and TraversalPMI fill the
 * writer's shared sets and id counter, then writes those sets in a fixed element order.
 * TraversalPartPMI visits datum features and feature-type datums. For each note, feature control
 * frame, datum feature symbol, callout and valid dimension it creates a characteristic or
 * definition, plus a PMI display tied to that id. Display text passes through a table built by
 * InitSpecialSymbols, which swaps symbol characters for brace-delimited tokens.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.IO;


using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Scripting;
using AttributeParameters = OblaLio.TranslatorUtilities.TranUtil;
using System.Xml;
using OblaLio.TranslatorUtilities;
using OblaLio.Annotations;

#endregion

namespace OblaLio.QIF
{
    public partial class QIFWriter
    {
         #region AP242 PMI Information Handler

        /// <summary>
        /// Create the dimension and add to the dimension set
        /// </summary>
        /// <param name="parentPart"></param>
        /// <param name="dimPresentation"></param>
        /// <returns></returns>
        private int CreateDimension(IPart parentPart, IDimensionPresentation dimPresentation)
        {
            // Stays -1 when the dimension matches none of the six handled types below; otherwise
            // each matching branch overwrites it with its nominal's id, so the last match wins.
            int result = -1;
            // The explicit cast to IEvaluationWithDimensionCurve throws if the presentation does
            // not implement it; the as-cast then yields null for any other dimension type, which
            // skips this branch.
            LengthDimension lenDimension = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension as LengthDimension;

            
            if (lenDimension != null)
            { 
                LinearTolerance linearTol = null;
                NonTolerance? nonTol = null;
                // Both outputs are filled from the dimension's tolerance and the presentation, and
                // go into the definition as they are.
                GetLinearTolerance(lenDimension.Tolerance, dimPresentation, out linearTol, out nonTol);

                // Set dimensional characteristic definition
                LengthCharacteristicDefinition definition = new LengthCharacteristicDefinition(GetNextId(), null, linearTol, nonTol);
                // Set dimensional characteristic nominal
                LinearValue nomValue = new LinearValue(lenDimension.Value,dimPresentation.DecimalPlaces);
                // Ids of the items this dimension refers to; they are stored on the nominal.
                IList<int> referenceSet = GetPMIReferenceIDs(lenDimension);
                // The definition's id is taken first, so the nominal gets the next id and points
                // back through definition.Id; each branch uses two ids.
                LengthCharacteristicNominal nominal = new LengthCharacteristicNominal(parentPart,GetNextId(), definition.Id,null,referenceSet, nomValue);

                result = nominal.Id;
                // Stores the definition and nominal pair under the dimension object, ready for the
                // later write step.
                dimensionSet.Add(lenDimension, new Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>(definition, nominal));
            }

            

            TwoPickLinearDimension twoPickDimension = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension as TwoPickLinearDimension;
            if (twoPickDimension != null)
            {
                LinearTolerance linearTol = null;
                NonTolerance? nonTol = null;
                GetLinearTolerance(twoPickDimension.Tolerance, dimPresentation, out linearTol, out nonTol);

                // Set dimensional characteristic definition
                DistanceBetweenCharacteristicDefinition definition = new DistanceBetweenCharacteristicDefinition(GetNextId(), null, linearTol, nonTol);
                // Set dimensional characteristic nominal
                LinearValue nomValue = new LinearValue(twoPickDimension.Value, dimPresentation.DecimalPlaces);
                IList<int> referenceSet = GetPMIReferenceIDs(twoPickDimension);
                // Unlike the length branch, this nominal also carries the presentation frame's Z
                // direction and a two-dimensional analysis mode.
                DistanceBetweenCharacteristicNominal nominal = new DistanceBetweenCharacteristicNominal(parentPart, GetNextId(), definition.Id, null, referenceSet, nomValue, dimPresentation.ResultFrame.DirZ, DistanceBetweenAnalysisMode.TWODIMENSIONAL);
                result = nominal.Id;
                dimensionSet.Add(twoPickDimension, new Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>(definition, nominal));
            }

            AngularDimension angularDimension = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension as AngularDimension;
            if (angularDimension != null)
            {
                AngularTolerance angularTol = null;
                NonTolerance? nonTol = null;

                GetAngularTolerance(angularDimension.Tolerance, dimPresentation, out angularTol, out nonTol);

                AngleBetweenCharacteristicDefinition definition = new AngleBetweenCharacteristicDefinition(GetNextId(), null, angularTol ,nonTol);
                AngularValue nomValue = new AngularValue(angularDimension.Value,dimPresentation.DecimalPlaces);
                IList<int> referenceSet = GetPMIReferenceIDs(angularDimension);
                // The arc origin is passed only when the dimension curve is an Arc; for any other
                // curve the nominal receives null.
                Point3D? arcPoint = null;
                Arc arc = ((IEvaluationWithDimensionCurve)dimPresentation).DimensionCurve as Arc;
                if (arc != null)
                {
                    arcPoint = arc.Origin;
                }
                // Same ordering as the linear branches: the definition id is allocated before the
                // nominal id.
                AngleBetweenCharacteristicNominal nominal = new AngleBetweenCharacteristicNominal(parentPart,GetNextId(),definition.Id,null,referenceSet, nomValue, dimPresentation.ResultFrame.DirZ, AngleBetweenAnalysisMode.TWODIMENSIONAL,arcPoint);

                result = nominal.Id;

                dimensionSet.Add(angularDimension, new Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>(definition, nominal));
            }

            DiameterDimension diameterDimension = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension as DiameterDimension;
            if (diameterDimension != null)
            {
                LinearTolerance linearTol = null;
                NonTolerance? nonTol = null;
                GetLinearTolerance(diameterDimension.Tolerance, dimPresentation, out linearTol, out nonTol);

                // Set dimensional characteristic definition
                DiameterCharacteristicDefinition definition = new DiameterCharacteristicDefinition(GetNextId(), null, linearTol, nonTol);
                // Set dimensional characteristic nominal
                LinearValue nomValue = new LinearValue(diameterDimension.Value, dimPresentation.DecimalPlaces);
                IList<int> referenceSet = GetPMIReferenceIDs(diameterDimension);
                DiameterCharacteristicNominal nominal = new DiameterCharacteristicNominal(parentPart,GetNextId(), definition.Id,null,referenceSet, nomValue);

                result = nominal.Id;

                dimensionSet.Add(diameterDimension, new Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>(definition, nominal));
            }

            RadialDimension radialDimension = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension as RadialDimension;
            if (radialDimension != null)
            {
                LinearTolerance linearTol = null;
                NonTolerance? nonTol = null;
                GetLinearTolerance(radialDimension.Tolerance, dimPresentation, out linearTol, out nonTol);

                // Set dimensional characteristic definition
                RadiusCharacteristicDefinition definition = new RadiusCharacteristicDefinition(GetNextId(), null, linearTol, nonTol);

                // Set dimensional characteristic nominal
                LinearValue nomValue = new LinearValue(radialDimension.Value, dimPresentation.DecimalPlaces);
                IList<int> referenceSet = GetPMIReferenceIDs(radialDimension);
                RadiusCharacteristicNominal nominal = new RadiusCharacteristicNominal(parentPart,GetNextId(), definition.Id,null,referenceSet, nomValue);

                result = nominal.Id;

                dimensionSet.Add(radialDimension, new Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>(definition, nominal));
            }

            ArcLengthDimension arcLengthDimension = ((IEvaluationWithDimensionCurve)dimPresentation).Dimension as ArcLengthDimension;
            if (arcLengthDimension != null)
            {
                LinearTolerance linearTol = null;
                NonTolerance? nonTol = null;
                GetLinearTolerance(arcLengthDimension.Tolerance, dimPresentation, out linearTol, out nonTol);

                // Set dimensional characteristic definition
                CurveLengthCharacteristicDefinition definition = new CurveLengthCharacteristicDefinition(GetNextId(), null, linearTol, nonTol);

                // Set dimensional characteristic nominal
                LinearValue nomValue = new LinearValue(arcLengthDimension.Value, dimPresentation.DecimalPlaces);
                IList<int> referenceSet = GetPMIReferenceIDs(arcLengthDimension);
                CurveLengthCharacteristicNominal nominal = new CurveLengthCharacteristicNominal(parentPart, GetNextId(), definition.Id, null, referenceSet, nomValue);

                result = nominal.Id;

                dimensionSet.Add(arcLengthDimension, new Pair<DimensionalCharacteristicDefinitionBaseType, DimensionalCharacteristicNominalBaseType>(definition, nominal));
            }
            // Returned to TraversalPartPMI, which uses it as the reference id of the dimension's
            // display.
            return result;
        }

        /// <summary>
        /// Convert LeaderHeadForm
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="fillStyle"></param>
        /// <returns></returns>
        LeaderHeadForm ConvertLeaderHeadForm(LeaderTerminatorShape shape, LeaderTerminatorFillStyle fillStyle)
        {
            // Wraps shape and fill in a style so both overloads share one mapping.
            OblaLio.Annotations.LeaderTerminatorStyle style = new OblaLio.Annotations.LeaderTerminatorStyle(shape, fillStyle);
            return ConvertLeaderHeadForm(style);
        }

        LeaderHeadForm ConvertLeaderHeadForm(OblaLio.Annotations.LeaderTerminatorStyle style)
        {
            // Any shape and fill pair not listed below, such as Slash with a Filled style or Arrow
            // with None, stays NONE.
            LeaderHeadForm result = LeaderHeadForm.NONE;

            if (style.Shape == LeaderTerminatorShape.None)
            {
                result = LeaderHeadForm.NONE;
            }
            else if (style.Shape == LeaderTerminatorShape.Arrow && style.FillStyle == LeaderTerminatorFillStyle.Open)
            {
                result = LeaderHeadForm.ARROW_OPEN;
            }
            else if (style.Shape == LeaderTerminatorShape.Arrow && style.FillStyle == LeaderTerminatorFillStyle.Outline)
            {
                result = LeaderHeadForm.ARROW_UNFILLED;
            }
            else if (style.Shape == LeaderTerminatorShape.Arrow && style.FillStyle == LeaderTerminatorFillStyle.Blank)
            {
                result = LeaderHeadForm.ARROW_BLANKED;
            }
            else if (style.Shape == LeaderTerminatorShape.Arrow && style.FillStyle == LeaderTerminatorFillStyle.Filled)
            {
                result = LeaderHeadForm.ARROW_FILLED;
            }
            else if (style.Shape == LeaderTerminatorShape.Dot && style.FillStyle == LeaderTerminatorFillStyle.Blank)
            {
                result = LeaderHeadForm.DOT_BLANKED;
            }
            else if (style.Shape == LeaderTerminatorShape.Dot && style.FillStyle == LeaderTerminatorFillStyle.Filled)
            {
                result = LeaderHeadForm.DOT_FILLED;
            }
            else if (style.Shape == LeaderTerminatorShape.Dot && style.FillStyle == LeaderTerminatorFillStyle.Outline)
            {
                // Dot with Outline maps to DIMENSION_ORIGIN rather than to a dot form.
                result = LeaderHeadForm.DIMENSION_ORIGIN;
            }
            else if (style.Shape == LeaderTerminatorShape.Slash && style.FillStyle == LeaderTerminatorFillStyle.None)
            {
                result = LeaderHeadForm.SYMBOL_SLASH;
            }
            else if (style.Shape == LeaderTerminatorShape.Points)
            {
                // Points maps to DOT_FILLED whatever its fill style is.
                result = LeaderHeadForm.DOT_FILLED;
            }

            return result;
        }

        string GetStringOfSpecialSymbols(GeometricCharacteristicSymbol symbol)
        {
            // Symbols not in the switch return the empty string, which then becomes an empty text
            // in the display.
            string result = string.Empty;
            // The tokens match those InitSpecialSymbols assigns to the same characteristics, so
            // symbol text and converted note text share one set of tokens.
            switch (symbol)
            {
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    result = "{STRAIGHTNESS}";
                    break;
                case GeometricCharacteristicSymbol.FLATNESS:
                    result = "{FLATNESS}";
                    break;
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    result = "{CIRCULARITY}";
                    break;
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    result = "{CYLINDRICITY}";
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    result = "{PROFILE_LINE}";
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                    result = "{PROFILE_SURFACE}";
                    break;
                case GeometricCharacteristicSymbol.ANGULARITY:
                    result = "{ANGULARITY}";
                    break;
                case GeometricCharacteristicSymbol.PERPENDICULARITY:
                    result = "{PERPENDICULARITY}";
                    break;
                case GeometricCharacteristicSymbol.PARALLELISM:
                    result = "{PARALLELISM}";
                    break;
                case GeometricCharacteristicSymbol.POSITION:
                    result = "{POSITION}";
                    break;
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    result = "{CONCENTRICITY}";
                    break;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    result = "{SYMMETRY}";
                    break;
                case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    result = "{RUNOUT_CIRCULAR}";
                    break;
                case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                    result = "{RUNOUT_TOTAL}";
                    break;
            }

            return result;
        }

        void InitSpecialSymbols()
        {
            // Maps single characters of annotation text to brace-delimited tokens;
            // ReplaceSpecialSymbols looks each character up here.
            specialSymbols.Add((char)0xF061, "{STRAIGHTNESS}");
            specialSymbols.Add((char)0xF062, "{FLATNESS}");
            specialSymbols.Add((char)0xF064, "{CIRCULARITY}");
            specialSymbols.Add((char)0xF065, "{CYLINDRICITY}");

            specialSymbols.Add((char)0xF067, "{PROFILE_LINE}");
            specialSymbols.Add((char)0xF068, "{PROFILE_SURFACE}");

            specialSymbols.Add((char)0xF069, "{ANGULARITY}");
            specialSymbols.Add((char)0xF06A, "{PERPENDICULARITY}");
            specialSymbols.Add((char)0xF06B, "{PARALLELISM}");

            specialSymbols.Add((char)0xF06E, "{POSITION}");
            specialSymbols.Add((char)0xF06F, "{CONCENTRICITY}");
            specialSymbols.Add((char)0xF071, "{SYMMETRY}");

            specialSymbols.Add((char)0xF075, "{RUNOUT_CIRCULAR}");
            specialSymbols.Add((char)0xF076, "{RUNOUT_TOTAL}");

            specialSymbols.Add((char)0xF06D, "{M}");
            specialSymbols.Add((char)0xF06C, "{L}");
            specialSymbols.Add((char)0xF070, "{P}");
            specialSymbols.Add((char)0xF066, "{F}");
            specialSymbols.Add((char)0xF074, "{T}");

            specialSymbols.Add((char)0xF077, "{DIAMETER}");
            // This entry is keyed by a plain character code, so that character alone becomes
            // {RADIUS}; ReplaceSpecialSymbols tests its two-character pairs first, so the paired
            // forms win.
            specialSymbols.Add((char)0x52, "{RADIUS}");
            specialSymbols.Add((char)0xF03D, "{ST}");

            specialSymbols.Add((char)0xF029, "{BETWEEN}");
            specialSymbols.Add((char)0xF040, "{CONICAL_TAPER}");
            specialSymbols.Add((char)0xF023, "{SLOPE}");
            specialSymbols.Add((char)0xF024, "{COUNTERBORE}");
            specialSymbols.Add((char)0xF025, "{COUNTERSINK}");
            specialSymbols.Add((char)0xF05E, "{DEPTH}");
            specialSymbols.Add((char)0xF026, "{SQUARE}");

            specialSymbols.Add((char)0xB1, "{PLUS_MINUS}");
            specialSymbols.Add((char)0xB0, "{DEGREE}");
            specialSymbols.Add((char)0xF0DE, "{U}");

            specialSymbols.Add((char)0xF1FF, "{TRANSLATION}");
            specialSymbols.Add((char)0xF200, "{SPOTFACE}");
            specialSymbols.Add((char)0xF201, "{I}");
            specialSymbols.Add((char)0xF202, "{CF}");

            // Literal braces in the input are replaced as well, so any brace that reaches the
            // output belongs to a token.
            specialSymbols.Add((char)0x7B, "{BRACKET_CURLED_LEFT}");
            specialSymbols.Add((char)0x7D, "{BRACKET_CURLED_RIGHT}");
        }

        string ReplaceSpecialSymbols(string text)
        {
            StringBuilder result = new StringBuilder();
            // One pass over the text; a null text throws on text.Length.
            for (int i = 0; i < text.Length; i++)
            {
                // Pairs are tested before the single-character table. Example: 0x53 followed by
                // 0xF077 gives {DIAMETER_SPHERICAL}, whereas the table alone would copy 0x53
                // unchanged and then emit {DIAMETER}. The i < Length - 1 guard keeps the lookahead
                // in range.
                if (i < text.Length - 1 && text[i] == (char)0x53 && text[i + 1] == (char)0xF077 )
                {
                    result.Append( "{DIAMETER_SPHERICAL}" );
                    // Skips the pair's second character; the loop's own increment moves past it to
                    // the next one.
                    i++;
                    continue;
                }

                if (i < text.Length - 1 && text[i] == (char)0x53 && text[i + 1] == (char)0x52)
                {
                    result.Append("{RADIUS_SPHERICAL}");
                    i++;
                    continue;
                }
                // 0x43 followed by 0x52 gives {RADIUS_CONTROLLED} instead of the character 0x43
                // followed by {RADIUS}.
                if (i < text.Length - 1 && text[i] == (char)0x43 && text[i + 1] == (char)0x52)
                {
                    result.Append("{RADIUS_CONTROLLED}");
                    i++;
                    continue;
                }
                // A CR LF pair becomes {BR}; a lone CR or LF is not in the table and is copied as
                // it is.
                if (i < text.Length - 1 && text[i] == '\r' && text[i + 1] == '\n')
                {
                    result.Append("{BR}");
                    i++;
                    continue;
                }
                string symbol;
                if (specialSymbols.TryGetValue(text[i], out symbol))
                {
                    result.Append(symbol);
                }
                else
                {
                    // Characters without a table entry are copied unchanged.
                    result.Append(text[i]);
                }
            } // endfor

            return result.ToString();
        }

        /// <summary>
        /// Create PMI Display elements of dimension. 
        /// Store Leaders, Texts and WitnessLines of the dimension.
        /// </summary>
        /// <param name="dimPresentation"></param>
        void CreatePMIDisplayOfDimension(IDimensionPresentation dimPresentation, IPlane annPlane, IList<Leader> leaders, IList<Text> texts, out WitnessLines witnessLines)
        {
            // Stays null unless both extension lines are found further down.
            witnessLines = null;

            // Get Dimension frame ( DCS )
            Matrix dimFrame = Matrix.CreateTransformToFrame(annPlane.Origin, annPlane.DirX, annPlane.DirY);

            // Get first member note from note collection
            INote note = dimPresentation.Notes.GetFirstMember();


            // Create leaders
            // Get leader line
            Point3D noteEndPoint = ((IAnnotation)note).Frame.Origin
                                 - ((IAnnotation)note).Height * 0.5 * ((IAnnotation)note).Frame.DirY;
            // noteEndPoint above lies half the note height below the note frame origin, midway
            // down to the text location used later; the dimension curve's end and start points
            // follow.
            Point3D extensionLineEndPoint = ((IEvaluationWithDimensionCurve)dimPresentation).DimensionCurve.EndPoint;
            Point3D extensionLineStartPoint = ((IEvaluationWithDimensionCurve)dimPresentation).DimensionCurve.StartPoint;

            // The extension line starts at the curve's end point and heads toward its start point.
            // The note line starts at noteEndPoint and runs along the note frame's negative X. The
            // leader bends where the two lines cross.
            Line lineOfExtension = Line.Create(extensionLineEndPoint, (extensionLineStartPoint - extensionLineEndPoint).Direction);
            ILine lineOfNote = Line.Create(noteEndPoint, -((IAnnotation)note).Frame.DirX);

            Point3D intersectionPoint;
            // If the lines do not meet (any result other than OK), no leader is added, but witness
            // lines and text are still built.
            if (CurvesHelper.TryIntersectLines( lineOfExtension, lineOfNote ,out intersectionPoint) == LineIntersection.OK)
            {
                // Get arrow head shape
                LeaderHeadForm startArrowExtend = ConvertLeaderHeadForm(dimPresentation.Arrow1EffectiveShape, dimPresentation.Arrow1EffectiveFillStyle);
                // Get arrow head shape
                LeaderHeadForm endArrowExtend = ConvertLeaderHeadForm(dimPresentation.Arrow2EffectiveShape, dimPresentation.Arrow2EffectiveFillStyle);
                // Arrow head size
                double arrowSize = dimPresentation.Arrow1EffectiveLength;

                // Linear dimension
                if (((IEvaluationWithDimensionCurve)dimPresentation).Dimension is TwoPickLinearDimension)
                {
                    # region  Create leader  show the level
                    // Both arrow heads use the first arrow's length. Each point is multiplied by
                    // dimFrame.Inverse, so stored positions are relative to the annotation plane's
                    // frame. Only two-pick linear and diameter dimensions get a leader here.
                    LeaderDoubleHeadExtend leaderDoubleHeadExtend = new LeaderDoubleHeadExtend(
                                                                                dimFrame.Inverse * extensionLineEndPoint,
                                                                                dimFrame.Inverse * intersectionPoint,
                                                                                startArrowExtend,
                                                                                endArrowExtend,
                                                                                arrowSize,
                                                                                dimFrame.Inverse * extensionLineStartPoint,
                                                                                dimFrame.Inverse * noteEndPoint);
                    leaders.Add(leaderDoubleHeadExtend); 
                    # endregion
                }
                // Diameter dimension
                else if (((IEvaluationWithDimensionCurve)dimPresentation).Dimension is DiameterDimension)
                {
                    // Only Show one arrow head
                    if (dimPresentation.OneLeaderTerminator.HasValue && dimPresentation.OneLeaderTerminator.Value)
                    {
                        // A null OneLeaderTerminator counts as false. The single leader uses only
                        // the end arrow form and has no start extension point.
                        LeaderExtend leaderExtend = new LeaderExtend(dimFrame.Inverse * extensionLineEndPoint,
                                                                    dimFrame.Inverse * intersectionPoint,
                                                                    dimFrame.Inverse * noteEndPoint,
                                                                    endArrowExtend,
                                                                    arrowSize);
                        leaders.Add(leaderExtend);
                    }
                    else
                    {
                        LeaderDoubleHeadExtend leaderDoubleHeadExtend = new LeaderDoubleHeadExtend(
                                                                                dimFrame.Inverse * extensionLineEndPoint,
                                                                                dimFrame.Inverse * intersectionPoint,
                                                                                startArrowExtend,
                                                                                endArrowExtend,
                                                                                arrowSize,
                                                                                dimFrame.Inverse * extensionLineStartPoint,
                                                                                dimFrame.Inverse * noteEndPoint);
                        leaders.Add(leaderDoubleHeadExtend);
                    }
                }
            }

            // Create witness lines
            Point3D[] startExplines;
            Point3D[] endExplines;
            // Witness lines need both extension lines, each with at least two points. Only the
            // first and last points of each are kept.
            if (dimPresentation.DimensionGraphics.TryGetStartExtensionLine(out startExplines) 
                    && dimPresentation.DimensionGraphics.TryGetEndExtensionLine(out endExplines)
                    && startExplines.Length > 1 && endExplines.Length > 1)
            {
                // Get witness lines info
                // Distance of extension line apart from the line between two point
                double distanceApart = 1;
                // The gap is fixed at 1 and is not read from the presentation.
                witnessLines = new WitnessLines(distanceApart,
                                                dimFrame.Inverse * startExplines.GetFirstMember(), 
                                                dimFrame.Inverse * startExplines.GetLastMember(),
                                                dimFrame.Inverse * endExplines.GetFirstMember(),
                                                dimFrame.Inverse * endExplines.GetLastMember());
                
            }


            // Create texts

            // Get text
            string text = ReplaceSpecialSymbols(note.NoteText.SimpleString);

            // Get text location. Text location is the location of the left bottom corner of the frame(text boundary).
            Point3D textLocation = ((IAnnotation)note).Frame.Origin
                                    - ((IAnnotation)note).Height * ((IAnnotation)note).Frame.DirY;

            // Creat text
            Text tempText = new Text(text, dimFrame.Inverse * textLocation);
            // Only the first note of the presentation becomes text. Its location is the frame
            // origin moved down one full note height, the bottom-left corner.
            texts.Add(tempText);
        }

        /// <summary>
        /// Builds one PMI display for a feature control frame and adds it to PMIDisplaySet under
        /// referenceId. Leaders come from the attached dimension presentation when there is one,
        /// else from the symbol's first leader. Texts and frames come from the characteristic,
        /// tolerance and datum handles.
        /// </summary>
        void CreatePMIDisplay(IFeatureControlFrameSymbol fcfSymbol, int referenceId, IPlane annPlane)
        {
            // Create leaders
            // Get dimension canvas frame ( DCS )
            Matrix dimFrame = Matrix.CreateTransformToFrame(annPlane.Origin,annPlane.DirX,annPlane.DirY);
            

            // Create leaders
            IList<Leader> leaders = new List<Leader>();
            // Create witness lines
            WitnessLines witnessLines = null;
            IList<Text> texts = new List<Text>();

            // Create PMI Display of dimension
            if (fcfSymbol.DimensionPresentation != null)
            {
                // The dimension branch fills leaders, texts and witness lines; witnessLines is
                // passed to the PMIDisplay below.
                CreatePMIDisplayOfDimension(fcfSymbol.DimensionPresentation, annPlane, leaders, texts, out witnessLines);
            }
            else
            {
                // Create leader of Not Dimension
                // Get leader
                ILeader leader = fcfSymbol.GetChildren<ILeader>().GetFirstMember();

                // Get leader line
                Point3D leaderEndPoint = dimFrame.Inverse * ((IAnnotationLeaderPoint)leader.EndTerminator).Location;
                // The end terminator, the start shoulder and the start terminator become the three
                // LeaderExtend points, in that order, each moved into the annotation plane's
                // frame.
                Point3D leaderStartPoint = dimFrame.Inverse * ((IAnnotationLeaderPoint)leader.StartShoulderLeaderPoint).Location;
                // Creat leaders
                LeaderHeadForm endArrowExtend = ConvertLeaderHeadForm(leader.EndStyle);
                double arrowSize = leader.EndTerminatorEffectiveSize;
                Point3D startPoint = dimFrame.Inverse * ((IAnnotationLeaderPoint)leader.StartTerminator).Location;
                LeaderExtend leaderExtend = new LeaderExtend(leaderEndPoint,
                                                             leaderStartPoint,
                                                             startPoint,
                                                             endArrowExtend,
                                                             arrowSize);
                leaders.Add(leaderExtend);


            }

            //Create texts
            IList<FrameType> frames = new List<FrameType>();

            // Get text height of text
            int font = CreateFont(fcfSymbol.Presentation.Text.Text.WholeTextIFontProperties);
            // Font id and text height are shared by every text in this display.
            double height = fcfSymbol.Presentation.Text.Height;

            // Handle origins are given in the symbol's own frame. fcfFrame places them in model
            // space, and dimFrame.Inverse then maps them into the annotation plane.
            Matrix fcfFrame = Matrix.CreateTransformToFrame(((IAnnotation)fcfSymbol).Frame);

            // Create texts of special symbol
            IGeometricCharacteristicSymbolHandle geometricCharacteristicSybolHandle = fcfSymbol.Presentation.GeometricCharacteristicSymbolHandle;

            // Text location is the location of the left bottom corner of the frame(text boundary).

            // Generate text symbol
            Point3D textLocation = dimFrame.Inverse * fcfFrame * geometricCharacteristicSybolHandle.Origin;
            // The characteristic is written as its token string, for example POSITION gives
            // {POSITION}.
            Text text = new Text(GetStringOfSpecialSymbols(fcfSymbol.FeatureControlFrame.GeometricCharacteristicSymbol), textLocation);
            texts.Add(text);

            // Create FrameRectangular of special symbol
            FrameRectangular geometricCharacteristicSybolFrame = new FrameRectangular( textLocation ,geometricCharacteristicSybolHandle.Width, geometricCharacteristicSybolHandle.Height);
            // Each text gets a rectangle the size of its handle, anchored at the same location, so
            // texts and frames are added in step.
            frames.Add(geometricCharacteristicSybolFrame);

            // Create texts of tolerance value
            IToleranceValueHandle toleranceValueHandle = fcfSymbol.Presentation.ToleranceValueHandle;


            // Generate text tolerance symbol
            textLocation = dimFrame.Inverse *  fcfFrame * toleranceValueHandle.Origin;
            // The tolerance text goes through ReplaceSpecialSymbols, so modifier characters become
            // tokens such as {M}.
            Text toleranceText = new Text(ReplaceSpecialSymbols(toleranceValueHandle.Text.SimpleString), textLocation);
            texts.Add(toleranceText);
            // Creat FrameRectangular of text
            FrameRectangular toleranceValueFrame = new FrameRectangular(textLocation, toleranceValueHandle.Width, toleranceValueHandle.Height);
            frames.Add(toleranceValueFrame);

            // Create texts of datum feature with modifier symbol
            foreach (var handle in fcfSymbol.Presentation.DatumFeatureWithModifierHandles)
            {
                // Generate text feature symbol
                textLocation =dimFrame.Inverse * fcfFrame * handle.Origin;
                // One text and one frame for each datum handle, in enumeration order, each at that
                // handle's own origin.
                Text tempText = new Text(ReplaceSpecialSymbols( handle.Text.SimpleString), textLocation);
                texts.Add(tempText);
                // Creat FrameRectangular of text
                FrameRectangular tempTextFrame = new FrameRectangular(textLocation, handle.Width, handle.Height);
                frames.Add(tempTextFrame);
            }

            PMIDisplay PMIDisplayTemp = new PMIDisplay(annPlane,
                                                    texts,
                                                    height,
                                                    font,
                                                    leaders,
                                                    frames,
                                                    witnessLines,
                                                    referenceId);
            // referenceId ties this display to the characteristic or nominal created by the
            // caller.
            PMIDisplaySet.Add(PMIDisplayTemp);

        }

        /// <summary>
        /// Works in two passes over the part. The first registers one DatumDefinition for each
        /// master datum feature. The second visits feature-type datums and builds entities and
        /// displays for their children. The first pass must finish before datum feature symbols are
        /// matched to definitions.
        /// </summary>
        private void TraversalPartPMI(IPart masterPart)
        {
            // Create datum features
            foreach (IDatumFeature feature in masterPart.WalkChildren<IDatumFeature>(null))
            {
                //Datum feature
                IDatumFeature master = Occurrence.GetMaster(feature);
                // Several occurrences can share one master; this check builds the feature and
                // definition only once for each master.
                if (!datumFeatureSet.ContainsKey(master))
                {
                    int featureId = CreateFeature(master.Feature);
                    // The definition holds the part, a new id, the master's label and a one-item
                    // list with the created feature's id.
                    DatumDefinition definition = new DatumDefinition(masterPart, GetNextId(), master.Label, ListHelper.Create(featureId));
                    datumFeatureSet.Add(master, definition);
                }
            }




            // Create Datums
            foreach (IDatum datum in masterPart.WalkChildren<IDatum>(null))
            {
                // Only datums that are their own master and of type DatumFeature are processed, so
                // occurrence copies are skipped.
                if (Occurrence.GetMaster(datum) == datum
                    && ((IDatumPlanarBase)datum).Type == OblaLio.DatumType.DatumFeature)
                {
                    // Get and create note
                    foreach (INote note in ((IEvaluation)datum).GetChildren<INote>())
                    {
                        // Ignore including leader line of dimension
                        if (PmiAnnotationsExportHelper.IsCompositeNote(note))
                            continue;

                        // Datum symbols, geometric tolerances and notes with blank text are
                        // skipped as well; only plain notes with text become QIF notes.
                        if (note.IsDatumSymbol)
                            continue;

                        if (note.IsGeometricTolerance)
                            continue;

                        if (string.IsNullOrWhiteSpace(note.NoteText.SimpleString))
                            continue;

                        // The note id becomes the display's reference id.
                        int noteId = CreateNote(masterPart, note);
                        CreatePMIDisplay(note, noteId, ((IPlanarEvaluation)datum).Plane);
                    }

                    //Create AP242 PMI Characteristic
                    foreach (OblaLio.Annotations.IFeatureControlFrameSymbol fcfSymbol in ((IEvaluation)datum).GetChildren<OblaLio.Annotations.IFeatureControlFrameSymbol>())
                    {
                        // Create Datum Reference Frame 
                        IFeatureControlFrame master = Occurrence.GetMaster(fcfSymbol.FeatureControlFrame); 
                        
                        // A datum reference frame is created for each symbol from the master
                        // frame's datum system, and the characteristic then refers to it.
                        int datumReferenceFrame = CreateDatumReferenceFrame(masterPart, master.DatumSystem);

                        // Create characteristic
                        int refereceId = CreateCharacteristic(masterPart, master, datumReferenceFrame);
                        CreatePMIDisplay(fcfSymbol, refereceId, ((IPlanarEvaluation)datum).Plane);
                    }

                    //Create AP242 PMI DatumFeature and DatumFeatureSymbol
                    foreach (IDatumFeatureSymbol dfSymbol in ((IEvaluation)datum).GetChildren<IDatumFeatureSymbol>())
                    {
                        DatumDefinition thisDatum = null;
                        // A symbol whose datum feature got no definition in the first pass is
                        // skipped.
                        if (datumFeatureSet.TryGetValue(Occurrence.GetMaster(dfSymbol.DatumFeature), out thisDatum))
                        {
                            // The definition's part is overwritten with this part.
                            thisDatum.ParentPart = masterPart;
                            CreatePMIDisplay(dfSymbol, thisDatum.Id, ((IPlanarEvaluation)datum).Plane);
                        }
                    }

                    //Create AP242 PMI DatumTarget and DatumCalloutSymbol
                    foreach (IDatumCallout datumCallout in ((IEvaluation)datum).GetChildren<IDatumCallout>())
                    {
                        // The datum target id becomes the callout display's reference id.
                        int datumTargetId = CreateDatumTarget(masterPart, datumCallout);
                        CreatePMIDisplay(datumCallout, datumTargetId, ((IPlanarEvaluation)datum).Plane);
                    }

                    //Create AP242 PMI Dimension
                    foreach(IDimensionPresentation dimPrs in  ((IEvaluation)datum).GetChildren<IDimensionPresentation>().Filter(obj => obj.IsValid))
                    {
                        // Only valid presentations are used. A -1 from CreateDimension is still
                        // passed on as the reference id.
                        int nominalId = CreateDimension(masterPart, dimPrs);
                        CreatePMIDisplay(dimPrs, nominalId, ((IPlanarEvaluation)datum).Plane);
                    }
                }
            }
        }


        /// <summary>
        /// Run result.
        /// </summary>
        public void Run(List<AttributeParameters.DataArray> data, string xmlFile) 
        {
            //Building the tree for traversing the assembly structure. 
            for (int i = 0; i < data.Count; i++)
            {
                // Each entry's parent id is set before any traversal, so the assembly tree is
                // complete when it is walked.
                AttributeParameters.TranslatorXml.SetParentId(data, i);
            }

            // Result QIF2.0
            TraversalModel(data, xmlFile);
            // Both traversals fill the sets and the id counter that the writing steps below read,
            // so they must run before the file is opened.
            TraversalPMI(data); 

            // Output QIF Xml file
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            // Nested elements are indented by two spaces.
            writerSettings.IndentChars = "  ";
            using (XmlWriter writer = XmlWriter.Create(xmlFile, writerSettings))
            {
                // Opens the document element, which stays open until the final WriteEndElement.
                writer.WriteStartElement("QIFDocument", "http://qifstandards.org/xsd/qif2");
                writer.WriteAttributeString("versionQIF", "2.0.0");
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                // The idMax attribute that follows is taken from GetNextId only after both
                // traversals have handed out their ids.
                writer.WriteAttributeString("xsi", "schemaLocation", null, "http://qifstandards.org/xsd/qif2 ../QIFApplications/QIFDocument.xsd");


                // Attribute
                writer.WriteAttributeString("idMax", XmlConvert.ToString(GetNextId()));

                // WriteDatumDefinition
                WriteDatumDefinitions(writer);

                // WriteDatumTargetDefinition
                WriteDatumTargetDefinitions(writer);

                // WriteTransform
                WriteTransformSet(writer);

                // WriteDatumReferenceFrame
                WriteDatumReferenceFrames(writer);

                // Write Product
                writer.WriteStartElement("Product"); // <Product>                

                // Write Header
                WriteHeader(writer);

                // Geometry, topology, notes, note flags and visualization go inside Product,
                // before the parts, assemblies, components and root.
                WriteGeometrySet(writer);
                WriteTopologySet(writer);
                WriteNoteSet(writer);
                WriteNoteFlagSet(writer);
                WriteVisualizationSet(writer);

                //Write part
                WritePartSet(writer,data);
               
                //Write assembly 
                WriteAssemblySet(writer);

                //Write component 
                WriteComponentSet(writer);

                //Write root
                WriteRoot(writer, data.Count > 1);

                //End of Product
                writer.WriteEndElement(); // </Product>

                // Write AP242 PMI
                WriteFeatures(writer);
                // Features and characteristics are written after Product closes, as direct
                // children of the document element.
                WriteCharacteristics(writer);

                // Closes the document element; leaving the using block disposes the writer and
                // closes the file.
                writer.WriteEndElement();
                writer.Flush();
            }
        }

        private void WriteTransformSet(XmlWriter writer)
        {
            // An empty transform set writes no Transforms element at all.
            if (transformSet.Count > 0)
            {
                writer.WriteStartElement("Transforms");
                // N carries the entry count; for example, three matrices give N=3 and three child
                // transforms.
                writer.WriteAttributeString("N", XmlConvert.ToString(transformSet.Count));
                foreach (KeyValuePair<Matrix, int> pair in transformSet)
                {
                    // Each matrix is written with the id stored as its value.
                    WriteTransform(writer, pair.Key, pair.Value);

                }
                writer.WriteEndElement();
            }
        }


        #endregion


    }
}
