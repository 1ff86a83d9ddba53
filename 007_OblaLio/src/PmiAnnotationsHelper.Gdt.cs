/*
 * Turns imported PMI annotation data into model content. InsertGDT converts a PmiAnnotationGDT
 * into note text that holds a geometric tolerance with up to two feature control frames. For a new
 * note it also shifts the note by its anchor position and attaches leaders; it relies on
 * ConvertToleranceType, GetTextFromRTFString and GetDerivedPointGeometry, and reads the shared
 * fields plane, datum, layer, importedHiddenAnnotations and part. The other helpers copy notes and
 * line segments into blocks, find datum features by label, split datum label text, pull numbers
 * and qualifiers out of tolerance text, and bind a pattern count reference into a dimension note.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Pmi;
using AnchorPosition = OblaLio.Pmi.AnchorPosition;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class PmiAnnotationsHelper
	{
		/// <summary>
		/// Copies a note into a block and returns the copy, or null when the note or its frame is
		/// missing. The copy gets a free frame: the original frame transformed by the inverse of
		/// transformToFrame.
		/// </summary>
		private INote TryAddNoteToBlock(INote note, IBlock block, Matrix transformToFrame, double scale)
		{
			if (note == null)
				return null;
			IFrame annotationFrame = note.Frame;
			if (annotationFrame == null)
				return null;
			IEvaluatedAnnotationFrame newFrame = AnnotationFrameFactory.CreateFreeFrame(block, annotationFrame.CreateTransformedCopy(transformToFrame.Inverse));
			INote createdNote = Note.CreateCopy(note, block, newFrame);
			// View-space sizes are scaled by the note's own model scale times the caller's scale.
			// For example, a model scale of 2 and a scale of 0.5 leave them unchanged.
			createdNote.ScaleViewSpaceValues((note.TransformToModelScale * scale), false);
			// The colour is copied only when the note's master implements IHasMasterColor.
			// Otherwise the copy keeps whatever colour Note.CreateCopy gave it.
			IHasMasterColor hmc = Occurrence.GetMaster(note) as IHasMasterColor;
			if (hmc != null)
			{
				AppearanceHelper.SetColor(createdNote, hmc.MasterOverrideColor);
			}

			return createdNote;
		}

		/// <summary>
		/// Try Add Sketch Curve To Block
		/// </summary>
		/// <param name="lineSeg">Represent the input <see cref="LineSegment"/> for the curve</param>
		/// <param name="block">Represent the input <see cref="IBlock"/> block</param>
		/// <param name="presentation">Represent the input <see cref="IPresentation"/></param>
		/// <param name="transform">Represent the input frame <see cref="Matrix"/></param>
		private void TryAddSketchCurveToBlock(LineSegment lineSeg, IBlock block, IPresentation presentation, Matrix transform)
		{
			// A null segment, or one that TrimmedCurve.Create cannot turn into a curve, adds
			// nothing.
			if (lineSeg == null)
				return;
			SketchCurveCreationInfo sketchCurveCreationInfo = new SketchCurveCreationInfo(block, presentation.DefaultLayer);
			ITrimmedCurve newLine = TrimmedCurve.Create(lineSeg, transform);
			if (newLine == null)
				return;

			// disallow tiny edges, due to the presence of zero-length arrows in some GD&Ts
			if (newLine.GetCurve<IPointCurve>() == null && TrimmedCurve.IsTiny(newLine))
				return;

			ISketchCurve newSketchCurve = SketchCurve.CreateComplete(sketchCurveCreationInfo, newLine);
		}

		/// <summary>
		/// Extract the plain text from an RTF string
		/// </summary>
		/// <param name="rtfString">Represent the input RTF string</param>
		/// <returns>Represent the extracted text string</returns>
		private string GetTextFromRTFString(string rtfString)
		{
			// Only regular text runs add to the result; any other run type is dropped. A null or
			// empty run list gives an empty string.
			IList<ITextRun> runs = RtfReader.MakeRunsFromRtf(rtfString);
			if (runs == null || runs.Count == 0)
				return String.Empty;
			else
			{
				string strTmp = String.Empty;
				foreach (ITextRun run in runs)
				{
					IRegularTextRun rR = run as IRegularTextRun;
					if (rR != null)
					{
						// Runs are joined with no separator, so runs "0." and "05" give "0.05".
						strTmp += rR.Text;
					}
				}
				return strTmp;
			}
		}

		/// <summary>
		/// Convert eToleranceType to GeometricCharacteristicSymbol
		/// </summary>
		/// <param name="tolType">Represent the input <see cref="ToleranceType"/></param>
		/// <returns>Represent the converted <see cref="GeometricCharacteristicSymbol"/></returns>
		private GeometricCharacteristicSymbol ConvertToleranceType(ToleranceType tolType)
		{
			// Input values with no case, such as NoGeometryToleranceType, fall through and map to
			// None.
			GeometricCharacteristicSymbol gSym = GeometricCharacteristicSymbol.None;
			switch (tolType)
			{
				case ToleranceType.Straightness:
					gSym = GeometricCharacteristicSymbol.STRAIGHTNESS;
					break;
				case ToleranceType.Flatness:
					gSym = GeometricCharacteristicSymbol.FLATNESS;
					break;
				case ToleranceType.Circularity:
					gSym = GeometricCharacteristicSymbol.CIRCULARITY;
					break;
				case ToleranceType.Cylindricity:
					gSym = GeometricCharacteristicSymbol.CYLINDRICITY;
					break;
				case ToleranceType.ProfileOfALine:
					gSym = GeometricCharacteristicSymbol.PROFILE_OF_A_LINE;
					break;
				case ToleranceType.ProfileOfASurface:
					gSym = GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE;
					break;
				case ToleranceType.Angularity:
					gSym = GeometricCharacteristicSymbol.ANGULARITY;
					break;
				case ToleranceType.Perpendicularity:
					gSym = GeometricCharacteristicSymbol.PERPENDICULARITY;
					break;
				case ToleranceType.Parallelism:
					gSym = GeometricCharacteristicSymbol.PARALLELISM;
					break;
				case ToleranceType.UnknownToleranceType:
					gSym = GeometricCharacteristicSymbol.None;
					break;
				case ToleranceType.Position:
					gSym = GeometricCharacteristicSymbol.POSITION;
					break;
				case ToleranceType.Coaxiality:
					gSym = GeometricCharacteristicSymbol.POSITION;
					break;
				case ToleranceType.Symmetry:
					gSym = GeometricCharacteristicSymbol.SYMMETRY;
					break;
				case ToleranceType.CircularRunout:
					gSym = GeometricCharacteristicSymbol.CIRCULAR_RUNOUT;
					break;
				case ToleranceType.TotalRunout:
					gSym = GeometricCharacteristicSymbol.TOTAL_RUNOUT;
					break;
				// LineProfile and SurfaceProfile share their symbols with ProfileOfALine and
				// ProfileOfASurface, so these two pairs produce the same output.
				case ToleranceType.LineProfile:
					gSym = GeometricCharacteristicSymbol.PROFILE_OF_A_LINE;
					break;
				case ToleranceType.SurfaceProfile:
					gSym = GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE;
					break;
			}
			return gSym;
		}

		/// <summary>
		/// Insert gdt to a new text or into a exist text
		/// </summary>
		/// <param name="pmiAnnotationGDT">Represent the input <see cref="PmiAnnotationGDT"/></param>
		/// <param name="intoThisText">Represent the input text <see cref="IText"/></param>
		/// <returns>Represent the created text <see cref="IText"/></returns>
		private IText InsertGDT(PmiAnnotationGDT pmiAnnotationGDT, IText intoThisText)
		{
			// Returns null, and creates nothing, when the first feature control frame has no
			// geometric tolerance type. The code reads index 0 without a check, so at least one
			// frame is expected.
			if (pmiAnnotationGDT.FeatureControlFrames[0].ToleranceType == ToleranceType.NoGeometryToleranceType)
			{
				return null;
			}

			IText tx;
			INote note = null;
			Matrix transform = Matrix.Identity;

			int startPosition, endPosition;
			// Create a new text if intoThisText is null
			if (intoThisText == null)
			{
				Point3D origin = new Point3D(pmiAnnotationGDT.Origin[0], pmiAnnotationGDT.Origin[1], pmiAnnotationGDT.Origin[2]);
				transform = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
				origin = transform * origin;
				CreateNoteCommand.Execute((IPlanarEvaluation)datum, origin, pmiAnnotationGDT.Hidden ? importedHiddenAnnotations : layer, out note);
				tx = note.NoteText;
				// The note command fills the new note with default content. Clearing it leaves
				// only what this method inserts.
				tx.DeleteAll(); // For new text we have to remove all generated contents by command
			}
			else
			{
				tx = intoThisText;
				// A newline separates the existing content from the new start text, unless the
				// start text is RTF.
				if (!IsRTFString(pmiAnnotationGDT.TextToInsertAtStart))
				{
					tx.InsertText(-1, "\n");
				}
				InsertText(tx, -1, pmiAnnotationGDT.TextToInsertAtStart, true);
				// note stays null when the existing text has no parent note, and it is passed that
				// way to InsertGeometricTolerance.
				if (tx.ParentNote != null)
					note = tx.ParentNote;
			}
			// startPosition is taken before the tolerance is inserted, so the later font change
			// covers the tolerance and the text after it. endPosition stays -1 on the new-note
			// path.
			startPosition = tx.TextLength + 1;
			endPosition = -1;
			IGeometricTolerancePresentation gt;
			ITextReference reference;
			if (GeometricTolerancePresentation.InsertGeometricTolerance(note, -1, out gt, out reference))
			{
				gt.CompositeFrame = pmiAnnotationGDT.IsComposite;

				// Builds at most two frames. The second is processed only when it is not empty,
				// and MaterialCondition, FreeState and TangentPlane are indexed by the same i.
				for (int i = 0; i < 2; i++)
				{
					if (i == 1 && pmiAnnotationGDT.FeatureControlFrames[i].IsEmpty)
						break;
					// A non-empty second frame with no geometric tolerance type switches the whole
					// tolerance to a composite frame.
					if (i == 1 && !pmiAnnotationGDT.FeatureControlFrames[i].IsEmpty &&
						pmiAnnotationGDT.FeatureControlFrames[i].ToleranceType == ToleranceType.NoGeometryToleranceType && !gt.CompositeFrame)
						gt.CompositeFrame = true;
					GeometricCharacteristicSymbol geometricCharacteristic = ConvertToleranceType(pmiAnnotationGDT.FeatureControlFrames[i].ToleranceType);

					string tolerance = string.Empty;
					double? tolerance1Value = null;

					// The diameter-style prefix is written first so that the numeric value follows
					// it.
					switch (pmiAnnotationGDT.FeatureControlFrames[i].DiameterModifier)
					{
						case ToleranceValueType.DiamerSymbol:
							{
								tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER);
							}
							break;
						case ToleranceValueType.SphericalDiamerSymbol:
							{
								tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.SphericalDiameterSymbol);
							}
							break;
						case ToleranceValueType.SpherialRadiusSymbol:
							{
								tolerance = tolerance + "S" + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER);
							}
							break;
					}

					if (!String.IsNullOrEmpty(pmiAnnotationGDT.FeatureControlFrames[i].Tolerance1))
					{
						try
						{
							// This parse uses the current culture. On failure the exception
							// message goes to the trace and tolerance1Value stays null.
							tolerance1Value = Convert.ToDouble(pmiAnnotationGDT.FeatureControlFrames[i].Tolerance1);
						}
						catch (Exception ex)
						{
							Trace.WriteLine(ex.Message);
						}
					}

					if (!tolerance1Value.HasValue)
					{
						// An unparsable or empty Tolerance1 is used as the whole tolerance string,
						// taking the place of any prefix built above.
						tolerance = pmiAnnotationGDT.FeatureControlFrames[i].Tolerance1;
					}
					else if (tolerance1Value.Value < 0)
					{
						// A negative value makes the code use the annotation's Text instead of the
						// number. The "(M)", "(L)" and "(U)" markers and the literal circled-L and
						// diameter characters are swapped for the helper's GD&T symbols.
						string createdText = pmiAnnotationGDT.Text;
						if (createdText.IndexOf("(M)") > -1)
						{
							createdText = createdText.Replace("(M)", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION));
						}
						if (createdText.IndexOf("(L)") > -1)
						{
							createdText = createdText.Replace("(L)", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION));
						}
						if (createdText.IndexOf("(U)") > -1)
						{
							createdText = createdText.Replace("(U)", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.UNILATERAL));
						}
						string strLeastMC = "Ⓛ";
						if (createdText.IndexOf(strLeastMC) > -1)
						{
							createdText = createdText.Replace(strLeastMC, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION));
						}
						string strDiameter = "⌀";
						if (createdText.IndexOf(strDiameter) > -1)
						{
							createdText = createdText.Replace(strDiameter, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER));
						}
						// Text is split on TextDelimiter. Part 0 joins the tolerance, part 1 goes
						// in at position -2 between newlines, and part 2 goes at the end after a
						// newline. Empty parts 1 and 2 are skipped.
						string[] texts = createdText.Split(pmiAnnotationGDT.TextDelimiter);
						if (texts.Length > 0)
						{
							tolerance += texts[0];
						}
						if (texts.Length > 1 && !String.IsNullOrEmpty(texts[1]))
						{
							tx.InsertText(-2, "\n" + texts[1] + "\n");
						}
						if (texts.Length > 2 && !String.IsNullOrEmpty(texts[2]))
						{
							tx.InsertText(-1, "\n" + texts[2]);
						}
					}
					else
					{
						IUnits dimensionUnits;
						IUnits displayUnits;
						// Formats the value in the part's dimension units without a unit symbol.
						DimensionTextHelper.GetDimensionDisplayUnits(null, part, out dimensionUnits, out displayUnits);
						Units unit = new Units(dimensionUnits);
						unit.LengthProperties.SymbolDisplay = false;
						string toleranceValue = Length.Format(tolerance1Value.Value, unit, false);
						// Trailing zeros are trimmed only when a dot is present, so "2.500"
						// becomes "2.5" and "2.000" becomes "2" once the lone dot is removed. A
						// result trimmed to nothing becomes "0".
						if (toleranceValue.Contains("."))
						{
							toleranceValue = toleranceValue.TrimEnd('0');
						}
						toleranceValue = toleranceValue.TrimEnd('.');
						toleranceValue = toleranceValue.TrimEnd(',');
						if (String.IsNullOrEmpty(toleranceValue))
							toleranceValue = "0";
						tolerance += toleranceValue;

						if (i == 0)
						{
							// Only the first frame gets the projected tolerance zone symbol and
							// length, and only when that length is non-zero.
							if (pmiAnnotationGDT.ProjectedToleranceLength != 0.0)
							{
								tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE) + Length.Format(pmiAnnotationGDT.ProjectedToleranceLength, unit, false);
							}
						}
					}

					// Modifiers are appended after the value in a fixed order: material condition,
					// then free state, then tangent plane.
					switch (pmiAnnotationGDT.MaterialCondition[i])
					{
						case ToleranceModifier.AnyPointWithin:
							tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION);
							break;
						case ToleranceModifier.AllOver:
							tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION);
							break;
						case ToleranceModifier.TwistBorder:
							tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TwoTangentPlusSymbol);
							break;
					}

					if (pmiAnnotationGDT.FreeState[i] == ToleranceModifier.FreeState)
					{
						tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FREE_STATE);
					}
					if (pmiAnnotationGDT.TangentPlane[i] == ToleranceModifier.Tangent)
					{
						tolerance = tolerance + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.TANGENT_PLANE);
					}

					string tolerance2 = pmiAnnotationGDT.FeatureControlFrames[i].Tolerance2;

					// Unused datum slots stay empty strings, and references past the third are
					// ignored.
					string[] datumRefs = new string[] { "", "", "" };
					DatumReferenceList datumReferenceList = pmiAnnotationGDT.FeatureControlFrames[i].DatumReferenceList;
					for (int j = 0; j < datumReferenceList.Count && j < 3; j++)
					{
						datumRefs[j] = datumReferenceList[j].Label;
						// Only "(M)" and "(L)" are replaced in datum labels. Other markers are
						// kept as written.
						if (datumRefs[j].IndexOf("(M)") > -1)
						{
							datumRefs[j] = datumRefs[j].Replace("(M)", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION));
						}
						if (datumRefs[j].IndexOf("(L)") > -1)
						{
							datumRefs[j] = datumRefs[j].Replace("(L)", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION));
						}
					}

					// Any RTF part is reduced to its plain text before the frame is built.
					FeatureControlFrame frame = new FeatureControlFrame(geometricCharacteristic, IsRTFString(tolerance) ? GetTextFromRTFString(tolerance) : tolerance, IsRTFString(tolerance2) ? GetTextFromRTFString(tolerance2) : tolerance2, IsRTFString(datumRefs[0]) ? GetTextFromRTFString(datumRefs[0]) : datumRefs[0], IsRTFString(datumRefs[1]) ? GetTextFromRTFString(datumRefs[1]) : datumRefs[1], IsRTFString(datumRefs[2]) ? GetTextFromRTFString(datumRefs[2]) : datumRefs[2]);

					// Frames that already exist in the presentation are overwritten at index i;
					// missing ones are appended.
					if (i < gt.Count)
					{
						gt[i] = frame;
					}
					else if (i >= gt.Count)
					{
						// Add new framew
						gt.Add(frame);
					}
				}
			}
			// Only a newly created note is moved and given leaders. Existing text instead gets the
			// end text appended.
			if (intoThisText == null)
			{
				// TopLeft needs no shift, so the note's origin counts as its top-left corner. For
				// example, a 40 by 10 note at BottomRight moves by (-40, 10) in frame axes before
				// transform maps the shift to the model.
				double noteW = note.Width, noteH = note.Height, dx = 0, dy = 0;
				switch (pmiAnnotationGDT.AnchorPosition)
				{
					case AnchorPosition.TopLeft:
						dx = 0;
						dy = 0;
						break;
					case AnchorPosition.CenterLeft:
						dx = 0;
						dy = noteH / 2;
						break;
					case AnchorPosition.BottomLeft:
						dx = 0;
						dy = noteH;
						break;
					case AnchorPosition.TopCenter:
						dx = -noteW / 2;
						dy = 0;
						break;
					case AnchorPosition.Center:
						dx = -noteW / 2;
						dy = noteH / 2;
						break;
					case AnchorPosition.BottomCenter:
						dx = -noteW / 2;
						dy = noteH;
						break;
					case AnchorPosition.TopRight:
						dx = -noteW;
						dy = 0;
						break;
					case AnchorPosition.CenterRight:
						dx = -noteW;
						dy = dy = noteH / 2;
						break;
					case AnchorPosition.BottomRight:
						dx = -noteW;
						dy = noteH;
						break;
				}
				Vector delta = new Vector(dx, dy, 0);
				delta = transform * delta;
				note.Frame = new Frame(note.Frame, Matrix.CreateTranslation(delta));
				foreach (PmiLeader pmiLeader in pmiAnnotationGDT.Leaders)
				{
					// Leaders with no points are skipped. The last point of each leader is used as
					// the arrow tip.
					if (pmiLeader.Count < 1)
						continue;
					Point3D arrowOrigin = new Point3D(pmiLeader[pmiLeader.Count - 1][0], pmiLeader[pmiLeader.Count - 1][1], pmiLeader[pmiLeader.Count - 1][2]);
					arrowOrigin = transform * arrowOrigin;

					ITextConnectPointTag tag = TextConnectPointTagHelper.CreateSideConnectTag(TextConnectPointEdge.Right, TextSideConnectPointLocation.CenterLeft);
					// The side is picked by comparing raw PMI x values before the transform. A tip
					// to the right of the origin connects on the note's right edge, otherwise on
					// its left edge.
					if (pmiAnnotationGDT.Origin[0] < pmiLeader[pmiLeader.Count - 1][0])
					{
						tag = TextConnectPointTagHelper.CreateSideConnectTag(TextConnectPointEdge.Right, TextSideConnectPointLocation.CenterLeft);
					}
					else
					{
						tag = TextConnectPointTagHelper.CreateSideConnectTag(TextConnectPointEdge.Left, TextSideConnectPointLocation.CenterLeft);
					}
					IDerivedPointGeometry pointGeo = GetDerivedPointGeometry(pmiAnnotationGDT, arrowOrigin);
					ILeader leader = LeaderHelper.AddLeader(note, tag, pointGeo);
					// Arrow length and width overrides are set only when non-zero, so zero keeps
					// the leader defaults.
					if (pmiLeader.Arrow.ArrowLength != 0)
						leader.EndArrowOverrideLength = pmiLeader.Arrow.ArrowLength;
					if (pmiLeader.Arrow.ArrowWidth != 0)
						leader.EndArrowOverrideWidth = pmiLeader.Arrow.ArrowWidth;
					leader.EndStyle = new LeaderTerminatorStyle(pmiLeader.Arrow.ArrowShape, pmiLeader.Arrow.ArrowFillStyle);
					// For ArrowLines ends, a non-zero arrow length also sets the terminator size.
					if (leader.EndStyle.Shape == LeaderTerminatorShape.ArrowLines && pmiLeader.Arrow.ArrowLength != 0)
					{
						leader.EndTerminatorOverrideSize = pmiLeader.Arrow.ArrowLength;
					}
					leader.AllAround = pmiLeader.AllAround;
				}

			}
			else
			{
				// endPosition marks the end of the tolerance so the end text falls outside the
				// font range.
				endPosition = tx.TextLength + 1;
				InsertText(tx, -1, pmiAnnotationGDT.TextToInsertAtEnd, false);
			}

			// Apply Font
			if (!string.IsNullOrWhiteSpace(pmiAnnotationGDT.FontName))
			{
				var prop = new FontProperties { FontName = pmiAnnotationGDT.FontName };
				tx.SetSelection(startPosition, endPosition);
				tx.SetFontProperties(prop);
				tx.ClearSelection();
			}
			return tx;
		}

		/// <summary>
		/// Find the <see cref="IDatumFeature"/> of the defined datum
		/// </summary>
		/// <param name="datumFeatures">Represent the input dictionlary object whose key is the pmi id of the datum and value is <see cref="IDatumFeature"/> interface</param>
		/// <param name="label">Represent the input label</param>
		/// <returns>Represent the found <see cref="IDatumFeature"/></returns>
		private static IDatumFeature FindDatumFeature(IDictionary<int, IDatumFeature> datumFeatures, string label)
		{
			// Linear scan that ignores the dictionary keys and compares labels with exact,
			// case-sensitive string equality. It returns the first match in enumeration order, or
			// null when no feature has the label.
			foreach (IDatumFeature datumFeature in datumFeatures.Values)
			{
				if (datumFeature.Label == label)
				{
					return datumFeature;
				}
			}
			return null;
		}

		/// <summary>
		/// extract the datum label from the input text
		/// For example if the text is "A-B-C" then the return value will be { "A", "B", "C"}
		/// </summary>
		/// <param name="datumLabel">Represent the input label</param>
		/// <returns>Represent the extracted labels</returns>
		static private IList<string> ExtactDatumLabels(string datumLabel)
		{
			IList<string> labels = new List<string>();
			char split = '-';
			// Splits on '-'. Each trimmed piece keeps only its leading run of uppercase A–Z
			// letters, and pieces with no such run are dropped. So " AB(M) - C " gives {"AB", "C"}
			// and "A--B" gives {"A", "B"}.
			IList<string> strArray = CollectionHelper.ToList(datumLabel.Split(split));
			if (strArray.Count == 0)
			{
				strArray.Add(datumLabel);
			}
			foreach (string str in strArray)
			{
				StringBuilder sb = new StringBuilder();
				string trimedLabel = str.Trim();
				for (int totalIndex = 0; totalIndex < trimedLabel.Length;totalIndex ++)
				{
					char label = trimedLabel[totalIndex];
					if (label < 'A' || label > 'Z')
						break;
					sb.Append(label);
				}
				if (!String.IsNullOrEmpty(sb.ToString()))
					labels.Add(sb.ToString());
			}
			return labels;
		}

		/// <summary>
		/// Extract the number value from the input text
		/// </summary>
		/// <param name="text">Represent the input text</param>
		/// <param name="unitScale">Represent the specified unit scale of the value</param>
		/// <param name="value">Represent the returned value</param>
		/// <param name="unequallyDisposedProfileValue">Represent the returned value for UnequallyDisposedProfileValue</param>
		/// <param name="minimumProjectedToleranceZoneHeight">Represent the returned value for MinimumProjectedToleranceZoneHeight</param>
		/// <returns>true if extract success</returns>
		private static bool TryGetNumericalValueFromText(string text, double unitScale, out double? value, out double? unequallyDisposedProfileValue, out double? minimumProjectedToleranceZoneHeight)
		{
			value = null;
			unequallyDisposedProfileValue = null;
			minimumProjectedToleranceZoneHeight = null;
			// Text that is exactly one number, with optional sign, fraction and exponent, is
			// parsed with the invariant culture and returned at once.
			string matchEXPRESS = @"^(-?\d+)(\.\d+)?([Ee][+-]?\d+)?$";
			if (Regex.Matches(text, matchEXPRESS).Count == 1)
			{
				value = Convert.ToDouble(text, CultureInfo.InvariantCulture);
				return true;
			}

			string matchStr = @"(-?\d+)(\.\d+)?([Ee][+-]?\d+)?";
			string strDiameter = "⌀";
			// Otherwise each number found in the text is classified by the characters just before
			// it. A number found later overwrites an earlier one of the same kind.
			var matches = Regex.Matches(text, matchStr);
			foreach (Match match in matches)
			{
				double temp = 0.0;
				try
				{
					temp = Convert.ToDouble(match.Value, CultureInfo.InvariantCulture);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
					return false;
				}
				// A number at the start of the text, or just after a diameter symbol, becomes the
				// main value. For example, "⌀0.5" with unitScale 0.001 gives 0.0005.
				if (match.Index == 0)
				{
					value = temp * unitScale;
				}
				else if (match.Index >= 1)
				{
					// The substring runs from one character before the match, so each StartsWith
					// test checks the symbol directly ahead of the number.
					string preStr1 = text.Substring(match.Index - 1);
					if (preStr1.StartsWith(strDiameter) || preStr1.StartsWith(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DIAMETER)))
					{
						value = temp * unitScale;
					}
					else if (preStr1.StartsWith(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PROJECTED_TOLERANCE_ZONE)))
					{
						minimumProjectedToleranceZoneHeight = temp * unitScale;
					}
					else if (preStr1.StartsWith(GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.UNILATERAL)))
					{
						unequallyDisposedProfileValue = temp * unitScale;
					}
					else if (match.Index - 3 >= 0)
					{
						string preStr2 = text.Substring(match.Index - 3);
						if (preStr2.StartsWith("(U)") ||
							preStr2.StartsWith("{U}"))
						{
							unequallyDisposedProfileValue = temp * unitScale;
						}
						else if (preStr2.StartsWith("{P}"))
						{
							minimumProjectedToleranceZoneHeight = temp * unitScale;
						}
					}
				}
			}
			// Success needs a main value. Text that holds only qualifier values returns false,
			// even though those outputs may be set.
			if (!value.HasValue)
				return false;
			return true;
		}

		/// <summary>
		/// Try insert the pattern count text to the input dimension presentation
		/// When insert the text a <see cref="PatternCountTextReference"/> will be created and bind to the input pattern
		/// </summary>
		/// <param name="dimPresentation">Represent the input <see cref="IDimensionPresentation"></see></param>
		/// <param name="pattern">Represent the input <see cref="IPattern"/> object</param>
		/// <param name="insertedRef">Represent the inserted <see cref="PatternCountTextReference"/></param>
		/// <returns>Represent the operation result</returns>
		private bool TryCreatePatternCountTextReference(IDimensionPresentation dimPresentation, IPattern pattern, out PatternCountTextReference insertedRef)
		{
			// insertedRef is assigned before the insertion is attempted, so on a false result from
			// the insert it still holds the new reference.
			insertedRef = null;
			if (dimPresentation == null || pattern == null)
				return false;

			// Only the first note of the dimension presentation receives the reference.
			INote note = dimPresentation.Notes.GetFirstMember();
			if (note == null)
				return false;
			IText noteText = note.NoteText;
			insertedRef = new PatternCountTextReference(pattern, PatternCountTextReference.NumberOfPlacesTag);
			// A space goes in at position 1, and the reference is then inserted at that same
			// position. The method reports success when InsertReference returns non-null.
			noteText.InsertText(1, " ");
			return noteText.InsertReference(1, insertedRef) != null;
		}
	}
}
