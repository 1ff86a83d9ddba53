/*
 * Creates a geometric tolerance frame annotation in a model or drawing window, with an optional
 * size dimension, extra frame symbols, a datum feature symbol and a leader. Each public
 * constructor sets one starting point: a characteristic with faces or a pattern and datum lists,
 * an existing frame with a face, or a size dimension representation with faces. Apply builds the
 * frame when none was given, finds or makes the parent annotation plane through
 * TryGetAnnotationPlane and ShowDatumCommand, places a free frame at the cursor, creates the
 * dimension through the two Try helpers, links tolerances, then creates symbols and the leader.
 * Finally clears the static hint plane shared by all instances.
 */
#region Using directives

using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace OblaLio.Commands
{
    /// <summary>
    /// Command used to create a feature control frame
    /// </summary>
    [Command(AutoComplete = true, IsDynamic = true, SkipGlobalDefinitionUpdatesOnApply = true)]
    public sealed class CreateFeatureControlFrameSymbolCommand : ICommand
    {
        #region Variables
        /// <summary>
        /// Source of the evaluation context, the active design context, the active view projection
        /// used to orient every derived plane, and the root context's current layer; Apply does
        /// nothing when it is null.
        /// </summary>
        private readonly IInteractionWindow window;
        /// <summary>
        /// Read in two ways: Apply uses it directly as the symbol's parent when it is an IDatum,
        /// and TryGetAnnotationPlane takes a hint plane from it when it is a datum or a nominal
        /// face.
        /// </summary>
        private readonly IEvaluation lastPreselection;
        /// <summary>
        /// The sphere, cylinder, runout, surface, torus and pattern cases of TryGetAnnotationPlane
        /// build their plane from this point, so when it has no value those cases return false and
        /// Apply falls back to previousAnnotationPlane.
        /// </summary>
        private readonly Point3D? lastPreselectionPoint;
        private readonly IEvaluation parent;
        /// <summary>
        /// Apply intersects this ray with the parent plane to get the point where the free frame,
        /// the dimension and attached symbols are placed.
        /// </summary>
        private readonly ICursorRay cursorRay;
        /// <summary>
        /// When null, Apply puts a newly created frame on the window's current layer instead.
        /// </summary>
        private readonly ILayer layer;
        private readonly IPlane previousAnnotationPlane;
        /// <summary>
        /// When true, Apply skips TryGetAnnotationPlane, uses previousAnnotationPlane as it is, and
        /// does not shift the placement point sideways.
        /// </summary>
        private readonly bool enforcePreviousAnnotationPlane;
        /// <summary>
        /// When true, Apply returns right after the frame step, so no plane, dimension, symbol or
        /// leader is made; the first public constructor always passes false.
        /// </summary>
        private readonly bool dontMakeAnnotationPlane;
        /// <summary>
        /// Static, so one value is seen by every instance; TryGetAnnotationPlane sets it from a
        /// perpendicular preselected datum or face, and it stays set until some instance's Finally
        /// clears it.
        /// </summary>
        private static IPlane hintPlaneFromPreselection;

        /// <summary>
        /// Either passed in by the second public constructor or created by Apply; every step after
        /// the frame step reads it, so Apply needs it set by then.
        /// </summary>
        private IFeatureControlFrame featureControlFrame;
        /// <summary>
        /// When set, Name changes, TryGetAnnotationPlane reads the command's faces instead of the
        /// frame's, this representation receives the new dimension, and no frame symbol is created
        /// at the end of Apply.
        /// </summary>
        private IDimensionRepresentation selectedDimensionRepresentation;
        private IDatumFeature datumFeatureToAttach;
        /// <summary>
        /// Held by reference, not copied; Apply creates one symbol per entry in the shared free
        /// frame and picks out the one whose frame is featureControlFrame.
        /// </summary>
        private List<IFeatureControlFrame> featureControlFramesToAttach;
        /// <summary>
        /// Output of Apply, read through NewFeatureControlFrameSymbol and used as the leader's
        /// owner.
        /// </summary>
        private IFeatureControlFrameSymbol featureControlFrameSymbol;
        /// <summary>
        /// No constructor sets this; Apply fills it from a preselected datum or from the datum
        /// ShowDatumCommand picks, and both Try dimension helpers use its plane as the projection
        /// plane.
        /// </summary>
        private IPlanarEvaluation featureControlFrameSymbolParent;
        /// <summary>
        /// Set false at the start of Apply, true when a new frame is made or Apply reaches its end,
        /// and forced false by Finally when the command did not succeed.
        /// </summary>
        private bool commandResult = false;
        private bool aborted = false;
        /// <summary>
        /// Only the first public constructor sets this; Apply compares it with POSITION and
        /// PROFILE_OF_A_SURFACE, while CanUse and TryGetAnnotationPlane read the frame's own
        /// characteristic instead.
        /// </summary>
        private GeometricCharacteristicSymbol geometricCharacteristicSymbol;
        /// <summary>
        /// Never null: the private constructor makes an empty list, which the second public
        /// constructor adds one face to and the others replace with a copy.
        /// </summary>
        private List<INominalFace> faces;
        private IPattern pattern;
        /// <summary>
        /// Index 0 holds the primary datums, 1 the secondary and 2 the tertiary; lists past index 2
        /// are not read. A null value stops Apply from creating a new frame.
        /// </summary>
        private List<List<IDatumFeature>> datumReferences;
        /// <summary>
        /// When this or selectedDatumFeatureSymbol is set, Apply adds the new symbol to that
        /// annotation's parent instead of making a plane and a free placement.
        /// </summary>
        private IFeatureControlFrameSymbol selectedFeatureControlFrameSymbol;
        private IDatumFeatureSymbol selectedDatumFeatureSymbol;
        /// <summary>
        /// When null, Apply adds no leader.
        /// </summary>
        private IDerivedPointGeometry leaderEndPointGeometry;
        /// <summary>
        /// Not readonly because Apply switches it to SizeCallout when the frame has a median plane,
        /// which then steers dimension creation.
        /// </summary>
        private AttachmentTechnique attachmentTechnique;
        /// <summary>
        /// Handed to the DatumSystem of a newly created frame.
        /// </summary>
        private IDatumReferenceFrameEval selectedDRF;
        /// <summary>
        /// Cache for Name, filled on the first read that has a dimension representation.
        /// </summary>
        private string showSizeDimensionCommandName;
        #endregion

        /// <summary>
        /// The parts every form shares: the window, the last preselection and its point, the
        /// cursor ray, the previous annotation plane and whether it is enforced, the parent to
        /// place on (a drawing sheet, or null in a 3D window), the layer (null: the active one),
        /// whether only the model frame is made, the leader end, the attachment and the datum
        /// reference frame.
        /// </summary>
        private CreateFeatureControlFrameSymbolCommand(IInteractionWindow window, IEvaluation lastPreselection, Point3D? lastPreselectionPoint,
            IDerivedPointGeometry leaderEndPointGeometry, ICursorRay cursorRay, IPlane previousAnnotationPlane, bool enforcePreviousAnnotationPlane,
            IEvaluation parent, ILayer layer, AttachmentTechnique attachmentTechnique, bool dontMakeAnnotationPlane, IDatumReferenceFrameEval selectedDRF)
        {
            this.window = window;
            this.lastPreselection = lastPreselection;
            this.lastPreselectionPoint = lastPreselectionPoint;
            this.leaderEndPointGeometry = leaderEndPointGeometry;
            this.cursorRay = cursorRay;
            this.previousAnnotationPlane = previousAnnotationPlane;
            this.enforcePreviousAnnotationPlane = enforcePreviousAnnotationPlane;
            this.parent = parent;
            this.layer = layer;
            this.attachmentTechnique = attachmentTechnique;
            this.dontMakeAnnotationPlane = dontMakeAnnotationPlane;
            this.selectedDRF = selectedDRF;
            // Starts empty so the second public constructor can add its single face while the
            // other two replace the list with their own copy.
            faces = new List<INominalFace>();
        }

        /// <summary>
        /// A new frame of the given characteristic on the faces (or pattern) with the datum
        /// references, or an edit of a picked frame symbol or datum feature symbol.
        /// </summary>
        public CreateFeatureControlFrameSymbolCommand(IInteractionWindow window, IEvaluation lastPreselection, Point3D? lastPreselectionPoint,
            GeometricCharacteristicSymbol geometricCharacteristicSymbol, List<INominalFace> faces, IPattern pattern, List<List<IDatumFeature>> datumReferences,
            IFeatureControlFrameSymbol selectedFeatureControlFrameSymbol, IDatumFeatureSymbol selectedDatumFeatureSymbol,
            IDerivedPointGeometry leaderEndPointGeometry, ICursorRay cursorRay, IPlane previousAnnotationPlane, bool enforcePreviousAnnotationPlane,
            IEvaluation parent, ILayer layer, AttachmentTechnique attachmentTechnique, IDatumReferenceFrameEval selectedDRF)
            : this(window, lastPreselection, lastPreselectionPoint, leaderEndPointGeometry, cursorRay, previousAnnotationPlane, enforcePreviousAnnotationPlane,
                   parent, layer, attachmentTechnique, false, selectedDRF)
        {
            this.geometricCharacteristicSymbol = geometricCharacteristicSymbol;
            // A new list is built, so later adds or removes on the caller's list do not change
            // this command's faces.
            this.faces = new List<INominalFace>(faces);
            this.pattern = pattern;
            // Not copied; the inner lists are read only when Apply builds a new frame.
            this.datumReferences = datumReferences;
            this.selectedFeatureControlFrameSymbol = selectedFeatureControlFrameSymbol;
            this.selectedDatumFeatureSymbol = selectedDatumFeatureSymbol;
        }

        /// <summary>
        /// A symbol for an existing frame, on the picked face, with the datum feature and frames
        /// to attach to it.
        /// </summary>
        public CreateFeatureControlFrameSymbolCommand(IInteractionWindow window, IEvaluation lastPreselection, Point3D? lastPreselectionPoint,
            IFeatureControlFrame featureControlFrame, INominalFace selectedFace, IDerivedPointGeometry leaderEndPointGeometry,
            IDatumFeature datumFeatureToAttach, List<IFeatureControlFrame> featureControlFramesToAttach,
            ICursorRay cursorRay, IPlane previousAnnotationPlane, bool enforcePreviousAnnotationPlane,
            IEvaluation parent, ILayer layer, AttachmentTechnique attachmentTechnique, bool dontMakeAnnotationPlane, IDatumReferenceFrameEval selectedDRF)
            : this(window, lastPreselection, lastPreselectionPoint, leaderEndPointGeometry, cursorRay, previousAnnotationPlane, enforcePreviousAnnotationPlane,
                   parent, layer, attachmentTechnique, dontMakeAnnotationPlane, selectedDRF)
        {
            this.featureControlFrame = featureControlFrame;
            // A null face leaves faces empty; CanUse and most of Apply then work from the frame's
            // own nominal faces.
            if (selectedFace != null)
                faces.Add(selectedFace);
            this.datumFeatureToAttach = datumFeatureToAttach;
            this.featureControlFramesToAttach = featureControlFramesToAttach;
        }

        /// <summary>
        /// A frame for a size dimension's representation on the faces, with the datum feature and
        /// frames to attach to it.
        /// </summary>
        public CreateFeatureControlFrameSymbolCommand(IInteractionWindow window, IEvaluation lastPreselection, Point3D? lastPreselectionPoint,
            IDimensionRepresentation selectedDimensionRepresentation, List<INominalFace> faces, IDerivedPointGeometry leaderEndPointGeometry,
            IDatumFeature datumFeatureToAttach, List<IFeatureControlFrame> featureControlFramesToAttach,
            ICursorRay cursorRay, IPlane previousAnnotationPlane, bool enforcePreviousAnnotationPlane,
            IEvaluation parent, ILayer layer, AttachmentTechnique attachmentTechnique, bool dontMakeAnnotationPlane, IDatumReferenceFrameEval selectedDRF)
            : this(window, lastPreselection, lastPreselectionPoint, leaderEndPointGeometry, cursorRay, previousAnnotationPlane, enforcePreviousAnnotationPlane,
                   parent, layer, attachmentTechnique, dontMakeAnnotationPlane, selectedDRF)
        {
            this.selectedDimensionRepresentation = selectedDimensionRepresentation;
            // Copied into a new list, as in the first public constructor.
            this.faces = new List<INominalFace>(faces);
            this.datumFeatureToAttach = datumFeatureToAttach;
            this.featureControlFramesToAttach = featureControlFramesToAttach;
        }

        /// <summary>
        /// The new feature control frame symbol
        /// </summary>
        public IFeatureControlFrameSymbol NewFeatureControlFrameSymbol
        {
            // Null until Apply creates a symbol for featureControlFrame; it stays null when Apply
            // returns early, when a dimension representation was given, or when
            // featureControlFramesToAttach does not contain featureControlFrame.
            get { return featureControlFrameSymbol; }
        }

        /// <summary>
        /// The FeatureControlFrameSymbolParent
        /// </summary>
        public IPlanarEvaluation FeatureControlFrameSymbolParent
        {
            // Null before Apply; set from a preselected datum or from ShowDatumCommand's picked
            // datum.
            get { return featureControlFrameSymbolParent; }
        }


        /// <summary>
        /// Can be used method is used to verify that the feature control frame symbol can attach to its various fit faces on the given plane.
        /// </summary>
        public bool CanUse(IPlane annotationPlane)
        {
            // Needs featureControlFrame, so it is meaningful only for the second public
            // constructor; the geometry of the first nominal face decides the answer, and a frame
            // without faces is tested through its pattern instead.
            if (!featureControlFrame.IsAlive())
            {
                return false;
            }

            // Copied so indexing and counts work on a stable list; only element 0's geometry is
            // inspected, while the count separates single-face from multi-face rules.
            var nominalFaces = new List<INominalFace>(featureControlFrame.NominalFaces);

            IPattern pattern = null;
            if (nominalFaces.Count > 0)
            {
                // Check to see if it is a plane
                IPlane plane = nominalFaces[0].GetGeometry<IPlane>();
                // A planar first face fits only when its normal is perpendicular to the annotation
                // plane's normal, so the face is seen edge-on: a face with normal Z fits a plane
                // with normal X but not one with normal Z, whatever the face count.
                if (plane != null)
                {
                    // It cant be parallel
                    return plane.Direction.IsPerpendicularTo(annotationPlane.Direction);
                }

                ISphere sphere = nominalFaces[0].GetGeometry<ISphere>();
                // A single spherical face fits only a plane passing through the sphere's center,
                // matching the plane TryGetAnnotationPlane builds through the center.
                if (nominalFaces.Count == 1 && sphere != null)
                {
                    return annotationPlane.ContainsPoint(sphere.Origin);
                }

                // Check to see if it is a cylinder
                var cylinder = nominalFaces[0].GetGeometry<ICylinder>();
                if (cylinder != null)
                {
                    if (nominalFaces.Count == 1)
                    {
                        // A single cylinder fits a plane containing the axis direction for a
                        // position frame with a directed leader, and otherwise a plane across the
                        // axis; both match the two planes TryGetAnnotationPlane builds for
                        // cylinders.
                        if ((featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION)
                            && (attachmentTechnique == AttachmentTechnique.DirectedLeader))
                        {
                            return cylinder.Axis.Direction.IsPerpendicularTo(annotationPlane.Direction);
                        }
                        return cylinder.Axis.Direction.IsParallelTo(annotationPlane.Direction);
                    }
                    else
                    {
                        // With several cylindrical faces only a profile frame can fit, and then
                        // only a plane across the axis; any other characteristic moves on to the
                        // surface test below.
                        if (featureControlFrame.GeometricCharacteristicSymbol.IsProfile())
                        {
                            return cylinder.Axis.Direction.IsParallelTo(annotationPlane.Direction);
                        }
                    }
                }

                IProceduralSurface procSurf = nominalFaces[0].GetGeometry<IProceduralSurface>();
                // A single face, or a profile frame, fits a procedural surface when any straight
                // edge of the first face runs along the plane's normal; other multi-face frames
                // are rejected at once.
                if (nominalFaces.Count == 1 || featureControlFrame.GeometricCharacteristicSymbol.IsProfile())
                {
                    if (procSurf != null)
                    {
                        foreach (var edge in nominalFaces[0].Edges)
                        {
                            var line = edge.GetGeometry<ILine>();
                            if (line != null)
                            {
                                if (line.Direction.IsParallelTo(annotationPlane.Direction))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else if (featureControlFrame.TryGetPattern(out pattern))
            {
                ILine patternAxis;
                if (pattern.TryGetPatternAxis(out patternAxis))
                {
                    return patternAxis.Direction.IsParallelTo(annotationPlane.Direction);
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Name used in the Undo/Redo manager
        /// </summary>
        public string Name
        {
			get
			{
				// For a size dimension representation the name is the text of the UI command
				// registered as ShowSizeDimension, looked up once and cached; when that command is
				// missing, a fixed English text is used. Every other form uses the resource name.
				if (selectedDimensionRepresentation != null)
				{
                    if (showSizeDimensionCommandName == null)
                    {
                        UICommands.UICommand searchCommand;
                        if (UICommands.UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue("ShowSizeDimension", out searchCommand))
                        {
                            showSizeDimensionCommandName = searchCommand.Text;
                        }
                        else
                        {
                            showSizeDimensionCommandName = "Show size dimension";
                        }
                    }
                    return showSizeDimensionCommandName;
				}
				return Resources.CreateFeatureControlFrameSymbolCommandName;
			}
        }

        /// <summary>
        /// Gets if the command was easy to complete, or if additional input is required.
        /// </summary>
        public bool Result
        {
            // True after a new frame is created or after Apply runs to its end; early returns
            // before either point leave it false, and Finally sets it false when the command
            // failed.
            get { return commandResult; }
        }

        /// <summary>
        /// You can use this method for setting options
        /// It is called once before the command is applied
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// This method applies the command
        /// </summary>
        public void Apply()
        {
            // Reset first so any early return below reports false, unless a frame gets created
            // before that return.
            commandResult = false;

            if (window == null)
                return;

            IDesign design = Design.GetDesign(window.EvalContext);

            if (!design.IsAlive())
                return;

            IDesignContext context = window.GetActiveContext<IDesignContext>();
            // The current part is the active design context's part, or the design's root part when
            // the window has no such context; Apply goes on only when it is alive.
            IPart currentPart = (context != null) ? context.CurrentPart : design.RootPart;

            if (!currentPart.IsAlive())
                return;

            // Any face that is no longer alive stops the command before anything is created.
            if(faces.Any(e=> !e.IsAlive()))
            {
                return;
            }

            // A new frame is built only when none was given, at least one face exists and datum
            // lists were supplied; only the first public constructor sets datumReferences, so the
            // other forms skip this step.
            if (featureControlFrame == null && faces.Count > 0 && datumReferences != null)
            {
                // Create a new feature control frame
                var suppressTolerance = 
                    (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION) &&
                    (attachmentTechnique == AttachmentTechnique.DirectedLeader);
                // The tolerance uses the GD&T standard from the detail settings of parent and a
                // value of .0001; for a position frame with a directed leader the zone is marked
                // non-cylindrical.
                IToleranceValue toleranceValue = new ToleranceValue(((IUserDetailSettings)DetailSettingsHelper.GetSettings(parent)).GDTStandard.Value, .0001, nonCylindricalToleranceZone: suppressTolerance);

                IDatumReference primaryDatums = null;
                IDatumReference secondaryDatums = null;
                IDatumReference tertiaryDatums = null;
                // Each level wraps its datums with no material condition modifier; for example
                // [[A], [B, C]] gives primary A, secondary B and C, and no tertiary reference.
                if (datumReferences.Count > 0)
                {
                    var primaryCollection = new List<IDatumFeatureWithModifier>();
                    foreach (var pd in datumReferences[0])
                    {
                        // In this case there will never be an option to choose a multiple collection.
                        // Essentially, there can only consist of 1 feature per referenced datum.
                        // If in the future OblaLio allows the possibility for someone to do a "single" datum in a feature control frame, this will need to be changed.
                        primaryCollection.Add(new DatumFeatureWithModifier(pd, MaterialConditionModifier.None));
                    }
                    primaryDatums = new DatumFeatureReference(primaryCollection);
                }

                if (datumReferences.Count > 1)
                {
                    var secondaryCollection = new List<IDatumFeatureWithModifier>();
                    foreach (var sd in datumReferences[1])
                    {
                        secondaryCollection.Add(new DatumFeatureWithModifier(sd, MaterialConditionModifier.None));
                    }
                    secondaryDatums = new DatumFeatureReference(secondaryCollection);
                }

                if (datumReferences.Count > 2)
                {
                    var tertiaryCollection = new List<IDatumFeatureWithModifier>();
                    foreach (var td in datumReferences[2])
                    {
                        tertiaryCollection.Add(new DatumFeatureWithModifier(td, MaterialConditionModifier.None));
                    }
                    tertiaryDatums = new DatumFeatureReference(tertiaryCollection);
                }

                var datumSystem = new DatumSystem(primaryDatums, secondaryDatums, tertiaryDatums, selectedDRF);

                if (faces.Count > 0)
                {
                    // A non-null pattern takes priority: the frame is created on the pattern even
                    // though faces is also non-empty. Failure of either TryCreate ends Apply with
                    // a false result.
                    if (pattern == null)
                    {
                        if (!FeatureControlFrameEval.TryCreate(faces, geometricCharacteristicSymbol, toleranceValue, datumSystem, out featureControlFrame))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!FeatureControlFrameEval.TryCreate(pattern, geometricCharacteristicSymbol, toleranceValue, datumSystem, out featureControlFrame))
                        {
                            return;
                        }
                    }
                }
                else
                    return;

                IFeatureControlFrame _masterFCF = featureControlFrame;
                // When the new frame is an occurrence, the caption and layer go on its master, and
                // the caption is made in the presentation of the master's parent.
                IFeatureControlFrameOcc _occurrence = featureControlFrame as IFeatureControlFrameOcc;
                if (_occurrence != null)
                    _masterFCF = _occurrence.Master;

                Caption.Create(Presentation.GetPresentation(_masterFCF.Parent), _masterFCF, " ");
                // Set here so a later early return still reports success, because the frame
                // already exists.
                commandResult = true;

                // Falls back to the current layer of this command's window.
                if (layer != null)
                    AppearanceHelper.SetLayer(_masterFCF, layer);
                else
                    AppearanceHelper.SetLayer(_masterFCF, window.RootContext.CurrentLayer);
            }

            // With this flag Apply stops after the frame step; the result is true only if a frame
            // was created above.
            if (dontMakeAnnotationPlane)
            {
                return;
            }

            // Check if we know the annotation plane
            if (featureControlFrame.HasMedianPlane())
            {
                attachmentTechnique = AttachmentTechnique.SizeCallout;
            }

            // Free placement is used only when no existing frame symbol or datum feature symbol
            // was selected; the else branch adds the new symbol to the selected one.
            if (selectedFeatureControlFrameSymbol == null && selectedDatumFeatureSymbol == null)
            {
                // Create a plane at the cursor, whatever the cursor is on and return
                if (!featureControlFrameSymbolParent.IsAlive())
                {
                    // A preselected datum becomes the parent directly, without computing a plane
                    // or running ShowDatumCommand.
                    var lastDatum = lastPreselection as IDatum;
                    if (lastDatum != null)
                        featureControlFrameSymbolParent = lastDatum;
                    else
                    {
                        IPlane annPlane;
                        // The plane is previousAnnotationPlane when it is enforced or when none
                        // can be derived from the geometry; if that is also null, Apply ends
                        // without making a symbol.
                        if (enforcePreviousAnnotationPlane || !TryGetAnnotationPlane(out annPlane))
                            annPlane = previousAnnotationPlane;

                        if (annPlane == null)
                            return;

                        var pickSet = new[] { new SelectionPoint(featureControlFrame) };

                        // ShowDatumCommand is applied at once with the frame as its only pick and
                        // GenerateOptionalDatumName as the name callback; the datum it picks
                        // becomes the parent.
                        var showDatumOp = new ShowDatumCommand(window, enforcePreviousAnnotationPlane ? previousAnnotationPlane : annPlane, pickSet, GenerateOptionalDatumName, true, true);
                        showDatumOp.Apply();

                        featureControlFrameSymbolParent = showDatumOp.PickedDatum;
                    }
                }

                // Neither source gave a living parent, so nothing can be placed.
                if (!featureControlFrameSymbolParent.IsAlive())
                    return;

                Point3D location;
                // The placement point is where the cursor ray meets the parent's plane.
                featureControlFrameSymbolParent.Plane.TryGetPointInPlane(cursorRay.Ray, out location);

                // The sideways shift happens only for a derived plane in model space, not on a
                // drawing sheet and not when the previous plane is enforced.
                if (!enforcePreviousAnnotationPlane && !(featureControlFrameSymbolParent is IDrawingSheet))
                {
                    Direction offsetDirection = featureControlFrameSymbolParent.Plane.DirX;
                    // try X offset the location to prevent the FCF from being clipped
                    IGeometry patternGeometryForToolInput;
                    if (featureControlFrame != null &&
                        featureControlFrame.Feature.TryGetGeometry(out patternGeometryForToolInput))
                    {
                        IPlane plane = patternGeometryForToolInput as IPlane;
                        // The shift runs along the parent plane's X direction, or along the
                        // feature's plane normal when the feature geometry is planar.
                        if (plane != null)
                            offsetDirection = plane.Direction;

                        double scale = 1.0;

                        IScaledDetailSettings detailSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(featureControlFrameSymbolParent);
                        if (detailSettings != null)
                        {
                            scale = detailSettings.Scale;
                        }

                        // The shift is four default font sizes divided by the effective scale: for
                        // a font size of 3 and scale 1 the point moves 12 units, for scale 2 it
                        // moves 6 units.
                        location += offsetDirection * (4.0 * Annotations.TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize / scale);
                    }
                }

                // This one free frame is shared by the dimension and by every symbol created
                // below.
                var frame = Annotations.AnnotationFrameFactory.CreateFreeFrame(featureControlFrameSymbolParent, location);

                // Null when the parent is not framed; the size-callout branch below then makes no
                // dimension.
                IFramedEvaluation framedEvaluation = featureControlFrameSymbolParent as IFramedEvaluation;
                IDimensionPresentation dimPresentation = null;

                // Do we already have a dimension rep
                if (selectedDimensionRepresentation != null)
                {
                    // With a selected representation and no pattern, the dimension kind follows
                    // the faces: the representation's own cylindrical face for a coaxial parent, a
                    // diameter or radius for one cylinder or sphere, or a linear dimension for two
                    // faces sharing a median plane.
                    if (pattern == null)
                    {
                        if (faces.Count > 0)
                        {
                            var nominalFaces = new List<INominalFace>(faces);

                            // If the representation is on a hole
                            if (selectedDimensionRepresentation.Parent is ICoaxialFeature)
                            {
                                INominalFace dataFace;
                                if (selectedDimensionRepresentation.TryGetNominalFace(out dataFace) && dataFace.GetGeometry<ICylinder>() != null)
                                {
                                    if (TryCreateDiameterOrRadialDimension(framedEvaluation, dataFace, location, out dimPresentation))
                                    {
                                        // Each diameter or radial dimension made here gets the
                                        // same three settings: terminator on the dimension line
                                        // nearer the sketch base plane, no forced dimension line,
                                        // and a single terminator.
                                        dimPresentation.LeaderTerminatorPosition = LeaderTerminatorPosition.OnDimensionLineNearerSketchBasePlane;
                                        dimPresentation.EnforceDimensionLine = false;
                                        dimPresentation.OneLeaderTerminator = true;
                                    }
                                }
                            }
                            // Or the representation is a cylinder
                            else if (faces.Count == 1 || selectedDimensionRepresentation.Parent is ICylindricalSurfaceFeature)
                            {
                                var cylinder = nominalFaces[0].GetGeometry<ICylinder>();
                                ISphere sphere = null;
                                // The sphere is looked up only when the face is not a cylinder, so
                                // a non-null sphere below means the face is spherical.
                                if (cylinder != null || (sphere = nominalFaces[0].GetGeometry<ISphere>()) != null)
                                {
                                    if (TryCreateDiameterOrRadialDimension(framedEvaluation, nominalFaces[0], location, out dimPresentation))
                                    {
                                        dimPresentation.LeaderTerminatorPosition = LeaderTerminatorPosition.OnDimensionLineNearerSketchBasePlane;
                                        dimPresentation.EnforceDimensionLine = false;
                                        dimPresentation.OneLeaderTerminator = true;
                                        if (sphere != null)
                                        {
                                            // First throws when the dimension has no notes; the
                                            // null check only covers a null first note. The letter
                                            // S is inserted at position 1 of that note's text.
                                            var note = dimPresentation.Notes.First();
                                            if (note != null)
                                            {
                                                note.NoteText.InsertText(1, "S");
                                            }
                                        }
                                    }
                                }
                            }
                            // We might have a planar dimension
                            else if (faces.Count == 2 && nominalFaces[0].HasMedianPlaneWith(nominalFaces[1]))
                            {
                                // The returned flag is not read; on failure dimPresentation stays
                                // null and no dimension is linked below.
                                TryCreateTwoPickLinearDimension(framedEvaluation, nominalFaces[0], nominalFaces[1], location, out dimPresentation);
                            }
                        }
                    }
                    else
                    {
                        // For a pattern the dimension is made on the first of the command's faces,
                        // or on the pattern's first face when faces is empty; with neither, Apply
                        // ends here.
                        INominalFace singleFace = null;

                        if (faces.Count > 0)
                        {
                            singleFace = faces[0];
                        }
                        else if (!pattern.TryGetFirstPatternFace(out singleFace))
                        {
                            return;
                        }

                        if (TryCreateDiameterOrRadialDimension(framedEvaluation, singleFace, location, out dimPresentation))
                        {
                            dimPresentation.LeaderTerminatorPosition = LeaderTerminatorPosition.OnDimensionLineNearerSketchBasePlane;
                            dimPresentation.EnforceDimensionLine = false;
                            dimPresentation.OneLeaderTerminator = true;
                            var note = dimPresentation.Notes.First();
                            if (note != null)
                            {
                                if (singleFace.GetGeometry<ISphere>() != null)
                                {
                                    note.NoteText.InsertText(1, "S");
                                }
                                PatternCountTextReference pctr;
                                // Ties the pattern to the dimension through a pattern count text
                                // reference; its result is not checked.
                                BoltCircleHelper.TryCreatePatternCountTextReference(dimPresentation, pattern, out pctr);
                            }
                        }
                    }
                }
                else if (attachmentTechnique == AttachmentTechnique.SizeCallout && (!(featureControlFrame.Feature is ICoaxialFeature) && framedEvaluation != null))
                {
                    // Will be null on a tertiary datum
                    if (pattern == null)
                    {
                        if (featureControlFrame.NominalFaces.Count > 0)
                        {
                            var nominalFaces = new List<INominalFace>(featureControlFrame.NominalFaces);

                            // Or the representation is a cylinder
                            if (featureControlFrame.NominalFaces.Count == 1 || featureControlFrame.Feature is ICylindricalSurfaceFeature)
                            {
                                var cylinder = nominalFaces[0].GetGeometry<ICylinder>();
                                ISphere sphere = null;
                                if (cylinder != null || (sphere = nominalFaces[0].GetGeometry<ISphere>()) != null)
                                {
                                    if (TryCreateDiameterOrRadialDimension(framedEvaluation, nominalFaces[0], location, out dimPresentation))
                                    {
                                        dimPresentation.LeaderTerminatorPosition = LeaderTerminatorPosition.OnDimensionLineNearerSketchBasePlane;
                                        dimPresentation.EnforceDimensionLine = false;
                                        dimPresentation.OneLeaderTerminator = true;
                                        if (sphere != null)
                                        {
                                            var note = dimPresentation.Notes.First();
                                            if (note != null)
                                            {
                                                note.NoteText.InsertText(1, "S");
                                            }
                                        }
                                    }
                                }
                            }
                            // We might have a planar dimension
                            else if (featureControlFrame.NominalFaces.Count == 2 && nominalFaces[0].HasMedianPlaneWith(nominalFaces[1]))
                            {
                                TryCreateTwoPickLinearDimension(framedEvaluation, nominalFaces[0], nominalFaces[1], location, out dimPresentation);
                            }
                        }
                    }
                    else
                    {
                        INominalFace singleFace = null;

                        if (faces.Count > 0)
                        {
                            singleFace = faces[0];
                        }
                        else if (!pattern.TryGetFirstPatternFace(out singleFace))
                        {
                            return;
                        }

                        if (TryCreateDiameterOrRadialDimension(framedEvaluation, singleFace, location, out dimPresentation))
                        {
                            dimPresentation.LeaderTerminatorPosition = LeaderTerminatorPosition.OnDimensionLineNearerSketchBasePlane;
                            dimPresentation.EnforceDimensionLine = false;
                            dimPresentation.OneLeaderTerminator = true;
                            var note = dimPresentation.Notes.First();
                            if (note != null)
                            {
                                if (singleFace.GetGeometry<ISphere>() != null)
                                {
                                    note.NoteText.InsertText(1, "S");
                                }
                                PatternCountTextReference pctr;
                                BoltCircleHelper.TryCreatePatternCountTextReference(dimPresentation, pattern, out pctr);
                            }
                        }
                    }
                }
                
                // The dimension is linked to the selected representation, or else to the one the
                // frame's feature provides.
                IDimensionRepresentation dimensionRepresentation = null;
                if (selectedDimensionRepresentation != null)
                {
                    dimensionRepresentation = selectedDimensionRepresentation;
                }

                // If the dimension was created, set the dimension representation as well as the tolerance of the dimension representation.
                if (dimPresentation != null)
                {
                    if (dimensionRepresentation != null || featureControlFrame.Feature.TryGetDimensionRepresentation(out dimensionRepresentation))
                    {
                        // When LegacyBehavior.IsLegacy(1.306) is false, the representation's
                        // tolerance is adjusted first; when it is true, the tolerance is copied
                        // unchanged.
                        if (!LegacyBehavior.IsLegacy(1.306))
                        {
                            // A new profile-of-surface frame without a selected representation
                            // clears the representation's tolerance to None, while a
                            // representation whose tolerance type is Null gets a symmetric
                            // tolerance from the dimension value's initial estimate.
                            if (selectedDimensionRepresentation == null && geometricCharacteristicSymbol == GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE)
                            {
                                if (dimensionRepresentation.Tolerance.Type != DimensionToleranceType.None)
                                {
                                    dimensionRepresentation.Tolerance = new DimensionTolerance(DimensionToleranceType.None, 0, 0);
                                }
                            }
                            else if (dimensionRepresentation.Tolerance.Type == DimensionToleranceType.Null)
                            {
                                dimensionRepresentation.Tolerance = new DimensionTolerance(
                                    DimensionToleranceType.Symmetric,
                                    dimPresentation.Dimension.Value.GetInitialToleranceEstimate(),
                                    0);
                            }
                        }
                        // The dimension points to the master representation and takes its
                        // tolerance, and the representation's derived geometries become the
                        // dimension's items, so both sides stay linked.
                        dimPresentation.Dimension.DimensionRepresentation = dimensionRepresentation.GetMaster();
                        dimPresentation.Dimension.Tolerance = dimensionRepresentation.Tolerance;

                        dimensionRepresentation.DerivedGeometries = dimPresentation.Dimension.Items;
                    }
                }

                // Finally, create a feature control frame or datum feature symbol
                if (selectedDimensionRepresentation == null)
                {
                    IFeatureControlFrameSymbol firstSymbol = null;
                    if (featureControlFramesToAttach != null)
                    {
                        // One symbol per listed frame: for frames F1, F2, F3 with F2 as
                        // featureControlFrame, symbols S1, S2, S3 are made, S2 becomes the output
                        // and, without a dimension, S2 and S3 are attached to S1.
                        foreach (var featureControlFrameToAttach in featureControlFramesToAttach)
                        {
                            IFeatureControlFrameSymbol createdSymbol = Annotations.FeatureControlFrameSymbol.Create(featureControlFrameSymbolParent, featureControlFrameToAttach, frame, dimPresentation, null, null);
                            if (firstSymbol == null)
                            {
                                firstSymbol = createdSymbol;
                            }
                            if (featureControlFrameToAttach == featureControlFrame)
                            {
                                featureControlFrameSymbol = createdSymbol;
                            }
                            if (dimPresentation == null && firstSymbol != createdSymbol)
                            {
                                firstSymbol.Attach(createdSymbol);
                            }
                        }
                    }
                    else
                    {
                        // Without a list, a single symbol for featureControlFrame is made in the
                        // shared free frame with the dimension, if any.
                        featureControlFrameSymbol = Annotations.FeatureControlFrameSymbol.Create(featureControlFrameSymbolParent, featureControlFrame, frame, dimPresentation, null, null);
                    }
                    if (datumFeatureToAttach != null)
                    {
                        IDatumFeatureSymbol symbol = Annotations.DatumFeatureSymbol.Create(featureControlFrameSymbolParent, datumFeatureToAttach, dimPresentation, frame);
                        // The datum feature symbol is attached to the first frame symbol only when
                        // a frame list produced one and no dimension was made; otherwise it stands
                        // on its own.
                        if (dimPresentation == null && firstSymbol != null)
                        {
                            firstSymbol.Attach(symbol);
                        }
                    }
                }
            }
            else
            {
                // Add annotation to selected annotation
                if (selectedFeatureControlFrameSymbol.IsAlive())
                {
                    // The plane comes from the parent set earlier, or else from the selected
                    // symbol's parent when that is a datum; without a plane no symbol is made, yet
                    // Apply still ends with a true result.
                    IPlane symbolPlane = null;
                    if (!featureControlFrameSymbolParent.IsAlive())
                    {
                        if(selectedFeatureControlFrameSymbol.Parent.IsAlive())
                        {
                            // Parent geometry should be an IDatum if we can't infer an annotation plane
                            var datum = selectedFeatureControlFrameSymbol.Parent as IDatum;
                            if (datum != null)
                            {
                                symbolPlane = datum.Plane;
                            }
                        }
                    }
                    else
                    {
                        symbolPlane = featureControlFrameSymbolParent.Plane;
                    }

                    if (symbolPlane != null)
                    {
                        Point3D location;
                        symbolPlane.TryGetPointInPlane(cursorRay.Ray, out location);

                        var frame = Annotations.AnnotationFrameFactory.CreateFreeFrame(selectedFeatureControlFrameSymbol.Parent, location);

                        // The new symbol goes under the selected symbol's parent, in a new free
                        // frame at the cursor, with the selected symbol as the annotation it is
                        // added to.
                        featureControlFrameSymbol = Annotations.FeatureControlFrameSymbol.Create(
                            selectedFeatureControlFrameSymbol.Parent,
                            featureControlFrame, 
                            frame, 
                            null,
                            selectedFeatureControlFrameSymbol, 
                            null );
                    }
                }
                // Add annotation to selected datum
                else if (selectedDatumFeatureSymbol != null)
                {
                    IPlane symbolPlane = null;
                    if (!featureControlFrameSymbolParent.IsAlive())
                    {
                        // Parent geometry should be an IDatum if we can't infer an annotation plane
                        var datum = selectedDatumFeatureSymbol.Parent as IDatum;
                        if (datum != null)
                        {
                            symbolPlane = datum.Plane;
                        }
                    }
                    else
                    {
                        symbolPlane = featureControlFrameSymbolParent.Plane;
                    }

                    if (symbolPlane != null)
                    {
                        Point3D pt;
                        symbolPlane.TryGetPointInPlane(cursorRay.Ray, out pt);

                        var frame = Annotations.AnnotationFrameFactory.CreateFreeFrame(selectedDatumFeatureSymbol.Parent, pt);

                        featureControlFrameSymbol = Annotations.FeatureControlFrameSymbol.Create(
                            selectedDatumFeatureSymbol.Parent,
                            featureControlFrame,
                            frame,
                            null,
                            null,
                            selectedDatumFeatureSymbol );

                        // For profile of a surface, when the datum symbol has a dimension and the
                        // frame's feature has a representation, both tolerances are cleared to
                        // None unless LegacyBehavior.IsLegacy(1.306) is true.
                        if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE)
                        {
                            // If the datum feature had a dimension apply its bounds to the internal dimension representation

                            IDimensionPresentation dimPres = selectedDatumFeatureSymbol.DimensionPresentation;
                            IDimensionRepresentation dimRep;
                            if (dimPres != null && featureControlFrame.Feature.TryGetDimensionRepresentation(out dimRep))
                            {
                                if (!LegacyBehavior.IsLegacy(1.306))
                                {
                                    if (dimRep.Tolerance.Type != DimensionToleranceType.None)
                                    {
                                        dimRep.Tolerance = new DimensionTolerance(DimensionToleranceType.None, 0, 0);
                                        dimPres.Dimension.Tolerance = dimRep.Tolerance;
                                    }
                                }
                            }
                        }
                    } 
                }
            }

            // Add a leader
            if (featureControlFrameSymbol != null && leaderEndPointGeometry != null)
            {
                IAnnotation master;
                // The leader goes on the symbol itself when it has no master, or on a master frame
                // symbol that has no leader yet; a master of another kind, or one that already has
                // a leader, gets none.
                if (!featureControlFrameSymbol.TryGetMaster(out master) || ((master is IFeatureControlFrameSymbol) && master.GetChildren<ILeader>().Count == 0))
                {
                    IAnnotation masterSymbol = master ?? featureControlFrameSymbol;
                    // The leader starts at the bottom of the symbol's right side and ends at
                    // leaderEndPointGeometry.
                    var leader = Annotations.LeaderHelper.AddLeader(masterSymbol, TextConnectPointTagHelper.CreateSideConnectTag(TextConnectPointEdge.Right, TextSideConnectPointLocation.Bottom), leaderEndPointGeometry, true);
                    if (leader != null)
                    {
                        // Leaders on a drawing sheet end in a filled dot, and in model space in a
                        // filled closed arrow; they always go on the window's current layer, not
                        // on the layer field.
                        var endStyle = featureControlFrameSymbolParent is IDrawingSheet ? LeaderTerminatorShape.Dot : LeaderTerminatorShape.ClosedArrow;
                        leader.EndStyle = new LeaderTerminatorStyle(endStyle, LeaderTerminatorFillStyle.Filled);
                        AppearanceHelper.SetLayer(leader, window.RootContext.CurrentLayer);

                        featureControlFrameSymbol.AdjustConnectionTag();
                    }
                }
            }

            // Reached whenever no early return happened, even if the selected-symbol branches
            // found no plane and made nothing.
            commandResult = true;
        }

        /// <summary>
        /// This method is called after Undo or Redo
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// This method is called last
        /// </summary>
        /// <param name="succeeded"></param>
        public void Finally(bool succeeded)
        {
            // Clears the static hint plane so the next command of this kind starts without a plane
            // from this one's preselection.
            hintPlaneFromPreselection = null;

            // A failed run marks the command aborted and reports a false Result, whatever Apply
            // set before.
            aborted = !succeeded;

            if (aborted)
                commandResult = false;
        }

        /// <summary>
        /// If something happened while error checking that stipulates a redo
        /// command has to happen before this command can be used (for example
        /// a param change) return true here
        /// </summary>
        public bool IsAborted
        {
            // True only after Finally was called with succeeded false.
            get { return aborted; }
        }
        
        /// <summary>The annotation plane is only needed if we need to make a new model feature but not a new annotation</summary>
        private bool TryGetAnnotationPlane(out IPlane annotationPlane)
        {
            // Derives the plane from the geometry of the first face and returns true only when a
            // plane was made; a frame without faces uses its pattern, or the selected
            // representation's pattern. Apply calls it only when no datum was preselected and the
            // previous plane is not enforced.
            annotationPlane = null;

            List<INominalFace> nominalFaces;
            IPattern pattern = null;

            // Without a selected representation, featureControlFrame must be set here, because its
            // faces are read.
            if (selectedDimensionRepresentation == null)
                nominalFaces = new List<INominalFace>(featureControlFrame.NominalFaces);
            else
                nominalFaces = new List<INominalFace>(faces);

            // If the feature is a pattern, we don't really care 
            if (nominalFaces.Count > 0)
            {
                #region Runout Piecewise
                // If we are looking for a FCF for a piecewise runout, then there's a specific plane we want to make. We'll base that plane on the
                // axis of the first face.
                if (featureControlFrame != null && featureControlFrame.GeometricCharacteristicSymbol.IsRunout() && lastPreselectionPoint.HasValue)
                {
                    ILine axis;
                    if (nominalFaces[0].TryGetAxis(out axis) && nominalFaces[0].GetGeometry<IPlane>() != null)
                    {
                        IPlane plane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(axis);
                        annotationPlane = Annotations.Annotation.TryGetOrientedPlane(plane, window.ActiveView.Projection, true);

                        return annotationPlane != null;
                    }
                }
                #endregion

                // Check to see if it is a plane
                IPlane p = nominalFaces[0].GetGeometry<IPlane>();

                #region Plane Annotations
                // For a planar first face the cursor must hit the face's plane; if the ray misses,
                // annotationPlane stays null and false is returned.
                if (nominalFaces.Count > 0 && p != null)
                {
                    Point3D cursorPt;
                    if (p.TryGetPointInPlane(cursorRay.Ray, out cursorPt))
                    {
                        // If the previous preselection was a datum, then we only can go in the direction perpendicular to the datum's plane.
                        // If we're selecting a planar annotation, then the direction will be either the datum's X or Y
                        bool createAnnPlane = false;
                        IDatum prevDatum = lastPreselection as IDatum;
                        // A preselected datum whose plane is perpendicular to the face wins: its
                        // plane is stored as the hint and the cursor point is moved onto it. For a
                        // face with normal Z and a datum with normal X, the result has normal X
                        // through the cursor point.
                        if (prevDatum.IsAlive())
                        {
                            IPlane prevDatumPlane = prevDatum.Plane;
                            if (prevDatumPlane != null)
                            {
                                if (p.Direction.IsPerpendicularTo(prevDatumPlane.Direction))
                                {
                                    hintPlaneFromPreselection = prevDatumPlane;
                                    createAnnPlane = true;

                                    // We we got a new one, make sure the point is projected to that plane
                                    Point3D projectedPoint;
                                    if (hintPlaneFromPreselection.TryGetPointInPlane(cursorRay.Ray, out projectedPoint))
                                        cursorPt = projectedPoint;
                                }
                            }
                        }

                        // Otherwise check to see if the previous preselection was a face.
                        // If so and the annotation face plane's normal is perpendicular to the preselection face's normal, use it's plane.
                        if (!createAnnPlane)
                        {
                            INominalFace prevFace = lastPreselection as INominalFace;
                            if (prevFace.IsAlive())
                            {
                                // Without such a datum, a preselected face whose modeler surface
                                // is a plane perpendicular to the face supplies the hint instead;
                                // the cursor point is not moved in that case.
                                IPlane prevFacePlane = prevFace.ModelerFace.GetSurface<IPlane>();
                                if (prevFacePlane != null)
                                {
                                    if (p.Direction.IsPerpendicularTo(prevFacePlane.Direction))
                                    {
                                        hintPlaneFromPreselection = prevFacePlane;
                                        createAnnPlane = true;
                                    }
                                }
                            }
                        }

                        // The static field is tested, not createAnnPlane, so a hint stored by an
                        // earlier call before any Finally also applies. Without a hint, an
                        // arbitrary plane through the face normal line at the cursor is turned to
                        // the view.
                        if (hintPlaneFromPreselection != null)
                            annotationPlane = new Geometry.Plane(cursorPt, hintPlaneFromPreselection.Direction);
                        else
                        {
                            IPlane tempPlane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(new Line(cursorPt, p.Direction));
                            annotationPlane = Annotations.Annotation.TryGetOrientedPlane(tempPlane, window.ActiveView.Projection, true);
                        }
                    }
                    return annotationPlane != null;
                }
                #endregion

                // Check to see if it is a sphere
                var s = nominalFaces[0].GetGeometry<ISphere>();
                #region Sphere Annotations
                // A single sphere gives a plane through the line from the sphere's center toward
                // the preselection point, turned to the view; without a point the result is false.
                if (nominalFaces.Count == 1 && s != null)
                {
                    if (lastPreselectionPoint.HasValue)
                    {
                        Point3D newPt = lastPreselectionPoint.Value;
                        IPlane tempPlane = ToolPlaneFactory.GetArbitraryPlaneThroughAxis(
                                            new Line(
                                                s.Origin,
                                                (newPt - s.Origin).Direction
                                            )
                                        );
                        annotationPlane = Annotations.Annotation.TryGetOrientedPlane(tempPlane, window.ActiveView.Projection, true);
                    }

                    return annotationPlane != null;
                }
                #endregion

                // Check to see if it is a cylinder
                var cylinder = nominalFaces[0].GetGeometry<ICylinder>();
                #region Cylinder Annotations
                if (cylinder != null)
                {
                    if (lastPreselectionPoint.HasValue)
                    {
                        Point3D lastPreselectionPointValue = lastPreselectionPoint.Value;
                        IPlane plane = null;
                        // For axis Z through the origin and point (5, 0, 2), the projection is (0,
                        // 0, 2); a position frame with a directed leader gets the plane through it
                        // with normal X, containing the axis, and any other frame gets the plane z
                        // = 2 across the axis.
                        if (featureControlFrame != null && featureControlFrame.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION
                            && attachmentTechnique == AttachmentTechnique.DirectedLeader)
                        {
                            plane = new Geometry.Plane(cylinder.Axis.ProjectPoint(lastPreselectionPointValue).Point,
                                (lastPreselectionPointValue - cylinder.Axis.ProjectPoint(lastPreselectionPointValue).Point).Direction);
                        }
                        else
                        {
                            plane = new Geometry.Plane(cylinder.Axis.ProjectPoint(lastPreselectionPointValue).Point,
                                cylinder.Axis.Direction);
                        }

                        annotationPlane = Annotations.Annotation.TryGetOrientedPlane(plane, window.ActiveView.Projection, true);
                    }

                    return annotationPlane != null;
                }
                #endregion

                #region Profile From Surface / Curve
                IProceduralSurface p1 = nominalFaces[0].GetGeometry<IProceduralSurface>();
                INurbsSurface p2 = nominalFaces[0].GetGeometry<INurbsSurface>();
                ICone p3 = nominalFaces[0].GetGeometry<ICone>();
                // A single face, a runout or a profile frame on a procedural, NURBS or conical
                // first face takes its plane from the first edge that is a line, circle, ellipse
                // or spline; edges of other kinds are skipped.
                if (nominalFaces.Count == 1 || featureControlFrame.GeometricCharacteristicSymbol.IsRunout() ||
                    featureControlFrame.GeometricCharacteristicSymbol.IsProfile())
                {
                    if (p1 != null || p2 != null || p3 != null)
                    {
                        if (lastPreselectionPoint.HasValue)
                        {
                            Point3D ptOnSurface = lastPreselectionPoint.Value;
                            foreach (var edge in nominalFaces[0].Edges)
                            {
                                var line = edge.GetGeometry<ILine>();

                                if (line != null)
                                {
                                    // A straight edge makes the plane's normal run along the edge.
                                    var tempPlane = new Geometry.Plane(ptOnSurface, line.Direction);
                                    annotationPlane = Annotations.Annotation.TryGetOrientedPlane(tempPlane, window.ActiveView.Projection, true);
                                    break;
                                }

                                var arc = edge.GetGeometry<ICircle>();
                                if (arc != null)
                                {
                                    // A circular edge gives a normal perpendicular to the circle's
                                    // direction, so the plane contains that direction.
                                    var tempPlane = new Geometry.Plane(ptOnSurface, arc.Direction.ArbitraryPerpendicular);
                                    annotationPlane = Annotations.Annotation.TryGetOrientedPlane(tempPlane, window.ActiveView.Projection, true);
                                    break;
                                }

                                var ellipse = edge.GetGeometry<IEllipse>();
                                if (ellipse != null)
                                {
                                    // An elliptical edge uses the ellipse's axis direction as the
                                    // normal.
                                    var tempPlane = new Geometry.Plane(ptOnSurface, ellipse.Axis.Direction);
                                    annotationPlane = Annotations.Annotation.TryGetOrientedPlane(tempPlane, window.ActiveView.Projection, true);
                                    break;
                                }

                                var spline = edge.GetGeometry<ISpline>();
                                if (spline != null)
                                {
                                    IList<Point3D> points = spline.GetPoints();
                                    // A spline uses the chord from its first point to its middle
                                    // point as the normal, for five points from points[0] to
                                    // points[2]; with fewer than two points or a zero chord the
                                    // loop stops with no plane.
                                    if (points.Count > 1 && points[0] != points[points.Count / 2])
                                    {
                                        var lineSegment = new LineSegment(points[0], points[points.Count / 2]);
                                        var tempPlane = new Geometry.Plane(ptOnSurface, lineSegment.Direction);
                                        annotationPlane = Annotations.Annotation.TryGetOrientedPlane(tempPlane, window.ActiveView.Projection, true);
                                    }
                                    break;
                                }
                            }
                        }

                        return annotationPlane != null;
                    }
                }
                #endregion

                #region Runout from torus
                ITorus torus = nominalFaces[0].GetGeometry<ITorus>();
                // A single torus, or a runout frame on a torus, gets the plane across the torus
                // axis at the preselection point's projection, turned to the view.
                if(nominalFaces.Count == 1 || featureControlFrame.GeometricCharacteristicSymbol.IsRunout())
                {
                    if (torus != null)
                    {
                        if (lastPreselectionPoint.HasValue)
                        {
                            Point3D lastPreselectionPointValue = lastPreselectionPoint.Value;
                            IPlane plane = new Geometry.Plane(
                                torus.Axis.ProjectPoint(lastPreselectionPointValue).Point,
                                torus.Axis.Direction);

                            annotationPlane = Annotations.Annotation.TryGetOrientedPlane(plane, window.ActiveView.Projection, true);
                        }

                        return annotationPlane != null;
                    }
                }
                #endregion

                // Any other first-face geometry gives no plane.
                return false;
            }
            // Since && binds tighter than ||, the pattern comes from the frame when it has one,
            // otherwise from the selected representation's parent.
            if (featureControlFrame != null && featureControlFrame.TryGetPattern(out pattern) ||
                selectedDimensionRepresentation != null && selectedDimensionRepresentation.Parent.TryGetPattern(out pattern))
            {
                ILine patternAxis;
                if (pattern.TryGetPatternAxis(out patternAxis) && lastPreselectionPoint.HasValue)
                {
                    if (faces.Count > 0)
                    {
                        // Assumes that there's only a single hole to snap the cylinder to. This is only to make the command work for RFD 419040 so that there can be a snap
                        // point at the center of the hole. 
                        ILine possibleAxisLine = null;
                        INominalFace firstFace = faces[0];
                        // The first face's cylinder, cone or torus axis replaces the pattern axis
                        // only when the two are not parallel, so the plane can sit at that hole's
                        // center.
                        if (firstFace.IsGeometry<ICylinder>())
                        {
                            possibleAxisLine = firstFace.GetGeometry<ICylinder>().Axis;
                        }
                        else if (firstFace.IsGeometry<ICone>())
                        {
                            possibleAxisLine = firstFace.GetGeometry<ICone>().Axis;
                        }
                        else if (firstFace.IsGeometry<ITorus>())
                        {
                            possibleAxisLine = firstFace.GetGeometry<ITorus>().Axis;
                        }

                        if (possibleAxisLine != null)
                        {
                            // No need to use the trouble shooting tool if the pattern axis and the cylinder axis are parallel.
                            if (!possibleAxisLine.Direction.IsParallelTo(patternAxis.Direction))
                            {
                                patternAxis = possibleAxisLine;
                            }
                        }
                    }

                    Point3D lastPreselectionPointValue = lastPreselectionPoint.Value;

                    // The plane lies across the chosen axis at the preselection point's projection
                    // and is then turned to the view; without a pattern axis or a preselection
                    // point the result is false.
                    IPlane plane = new Geometry.Plane(
                        patternAxis.ProjectPoint(lastPreselectionPointValue).Point,
                        patternAxis.Direction);

                    annotationPlane = Annotations.Annotation.TryGetOrientedPlane(plane, window.ActiveView.Projection, true);
                }

                return annotationPlane != null;
            }
            return false;
        }

        /// <summary>
        /// Name callback for ShowDatumCommand; the datum argument is ignored and the annotation
        /// helper's default plane name is always returned.
        /// </summary>
        private string GenerateOptionalDatumName(IDatum datum)
        {
            return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
        }

        /// <summary>
        /// Makes a linear dimension between two faces projected on the parent's plane, placed at
        /// cursorPt; it returns true once a dimension pair was found and created, and false when
        /// either face yields no derived geometry or no linear pair is found.
        /// </summary>
        bool TryCreateTwoPickLinearDimension(IFramedEvaluation framedEvaluation,
                                             INominalFace plane1,
                                             INominalFace plane2,
                                             Point3D cursorPt,
                                             out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            IFramedEvaluation dimensionFrame = framedEvaluation;

            // If placed on a drawing view, update the frame to the sheet's
            ITransformOcc occ = plane1 as ITransformOcc;
            // When the first face is an occurrence inside a drawing view and the framed parent
            // belongs to a drawing, the dimension is framed in the annotation frame that drawing
            // provides for the view; derived geometry is still collected against framedEvaluation.
            if (occ != null)
            {
                IDrawingView drawingView = occ.RootInstance as IDrawingView;
                if (drawingView != null)
                {
                    IDrawing drawing = framedEvaluation.Parent as IDrawing;
                    if (drawing != null)
                    {
                        dimensionFrame = AnnotationFrameHelper.DemandAnnotationFrame(drawing, drawingView);
                    }
                }
            }

            // Get the derived geometries from the nominal faces
            ICollection<Annotations.DerivedGeometryPickResult> edgeDerivationPickSet1 =
                DimensionUIHelper.GetAllDerivedGeometries(framedEvaluation, plane1, featureControlFrameSymbolParent, featureControlFrameSymbolParent.Plane, cursorPt);
            // Both faces must offer at least one derived geometry; an empty set on either side
            // ends with no dimension.
            if (edgeDerivationPickSet1.Count == 0)
                return false;

            // Get the derived geometries from the other nominal faces
            ICollection<Annotations.DerivedGeometryPickResult> edgeDerivationPickSet2 =
                DimensionUIHelper.GetAllDerivedGeometries(framedEvaluation, plane2, featureControlFrameSymbolParent, featureControlFrameSymbolParent.Plane, cursorPt);
            if (edgeDerivationPickSet2.Count == 0)
                return false;

            // Get the projection plane, i.e. the annotation plane (or model plane if no annotation plane exists)
            IPlane annotationPlane = featureControlFrameSymbolParent.Plane;

            // Get the possible dimension combinations
            var dimensionTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(
                                    edgeDerivationPickSet1,
                                    edgeDerivationPickSet2,
                                    annotationPlane);

            // Try to get a pair that is inferable (excludes types like angular and radials).
            bool? isTwoItemDimension;
            ILinearDimensionGeometry linearDimensionGeometry;
            ILinearDimension linearDimension;
            Annotations.DerivedGeometryPickResult pickResult1;
            Annotations.DerivedGeometryPickResult pickResult2;
            ITrimmedCurve[] inferredAnchorLinks;

            var dimensionUIContext = new DimensionUIContext();
            // The linear pair search leaves out angular and radial combinations; only when it
            // succeeds is the planar linear dimension created, with dimensionFrame as its frame.
            if (DimensionCreationHelper.TryGetLinearDimensionPair(
                true,
                false,
                dimensionUIContext,
                framedEvaluation,
                dimensionTypes,
                annotationPlane,
                cursorPt,
                null,
                null,
                null,
                true,
                out inferredAnchorLinks,
                out pickResult1,
                out pickResult2,
                out isTwoItemDimension,
                out linearDimensionGeometry))
            {
                DimensionCreationHelper.CreatePlanarLinearDimension(
                    framedEvaluation,
                    pickResult1,
                    pickResult2,
                    linearDimensionGeometry,
                    cursorPt,
                    isTwoItemDimension,
                    null,
                    dimensionFrame,
                    out linearDimension,
                    out dimPresentation);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes a diameter or radial dimension for one face on the parent's plane at cursorPt; a
        /// face within a hole is dimensioned through the hole, trying a length diameter dimension
        /// first and then the general diameter or radial helper.
        /// </summary>
        bool TryCreateDiameterOrRadialDimension(IFramedEvaluation framedEvaluation,
                                                INominalFace face,
                                                Point3D cursorPt,
                                                out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            IFramedEvaluation dimensionFrame = framedEvaluation;

            // If placed on a drawing view, update the frame to the sheet's
            ITransformOcc occ = face as ITransformOcc;
            // Same drawing-view rule as the linear helper: an occurrence in a drawing view whose
            // framed parent belongs to a drawing switches to that view's annotation frame.
            if (occ != null)
            {
                IDrawingView drawingView = occ.RootInstance as IDrawingView;
                if (drawingView != null)
                {
                    IDrawing drawing = framedEvaluation.Parent as IDrawing;
                    if (drawing != null)
                    {
                        dimensionFrame = AnnotationFrameHelper.DemandAnnotationFrame(drawing, drawingView);
                    }
                }
            }

            // If the face is actually within a hole, return the hole as the nominal face
            IEvaluation model = NominalHole.GetNominalHole(face) ?? (IEvaluation)face;

            // Get the derived geometries from the nominal faces
            ICollection<Annotations.DerivedGeometryPickResult> edgeDerivationPickSet =
                DimensionUIHelper.GetAllDerivedGeometries(framedEvaluation, model, featureControlFrameSymbolParent, featureControlFrameSymbolParent.Plane, cursorPt);
            if (edgeDerivationPickSet.Count == 0)
                return false;

            // For a hole, the helper first looks for a length diameter among the hole's dimension
            // types; when none is found, the general diameter or radial helper below is tried.
            if (model is INominalHole)
            {
                // Get the possible dimension combinations
                var dimensionTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(edgeDerivationPickSet, featureControlFrameSymbolParent.Plane, true);
                ILinearDimensionGeometry inferredDiameterGeometry;
                Annotations.DerivedGeometryPickResult diameterPick;

                if (DimensionCreationHelper.TryGetLengthDiameterDimensionDerivedGeometry(dimensionTypes, featureControlFrameSymbolParent.Plane, false,
                                                                                         out inferredDiameterGeometry,
                                                                                         out diameterPick))
                {
                    IDiameterDimension diameterDimension;
                    DimensionUIHelper.CreatePlanarLinearDiameterDimension(framedEvaluation, diameterPick, inferredDiameterGeometry, cursorPt, null,
                                                                          out diameterDimension, out dimPresentation);
                    return true;
                }
            }

            // Fallback for non-hole faces and for holes without a length diameter; its boolean
            // result is returned as this method's result.
            return DimensionCreationHelper.TryCreateDiameterOrRadialDimension(edgeDerivationPickSet, dimensionFrame, framedEvaluation, featureControlFrameSymbolParent.Plane, cursorPt, false, true, out dimPresentation);
        }
    }
}
