/*
 * Shows a swirl inlet boundary condition as a tree node with sub-nodes for its vector, a scalar
 * velocity stored under the Turbulence property, and the origin with its X, Y and Z parts.
 * CreateNode sets the label, icon and handlers, then formats the value from GetBcValue into a
 * hyperlink cell, except for the origin parent and for time-data definitions. TrySetValue parses
 * the edited text and takes one of three paths. The velocity and an origin coordinate are written
 * inside undoable modify commands, and every other property becomes a new vector from GetNewVector
 * applied with the vector modify command.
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
  internal class SwirlInletBoundaryConditionNode : BoundaryConditionNode
  {
    public SwirlInletBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcNodeComponent vectorDir = BcNodeComponent.NotApplicable, BcProperty subNodeType = BcProperty.Secondary)
      : base(boundaryCondition, vectorDir, subNodeType)
    {
    }

    /// <summary>
    /// Text, image and handlers are set before the no-value return, so such nodes keep their label
    /// and icon but get no value cells.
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

      // The origin parent shows no number; only its coordinate children do.
      if (vectorDir == BcNodeComponent.NotApplicable && subNodeType == BcProperty.Origin)
      {
        this.linkLabel = string.Empty;
        hyperlink = string.Empty;
      }
      else
      {
        // When HasTimeDataDataDefinition is set, no value is read and the hyperlink stays empty.
        if (!HasTimeDataDataDefinition)
        {
          double value = GetBcValue(out bool isFree);
          this.linkLabel = (MinimalHelper.Instance.IsMinimalSr) ? this.minimalLinkLabelFormatString : linkLabelFormatString;
          string valueString = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, subNodeType).Format(value, BoundaryConditionNode.Units);
          hyperlink = string.Format(linkLabel, linkLabelUrl, valueString);
        }
      }
      // An empty hyperlink still produces a cell, keeping the cell layout the same past the
      // no-value check.
      Cell cell = new Cell(hyperlink);
      this.Cells.Add(cell);
      this.CreateEditCell();
    }

    /// <summary>
    /// Returns NaN when the subject is not a swirl inlet. The vector properties give one component,
    /// or the magnitude on the parent: a vector (6, 8, 0) shows 10. Turbulence gives the scalar
    /// Velocity. Origin gives one coordinate of the origin. isFree is always false.
    /// </summary>
    protected override double GetBcValue(out bool isFree)
    {
      isFree = false;
      double value = Double.NaN;

      if (!(subject is ISwirlInletCondition swirlInlet))
        return value;

      switch (property)
      {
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
        case BcProperty.Turbulence:
          // The Turbulence property reads the inlet's own Velocity rather than any part of
          // VectorValue.
          value = swirlInlet.Velocity;
          break;
        case BcProperty.Origin:
          if (swirlInlet != null)
          {
            Point3D orig = swirlInlet.Origin;
            switch (nodeComponent)
            {
              case BcNodeComponent.NotApplicable:
                // The origin parent falls back to the scalar Value, which CreateNode does not
                // display.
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
        default:
          value = subject.VectorValue.Magnitude;
          break;
      }
      return value;
    }

    /// <summary>
    /// Derives the vector to store from one number. A component edit keeps the other two current
    /// components, so setting Z to 0 on (6, 8, 5) gives (6, 8, 0). A magnitude edit goes through
    /// EditVectorMagnitude, and any other component leaves Vector.NaN.
    /// </summary>
    protected override Vector GetNewVector(double doubleValue)
    {
      Vector newVec = Vector.NaN;
      switch (nodeComponent)
      {
        case BcNodeComponent.NotApplicable:
          newVec = ModifyBoundaryConditionVectorValueCommand.EditVectorMagnitude(Subject, doubleValue);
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
    /// Returns true only when the text parses and the command for the node's property succeeds.
    /// Turbulence and Origin return false for a subject that is not a swirl inlet. Every other
    /// property is treated as a vector edit.
    /// </summary>
    public override bool TrySetValue(string hyperlinkName, string value)
    {
      ValueInfo valueInfo = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property);
      IUnits units = BoundaryConditionNode.Units;
      if (valueInfo.TryParse(value, units, out object iParsedValue))
      {
        // The parsed object is unboxed straight to a double.
        double doubleValue = (double)iParsedValue;

        if (property == BcProperty.Turbulence)
        {
          ISwirlInletCondition swirlInlet = Subject as ISwirlInletCondition;
          if (swirlInlet == null)
            return false;
          // Setting Velocity and recording its undo action happen inside one modify command.
          if (SpecialResultsModifyCommand.Execute(new ModifyCommandTask(delegate
          {
            swirlInlet.Velocity = doubleValue;
            SrEditUndoAction.AddUndoAction(swirlInlet, UndoActionType.Modify);
          }), Resources.SrBcNodeModifyValue, false, null, null))
          {
            return true;
          }
          return false;
        }
        else if (property == BcProperty.Origin)
        {
          ISwirlInletCondition swirlInlet = Subject as ISwirlInletCondition;
          if (swirlInlet == null)
            return false;
          if (SpecialResultsModifyCommand.Execute(new ModifyCommandTask(delegate
          {
            // The origin is read inside the delegate, and the whole point is replaced with the two
            // untouched coordinates copied from it.
            Point3D origin = swirlInlet.Origin;
            switch (this.nodeComponent)
            {
              case BcNodeComponent.X:
                ((IRemoteCondition)swirlInlet).SetOrigin(new Point3D(doubleValue, origin.Y, origin.Z), true);
                break;
              case BcNodeComponent.Y:
                ((IRemoteCondition)swirlInlet).SetOrigin(new Point3D(origin.X, doubleValue, origin.Z), true);
                break;
              case BcNodeComponent.Z:
                ((IRemoteCondition)swirlInlet).SetOrigin(new Point3D(origin.X, origin.Y, doubleValue), true);
                break;
            }
            // The undo action is recorded after the switch for every component, including
            // NotApplicable, which sets no origin.
            SrEditUndoAction.AddUndoAction(swirlInlet, UndoActionType.Modify);
          }), Resources.SrBcNodeModifyValue, false, null, null))
          {
            return true;
          }
          return false;
        }
        else
        {
          // Primary, Secondary and any other property reach this branch and apply a whole vector
          // to this one condition.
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
      // A condition without a reference shows the failed inlet icon.
      if (!subject.HasNoReference)
        return ImageResources.BcInlet16;
      else
        return FailedBcInlet16;
    }

    /// <summary>
    /// Axis children are labelled X, Y or Z. The parent nodes for Turbulence, Primary and Origin
    /// have fixed labels, and Primary reuses the angular velocity text. Other nodes show the
    /// condition's name, or the generic swirl inlet text when there is no name.
    /// </summary>
    public override string GetLabel()
    {
      switch (nodeComponent)
      {
        case BcNodeComponent.NotApplicable:
          if (property == BcProperty.Turbulence)
          {
            return Resources.SrBcNodeSwirlInletVelocity;
          }
          else if (property == BcProperty.Primary)
          {
            return Resources.SrBcNodeRotVelAngularVelocity;
          }
          else if (property == BcProperty.Origin)
          {
            return Resources.SrBcNodeOrigin;
          }
          // Secondary and unlisted properties on a NotApplicable node fall through to the name
          // lookup.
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
        return Resources.SrBcNodeSwirlInlet;
      }
    }
  }
}
