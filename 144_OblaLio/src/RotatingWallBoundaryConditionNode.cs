/*
 * Shows a rotating wall boundary condition as a tree node, or as one of its sub-nodes for the
 * vector, the origin, and their X, Y and Z parts. CreateNode sets the label and image and, unless
 * the condition carries no value, reads a number through GetBcValue and formats it into a
 * hyperlink cell. An edited string comes back through TrySetValue. It parses the string with the
 * value info and units, then either moves one origin coordinate inside an undoable modify command,
 * or builds a new vector through GetNewVector and applies it with the vector modify command. The
 * inherited fields property and nodeComponent decide which branch runs.
 */
using DevComponents.AdvTree;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation.Commands;
using System;
using System.Drawing;

namespace OblaLio
{
  internal class RotatingWallBoundaryConditionNode : BoundaryConditionNode
  {
    public RotatingWallBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcNodeComponent vectorDir = BcNodeComponent.NotApplicable, BcProperty subNodeType = BcProperty.Secondary)
      : base(boundaryCondition, vectorDir, subNodeType)
    {
    }

    /// <summary>
    /// The label, image and handlers are set before the early return, so a node without a value
    /// still gets its text and icon but no value cells.
    /// </summary>
    protected override void CreateNode(BcNodeComponent vectorDir, BcProperty subNodeType)
    {
      base.Text = GetLabel();
      base.Image = GetImage();
      SetupHandlers();

      if (subject.IsNoValueBC)
      {
        return;
      }

      string hyperlink = string.Empty;

      // The origin parent node shows no number; only its X, Y and Z children carry values, so it
      // gets an empty hyperlink.
      if (vectorDir == BcNodeComponent.NotApplicable && subNodeType == BcProperty.Origin)
      {
        this.linkLabel = string.Empty;
        hyperlink = string.Empty;
      }
      else
      {
        // When HasTimeDataDataDefinition is set, nothing is read or formatted, and the hyperlink
        // stays empty.
        if (!HasTimeDataDataDefinition)
        {
          double value = GetBcValue(out bool isFree);
          // The chosen format string takes two arguments, the link target and the formatted value,
          // as the string.Format call below shows.
          this.linkLabel = (MinimalHelper.Instance.IsMinimalSr) ? this.minimalLinkLabelFormatString : linkLabelFormatString;
          string valueString = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, subNodeType).Format(value, BoundaryConditionNode.Units);
          hyperlink = string.Format(linkLabel, linkLabelUrl, valueString);
        }
      }
      // The cell is added even when the hyperlink is empty, so every node past the no-value check
      // gets a value cell and an edit cell.
      Cell cell = new Cell(hyperlink);
      this.Cells.Add(cell);
      this.CreateEditCell();
    }

    /// <summary>
    /// Returns NaN when the subject is not a rotating wall. Origin reads one coordinate of the
    /// origin point. The vector properties read one component or, for NotApplicable, the magnitude;
    /// a vector (3, 4, 0) shows 5 on its parent node. isFree is always false here.
    /// </summary>
    protected override double GetBcValue(out bool isFree)
    {
      isFree = false;
      double value = Double.NaN;

      if (!(subject is IRotatingWallCondition rotWall))
        return value;

      switch (property)
      {
        case BcProperty.Origin:
          if (rotWall != null)
          {
            Point3D orig = rotWall.Origin;
            switch (nodeComponent)
            {
              // The origin parent falls back to the scalar Value, although CreateNode displays no
              // number for that node.
              case BcNodeComponent.NotApplicable:
                value = subject.Value;
                break;
              case BcNodeComponent.X:
                value = orig.X;
                break;
              case BcNodeComponent.Y:
                value = orig.Y;
                break;
              case BcNodeComponent.Z:
                value = orig.Z;
                break;
              default:
                value = subject.Value;
                break;
            }
          }
          break;
        case BcProperty.Secondary:
        case BcProperty.Primary:
          switch (nodeComponent)
          {
            case BcNodeComponent.NotApplicable:
              value = subject.VectorValue.Magnitude;
              break;
            case BcNodeComponent.X:
              value = subject.VectorValue.X;
              break;
            case BcNodeComponent.Y:
              value = subject.VectorValue.Y;
              break;
            case BcNodeComponent.Z:
              value = subject.VectorValue.Z;
              break;
            default:
              value = subject.VectorValue.Magnitude;
              break;
          }
          break;
        default:
          value = subject.VectorValue.Magnitude;
          break;
      }
      return value;
    }

    /// <summary>
    /// Turns one edited number into a full vector. A component edit keeps the other two current
    /// components: editing Y to 2 on (1, 5, 3) gives (1, 2, 3). A magnitude edit is handed to
    /// EditVectorMagnitude. Any other component leaves Vector.NaN.
    /// </summary>
    protected override Vector GetNewVector(double doubleValue)
    {
      Vector newVec = Vector.NaN;
      switch (nodeComponent)
      {
        case BcNodeComponent.NotApplicable:
          newVec = newVec = ModifyBoundaryConditionVectorValueCommand.EditVectorMagnitude(Subject, doubleValue);
          break;
        case BcNodeComponent.X:
          newVec = new Vector(doubleValue, Subject.VectorValue.Y, Subject.VectorValue.Z);
          break;
        case BcNodeComponent.Y:
          newVec = new Vector(Subject.VectorValue.X, doubleValue, Subject.VectorValue.Z);
          break;
        case BcNodeComponent.Z:
          newVec = new Vector(Subject.VectorValue.X, Subject.VectorValue.Y, doubleValue);
          break;
      }

      return newVec;
    }

    /// <summary>
    /// Returns true only when the text parses and the chosen command reports success. The text is
    /// parsed with the value info for this node's property and the units shared by all boundary
    /// condition nodes.
    /// </summary>
    public override bool TrySetValue(string hyperlinkName, string value)
    {
      ValueInfo valueInfo = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property);
      IUnits units = BoundaryConditionNode.Units;
      if (valueInfo.TryParse(value, units, out object iParsedValue))
      {
        // The parsed object is unboxed directly as a double.
        double doubleValue = (double)iParsedValue;
        if (property == BcProperty.Origin)
        {
          IRotatingWallCondition rotWall = Subject as IRotatingWallCondition;
          if (rotWall == null)
            return false;
          // The origin change and its undo record run together inside one modify command, labelled
          // with the modify-value resource.
          if (SpecialResultsModifyCommand.Execute(new ModifyCommandTask(delegate
          {
            // The origin is replaced as a whole point, so the two unchanged coordinates are copied
            // from the origin read at the start of the delegate.
            Point3D origin = rotWall.Origin;
            switch (this.nodeComponent)
            {
              case BcNodeComponent.X:
                ((IRemoteCondition)rotWall).SetOrigin(new Point3D(doubleValue, origin.Y, origin.Z), true);
                break;
              case BcNodeComponent.Y:
                ((IRemoteCondition)rotWall).SetOrigin(new Point3D(origin.X, doubleValue, origin.Z), true);
                break;
              case BcNodeComponent.Z:
                ((IRemoteCondition)rotWall).SetOrigin(new Point3D(origin.X, origin.Y, doubleValue), true);
                break;
            }
            SrEditUndoAction.AddUndoAction(rotWall, UndoActionType.Modify);
          }), Resources.SrBcNodeModifyValue, false, null, null))
          {
            return true;
          }
          return false;
        }
        else
        {
          // Vector and any non-origin property: the whole vector, not just the edited component,
          // is written for this single condition.
          Vector newVec = GetNewVector(doubleValue);
          if (ModifyBoundaryConditionVectorValueCommand.Execute(CollectionHelper.Create<INominalBoundaryCondition>(new INominalBoundaryCondition[] { Subject }), newVec, true))
          {
            return true;
          }
        }
      }
      return false;
    }

    protected override Image GetImage()
    {
      // A condition with no reference gets the failed variant of the icon.
      if (!subject.HasNoReference)
        return ImageResources.BcRotatingWall16;
      else
        return FailedBcRotatingWall16;
    }

    /// <summary>
    /// Component nodes are labelled X, Y or Z. The parent nodes for Primary and Origin get fixed
    /// labels. Any other node shows the condition's name, or the generic rotating wall text when
    /// there is no name.
    /// </summary>
    public override string GetLabel()
    {
      switch (nodeComponent)
      {
        case BcNodeComponent.NotApplicable:
          if (property == BcProperty.Primary)
          {
            return Resources.SrBcNodeRotatingWall;
          }
          else if (property == BcProperty.Origin)
          {
            return Resources.SrBcNodeOrigin;
          }
          // Secondary and other properties on a NotApplicable node fall through to the name lookup
          // below.
          break;
        case BcNodeComponent.X:
          return Resources.SrBcNodeX;
        case BcNodeComponent.Y:
          return Resources.SrBcNodeY;
        case BcNodeComponent.Z:
          return Resources.SrBcNodeZ;
      }
      // Use the name for actual BC if available
      string bcName = CaptionHelper.GetName(Subject, true);
      if (!string.IsNullOrEmpty(bcName))
      {
        return bcName;
      }
      else
      {
        return Resources.SrBcNodeRotatingWall;
      }
    }
  }
}
