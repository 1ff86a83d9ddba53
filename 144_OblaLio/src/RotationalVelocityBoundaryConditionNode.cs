/*
 * Shows a rotational velocity boundary condition, and its vector and origin sub-nodes, as editable
 * tree nodes. CreateNode sets the label, icon and handlers, then formats the value from GetBcValue
 * into a hyperlink cell, except for the origin parent and for time-data definitions. TrySetValue
 * parses edited text with the value info and units for the node's property. A Primary or Secondary
 * edit becomes a new vector through GetNewVector, and an origin coordinate edit runs as an
 * undoable modify command. Which branch runs depends on the inherited property and nodeComponent
 * fields.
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
  internal class RotationalVelocityBoundaryConditionNode : BoundaryConditionNode
  {
    public RotationalVelocityBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcNodeComponent vectorDir = BcNodeComponent.NotApplicable, BcProperty subNodeType = BcProperty.Secondary)
      : base(boundaryCondition, vectorDir, subNodeType)
    {
    }

    /// <summary>
    /// Label, image and handlers come first, so even a no-value condition shows its text and icon,
    /// though it gets no cells.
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
      bool isFree;
      // The value is read before the branches below, even for nodes where it is then not
      // displayed.
      double value = GetBcValue(out isFree);

      // The origin parent displays nothing; only its coordinate children carry numbers.
      if (vectorDir == BcNodeComponent.NotApplicable && subNodeType == BcProperty.Origin)
      {
        this.linkLabel = string.Empty;
        hyperlink = string.Empty;
      }
      else
      {
        // With HasTimeDataDataDefinition set, the link label is left unchanged and the cell text
        // is empty.
        if (!HasTimeDataDataDefinition)
        {
          this.linkLabel = (MinimalHelper.Instance.IsMinimalSr) ? this.minimalLinkLabelFormatString : linkLabelFormatString;
          string valueString = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, subNodeType).Format(value, BoundaryConditionNode.Units);
          hyperlink = string.Format(linkLabel, linkLabelUrl, valueString);
        }
      }
      // The cell is added even when empty, so each node past the no-value check has a value cell
      // and an edit cell.
      Cell cell = new Cell(hyperlink);
      this.Cells.Add(cell);
      this.CreateEditCell();
    }

    /// <summary>
    /// Unlike the origin branch, the vector branches do not check the subject's type; they read
    /// VectorValue from any condition. For a vector (0, 0, 2), the parent node shows 2 and the Z
    /// child also shows 2. isFree is always false.
    /// </summary>
    protected override double GetBcValue(out bool isFree)
    {
      isFree = false;
      double value = Double.NaN;

      switch (property)
      {
        case BcProperty.Origin:
          IRotationalVelocityCondition rotVel = subject as IRotationalVelocityCondition;

          // A subject that is not a rotational velocity condition leaves the origin value as NaN.
          if (rotVel != null)
          {
            switch (nodeComponent)
            {
              // The origin parent node reports the vector magnitude here, but CreateNode does not
              // display it.
              case BcNodeComponent.NotApplicable:
                value = rotVel.VectorValue.Magnitude;
                break;
              case BcNodeComponent.X:
                value = rotVel.Origin.X;
                break;
              case BcNodeComponent.Y:
                value = rotVel.Origin.Y;
                break;
              case BcNodeComponent.Z:
                value = rotVel.Origin.Z;
                break;
              default:
                value = subject.VectorValue.Magnitude;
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
    /// Builds the vector to apply from one edited number. The X, Y and Z cases keep the other two
    /// components, so setting X to 7 on (1, 2, 3) gives (7, 2, 3). NotApplicable rescales through
    /// EditVectorMagnitude, and any other component yields Vector.NaN.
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
    /// Returns true only when parsing succeeds and the command applying the change reports success.
    /// A parse failure, or a property that is neither vector nor origin, returns false.
    /// </summary>
    public override bool TrySetValue(string hyperlinkName, string value)
    {
      ValueInfo valueInfo = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property);
      IUnits units = BoundaryConditionNode.Units;
      if (valueInfo.TryParse(value, units, out object iParsedValue))
      {
        double doubleValue = (double)iParsedValue;

        // The whole new vector is applied to a one-element collection holding only this condition.
        if (property == BcProperty.Primary || property == BcProperty.Secondary)
        {
          Vector newVec = GetNewVector(doubleValue);
          if (ModifyBoundaryConditionVectorValueCommand.Execute(CollectionHelper.Create<INominalBoundaryCondition>(new INominalBoundaryCondition[] { Subject }), newVec, true))
          {
            return true;
          }
        }
        else if (property == BcProperty.Origin)
        {
          IRotationalVelocityCondition rotVel = Subject as IRotationalVelocityCondition;
          // The type check runs before the command, so a subject of the wrong type never starts a
          // modify command and falls through to false.
          if (rotVel != null && SpecialResultsModifyCommand.Execute(new ModifyCommandTask(delegate
          {
            // The origin is read inside the delegate when the command runs, and the unchanged
            // coordinates are copied from it into the new point.
            Point3D origin = rotVel.Origin;
            switch (this.nodeComponent)
            {
              case BcNodeComponent.X:
                rotVel.SetOrigin(new Point3D(doubleValue, origin.Y, origin.Z));
                break;
              case BcNodeComponent.Y:
                rotVel.SetOrigin(new Point3D(origin.X, doubleValue, origin.Z));
                break;
              case BcNodeComponent.Z:
                rotVel.SetOrigin(new Point3D(origin.X, origin.Y, doubleValue));
                break;
            }
            // The undo action is recorded for every component case, including one that left the
            // origin unchanged.
            SrEditUndoAction.AddUndoAction(rotVel, UndoActionType.Modify);
          }), Resources.SrBcNodeModifyValue, false, null, null))
          {
            return true;
          }
        }
      }
      return false;
    }

    protected override Image GetImage()
    {
      // Conditions without a reference show the failed rotational velocity icon.
      if (!subject.HasNoReference)
        return ImageResources.BcRotationalVelocity16;
      else
        return FailedBcRotationalVelocity16;
    }

    /// <summary>
    /// X, Y and Z children get axis labels. The parent label is fixed for Origin and Primary, and
    /// only when the subject's type is RotationalVelocity. Otherwise the condition's name is shown,
    /// falling back to the generic rotational velocity text.
    /// </summary>
    public override string GetLabel()
    {
      switch (nodeComponent)
      {
        case BcNodeComponent.NotApplicable:
          if (subject.Type == BoundaryConditionType.RotationalVelocity)
          {
            if (property == BcProperty.Origin)
            {
              return Resources.SrBcNodeOrigin;
            }
            else if (property == BcProperty.Primary)
            {
              return Resources.SrBcNodeRotVelAngularVelocity;
            }
          }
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
        return Resources.SrBcNodeRotationalVelocity;
      }
    }
  }
}
