/*
 * Holds the command handlers and field-refresh logic for the two option groups of the face style
 * control tool handler. In the face style group, each Execute handler sets the element shape, mesh
 * type, block conversion type and mesh method together on the group and its owning handler, and
 * first pushes the shape to the selected faces through SwitchFaceElementShapeOption. Each Update
 * handler recomputes the checked or visible state from the handler's resolved shape, its conflict
 * list and the group's mesh type. SetDefaultElementSize and SetDefaultNumberOfDivisions read
 * per-face controls to fill defaults or flag conflicts, while UpdatePanelGroup applies values
 * resolved elsewhere. ConvertBlockTypeOptions keeps the block conversion choices its Execute
 * handlers set, which its Update handlers read back. Each of these Execute handlers returns at
 * once when the handler is inactive.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using BriveVik.MeshModeler;
    using OblaLio;
    using OblaLio.BlockModeler;
    using BlockModeler = OblaLio.BlockModeler;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UICommands;

    /// <summary>
    /// Handles the face control tool
    /// </summary>
    internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
    {
        public sealed partial class FaceStyleToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The button is always enabled. It is checked only when the element shape has no
            /// conflict, the resolved shape is Quad or PrimeQuad and the mesh type is Free, so
            /// toggling prime on or off leaves this button checked.
            /// </summary>
            private void FreeQuadDom_Update(object sender, EventArgs e)
            {
                UICommand cmd = (UICommand)sender;
                ElementShapeType? shapeType = this.handler.GetResolvedFaceElementShape();

                cmd.Enabled = true;
                cmd.Checked = !this.handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.ElementShape) &&
                              shapeType != null && (shapeType.Value == ElementShapeType.Quad || shapeType.Value == ElementShapeType.PrimeQuad) &&
                              this.FaceStyleMeshType == MapMeshType.Free;
            }

            /// <summary>
            /// UsePrime is flipped before the shape is examined. After that, the first if-chain can
            /// match only when prime is now off and the second only when it is now on, so at most
            /// one conversion runs. Example: shape Triangle with UsePrime false becomes UsePrime
            /// true; the first chain is skipped and the second maps Triangle to PrimeTriangle with
            /// AllTriangle. For shapes with no prime counterpart, such as QuadTriangle or Hexa,
            /// only the flag flips.
            /// </summary>
            private void UsePrime_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;

                this.handler.UsePrime = !this.handler.UsePrime;

                // The shape stops counting as the default even when neither branch below changes
                // it.
                this.handler.isDefaultElementShape = false;
                if (!this.handler.UsePrime && this.handler.currentElementShape == ElementShapeType.PrimeQuad)
                {
                    // The new shape goes to the selected faces first; then the handler shape, Free
                    // mesh type, quad-dominant conversion and QuadDominant method are set as one
                    // group, matching what FreeQuadDom_Update checks for.
                    this.SwitchFaceElementShapeOption(ElementShapeType.Quad);
                    this.handler.currentElementShape = ElementShapeType.Quad;
                    this.FaceStyleMeshType = MapMeshType.Free;
                    this.ConvertBlockType = BlockModeler.ConvertBlockType.ToQuadDominant;
                    this.handler.currentMeshMethod = MapMeshMethod.QuadDominant;
                }
                else if (!this.handler.UsePrime && this.handler.currentElementShape == ElementShapeType.PrimeTriangle)
                {
                    // Triangle shapes pair with ToFree and AllTriangle, the same values
                    // FreeTriangles_Execute sets.
                    this.SwitchFaceElementShapeOption(ElementShapeType.Triangle);
                    this.handler.currentElementShape = ElementShapeType.Triangle;
                    this.FaceStyleMeshType = MapMeshType.Free;
                    this.ConvertBlockType = BlockModeler.ConvertBlockType.ToFree;
                    this.handler.currentMeshMethod = MapMeshMethod.AllTriangle;
                }

                if (this.handler.UsePrime && this.handler.currentElementShape == ElementShapeType.Quad)
                {
                    this.SwitchFaceElementShapeOption(ElementShapeType.PrimeQuad);
                    this.handler.currentElementShape = ElementShapeType.PrimeQuad;
                    this.FaceStyleMeshType = MapMeshType.Free;
                    this.ConvertBlockType = BlockModeler.ConvertBlockType.ToQuadDominant;
                    this.handler.currentMeshMethod = MapMeshMethod.QuadDominant;
                }
                else if (this.handler.UsePrime && this.handler.currentElementShape == ElementShapeType.Triangle)
                {
                    this.SwitchFaceElementShapeOption(ElementShapeType.PrimeTriangle);
                    this.handler.currentElementShape = ElementShapeType.PrimeTriangle;
                    this.FaceStyleMeshType = MapMeshType.Free;
                    this.ConvertBlockType = BlockModeler.ConvertBlockType.ToFree;
                    this.handler.currentMeshMethod = MapMeshMethod.AllTriangle;
                }
            }

            /// <summary>
            /// The button is visible only for the four quad and triangle shapes, plain or prime,
            /// under a Free mesh type. It is hidden for QuadTriangle, for Mapped or when no shape
            /// resolves. Its checked state mirrors UsePrime whether it is visible or not, and the
            /// conflict list is not consulted.
            /// </summary>
            private void UsePrime_Update(object sender, EventArgs e)
            {
                UICommand cmd = (UICommand)sender;
                ElementShapeType? shapeType = this.handler.GetResolvedFaceElementShape();

                cmd.Enabled = true;
                cmd.Visible = shapeType != null && (shapeType.Value == ElementShapeType.Quad || shapeType.Value == ElementShapeType.Triangle
                              || shapeType.Value == ElementShapeType.PrimeQuad || shapeType.Value == ElementShapeType.PrimeTriangle) &&
                              this.FaceStyleMeshType == MapMeshType.Free;
                cmd.Checked = this.handler.UsePrime;
            }

            /// <summary>
            /// The plain Triangle shape is always used here, whatever UsePrime says, together with
            /// the Mapped mesh type, ToSemiMapped conversion and the TriangleToQuad method.
            /// </summary>
            private void MapTriangles_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;

                this.handler.isDefaultElementShape = false;
                this.SwitchFaceElementShapeOption(ElementShapeType.Triangle);
                this.handler.currentElementShape = ElementShapeType.Triangle;
                this.FaceStyleMeshType = MapMeshType.Mapped;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToSemiMapped;
                this.handler.currentMeshMethod = MapMeshMethod.TriangleToQuad;
            }

            /// <summary>
            /// Only the plain Triangle shape under Mapped checks this button; a resolved
            /// PrimeTriangle leaves it unchecked.
            /// </summary>
            private void MapTriangles_Update(object sender, EventArgs e)
            {
                UICommand cmd = (UICommand)sender;
                ElementShapeType? shapeType = this.handler.GetResolvedFaceElementShape();

                cmd.Enabled = true;
                cmd.Checked = !this.handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.ElementShape) &&
                              shapeType != null && shapeType.Value == ElementShapeType.Triangle &&
                              this.FaceStyleMeshType == MapMeshType.Mapped;
            }

            /// <summary>
            /// The prime flag chooses the variant: UsePrime true gives PrimeTriangle and false
            /// gives Triangle. Mesh type, conversion and method are the same in both cases.
            /// </summary>
            private void FreeTriangles_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;

                this.handler.isDefaultElementShape = false;
                ElementShapeType shapeType = this.handler.UsePrime ? ElementShapeType.PrimeTriangle : ElementShapeType.Triangle;
                this.SwitchFaceElementShapeOption(shapeType);
                this.handler.currentElementShape = shapeType;
                this.FaceStyleMeshType = MapMeshType.Free;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToFree;
                this.handler.currentMeshMethod = MapMeshMethod.AllTriangle;
            }

            /// <summary>
            /// Both triangle variants check this button, but only under a Free mesh type, so a
            /// mapped Triangle checks MapTriangles instead.
            /// </summary>
            private void FreeTriangles_Update(object sender, EventArgs e)
            {
                UICommand cmd = (UICommand)sender;
                ElementShapeType? shapeType = this.handler.GetResolvedFaceElementShape();

                cmd.Enabled = true;
                cmd.Checked = !this.handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.ElementShape) &&
                              shapeType != null && (shapeType.Value == ElementShapeType.Triangle || shapeType.Value == ElementShapeType.PrimeTriangle) &&
                              this.FaceStyleMeshType == MapMeshType.Free;
            }

            /// <summary>
            /// Sets the mixed QuadTriangle shape under the Free mesh type, with ToMixed conversion
            /// and the MixedElement method.
            /// </summary>
            private void SemiMapped_Execute(object sender, UICommandEventArgs e)
            {
                if (!this.handler.IsActive)
                    return;

                this.handler.isDefaultElementShape = false;
                this.SwitchFaceElementShapeOption(ElementShapeType.QuadTriangle);
                this.handler.currentElementShape = ElementShapeType.QuadTriangle;
                this.FaceStyleMeshType = MapMeshType.Free;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToMixed;
                this.handler.currentMeshMethod = MapMeshMethod.MixedElement;
            }

            /// <summary>
            /// Checked only for a resolved QuadTriangle shape under Free with no element shape
            /// conflict.
            /// </summary>
            private void SemiMapped_Update(object sender, EventArgs e)
            {
                UICommand cmd = (UICommand)sender;
                ElementShapeType? shapeType = this.handler.GetResolvedFaceElementShape();

                cmd.Enabled = true;
                cmd.Checked = !this.handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.ElementShape) &&
                              shapeType != null && shapeType.Value == ElementShapeType.QuadTriangle &&
                              this.FaceStyleMeshType == MapMeshType.Free;
            }

            /// <summary>
            /// The size field is hidden and disabled, and disableElementSize is set so that
            /// SetSizeVisibility keeps it disabled later. The rest only chooses what the field
            /// shows as its default. With no active window or no selected faces, it shows the
            /// default watermark.
            /// </summary>
            public void SetDefaultElementSize()
            {
                this.handler.disableElementSize = true;
                this.ElementSize.Enabled = false;
                this.ElementSize.Visible = false;
                this.ElementSize.ShowDefaultWatermark = false;
                if ((InteractionWindow.ActiveWindow == null) || !this.handler.SelectedFaces.Any<INominalFace>())
                {
                    this.ElementSize.ShowDefaultWatermark = true;
                }
                else
                {
                    // Covers a selection whose first entry is null.
                    if (this.handler.SelectedFaces.FirstOrDefault<INominalFace>() == null)
                    {
                        this.ElementSize.ShowDefaultWatermark = true;
                    }
                    else
                    {
                        // The running size starts null and takes the first size found, either from
                        // a face control or from a style control whose SizeActive is On. Both
                        // controls on every face are compared with that same value. Example: faces
                        // of 2.0 and 2.0 give 2.0; faces of 2.0 and 3.0 give 0.0 and the loop
                        // stops.
                        double? nullable = null;
                        foreach (INominalFace face in this.handler.SelectedFaces)
                        {
                            IAnalysisMeshFaceControl control = AnalysisMeshFaceControl.GetControl(face);
                            if ((control != null) && control.ElementSize.HasValue)
                            {
                                nullable = nullable ?? control.ElementSize;
                                if (nullable.Value != control.ElementSize.Value)
                                {
                                    nullable = 0.0;
                                    break;
                                }
                            }
                            IAnalysisMeshFaceStyleControl control2 = AnalysisMeshFaceStyleControl.GetControl(face);
                            if ((control2 != null) && (control2.ElementSize.HasValue && (control2.SizeActive == ActiveMapSize.On)))
                            {
                                nullable = nullable ?? control2.ElementSize;
                                if (nullable.Value != control2.ElementSize.Value)
                                {
                                    nullable = 0.0;
                                    break;
                                }
                            }
                        }
                        // A disagreement yields 0.0, which still has a value, so 0.0 becomes the
                        // default rather than falling through to the calculated size.
                        if (nullable.HasValue)
                        {
                            this.ElementSize.DefaultValue = new double?(nullable.Value);
                        }
                        else
                        {
                            // No face carried a size. The cached size is used only when the first
                            // selected face is not meshed, the cache is positive and map size is
                            // On. Otherwise a size is calculated from all selected faces, and if
                            // none results the watermark is shown.
                            if (!AmiMeshHelper.IsTopologyMeshed(this.handler.SelectedFaces.FirstOrDefault<INominalFace>()) && ((this.handler.CachedSize > 0.0) && (this.UseMapMeshSize == ActiveMapSize.On)))
                            {
                                nullable = new double?(this.handler.CachedSize);
                            }
                            else
                            {
                                nullable = AmiMeshHelper.CalculateFaceDefaultSize(this.handler.SelectedFaces);
                            }
                            if (nullable.HasValue)
                            {
                                this.ElementSize.DefaultValue = new double?(nullable.Value);
                            }
                            else
                            {
                                this.ElementSize.ShowDefaultWatermark = true;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// The conflict and watermark flags are reset first, so a state left by an earlier
            /// selection does not carry over.
            /// </summary>
            public void SetDefaultNumberOfDivisions()
            {
                this.NumberDivision.HasConflicts = false;
                this.NumberDivision.ShowDefaultWatermark = false;
                if ((InteractionWindow.ActiveWindow == null) || !this.handler.SelectedFaces.Any<INominalFace>())
                {
                    this.NumberDivision.ClearValue();
                    this.NumberDivision.ShowDefaultWatermark = true;
                }
                else
                {
                    if (this.handler.SelectedFaces.FirstOrDefault<INominalFace>() == null)
                    {
                        this.NumberDivision.ClearValue();
                        this.NumberDivision.ShowDefaultWatermark = true;
                    }
                    else
                    {
                        // Zero marks "no value yet" because null is kept to mean a conflict. A
                        // face control holding 0 is therefore treated as unset. Example: divisions
                        // 0 then 4 give 4; 4 then 4 give 4; 4 then 6 give null and the loop stops.
                        int? nullable = new int?(0);
                        bool meshedWithBlocking = false;
                        foreach (INominalFace face in this.handler.SelectedFaces)
                        {
                            IAnalysisMeshFaceStyleControl control = AnalysisMeshFaceStyleControl.GetControl(face);
                            // The blocking flag gathers over the faces visited. After a conflict
                            // break it is not read again, because the conflict branch ignores it.
                            meshedWithBlocking = meshedWithBlocking || AmiMeshHelper.IsTopologyMeshedWithBlocking(face);
                            if ((control != null) && control.NumberDivision.HasValue)
                            {
                                nullable = (nullable == 0) ? control.NumberDivision : nullable;
                                if (nullable.Value != control.NumberDivision.Value)
                                {
                                    nullable = null;
                                    break;
                                }
                            }
                        }
                        if (nullable == null)
                        {
                            this.NumberDivision.ClearValue();
                            this.NumberDivision.HasConflicts = true;
                        }
                        else
                        {
                            // A positive count becomes the default. A zero count with
                            // blocking-meshed faces clears and disables the field. A zero count
                            // without blocking changes nothing beyond the reset flags. Enabled is
                            // never set back to true here; ResetVisibility sets it.
                            if (nullable > 0)
                            {
                                this.NumberDivision.DefaultValue = new double?((double)nullable.Value);
                            }
                            else if (meshedWithBlocking)
                            {
                                this.NumberDivision.ClearValue();
                                this.NumberDivision.ShowDefaultWatermark = true;
                                this.NumberDivision.Enabled = false;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns true when any selected face has a face control. Style controls are not
            /// counted, and an empty selection gives false.
            /// </summary>
            public bool HasSizeControl()
            {
                if (this.handler.SelectedFaces.Any<INominalFace>())
                {
                    return this.handler.SelectedFaces.Select(new Func<INominalFace, IAnalysisMeshFaceControl>(AnalysisMeshFaceControl.GetControl)).Any(sizeCtl => sizeCtl != null);
                }
                return false;
            }

            public void SetSizeVisibility()
            {
                // A size control on the faces disables the size field; otherwise it is enabled
                // only when map size is on and the size field is not flagged disabled.
                if (this.HasSizeControl())
                {
                    this.ElementSize.Enabled = false;
                }
                else if (this.UseMapMeshSize == ActiveMapSize.On && !this.handler.disableElementSize)
                {
                    this.ElementSize.Enabled = true;
                }
                else
                {
                    this.ElementSize.Enabled = false;
                }
                // Refresh runs in every branch, so the panel redraws whichever Enabled state was
                // chosen.
                this.Refresh();
            }

            /// <summary>
            /// Only the divisions field is affected. This is how it becomes enabled again after a
            /// blocking-meshed selection disabled it.
            /// </summary>
            public void ResetVisibility(bool isActive)
            {
                this.NumberDivision.Enabled = isActive;
                this.Refresh();
            }

            /// <summary>
            /// Does nothing unless the root part has mesh part settings children. The current Shape
            /// is resolved from the selected faces, or taken from the root setting when nothing is
            /// selected, and compared as an integer with the enum value. Faces are written, as the
            /// integer in string form, only when the value differs or did not resolve. The element
            /// shape conflict is marked resolved in that case even with an empty selection.
            /// </summary>
            private void SwitchFaceElementShapeOption(ElementShapeType shapeType)
            {
                IPart rootPart = CurrentPartHelper.GetRootPart(this.handler.Window);
                if ((rootPart != null) && rootPart.GetChildren<IAnalysisMeshPartSettings>().Any<IAnalysisMeshPartSettings>())
                {
                    ICollection<INominalFace> selectedFaces = this.handler.SelectedFaces;
                    int? nullable = selectedFaces.Any<INominalFace>() ? AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.Shape, selectedFaces) : AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.Shape);
                    if ((nullable == null) || (((int)shapeType) != nullable.Value))
                    {
                        if (selectedFaces.Any<INominalFace>())
                        {
                            this.handler.ApplyFaceMeshSettingsChange(AnalysisMeshSettingsParameterType.Shape, Convert.ToString((int)shapeType), selectedFaces);
                        }
                        this.handler.MarkPropertyConflictAsResolved(AnalysisFaceStyleControlParameterType.ElementShape);
                    }
                }
            }

            /// <summary>
            /// A MapSize conflict clears the size field and flags it. Otherwise the conflict flag
            /// is cleared, and a null size leaves the current value in place.
            /// </summary>
            public void UpdatePanelGroup(double? elementSize, int? numDivisions, int? constrainBoundary, int? meshType, bool usePrime)
            {
                if (this.handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.MapSize))
                {
                    this.ElementSize.ClearValue();
                    this.ElementSize.HasConflicts = true;
                }
                else
                {
                    this.ElementSize.HasConflicts = false;
                    if (elementSize.HasValue)
                    {
                        this.ElementSize.ShowDefaultWatermark = false;
                        this.ElementSize.DefaultValue = new double?(elementSize.Value);
                    }
                }
                // Any selected face meshed with blocking is enough to disable the divisions field
                // below, even when a division count is supplied.
                bool meshedWithBlocking = false;
                foreach (INominalFace face in this.handler.SelectedFaces)
                {
                    meshedWithBlocking = meshedWithBlocking || AmiMeshHelper.IsTopologyMeshedWithBlocking(face);
                }
                // The RadialDivision conflict, not a size conflict, decides whether the divisions
                // field shows a conflict.
                if (this.handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.RadialDivision))
                {
                    this.NumberDivision.ClearValue();
                    this.NumberDivision.HasConflicts = true;
                }
                else
                {
                    this.NumberDivision.HasConflicts = false;
                    if (numDivisions.HasValue && !meshedWithBlocking)
                    {
                        this.NumberDivision.ShowDefaultWatermark = false;
                        this.NumberDivision.DefaultValue = new double?((double)numDivisions.Value);
                    }
                    else if (meshedWithBlocking)
                    {
                        this.NumberDivision.ClearValue();
                        this.NumberDivision.ShowDefaultWatermark = true;
                        this.NumberDivision.Enabled = false;
                    }
                }
                // The integers are cast straight to the enums. Null arguments leave the current
                // boundary and mesh type, but UsePrime is always overwritten.
                if (constrainBoundary.HasValue)
                {
                    this.ConstrainBoundary = (MapMeshConstrainBoundary)constrainBoundary.Value;
                }
                if (meshType.HasValue)
                {
                    this.FaceStyleMeshType = (MapMeshType)meshType.Value;
                }
                this.handler.UsePrime = usePrime;
                UICommandManager.Instance.IsUICommandEnabled("Ami.FaceMapMeshAllQuad", true);
                UICommandManager.Instance.IsUICommandEnabled("Ami.FaceMapMeshTriangles", true);
                this.Refresh();
            }

            /// <summary>
            /// Only Mapped and Free have their own text; any other value gets the Mapped text.
            /// </summary>
            public string MapMeshTypeOptionsValueConverter(MapMeshType option)
            {
                switch (option)
                {
                    case MapMeshType.Mapped:
                        return Properties.Resources.FaceStyleToolOptionsGroupMeshTypeMapped;

                    case MapMeshType.Free:
                        return Properties.Resources.FaceStyleToolOptionsGroupMeshTypeFree;
                }
                return Properties.Resources.FaceStyleToolOptionsGroupMeshTypeMapped;
            }

            /// <summary>
            /// With no window or root context, the visibility is left as it was. Otherwise the
            /// group shows only in Face select mode.
            /// </summary>
            public void UpdateFaceStyleControlOptionsGroupPanel()
            {
                if ((this.handler.Window == null) || (this.handler.Window.RootContext == null))
                {
                    return;
                }

                this.Visible = this.handler.SelectMode == MappedMeshControlSelectMode.Face;
            }
        }

        /// <summary>
        /// Tool options group for convert block type options
        /// </summary>
        public sealed partial class ConvertBlockTypeOptions : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The owning tool handler, read for IsActive, SelectMode, the current context and the
            /// resolved conversion type.
            /// </summary>
            private readonly AmiFaceStyleControlToolHandler handler;

            /// <summary>
            /// The buttons of the block and element shape commands SetCommandHandlers binds.
            /// </summary>
            public ConvertBlockTypeOptions(IDynamicToolOptionsPanel panel, AmiFaceStyleControlToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                // The buttons CreateButtons returns for these names are added to SubItems in the
                // order it yields them.
                foreach (IButtonOption button in CreateButtons(new[] { "Ami.FreeBlock", "Ami.MapBlock", "Ami.SweptBlock", "Ami.HexaElementShape", "Ami.TetraElementShape" }))
                    SubItems.Add(button);
            }

            /// <summary>Initializes the <see cref="ConvertBlockTypeOptions"/> class.</summary>
            static ConvertBlockTypeOptions()
            {
                // As a static constructor, this runs once for the type, before its first use.
                CreateCommands();
            }

            /// <summary>
            /// Creates the commands.
            /// </summary>
            static void CreateCommands()
            {
            }

            /// <summary>
            /// Value changes are ignored once the group is disposed and while
            /// UndoManager.Instance.IsRolling is true.
            /// </summary>
            public override void OnValueChanged(IOption source)
            {
                if (this.IsDisposed)
                    return;

                if (UndoManager.Instance.IsRolling)
                    return;
            }

            /// <summary>
            /// Gets the header text.
            /// </summary>
            protected override string HeaderText
            {
                get { return "Blocking Options"; }
            }

            /// <summary>
            /// Gets the header image.
            /// </summary>
            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.AmiMapMesh16; }
            }

            /// <summary>
            /// Gets the block type to convert
            /// </summary>
            public HexaBlockType TargetBlockType { get; set; }

            /// <summary>
            /// Gets or sets the convert block option.
            /// </summary>
            public BlockModeler.ConvertBlockType ConvertBlockType { get; set; }

            /// <summary>
            /// The choice made in the panel. It may be ToCurrent, which the Update handlers resolve
            /// through the handler's GetResolvedConvertBlockType.
            /// </summary>
            public UIConvertBlockType UiConvertBlockType { get; set; }

            /// <summary>
            /// Set to Hexa by ResetDefaults and by the Mapped, Swept and Hexa Execute handlers.
            /// </summary>
            public ElementShapeType ConvertSolidElementShapeType
            {
                get; set;
            }

            /// <summary>
            /// Resets the default.
            /// </summary>
            public void ResetDefaults()
            {
                // The defaults pick the swept conversion with Hexa elements while leaving the
                // target block type at None.
                this.TargetBlockType = HexaBlockType.None;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToSwept;
                this.UiConvertBlockType = UIConvertBlockType.ToSwept;
                this.ConvertSolidElementShapeType = ElementShapeType.Hexa;
            }

            /// <summary>
            /// Sets the command handlers.
            /// </summary>
            /// <param name="add">if set to <c>true</c> [add].</param>
            public void SetCommandHandlers(bool add)
            {
                // The same add flag goes to all five commands, so a single call changes every one
                // of their handler bindings together.
                UICommandHelper.SetCommandHandlers("Ami.FreeBlock", BlkConvertFree_Execute, BlkConvertFree_Update, add);
                UICommandHelper.SetCommandHandlers("Ami.MapBlock", BlkConvertMapped_Execute, BlkConvertMapped_Update, add);
                UICommandHelper.SetCommandHandlers("Ami.SweptBlock", BlkConvertSwept_Execute, BlkConvertSwept_Update, add);
                UICommandHelper.SetCommandHandlers("Ami.HexaElementShape", BlkConvertHexa_Execute, BlkConvertHexa_Update, add);
                UICommandHelper.SetCommandHandlers("Ami.TetraElementShape", BlkConvertTetra_Execute, BlkConvertTetra_Update, add);
            }

            /// <summary>
            /// Handles the Execute event of the BlkConvertMapped_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
            void BlkConvertMapped_Execute(object sender, UICommandEventArgs e)
            {
                // Sets the target, conversion and UI choice to Mapped with Hexa elements. A
                // SweepFaces select mode becomes Body, and the secondary selection is cleared in
                // every case.
                if (!this.handler.IsActive)
                    return;

                this.TargetBlockType = HexaBlockType.Mapped;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToMapped;
                this.UiConvertBlockType = UIConvertBlockType.ToMapped;
                this.ConvertSolidElementShapeType = ElementShapeType.Hexa;
                if (this.handler.SelectMode == MappedMeshControlSelectMode.SweepFaces)
                {
                    this.handler.SelectMode = MappedMeshControlSelectMode.Body;
                }

                this.handler.CurrentContext.ClearSecondarySelection();
            }

            /// <summary>
            /// Handles the Update event of the BlkConvertMapped_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            void BlkConvertMapped_Update(object sender, EventArgs e)
            {
                // While the handler is inactive, the command is left untouched, so it keeps its
                // last checked state. It is checked for an explicit Mapped choice, or for
                // ToCurrent when the resolved type is ToMapped. Example: ToCurrent with a resolved
                // type of null leaves it unchecked.
                if (!this.handler.IsActive)
                    return;

                UICommand cmd = (UICommand)sender;
                ConvertBlockType? currentType = this.handler.GetResolvedConvertBlockType();
                cmd.Checked = this.UiConvertBlockType == UIConvertBlockType.ToMapped ||
                                (this.UiConvertBlockType == UIConvertBlockType.ToCurrent && currentType != null &&
                                currentType.Value == BlockModeler.ConvertBlockType.ToMapped);
            }

            /// <summary>
            /// Handles the Execute event of the BlkConvertFree_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
            void BlkConvertFree_Execute(object sender, UICommandEventArgs e)
            {
                // Works like the Mapped handler, but leaves ConvertSolidElementShapeType as it
                // was.
                if (!this.handler.IsActive)
                    return;

                this.TargetBlockType = HexaBlockType.Free;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToFree;
                this.UiConvertBlockType = UIConvertBlockType.ToFree;

                if (this.handler.SelectMode == MappedMeshControlSelectMode.SweepFaces)
                {
                    this.handler.SelectMode = MappedMeshControlSelectMode.Body;
                }

                this.handler.CurrentContext.ClearSecondarySelection();
            }

            /// <summary>
            /// Handles the Update event of the BlkConvertFree_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            void BlkConvertFree_Update(object sender, EventArgs e)
            {
                // Same rule as the Mapped update, applied to ToFree.
                if (!this.handler.IsActive)
                    return;

                UICommand cmd = (UICommand)sender;
                ConvertBlockType? currentType = this.handler.GetResolvedConvertBlockType();
                cmd.Checked = this.UiConvertBlockType == UIConvertBlockType.ToFree ||
                                (this.UiConvertBlockType == UIConvertBlockType.ToCurrent && currentType != null &&
                                currentType.Value == BlockModeler.ConvertBlockType.ToFree);
            }

            /// <summary>
            /// Handles the Execute event of the BlkConvertSwept_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
            void BlkConvertSwept_Execute(object sender, UICommandEventArgs e)
            {
                // Unlike Mapped and Free, this keeps the select mode and the secondary selection.
                if (!this.handler.IsActive)
                    return;

                this.TargetBlockType = HexaBlockType.Swept;
                this.ConvertBlockType = BlockModeler.ConvertBlockType.ToSwept;
                this.UiConvertBlockType = UIConvertBlockType.ToSwept;
                this.ConvertSolidElementShapeType = ElementShapeType.Hexa;

                //if no faces are currently selected for use as sweep faces, do a default selection
                if (!this.handler.CurrentContext.SecondarySelection.Any())
                {
                    //also re-do the sweepable info for the bodies now
                    this.handler.FindDefaultSweepableInfoForBodies(this.handler.CurrentContext.Selection.OfType<INominalBody>().ToList());
                }
            }

            /// <summary>
            /// Handles the Update event of the BlkConvertSwept_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
            void BlkConvertSwept_Update(object sender, EventArgs e)
            {
                // Same rule as the Mapped update, applied to ToSwept.
                if (!this.handler.IsActive)
                    return;

                UICommand cmd = (UICommand)sender;
                ConvertBlockType? currentType = this.handler.GetResolvedConvertBlockType();

                cmd.Checked = this.UiConvertBlockType == UIConvertBlockType.ToSwept ||
                                (this.UiConvertBlockType == UIConvertBlockType.ToCurrent && currentType != null &&
                                currentType.Value == BlockModeler.ConvertBlockType.ToSwept);
            }

            /// <summary>
            /// Handles the Execute event of the BlkConvertHexa_ command.
            /// </summary>
            /// <param name="sender">The sender.</param>
            /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
            void BlkConvertHexa_Execute(object sender, UICommandEventArgs e)
            {
                // Only the element shapes change; the target block type and conversion stay as
                // they were.
                if (!this.handler.IsActive)
                    return;

                // The handler's current element shape is set along with the conversion shape, so
                // both are Hexa after this command.
                this.ConvertSolidElementShapeType = ElementShapeType.Hexa;
                this.handler.currentElementShape = ElementShapeType.Hexa;
            }
        }
    }    
}
