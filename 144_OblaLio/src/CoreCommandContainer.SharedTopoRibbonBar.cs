/*
 * Builds the contents of two ribbon bars, one for shared-topology display and one for
 * free-topology display, out of nested DotNetBar item containers that hold check boxes, colour
 * buttons and drop-down buttons. Each interactive item is bound to a UICommand that is looked up
 * by its string key through UICommandManager.Instance. The starting colours and thin/thick images
 * are read from UserSettings.Default, and handlers are attached to the static UserSettings change
 * events so later settings changes can reach this container. Both bars are suspended and cleared
 * before filling, and their layout is resumed together only at the very end. The shared bar has to
 * be found first, because if it is missing nothing is built at all.
 */
namespace OblaLio
{
  using Component = System.ComponentModel.Component;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using OblaLio.Properties;
  using OblaLio.UICommands;

  public partial class CoreCommandContainer : Component
  {
    /// <summary>
    /// Rebuilds both topology display bars from scratch. It relies on the fields
    /// shareTopoSharedDisplayRibbonGroupCommand and shareTopoFreeDisplayRibbonGroupCommand to
    /// locate the bars. Each bar's Items are cleared before new containers go in, so running the
    /// method a second time replaces the bar contents rather than appending a second copy. Each
    /// item is fully configured and given all its children before it is added to its parent. The
    /// event subscriptions, however, are made with += on every run.
    /// </summary>
    internal void InitialiseShowSharedTopoRibbonBar()
    {
      // Get the RibbonBar associated with this RibbonTabItem
      RibbonBar showSharedRibbonBar = (RibbonBar)UICommandHelper.GetSingleComponent( shareTopoSharedDisplayRibbonGroupCommand );

      // A null result from GetSingleComponent passes through the cast unchanged, so this is the
      // only guard. Returning here happens before any layout is suspended, which means there is
      // nothing left to resume. It also means the free-topology bar further down is not built on
      // this call either.
      if( showSharedRibbonBar == null )
        return;

      // Suspend layout
      showSharedRibbonBar.SuspendLayout();

      // Make sure the bar is clear
      showSharedRibbonBar.Items.Clear();

      // The bar is emptied and set to align left while layout is suspended, so the intermediate
      // empty state is never laid out. The matching ResumeLayout is at the end of the method, not
      // straight after the items are added.
      showSharedRibbonBar.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;

      // Create the control items group
      ItemContainer showSharedRibbonContainer = new ItemContainer();
      // This horizontal container is the single item this method adds to the shared bar. It has
      // one child, sharedEntityContainer, and every other shared-topology item hangs below that
      // child.
      showSharedRibbonContainer.Name = "showSharedCntr";
      showSharedRibbonContainer.LayoutOrientation = eOrientation.Horizontal;
      showSharedRibbonContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;

      // ===========================================================
      // ITEMS FOR SHARED TOPO ================================================================
      // Container for shared topology
      ItemContainer sharedEntityContainer = new ItemContainer();
      // This vertical column holds only sharedSubCont1. The real arrangement of the shared items
      // happens in that row's two columns.
      sharedEntityContainer.Name = "sharedCntr";
      sharedEntityContainer.LayoutOrientation = eOrientation.Vertical;
      sharedEntityContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      sharedEntityContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;

      // SUB CONTAINER1 for shared entities
      ItemContainer sharedSubCont1 = new ItemContainer();
      // Columns appear left to right in the order they are added. sharedSubCont3 holds the show
      // check boxes and comes first. sharedSubCont4 holds the face colour button and the edge
      // options drop-down and comes second.
      sharedSubCont1.Name = "sharedSubCntr1";
      sharedSubCont1.LayoutOrientation = eOrientation.Horizontal;
      sharedSubCont1.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedEntityContainer.SubItems.Add( sharedSubCont1 );

      // SUB CONTAINER3 for shared entities
      ItemContainer sharedSubCont3 = new ItemContainer();
      // Rows in this column stack top to bottom in add order: faces (sharedSubCont6), edges
      // (sharedSubCont7) and then vertices (sharedSubCont10). The vertices row is created much
      // later in the method but still lands below the edges row.
      sharedSubCont3.Name = "sharedSubCntr3";
      sharedSubCont3.LayoutOrientation = eOrientation.Vertical;
      sharedSubCont3.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      sharedSubCont3.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont1.SubItems.Add( sharedSubCont3 );

      // SUB CONTAINER4 for shared entities
      ItemContainer sharedSubCont4 = new ItemContainer();
      // This right-hand column gets two rows. sharedSubCont8 carries the shared face colour button
      // and sharedSubCont9 carries the sharedItemsButton drop-down, so the colour sits on the
      // faces line and the drop-down sits on the edges line.
      sharedSubCont4.Name = "sharedSubCntr4";
      sharedSubCont4.LayoutOrientation = eOrientation.Vertical;
      sharedSubCont4.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      sharedSubCont4.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont1.SubItems.Add( sharedSubCont4 );

      ItemContainer sharedSubCont6 = new ItemContainer();
      sharedSubCont6.Name = "sharedSubCntr6";
      // Stretch is set on the faces and edges rows, so those two rows take the available width in
      // the column. The vertices row, sharedSubCont10, is created without it.
      sharedSubCont6.Stretch = true;
      sharedSubCont6.LayoutOrientation = eOrientation.Horizontal;
      sharedSubCont6.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont3.SubItems.Add( sharedSubCont6 );

      ItemContainer sharedSubCont7 = new ItemContainer();
      sharedSubCont7.Name = "sharedSubCntr7";
      sharedSubCont7.Stretch = true;
      sharedSubCont7.LayoutOrientation = eOrientation.Horizontal;
      sharedSubCont7.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont3.SubItems.Add( sharedSubCont7 );

      // SHOW SHARED FACES CHECK BOX
      CheckBoxItem showSharedFacesCheckbox = new CheckBoxItem();
      showSharedFacesCheckbox.Name = "sharedFacesCheckBoxItem";
      // The check box gets its behaviour only through the command bound by SetUICommand. The key
      // string has to match a command that UICommandManager knows under exactly that name.
      UICommand showSharedFaceCB = UICommandManager.Instance.GetUICommand("ShareTopoGraphicsFaceConnectivity");
      UICommandManager.Instance.SetUICommand(showSharedFacesCheckbox, showSharedFaceCB);
      sharedSubCont6.SubItems.Add(showSharedFacesCheckbox);

      // PAD BUTTON
      ButtonItem sharedFacesPad = new ButtonItem();
      sharedFacesPad.Name = "sharedFacesPadButtonItem";
      sharedFacesPad.CanCustomize = false;
      // The pad is a plain ButtonItem with no command, placed in the same row right after the
      // check box. This one is created disabled, and the edges and vertices pads keep the default
      // Enabled value.
      sharedFacesPad.Enabled = false;
      sharedFacesPad.HotTrackingStyle = eHotTrackingStyle.Color;
      sharedSubCont6.SubItems.Add(sharedFacesPad);

      CheckBoxItem showSharedEdgesCheckbox = new CheckBoxItem();
      showSharedEdgesCheckbox.Name = "sharedEdgesCheckBoxItem";
      // showSharedFaceCB is reused here and for the later double, triple and multiple check boxes.
      // SetUICommand is called straight after each reassignment, so every check box is bound to
      // the command fetched just before it, not to the face command.
      showSharedFaceCB = UICommandManager.Instance.GetUICommand("ShareTopoShowSharedEdgeConnectivity");
      UICommandManager.Instance.SetUICommand(showSharedEdgesCheckbox, showSharedFaceCB);
      sharedSubCont7.SubItems.Add(showSharedEdgesCheckbox);

      ButtonItem sharedEdgesPad = new ButtonItem();
      sharedEdgesPad.Name = "sharedEdgesPadButtonItem";
      sharedEdgesPad.CanCustomize = false;
      sharedEdgesPad.HotTrackingStyle = eHotTrackingStyle.Color;
      sharedSubCont7.SubItems.Add(sharedEdgesPad);

      ItemContainer sharedSubCont8 = new ItemContainer();
      sharedSubCont8.Name = "sharedSubCntr8";
      sharedSubCont8.LayoutOrientation = eOrientation.Horizontal;
      sharedSubCont8.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont4.SubItems.Add(sharedSubCont8);

      ItemContainer sharedSubCont9 = new ItemContainer();
      sharedSubCont9.Name = "sharedSubCntr9";
      sharedSubCont9.LayoutOrientation = eOrientation.Horizontal;
      sharedSubCont9.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont4.SubItems.Add(sharedSubCont9);

      // SHARED FACES COLOR
      ColorButton sharedFacesColorPicker = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(SharedFacesColorPicked));
      sharedFacesColorPicker.Name = "sharedFaceColorButton";
      sharedFacesColorPicker.AutoExpandOnClick = true;
      sharedFacesColorPicker.ImagePosition = eImagePosition.Left;
      // The picker starts from the stored SharedFaceColor. The same stored value is then passed to
      // UpdateSharedTopoColorImage together with the class-level image field. That call happens
      // before the field is handed to the command as its Image.
      sharedFacesColorPicker.SetCurrentColor(UserSettings.Default.SharedFaceColor, false);

      // Create the static color images
      UpdateSharedTopoColorImage( sharedFaceColorImage, UserSettings.Default.SharedFaceColor );

      // Get the back stage command.
      UICommand sharedFacesColorBS = UICommandManager.Instance.GetUICommand("ShareTopoSharedFaceColor");
      // The command receives the sharedFaceColorImage field object itself, so the command and the
      // field refer to the same Image instance.
      sharedFacesColorBS.Image = sharedFaceColorImage;
      // SharedFaceColorChanged is reached through the type name, so it is a static event. The
      // delegate keeps this container reachable for as long as the handler stays attached. Each
      // run of this method adds the handler once more.
      UserSettings.SharedFaceColorChanged += OnSharedFaceColorChanged;

      // Attach the BackstageCommand to the ColorButton
      UICommandManager.Instance.SetUICommand(sharedFacesColorPicker, sharedFacesColorBS);
      sharedSubCont8.SubItems.Add(sharedFacesColorPicker);

      // THICKNESS DROP DOWN
      ButtonItem sharedItemsButton = new ButtonItem();
      sharedItemsButton.Name = "sharedItemsButtonItem";
      sharedItemsButton.CanCustomize = false;

      // The drop-down button is bound to the edge display command. The popup content below it is
      // built by hand as sub-items rather than coming from that command.
      UICommand showSharedOptsDropDownCommand = UICommandManager.Instance.GetUICommand("ShareTopoSharedEdgeDisplay");
      UICommandManager.Instance.SetUICommand(sharedItemsButton, showSharedOptsDropDownCommand);

      // CUSTOM STATIC TEXT
      LabelItem sstubLabelItem = new LabelItem();
      sstubLabelItem.Name = "sstubLabelItem";
      // This hidden label is the popup's first sub-item, ahead of the siCntr1 layout row. The free
      // beam and free edge drop-downs start the same way with fbdstubLabelItem and fstubLabelItem.
      sstubLabelItem.Visible = false;
      sharedItemsButton.SubItems.Add(sstubLabelItem);
      // This row lays out the popup as three columns in add order: siCntr2 holds the check boxes,
      // siCntr2Th holds the thin/thick buttons and siCntr3 holds the colour buttons. siCntr3 is
      // added much later than the other two but still ends up rightmost. Row n of each column
      // belongs to the same edge kind: double, then triple, then multiple.
      ItemContainer siCntr1 = new ItemContainer();
      siCntr1.Name = "siCntr1";
      siCntr1.LayoutOrientation = eOrientation.Horizontal;
      sharedItemsButton.SubItems.Add( siCntr1 );

      // COLUMN1
      ItemContainer siCntr2 = new ItemContainer();
      siCntr2.Name = "siCntr2";
      siCntr2.LayoutOrientation = eOrientation.Vertical;
      siCntr2.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      siCntr2.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr1.SubItems.Add( siCntr2 );

      // This is the thickness column. Its three rows, siCntr4Th, siCntr5Th and siCntr6Th, line up
      // with the check-box rows siCntr4, siCntr5 and siCntr6 in the first column.
      ItemContainer siCntr2Th = new ItemContainer();
      siCntr2Th.Name = "siCntr2Th";
      siCntr2Th.LayoutOrientation = eOrientation.Vertical;
      siCntr2Th.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      siCntr2Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr1.SubItems.Add( siCntr2Th );

      ItemContainer siCntr4Th = new ItemContainer();
      siCntr4Th.Name = "siCntr4Th";
      siCntr4Th.LayoutOrientation = eOrientation.Horizontal;
      siCntr4Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr2Th.SubItems.Add( siCntr4Th );

      ItemContainer siCntr5Th = new ItemContainer();
      siCntr5Th.Name = "siCntr5Th";
      // Stretch is set on the triple and multiple thickness rows but not on siCntr4Th. This
      // mirrors the first column, where siCntr5 and siCntr6 stretch and siCntr4 does not.
      siCntr5Th.Stretch = true;
      siCntr5Th.LayoutOrientation = eOrientation.Horizontal;
      siCntr5Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr2Th.SubItems.Add( siCntr5Th );

      ItemContainer siCntr6Th = new ItemContainer();
      siCntr6Th.Name = "siCntr6Th";
      siCntr6Th.Stretch = true;
      siCntr6Th.LayoutOrientation = eOrientation.Horizontal;
      siCntr6Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr2Th.SubItems.Add( siCntr6Th );

      // NEW THICK/THIN FOR DOUBLE
      ButtonItem dthinThickButtonItem = new ButtonItem();
      dthinThickButtonItem.Name = "dthinThickButtonItem";
      // The thin/thick button opens its own small sub-menu holding the Thin and Thick items.
      // AutoExpandMenuItem is false and AutoExpandOnClick is true, so the sub-menu opens on click
      // and not on hover.
      dthinThickButtonItem.AutoExpand = true;
      dthinThickButtonItem.CanCustomize = false;
      dthinThickButtonItem.AutoExpandOnClick = true;
      dthinThickButtonItem.AutoExpandMenuItem = false;

      UICommand dthicknessBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedDoubleEdgeThickness" );
      // The button image mirrors the stored setting. If SharedDoubleEdgeThickness equals
      // SharedEdgeThickenss.Thin the image is Thin16; any other value, such as Thick, gives
      // Thick16.
      dthicknessBS.Image = UserSettings.Default.SharedDoubleEdgeThickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
      UICommandManager.Instance.SetUICommand( dthinThickButtonItem, dthicknessBS );

      ButtonItem dThinButtonItem = new ButtonItem();
      dThinButtonItem.Name = "dThinButtonItem";
      dThinButtonItem.CanCustomize = false;
      // With AutoCollapseOnClick false, clicking Thin does not close the popup chain by itself.
      // The click handler below closes only the thin/thick sub-menu, which leaves the outer edge
      // options popup open.
      dThinButtonItem.AutoCollapseOnClick = false;

      UICommand dthinBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedDoubleEdgeThin" );
      UICommandManager.Instance.SetUICommand( dThinButtonItem, dthinBS );
      // The anonymous delegate captures the local dthinThickButtonItem, so the item it collapses
      // is the parent created in this call. It sets Expanded only and does nothing with the chosen
      // thickness; that is left to the bound command.
      dThinButtonItem.Click += delegate( object sender, EventArgs e ) { dthinThickButtonItem.Expanded = false; };

      dthinThickButtonItem.SubItems.Add( dThinButtonItem );

      ButtonItem dThickButtonItem = new ButtonItem();
      dThickButtonItem.Name = "dThickButtonItem";
      dThickButtonItem.CanCustomize = false;
      dThickButtonItem.AutoCollapseOnClick = false;

      UICommand dthickBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedDoubleEdgeThick" );
      UICommandManager.Instance.SetUICommand( dThickButtonItem, dthickBS );
      dThickButtonItem.Click += delegate( object sender, EventArgs e ) { dthinThickButtonItem.Expanded = false; };

      dthinThickButtonItem.SubItems.Add( dThickButtonItem );

      // Need to attach the event handler for edge thickness changed
      UserSettings.SharedDoubleEdgeThicknessChanged += OnSharedDoubleEdgeThicknessChanged;

      // The finished thin/thick button is placed in the first thickness row so that it lines up
      // with the double-edge check box and colour button.
      siCntr4Th.SubItems.Add( dthinThickButtonItem );

      // NEW THICK/THIN FOR TRIPLE
      ButtonItem tthinThickButtonItem = new ButtonItem();
      tthinThickButtonItem.Name = "tthinThickButtonItem";
      tthinThickButtonItem.AutoExpand = true;
      tthinThickButtonItem.CanCustomize = false;
      tthinThickButtonItem.AutoExpandOnClick = true;
      tthinThickButtonItem.AutoExpandMenuItem = false;

      UICommand tthicknessBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedTripleEdgeThickness" );
      // This follows the same Thin16/Thick16 choice as the double row, but it reads
      // SharedTripleEdgeThickness and sets the image on the triple thickness command.
      tthicknessBS.Image = UserSettings.Default.SharedTripleEdgeThickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
      UICommandManager.Instance.SetUICommand( tthinThickButtonItem, tthicknessBS );

      ButtonItem tThinButtonItem = new ButtonItem();
      tThinButtonItem.Name = "tThinButtonItem";
      tThinButtonItem.AutoCollapseOnClick = false;

      UICommand tthinBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedTripleEdgeThin" );
      UICommandManager.Instance.SetUICommand( tThinButtonItem, tthinBS );
      // As in the double row, the Thin and Thick items leave AutoCollapseOnClick off and collapse
      // only their own parent tthinThickButtonItem through a captured local.
      tThinButtonItem.Click += delegate( object sender, EventArgs e ) { tthinThickButtonItem.Expanded = false; };

      tthinThickButtonItem.SubItems.Add( tThinButtonItem );

      ButtonItem tThickButtonItem = new ButtonItem();
      tThickButtonItem.Name = "tThickButtonItem";
      tThickButtonItem.AutoCollapseOnClick = false;

      UICommand tthickBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedTripleEdgeThick" );
      UICommandManager.Instance.SetUICommand( tThickButtonItem, tthickBS );
      tThickButtonItem.Click += delegate( object sender, EventArgs e ) { tthinThickButtonItem.Expanded = false; };

      tthinThickButtonItem.SubItems.Add( tThickButtonItem );

      // Need to attach the event handler for edge thickness changed
      UserSettings.SharedTripleEdgeThicknessChanged += OnSharedTripleEdgeThicknessChanged;

      // The triple thin/thick button goes in the middle thickness row, siCntr5Th.
      siCntr5Th.SubItems.Add( tthinThickButtonItem );

      // NEW THICK/THIN FOR MULTI
      ButtonItem mthinThickButtonItem = new ButtonItem();
      mthinThickButtonItem.Name = "mthinThickButtonItem";
      mthinThickButtonItem.AutoExpand = true;
      mthinThickButtonItem.CanCustomize = false;
      mthinThickButtonItem.AutoExpandOnClick = true;
      mthinThickButtonItem.AutoExpandMenuItem = false;

      UICommand mthicknessBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedMultiEdgeThickness" );
      // For multiple edges the image comes from SharedMultipleEdgeThickness, using the same
      // Thin16/Thick16 rule as the rows above.
      mthicknessBS.Image = UserSettings.Default.SharedMultipleEdgeThickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
      UICommandManager.Instance.SetUICommand( mthinThickButtonItem, mthicknessBS );

      ButtonItem mThinButtonItem = new ButtonItem();
      mThinButtonItem.Name = "mThinButtonItem";
      mThinButtonItem.AutoCollapseOnClick = false;

      UICommand mthinBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedMultipleEdgeThin" );
      UICommandManager.Instance.SetUICommand( mThinButtonItem, mthinBS );
      // The multiple Thin and Thick items collapse mthinThickButtonItem on click and keep the
      // outer popup open, matching the double and triple rows.
      mThinButtonItem.Click += delegate( object sender, EventArgs e ) { mthinThickButtonItem.Expanded = false; };

      mthinThickButtonItem.SubItems.Add( mThinButtonItem );

      ButtonItem mThickButtonItem = new ButtonItem();
      mThickButtonItem.Name = "mThickButtonItem";
      mThickButtonItem.AutoCollapseOnClick = false;

      UICommand mthickBS = UICommandManager.Instance.GetUICommand( "ShareTopoSharedMultipleEdgeThick" );
      UICommandManager.Instance.SetUICommand( mThickButtonItem, mthickBS );
      mThickButtonItem.Click += delegate( object sender, EventArgs e ) { mthinThickButtonItem.Expanded = false; };

      mthinThickButtonItem.SubItems.Add( mThickButtonItem );

      // Need to attach the event handler for edge thickness changed
      UserSettings.SharedMultipleEdgeThicknessChanged += OnSharedMultipleEdgeThicknessChanged;

      // The multiple thin/thick button closes the thickness column as its bottom row.
      siCntr6Th.SubItems.Add( mthinThickButtonItem );

      // COLUMN2
      ItemContainer siCntr3 = new ItemContainer();
      // This is the colour column. It is added to siCntr1 after siCntr2 and siCntr2Th, so it sits
      // to the right of both. Its rows are siCntr7, siCntr8 and siCntr9.
      siCntr3.Name = "siCntr3";
      siCntr3.LayoutOrientation = eOrientation.Vertical;
      siCntr3.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      siCntr3.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr1.SubItems.Add( siCntr3 );

      ItemContainer siCntr4 = new ItemContainer();
      siCntr4.Name = "siCntr4";
      siCntr4.LayoutOrientation = eOrientation.Horizontal;
      siCntr4.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      // siCntr4, siCntr5 and siCntr6 go into siCntr2, the first column, which is already inside
      // siCntr1. Adding children after the parent is placed still affects what is shown, because
      // nothing is laid out until ResumeLayout.
      siCntr2.SubItems.Add( siCntr4 );

      ItemContainer siCntr5 = new ItemContainer();
      siCntr5.Name = "siCntr5";
      siCntr5.Stretch = true;
      siCntr5.LayoutOrientation = eOrientation.Horizontal;
      siCntr5.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr2.SubItems.Add( siCntr5 );

      ItemContainer siCntr6 = new ItemContainer();
      siCntr6.Name = "siCntr6";
      siCntr6.Stretch = true;
      siCntr6.LayoutOrientation = eOrientation.Horizontal;
      siCntr6.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr2.SubItems.Add( siCntr6 );

      // SHOW DOUBLE
      CheckBoxItem showSharedDoublesCheckbox = new CheckBoxItem();
      showSharedDoublesCheckbox.Name = "sharedDoubleCheckBoxItem";
      // AutoCollapseOnClick is false on the check boxes inside the popup, so ticking one leaves
      // the popup open and several can be toggled in one opening. The check boxes directly on the
      // ribbon bar do not set it.
      showSharedDoublesCheckbox.AutoCollapseOnClick = false;
      showSharedFaceCB = UICommandManager.Instance.GetUICommand("ShareTopoShowSharedDoubleConnectivity");
      UICommandManager.Instance.SetUICommand(showSharedDoublesCheckbox, showSharedFaceCB);
      siCntr4.SubItems.Add(showSharedDoublesCheckbox);

      // PAD
      ButtonItem sharedDoublePad = new ButtonItem();
      sharedDoublePad.Name = "sharedDoublePadButtonItem";
      sharedDoublePad.CanCustomize = false;
      sharedDoublePad.HotTrackingStyle = eHotTrackingStyle.Color;
      siCntr4.SubItems.Add(sharedDoublePad);

      // SHOW TRIPLE
      CheckBoxItem showSharedTriplesCheckbox = new CheckBoxItem();
      showSharedTriplesCheckbox.Name = "sharedTripleCheckBoxItem";
      // The triple check box follows the same pattern, bound to the triple connectivity command
      // through the reused showSharedFaceCB variable.
      showSharedTriplesCheckbox.AutoCollapseOnClick = false;
      showSharedFaceCB = UICommandManager.Instance.GetUICommand("ShareTopoShowSharedTripleConnectivity");
      UICommandManager.Instance.SetUICommand(showSharedTriplesCheckbox, showSharedFaceCB);
      siCntr5.SubItems.Add(showSharedTriplesCheckbox);

      // PAD
      ButtonItem sharedTriplePad = new ButtonItem();
      sharedTriplePad.Name = "sharedTriplePadButtonItem";
      sharedTriplePad.CanCustomize = false;
      sharedTriplePad.HotTrackingStyle = eHotTrackingStyle.Color;
      siCntr5.SubItems.Add( sharedTriplePad );

      // SHOW MULTI
      CheckBoxItem showSharedTopoMCheckbox = new CheckBoxItem();
      showSharedTopoMCheckbox.Name = "sharedMultipleCheckBoxItem";
      showSharedTopoMCheckbox.AutoCollapseOnClick = false;
      // The multiple check box is bound last. After this line showSharedFaceCB holds the multiple
      // connectivity command.
      showSharedFaceCB = UICommandManager.Instance.GetUICommand("ShareTopoShowSharedMultipleConnectivity");
      UICommandManager.Instance.SetUICommand(showSharedTopoMCheckbox, showSharedFaceCB);
      siCntr6.SubItems.Add(showSharedTopoMCheckbox);

      ButtonItem multiPad = new ButtonItem();
      // This pad's Name string differs in style from its siblings. Any lookup by name has to use
      // it exactly as written here.
      multiPad.Name = "freeEdgeMultiplePadButtonItem";
      multiPad.CanCustomize = false;
      multiPad.HotTrackingStyle = eHotTrackingStyle.Color;
      siCntr6.SubItems.Add(multiPad);

      // Each colour row holds one colour button: siCntr7 for double, siCntr8 for triple and
      // siCntr9 for multiple. This keeps them level with the matching check-box and thickness
      // rows.
      ItemContainer siCntr7 = new ItemContainer();
      siCntr7.Name = "siCntr7";
      siCntr7.LayoutOrientation = eOrientation.Horizontal;
      siCntr7.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr3.SubItems.Add( siCntr7 );

      ItemContainer siCntr8 = new ItemContainer();
      siCntr8.Name = "siCntr8";
      siCntr8.LayoutOrientation = eOrientation.Horizontal;
      siCntr8.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr3.SubItems.Add( siCntr8 );

      ItemContainer siCntr9 = new ItemContainer();
      siCntr9.Name = "siCntr9";
      siCntr9.LayoutOrientation = eOrientation.Horizontal;
      siCntr9.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      siCntr3.SubItems.Add( siCntr9 );

      // SHARED DOUBLE COLOUR
      ColorButton sharedDoubleEdgeColorPicker = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(SharedDoubleEdgeColorPicked));
      sharedDoubleEdgeColorPicker.Name = "sharedDoubleEdgesColorButton";
      sharedDoubleEdgeColorPicker.AutoExpandOnClick = true;
      // Unlike the face colour button on the ribbon, the colour buttons inside the popup set
      // AutoExpandMenuItem and AutoCollapseOnClick to false. With that setting, opening and using
      // the colour picker does not close the surrounding edge options popup.
      sharedDoubleEdgeColorPicker.AutoExpandMenuItem = false;
      sharedDoubleEdgeColorPicker.AutoCollapseOnClick = false;
      sharedDoubleEdgeColorPicker.SetCurrentColor(UserSettings.Default.DoubleSharedEdgeColor, false);

      // Create the static color images
      UpdateSharedTopoColorImage( sharedDoubleEdgeColorImage, UserSettings.Default.DoubleSharedEdgeColor );

      // Get the back stage command.
      UICommand sharedDoubleEdgeColorBS = UICommandManager.Instance.GetUICommand("ShareTopoSharedDoubleEdgeColor");
      // As with the face colour, the stored DoubleSharedEdgeColor is first passed to
      // UpdateSharedTopoColorImage along with sharedDoubleEdgeColorImage. That same image object
      // then becomes the command's Image, before the command is bound to the picker.
      sharedDoubleEdgeColorBS.Image = sharedDoubleEdgeColorImage;
      UICommandManager.Instance.SetUICommand(sharedDoubleEdgeColorPicker, sharedDoubleEdgeColorBS);
      // Need to attach the event handler for color changed
      UserSettings.DoubleSharedEdgeColorChanged += OnSharedDoubleEdgeColorChanged;

      // The double colour picker is added to siCntr7 only after its command and the change handler
      // are in place.
      siCntr7.SubItems.Add( sharedDoubleEdgeColorPicker );

      // SHARED TRIPLE COLOUR
      ColorButton sharedTripleEdgeColorPicker = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(SharedTripleEdgesColorPicked));
      sharedTripleEdgeColorPicker.Name = "sharedTripleEdgesColorButton";
      sharedTripleEdgeColorPicker.AutoExpandOnClick = true;
      sharedTripleEdgeColorPicker.AutoExpandMenuItem = false;
      sharedTripleEdgeColorPicker.AutoCollapseOnClick = false;
      // The triple colour button starts from TripleSharedEdgeColor. Its image field and command
      // are handled in the same order as the double colour button.
      sharedTripleEdgeColorPicker.SetCurrentColor(UserSettings.Default.TripleSharedEdgeColor, false);

      // Create the static color images
      UpdateSharedTopoColorImage( sharedTripleEdgeColorImage, UserSettings.Default.TripleSharedEdgeColor );

      // Get the back stage command.
      UICommand sharedTripleEdgeColorBS = UICommandManager.Instance.GetUICommand("ShareTopoSharedTripleEdgeColor");
      sharedTripleEdgeColorBS.Image = sharedTripleEdgeColorImage;
      UICommandManager.Instance.SetUICommand(sharedTripleEdgeColorPicker, sharedTripleEdgeColorBS);
      // Need to attach the event handler for color changed
      UserSettings.TripleSharedEdgeColorChanged += OnSharedTripleEdgeColorChanged;

      // The triple colour button goes in the middle colour row.
      siCntr8.SubItems.Add( sharedTripleEdgeColorPicker );

      // SHARED MULTI COLOUR
      ColorButton sharedMultiEdgeColorPicker = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(SharedMultiEdgesColorPicked));
      sharedMultiEdgeColorPicker.Name = "sharedMultipleEdgesColorButton";
      sharedMultiEdgeColorPicker.AutoExpandOnClick = true;
      sharedMultiEdgeColorPicker.AutoExpandMenuItem = false;
      sharedMultiEdgeColorPicker.AutoCollapseOnClick = false;
      // The multiple colour button starts from MultiSharedEdgeColor and uses the
      // SharedMultiEdgesColorPicked callback.
      sharedMultiEdgeColorPicker.SetCurrentColor(UserSettings.Default.MultiSharedEdgeColor, false);

      // Create the static color images
      UpdateSharedTopoColorImage( sharedMultipleEdgeColorImage, UserSettings.Default.MultiSharedEdgeColor  );

      // Get the back stage command.
      UICommand sharedMultiEdgeColorBS = UICommandManager.Instance.GetUICommand("ShareTopoSharedMultipleEdgeColor");
      sharedMultiEdgeColorBS.Image = sharedMultipleEdgeColorImage;
      UICommandManager.Instance.SetUICommand(sharedMultiEdgeColorPicker, sharedMultiEdgeColorBS);
      // Need to attach the event handler for color changed
      UserSettings.MultiSharedEdgeColorChanged += OnSharedMultiEdgeColorChanged;

      // With the multiple colour button in place, all nine cells of the three-by-three popup grid
      // are filled.
      siCntr9.SubItems.Add( sharedMultiEdgeColorPicker );

      // Let us set this here.
      sharedItemsButton.AutoExpandOnClick = true;
      // The drop-down is added to the ribbon row only after its entire popup tree exists, right
      // after AutoExpandOnClick is switched on. It sits in sharedSubCont9, level with the edges
      // row in the left column.
      sharedSubCont9.SubItems.Add( sharedItemsButton );

      // SHOW SHARED VERTICES CHECK BOX
      ItemContainer sharedSubCont10 = new ItemContainer();
      // The vertices row is created here but goes into sharedSubCont3, the check-box column, where
      // it comes third, after the faces and edges rows. It is created without Stretch.
      sharedSubCont10.Name = "sharedSubCntr10";
      sharedSubCont10.LayoutOrientation = eOrientation.Horizontal;
      sharedSubCont10.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      sharedSubCont3.SubItems.Add( sharedSubCont10 );

      CheckBoxItem showSharedVerticesCheckbox = new CheckBoxItem();
      showSharedVerticesCheckbox.Name = "sharedVerticesCheckBoxItem";
      // The vertices check box uses its own local showVerticesCB rather than the reused
      // showSharedFaceCB.
      UICommand showVerticesCB = UICommandManager.Instance.GetUICommand("ShareTopoGraphicsVertexConnectivity");
      UICommandManager.Instance.SetUICommand(showSharedVerticesCheckbox, showVerticesCB);
      sharedSubCont10.SubItems.Add(showSharedVerticesCheckbox);

      // PAD BUTTON
      ButtonItem sharedVerticesPad = new ButtonItem();
      // The vertices pad follows the vertices check box in the same row, like the faces and edges
      // pads. It keeps the default Enabled value.
      sharedVerticesPad.Name = "sharedVerticesPadButtonItem";
      sharedVerticesPad.CanCustomize = false;
      sharedVerticesPad.HotTrackingStyle = eHotTrackingStyle.Color;
      sharedSubCont10.SubItems.Add(sharedVerticesPad);

      // Add these items to the Container.
      showSharedRibbonContainer.SubItems.Add( sharedEntityContainer );

      // Add the container to the Ribbon
      showSharedRibbonBar.Items.Add( showSharedRibbonContainer );

      // Get the RibbonBar associated with this RibbonTabItem
      RibbonBar showFreeRibbonBar = (RibbonBar)UICommandHelper.GetSingleComponent( shareTopoFreeDisplayRibbonGroupCommand );

      // Suspend layout
      showFreeRibbonBar.SuspendLayout();

      // Make sure the bar is clear
      showFreeRibbonBar.Items.Clear();

      // The free bar goes through the same preparation as the shared bar: layout suspended, items
      // cleared, alignment set to left. Its ResumeLayout is deferred to the last line of the
      // method, after the shared bar's.
      showFreeRibbonBar.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;

      // Create the control items group
      ItemContainer showFreeRibbonContainer = new ItemContainer();
      // This horizontal container is the only item added to the free bar. Everything for beams and
      // edges sits below freeContainer.
      showFreeRibbonContainer.Name = "showFreeCntr";
      showFreeRibbonContainer.LayoutOrientation = eOrientation.Horizontal;
      showFreeRibbonContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;

      // ===========================================================
      // ITEMS FOR FREE TOPO ================================================================
      ItemContainer freeContainer = new ItemContainer();
      // This vertical container has one child, freeSubCont1. Unlike most containers here, it is
      // created without a Tag.
      freeContainer.Name = "freeCntr";
      freeContainer.LayoutOrientation = eOrientation.Vertical;
      freeContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;

      // SUB CONTAINER1
      ItemContainer freeSubCont1 = new ItemContainer();
      // This row gets four columns in add order: linefreeSubCont1, the check-box column
      // freeSubCont7, the drop-down column freeSubF8Cont1, and freeSubF8Cont2.
      freeSubCont1.Name = "freeCntr2";
      freeSubCont1.LayoutOrientation = eOrientation.Horizontal;
      freeSubCont1.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeContainer.SubItems.Add( freeSubCont1 );

      // Line
      ItemContainer linefreeSubCont1 = new ItemContainer();
      linefreeSubCont1.Name = "freeCntr3";
      // The first column is given a FixedSize of 3 by 0. This method places no items inside it, so
      // it serves only as a fixed-size element at the left of the row.
      linefreeSubCont1.FixedSize = new Size(3, 0);
      linefreeSubCont1.LayoutOrientation = eOrientation.Vertical;
      linefreeSubCont1.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      linefreeSubCont1.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubCont1.SubItems.Add( linefreeSubCont1 );

      // Sub Cont
      ItemContainer freeSubCont7 = new ItemContainer();
      // The free check-box column has two rows, both stretched: beams (freeSubF9Cont1) on top and
      // edges (freeSubF8Cont3) below.
      freeSubCont7.Name = "freeCntr4";
      freeSubCont7.LayoutOrientation = eOrientation.Vertical;
      freeSubCont7.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      freeSubCont7.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubCont1.SubItems.Add( freeSubCont7 );

      // FREE BEAM COLORS
      ItemContainer freeSubF8Cont1 = new ItemContainer();
      // This column holds the two free drop-downs, one per row. freeSubCont9 carries the beam
      // options drop-down, which lines up with the beam check box. freeSubCont10 carries the edge
      // options drop-down, which lines up with the edge check box.
      freeSubF8Cont1.Name = "freeCntr5";
      freeSubF8Cont1.LayoutOrientation = eOrientation.Vertical;
      freeSubF8Cont1.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      freeSubF8Cont1.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubCont1.SubItems.Add( freeSubF8Cont1 );

      ItemContainer freeSubF8Cont2 = new ItemContainer();
      freeSubF8Cont2.Name = "freeCntr6";
      freeSubF8Cont2.LayoutOrientation = eOrientation.Vertical;
      freeSubF8Cont2.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      freeSubF8Cont2.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubCont1.SubItems.Add( freeSubF8Cont2 );

      ItemContainer freeSubF9Cont1 = new ItemContainer();
      freeSubF9Cont1.Name = "freeCntr7";
      freeSubF9Cont1.Stretch = true;
      freeSubF9Cont1.LayoutOrientation = eOrientation.Horizontal;
      freeSubF9Cont1.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubCont7.SubItems.Add( freeSubF9Cont1 );

      // CHECK BOX
      CheckBoxItem showFreeBeamsCheckbox = new CheckBoxItem();
      showFreeBeamsCheckbox.Name = "freeBeamsCheckBoxItem";
      // The free-topology code declares its own showFreeCB variable and reuses it for every free
      // check box that follows. Each SetUICommand call uses the value fetched just before it.
      UICommand showFreeCB = UICommandManager.Instance.GetUICommand("ShareTopoShowFreeBeamConnectivity");
      UICommandManager.Instance.SetUICommand(showFreeBeamsCheckbox, showFreeCB);
      freeSubF9Cont1.SubItems.Add(showFreeBeamsCheckbox);

      // PAD
      ButtonItem freeBeamPad = new ButtonItem();
      freeBeamPad.Name = "freeBeamsPadButtonItem";
      freeBeamPad.CanCustomize = false;
      freeBeamPad.HotTrackingStyle = eHotTrackingStyle.Color;
      // As in the shared bar, each free check box is followed in its row by a pad button that has
      // no command.
      freeSubF9Cont1.SubItems.Add(freeBeamPad);

      ItemContainer freeSubF8Cont3 = new ItemContainer();
      freeSubF8Cont3.Name = "freeCntr8";
      freeSubF8Cont3.Stretch = true;
      freeSubF8Cont3.LayoutOrientation = eOrientation.Horizontal;
      freeSubF8Cont3.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubCont7.SubItems.Add( freeSubF8Cont3 );

      CheckBoxItem showFreeEdgesCheckbox = new CheckBoxItem();
      showFreeEdgesCheckbox.Name = "freeEdgesCheckBoxItem";
      // The free edges check box reuses showFreeCB, bound straight after the new command is
      // fetched.
      showFreeCB = UICommandManager.Instance.GetUICommand("ShareTopoShowFreeEdgeConnectivity");
      UICommandManager.Instance.SetUICommand(showFreeEdgesCheckbox, showFreeCB);
      freeSubF8Cont3.SubItems.Add(showFreeEdgesCheckbox);

      ButtonItem freeEdgesPad = new ButtonItem();
      freeEdgesPad.Name = "freeEdgesPadButtonItem";
      freeEdgesPad.CanCustomize = false;
      freeEdgesPad.HotTrackingStyle = eHotTrackingStyle.Color;
      freeSubF8Cont3.SubItems.Add(freeEdgesPad);

      ItemContainer freeSubCont9 = new ItemContainer();
      freeSubCont9.Name = "freeCntr9";
      freeSubCont9.LayoutOrientation = eOrientation.Horizontal;
      freeSubCont9.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubF8Cont1.SubItems.Add( freeSubCont9 );

      ItemContainer freeSubCont10 = new ItemContainer();
      freeSubCont10.Name = "freeCntr10";
      freeSubCont10.LayoutOrientation = eOrientation.Horizontal;
      freeSubCont10.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      freeSubF8Cont1.SubItems.Add( freeSubCont10 );

      // FREE ITEMS DROP DOWN
      ButtonItem freeBeamsButton = new ButtonItem();
      // The beam options drop-down sets AutoExpandOnClick at creation and is attached to
      // freeSubCont9 only at the end of its section. Its popup has two columns, check boxes and
      // colours, and no thickness column.
      freeBeamsButton.Name = "freeBeamsButtonItem";
      freeBeamsButton.CanCustomize = false;
      freeBeamsButton.AutoExpandOnClick = true;

      UICommand showFreeBeamsDropDownCommand = UICommandManager.Instance.GetUICommand("ShareTopoFreeBeamDisplay");
      UICommandManager.Instance.SetUICommand(freeBeamsButton, showFreeBeamsDropDownCommand);

      // CUSTOM STATIC TEXT
      LabelItem fbdstubLabelItem = new LabelItem();
      // The hidden stub label is this popup's first sub-item, ahead of the fbdCntr1 layout row,
      // matching the shared edge drop-down.
      fbdstubLabelItem.Name = "fbdstubLabelItem";
      fbdstubLabelItem.Visible = false;
      freeBeamsButton.SubItems.Add(fbdstubLabelItem);

      ItemContainer fbdCntr1 = new ItemContainer();
      // The popup row is split into fbdCntr2 (check boxes) and fbdCntr3 (colours). Each has three
      // rows: single beams, one-point beams and two-point beams.
      fbdCntr1.Name = "fbdCntr1";
      fbdCntr1.LayoutOrientation = eOrientation.Horizontal;
      freeBeamsButton.SubItems.Add( fbdCntr1 );

      // COLUMN1
      ItemContainer fbdCntr2 = new ItemContainer();
      fbdCntr2.Name = "fbdCntr2";
      fbdCntr2.LayoutOrientation = eOrientation.Vertical;
      fbdCntr2.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      fbdCntr1.SubItems.Add( fbdCntr2 );

      ItemContainer fbdCntr3 = new ItemContainer();
      fbdCntr3.Name = "fbdCntr3";
      fbdCntr3.LayoutOrientation = eOrientation.Vertical;
      fbdCntr3.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      fbdCntr1.SubItems.Add( fbdCntr3 );

      ItemContainer fbdCntr4 = new ItemContainer();
      fbdCntr4.Name = "fbdCntr4";
      fbdCntr4.LayoutOrientation = eOrientation.Horizontal;
      fbdCntr4.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fbdCntr2.SubItems.Add( fbdCntr4 );

      ItemContainer fbdCntr5 = new ItemContainer();
      fbdCntr5.Name = "fCntr5";
      fbdCntr5.Stretch = true;
      fbdCntr5.LayoutOrientation = eOrientation.Horizontal;
      fbdCntr5.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fbdCntr2.SubItems.Add( fbdCntr5 );

      ItemContainer fbdCntr6 = new ItemContainer();
      fbdCntr6.Name = "fCntr6";
      fbdCntr6.Stretch = true;
      fbdCntr6.LayoutOrientation = eOrientation.Horizontal;
      fbdCntr6.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fbdCntr2.SubItems.Add( fbdCntr6 );

      // SHOW SINGLE
      CheckBoxItem showFreeBeamsSCheckbox = new CheckBoxItem();
      showFreeBeamsSCheckbox.Name = "freeCheckBoxItem";
      // The single beam check box leaves AutoCollapseOnClick off so the beam popup stays open when
      // it is ticked.
      showFreeBeamsSCheckbox.AutoCollapseOnClick = false;
      showFreeCB = UICommandManager.Instance.GetUICommand( "ShareTopoShowSingleBeamConnectivity" );
      UICommandManager.Instance.SetUICommand( showFreeBeamsSCheckbox, showFreeCB );
      fbdCntr4.SubItems.Add( showFreeBeamsSCheckbox );

      // PAD
      ButtonItem freeBeamsSPad = new ButtonItem();
      freeBeamsSPad.Name = "freePadButtonItem";
      freeBeamsSPad.CanCustomize = false;
      freeBeamsSPad.HotTrackingStyle = eHotTrackingStyle.Color;
      fbdCntr4.SubItems.Add( freeBeamsSPad );

      // SHOW ONE POINT
      CheckBoxItem showFreeBeamsO1PtCheckbox = new CheckBoxItem();
      showFreeBeamsO1PtCheckbox.Name = "onePntCheckBoxItem";
      // The one-point beam check box goes in the middle row, fbdCntr5, and is bound to the
      // one-point connectivity command.
      showFreeBeamsO1PtCheckbox.AutoCollapseOnClick = false;
      showFreeCB = UICommandManager.Instance.GetUICommand( "ShareTopoShowOnePointBeamConnectivity" );
      UICommandManager.Instance.SetUICommand( showFreeBeamsO1PtCheckbox, showFreeCB );
      fbdCntr5.SubItems.Add( showFreeBeamsO1PtCheckbox );

      // PAD
      ButtonItem freeBeamsO1PPad = new ButtonItem();
      freeBeamsO1PPad.Name = "onePntPadButtonItem";
      freeBeamsO1PPad.CanCustomize = false;
      freeBeamsO1PPad.HotTrackingStyle = eHotTrackingStyle.Color;
      fbdCntr5.SubItems.Add( freeBeamsO1PPad );

      // SHOW TWO POINT
      CheckBoxItem showFreeBeamsO2PtCheckbox = new CheckBoxItem();
      showFreeBeamsO2PtCheckbox.Name = "twoPntCheckBoxItem";
      // The two-point beam check box fills the bottom row, fbdCntr6.
      showFreeBeamsO2PtCheckbox.AutoCollapseOnClick = false;
      showFreeCB = UICommandManager.Instance.GetUICommand( "ShareTopoShowTwoPointBeamConnectivity" );
      UICommandManager.Instance.SetUICommand( showFreeBeamsO2PtCheckbox, showFreeCB );
      fbdCntr6.SubItems.Add( showFreeBeamsO2PtCheckbox );

      // PAD
      ButtonItem freeBeamsO2PPad = new ButtonItem();
      freeBeamsO2PPad.Name = "twoPntPadButtonItem";
      freeBeamsO2PPad.CanCustomize = false;
      freeBeamsO2PPad.HotTrackingStyle = eHotTrackingStyle.Color;
      fbdCntr6.SubItems.Add( freeBeamsO2PPad );

      ItemContainer freeSubCont4c9 = new ItemContainer();
      // These three rows in fbdCntr3 each take one colour button. They line up with the single,
      // one-point and two-point check-box rows.
      freeSubCont4c9.Name = "fCntr7";
      freeSubCont4c9.LayoutOrientation = eOrientation.Horizontal;
      freeSubCont4c9.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fbdCntr3.SubItems.Add( freeSubCont4c9 );

      ItemContainer freeSubCont4c10 = new ItemContainer();
      freeSubCont4c10.Name = "fCntr8";
      freeSubCont4c10.LayoutOrientation = eOrientation.Horizontal;
      freeSubCont4c10.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fbdCntr3.SubItems.Add( freeSubCont4c10 );

      ItemContainer freeSubCont4c11 = new ItemContainer();
      freeSubCont4c11.Name = "fCntr9";
      freeSubCont4c11.LayoutOrientation = eOrientation.Horizontal;
      freeSubCont4c11.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fbdCntr3.SubItems.Add( freeSubCont4c11 );

      // FREE BEAM COLOUR
      ColorButton freeColor = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(FreeBeamsColorPicked));
      freeColor.Name = "freeColorButton";
      freeColor.AutoExpandOnClick = true;
      freeColor.AutoExpandMenuItem = false;
      freeColor.AutoCollapseOnClick = false;
      // This colour button starts from FreeBeamCurveColor. Its freeBeamColorImage field goes
      // through UpdateSharedTopoColorImage before it is assigned to the ShareTopoFreeBeamColor
      // command.
      freeColor.SetCurrentColor(UserSettings.Default.FreeBeamCurveColor, false);

      // set the static color image
      UpdateSharedTopoColorImage( freeBeamColorImage, UserSettings.Default.FreeBeamCurveColor );

      // Get the back stage command.
      UICommand freeColorBS = UICommandManager.Instance.GetUICommand("ShareTopoFreeBeamColor");
      freeColorBS.Image = freeBeamColorImage;
      UICommandManager.Instance.SetUICommand(freeColor, freeColorBS);
      // Need to attach the event handler for color changed
      UserSettings.FreeBeamCurveColorChanged += OnFreeBeamCurveColorChanged;

      freeSubCont4c9.SubItems.Add( freeColor );

      // FREE 1 POINT COLOUR
      ColorButton freeBeamsO1PColor = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(OnePointBeamsColorPicked));
      freeBeamsO1PColor.Name = "onePntColorButton";
      freeBeamsO1PColor.AutoExpandOnClick = true;
      freeBeamsO1PColor.AutoExpandMenuItem = false;
      freeBeamsO1PColor.AutoCollapseOnClick = false;
      // The one-point colour button reads OnePointBeamCurveColor for both its starting colour and
      // its image field, and is kept in step through OnePointBeamCurveColorChanged.
      freeBeamsO1PColor.SetCurrentColor( UserSettings.Default.OnePointBeamCurveColor, false );

      // Get the static color image
      UpdateSharedTopoColorImage( onePointBeamColorImage, UserSettings.Default.OnePointBeamCurveColor );

      // Get the back stage command.
      UICommand no1PColorBS = UICommandManager.Instance.GetUICommand("ShareTopoOnePointBeamColor");
      no1PColorBS.Image = onePointBeamColorImage;
      UICommandManager.Instance.SetUICommand( freeBeamsO1PColor, no1PColorBS );
      // Need to attach the event handler for color changed
      UserSettings.OnePointBeamCurveColorChanged += OnOnePointBeamCurveColorChanged;

      freeSubCont4c10.SubItems.Add( freeBeamsO1PColor );

      // FREE 2 POINT COLOUR
      ColorButton freeBeamsO2PColor = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(TwoPointBeamsColorPicked));
      freeBeamsO2PColor.Name = "twoPntColorButton";
      freeBeamsO2PColor.AutoExpandOnClick = true;
      freeBeamsO2PColor.AutoExpandMenuItem = false;
      freeBeamsO2PColor.AutoCollapseOnClick = false;
      // The two-point colour button follows the same pattern using TwoPointBeamCurveColor and
      // TwoPointBeamCurveColorChanged.
      freeBeamsO2PColor.SetCurrentColor( UserSettings.Default.TwoPointBeamCurveColor, false );

      // Get the static color image
      UpdateSharedTopoColorImage( twoPointBeamColorImage, UserSettings.Default.TwoPointBeamCurveColor );

      // Get the back stage command.
      UICommand no2PColorBS = UICommandManager.Instance.GetUICommand("ShareTopoTwoPointBeamColor");
      no2PColorBS.Image = twoPointBeamColorImage;
      UICommandManager.Instance.SetUICommand( freeBeamsO2PColor, no2PColorBS );
      // Need to attach the event handler for color changed
      UserSettings.TwoPointBeamCurveColorChanged += OnTwoPointBeamCurveColorChanged;

      freeSubCont4c11.SubItems.Add( freeBeamsO2PColor );

      // The beam options drop-down joins the ribbon row only after all three colour buttons and
      // check boxes are in its popup.
      freeSubCont9.SubItems.Add( freeBeamsButton );

      // ===========================================================
      // FREE ITEMS START HERE
      // FREE ITEMS DROP DOWN
      ButtonItem freeItemsButton = new ButtonItem();
      // This is the free edge options drop-down. Its popup is a three-column grid like the shared
      // edge popup, but with only two rows: single and double.
      freeItemsButton.Name = "freeItemsButtonItem";
      freeItemsButton.CanCustomize = false;
      freeItemsButton.AutoExpandOnClick = true;

      UICommand showFreeEdgeDropDownCommand = UICommandManager.Instance.GetUICommand("ShareTopoFreeEdgeDisplay");
      UICommandManager.Instance.SetUICommand(freeItemsButton, showFreeEdgeDropDownCommand);

      // CUSTOM STATIC TEXT
      LabelItem fstubLabelItem = new LabelItem();
      fstubLabelItem.Name = "fstubLabelItem";
      fstubLabelItem.Visible = false;
      freeItemsButton.SubItems.Add(fstubLabelItem);
      ItemContainer fCntr1 = new ItemContainer();
      // Columns are added in order: fCntr2 for check boxes, fCntr2Th for thin/thick buttons and
      // fCntr3 for colours. fCntr3 is added later in the code but still ends up rightmost.
      fCntr1.Name = "fCntr1";
      fCntr1.LayoutOrientation = eOrientation.Horizontal;
      freeItemsButton.SubItems.Add( fCntr1 );

      // COLUMN1
      ItemContainer fCntr2 = new ItemContainer();
      fCntr2.Name = "fCntr2";
      fCntr2.LayoutOrientation = eOrientation.Vertical;
      fCntr2.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      fCntr1.SubItems.Add( fCntr2 );

      // This thickness column holds only fCntr4Th and fCntr5Th, for single and double free edges.
      ItemContainer fCntr2Th = new ItemContainer();
      fCntr2Th.Name = "fCntr2Th";
      fCntr2Th.LayoutOrientation = eOrientation.Vertical;
      fCntr2Th.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      fCntr2Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr1.SubItems.Add( fCntr2Th );

      ItemContainer fCntr4Th = new ItemContainer();
      fCntr4Th.Name = "fCntr4Th";
      fCntr4Th.LayoutOrientation = eOrientation.Horizontal;
      fCntr4Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr2Th.SubItems.Add( fCntr4Th );

      ItemContainer fCntr5Th = new ItemContainer();
      fCntr5Th.Name = "fCntr5Th";
      fCntr5Th.Stretch = true;
      fCntr5Th.LayoutOrientation = eOrientation.Horizontal;
      fCntr5Th.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr2Th.SubItems.Add( fCntr5Th );

      // NEW THICK/THIN FOR SINGLE
      ButtonItem fsThButtonItem = new ButtonItem();
      fsThButtonItem.Name = "fsThButtonItem";
      fsThButtonItem.AutoExpand = true;
      fsThButtonItem.CanCustomize = false;
      fsThButtonItem.AutoExpandOnClick = true;
      fsThButtonItem.AutoExpandMenuItem = false;

      UICommand sthicknessBS = UICommandManager.Instance.GetUICommand( "ShareTopoFreeSingleEdgeThickness" );
      // The single free edge image is Thin16 when NotSharedSingleEdgeThickness is Thin and Thick16
      // for any other value, the same rule as the shared rows.
      sthicknessBS.Image = UserSettings.Default.NotSharedSingleEdgeThickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
      UICommandManager.Instance.SetUICommand( fsThButtonItem, sthicknessBS );

      ButtonItem fsThinButtonItem = new ButtonItem();
      fsThinButtonItem.Name = "fsThinButtonItem";
      fsThinButtonItem.CanCustomize = false;
      fsThinButtonItem.AutoCollapseOnClick = false;

      UICommand sthinBS = UICommandManager.Instance.GetUICommand( "ShareTopoFreeSingleEdgeThin" );
      UICommandManager.Instance.SetUICommand( fsThinButtonItem, sthinBS );
      // The Thin and Thick items collapse only fsThButtonItem through the captured local. Because
      // their AutoCollapseOnClick is false, the outer free edge popup stays open.
      fsThinButtonItem.Click += delegate( object sender, EventArgs e ) { fsThButtonItem.Expanded = false; };

      fsThButtonItem.SubItems.Add( fsThinButtonItem );

      ButtonItem fsThickButtonItem = new ButtonItem();
      fsThickButtonItem.Name = "fsThickButtonItem";
      fsThickButtonItem.CanCustomize = false;
      fsThickButtonItem.AutoCollapseOnClick = false;

      UICommand sthickBS = UICommandManager.Instance.GetUICommand( "ShareTopoFreeSingleEdgeThick" );
      UICommandManager.Instance.SetUICommand( fsThickButtonItem, sthickBS );
      fsThickButtonItem.Click += delegate( object sender, EventArgs e ) { fsThButtonItem.Expanded = false; };

      fsThButtonItem.SubItems.Add( fsThickButtonItem );

      // Need to attach the event handler for edge thickness changed
      UserSettings.NotSharedSingleEdgeThicknessChanged += OnNotSharedSingleEdgeThicknessChanged;

      // The single thin/thick button goes in the first thickness row, level with the single check
      // box and the single colour button.
      fCntr4Th.SubItems.Add( fsThButtonItem );

      // NEW THICK/THIN FOR DOUBLE
      ButtonItem fdThButtonItem = new ButtonItem();
      fdThButtonItem.Name = "fdThButtonItem";
      fdThButtonItem.AutoExpand = true;
      fdThButtonItem.CanCustomize = false;
      fdThButtonItem.AutoExpandOnClick = true;
      fdThButtonItem.AutoExpandMenuItem = false;

      UICommand fdthicknessBS = UICommandManager.Instance.GetUICommand( "ShareTopoFreeDoubleEdgeThickness" );
      // For double free edges the image comes from NotSharedDoubleEdgeThickness.
      fdthicknessBS.Image = UserSettings.Default.NotSharedDoubleEdgeThickness == SharedEdgeThickenss.Thin ? ImageResources.Thin16 : ImageResources.Thick16;
      UICommandManager.Instance.SetUICommand( fdThButtonItem, fdthicknessBS );

      ButtonItem fdThinButtonItem = new ButtonItem();
      fdThinButtonItem.Name = "fdThinButtonItem";
      fdThinButtonItem.CanCustomize = false;
      fdThinButtonItem.AutoCollapseOnClick = false;

      UICommand fdthinBS = UICommandManager.Instance.GetUICommand( "ShareTopoFreeDoubleEdgeThin" );
      UICommandManager.Instance.SetUICommand( fdThinButtonItem, fdthinBS );
      // As with the single row, clicking Thin or Thick closes only the fdThButtonItem sub-menu.
      fdThinButtonItem.Click += delegate( object sender, EventArgs e ) { fdThButtonItem.Expanded = false; };

      fdThButtonItem.SubItems.Add( fdThinButtonItem );

      ButtonItem fdThickButtonItem = new ButtonItem();
      fdThickButtonItem.Name = "fdThickButtonItem";
      fdThickButtonItem.CanCustomize = false;
      fdThickButtonItem.AutoCollapseOnClick = false;

      UICommand fdthickBS = UICommandManager.Instance.GetUICommand( "ShareTopoFreeDoubleEdgeThick" );
      UICommandManager.Instance.SetUICommand( fdThickButtonItem, fdthickBS );
      fdThickButtonItem.Click += delegate( object sender, EventArgs e ) { fdThButtonItem.Expanded = false; };

      fdThButtonItem.SubItems.Add( fdThickButtonItem );

      // Need to attach the event handler for edge thickness changed
      UserSettings.NotSharedDoubleEdgeThicknessChanged += OnNotSharedDoubleEdgeThicknessChanged;

      // The double thin/thick button fills the second thickness row, completing the thickness
      // column.
      fCntr5Th.SubItems.Add( fdThButtonItem );

      // COLUMN2
      ItemContainer fCntr3 = new ItemContainer();
      // The colour column for free edges gets two rows, fCntr6 and fCntr7.
      fCntr3.Name = "fCntr3";
      fCntr3.LayoutOrientation = eOrientation.Vertical;
      fCntr3.VerticalItemAlignment = eVerticalItemsAlignment.Top;
      fCntr1.SubItems.Add( fCntr3 );

      ItemContainer fCntr4 = new ItemContainer();
      fCntr4.Name = "fCntr4";
      fCntr4.LayoutOrientation = eOrientation.Horizontal;
      fCntr4.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr2.SubItems.Add( fCntr4 );

      ItemContainer fCntr5 = new ItemContainer();
      fCntr5.Name = "fCntr5";
      fCntr5.Stretch = true;
      fCntr5.LayoutOrientation = eOrientation.Horizontal;
      fCntr5.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr2.SubItems.Add( fCntr5 );

      // SHOW SINGLE
      CheckBoxItem showFreeSingleCheckbox = new CheckBoxItem();
      // The single free edge check box keeps the popup open on click and is bound to its
      // connectivity command through the reused showFreeCB.
      showFreeSingleCheckbox.Name = "freeSingleCheckBoxItem";
      showFreeSingleCheckbox.AutoCollapseOnClick = false;
      showFreeCB = UICommandManager.Instance.GetUICommand("ShareTopoShowFreeSingleEdgeConnectivity");
      UICommandManager.Instance.SetUICommand(showFreeSingleCheckbox, showFreeCB);
      fCntr4.SubItems.Add(showFreeSingleCheckbox);

      // PAD
      ButtonItem freeSinglePad = new ButtonItem();
      freeSinglePad.Name = "freeSinglePadButtonItem";
      freeSinglePad.CanCustomize = false;
      freeSinglePad.HotTrackingStyle = eHotTrackingStyle.Color;
      fCntr4.SubItems.Add(freeSinglePad);

      // SHOW DOUBLE
      CheckBoxItem showFreeDoubleCheckbox = new CheckBoxItem();
      // The double free edge check box goes in the stretched second row, fCntr5.
      showFreeDoubleCheckbox.Name = "freeDoubleCheckBoxItem";
      showFreeDoubleCheckbox.AutoCollapseOnClick = false;
      showFreeCB = UICommandManager.Instance.GetUICommand("ShareTopoShowFreeDoubleEdgeConnectivity");
      UICommandManager.Instance.SetUICommand(showFreeDoubleCheckbox, showFreeCB);
      fCntr5.SubItems.Add(showFreeDoubleCheckbox);

      // PAD
      ButtonItem freeDoublePad = new ButtonItem();
      freeDoublePad.Name = "freeDoublePadButtonItem";
      freeDoublePad.CanCustomize = false;
      freeDoublePad.HotTrackingStyle = eHotTrackingStyle.Color;
      fCntr5.SubItems.Add(freeDoublePad);

      ItemContainer fCntr6 = new ItemContainer();
      fCntr6.Name = "fCntr6";
      fCntr6.LayoutOrientation = eOrientation.Horizontal;
      fCntr6.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr3.SubItems.Add( fCntr6 );

      ItemContainer fCntr7 = new ItemContainer();
      fCntr7.Name = "fCntr7";
      fCntr7.LayoutOrientation = eOrientation.Horizontal;
      fCntr7.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      fCntr3.SubItems.Add( fCntr7 );

      // FREE SINGLE COLOUR
      ColorButton freeSingleEdgeColorPicker = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(FreeSingleEdgesColorPicked));
      freeSingleEdgeColorPicker.Name = "freeSingleEdgesColorButton";
      freeSingleEdgeColorPicker.AutoExpandOnClick = true;
      freeSingleEdgeColorPicker.AutoExpandMenuItem = false;
      freeSingleEdgeColorPicker.AutoCollapseOnClick = false;
      // The single free edge colour is read from LaminarEdgeColor and is kept in step through
      // LaminarEdgeColorChanged, even though the button and command names say "FreeSingle".
      freeSingleEdgeColorPicker.SetCurrentColor(UserSettings.Default.LaminarEdgeColor, false);

      // Create the static color images
      UpdateSharedTopoColorImage( freeSingleEdgeColorImage, UserSettings.Default.LaminarEdgeColor );

      // Get the back stage command.
      UICommand freeSingleEdgeColorBS = UICommandManager.Instance.GetUICommand("ShareTopoFreeSingleEdgeColor");
      freeSingleEdgeColorBS.Image = freeSingleEdgeColorImage;
      UICommandManager.Instance.SetUICommand(freeSingleEdgeColorPicker, freeSingleEdgeColorBS);
      // Need to attach the event handler for color changed
      UserSettings.LaminarEdgeColorChanged += OnFreeSingleEdgesColorChanged;

      fCntr6.SubItems.Add( freeSingleEdgeColorPicker );

      // FREE DOUBLE COLOUR
      ColorButton freeDoubleEdgeColorPicker = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, true, false, new ColorPickedCallBack(FreeDoubleEdgesColorPicked));
      freeDoubleEdgeColorPicker.Name = "freeDoubleEdgesColorButton";
      freeDoubleEdgeColorPicker.AutoExpandOnClick = true;
      freeDoubleEdgeColorPicker.AutoExpandMenuItem = false;
      freeDoubleEdgeColorPicker.AutoCollapseOnClick = false;
      // The double free edge colour is read from NotSharedEdgeColor and is kept in step through
      // NotSharedEdgeColorChanged.
      freeDoubleEdgeColorPicker.SetCurrentColor(UserSettings.Default.NotSharedEdgeColor, false);

      // Create the static color images
      UpdateSharedTopoColorImage( freeDoubleEdgeColorImage, UserSettings.Default.NotSharedEdgeColor );

      // Get the back stage command.
      UICommand freeDoubleEdgeColorBS = UICommandManager.Instance.GetUICommand("ShareTopoFreeDoubleEdgeColor");
      freeDoubleEdgeColorBS.Image = freeDoubleEdgeColorImage;
      UICommandManager.Instance.SetUICommand(freeDoubleEdgeColorPicker, freeDoubleEdgeColorBS);
      // Need to attach the event handler for color changed
      UserSettings.NotSharedEdgeColorChanged += OnFreeDoubleEdgesColorChanged;

      fCntr7.SubItems.Add( freeDoubleEdgeColorPicker );

      // The edge options drop-down goes into freeSubCont10, under the beam options drop-down and
      // level with the free edges check box.
      freeSubCont10.SubItems.Add( freeItemsButton );

      // Add these items to the Container.
      showFreeRibbonContainer.SubItems.Add( freeContainer );

      // Add the container to the Ribbon
      showFreeRibbonBar.Items.Add( showFreeRibbonContainer );

      // Both bars resume layout only here, after every container and item has been attached. Each
      // layout is therefore computed once on the finished tree, and each ResumeLayout pairs with
      // the SuspendLayout made for the same bar earlier in the method.
      showSharedRibbonBar.ResumeLayout();
      showFreeRibbonBar.ResumeLayout();
    }
  }
}
