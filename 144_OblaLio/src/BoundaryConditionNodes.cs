/*
 * Builds the tree nodes for remote force and mass boundary conditions. A node shows the whole
 * condition, one X, Y or Z part of its force vector, or the origin point and its coordinates.
 * CreateNode sets the label, icon and handlers, then adds a hyperlink cell with the formatted
 * value and an edit cell, unless the condition carries no value. GetBcValue picks the number to
 * show, and TrySetValue parses edited text in the current units. It then either runs a value
 * command or moves the origin inside a modify command that also records an undo step. GetImage
 * switches to a failed icon when the geometry reference is lost.
 */
using System;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Properties = OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using DevComponents.AdvTree;
using OblaLio.UserInterface;
using OblaLio.Structure;
namespace OblaLio
{
    #region BoundaryConditionNodes

    /// <summary>
    /// Node for a remote force condition, where the property and the component held by the base
    /// decide which number of the force or origin the row stands for.
    /// </summary>
    internal class RemoteForceBoundaryConditionNode : BoundaryConditionNode
    {
        /// <summary>
        /// With the default arguments the node stands for the condition as a whole rather than for
        /// one component or the origin.
        /// </summary>
        public RemoteForceBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcNodeComponent vectorDir = BcNodeComponent.NotApplicable, BcProperty subNodeType = BcProperty.Value)
            : base(boundaryCondition, vectorDir, subNodeType)
        {
        }

        protected override void CreateNode(BcNodeComponent vectorDir, BcProperty subNodeType)
        {
            // Label, icon and handlers are set before the no-value check, so even a condition
            // without a value still gets a labelled, interactive row.
            Text = GetLabel();
            Image = GetImage();

            SetupHandlers();
            // A condition with no value gets neither a value cell nor an edit cell.
            if (subject.IsNoValueBC)
                return;

            string htmlString = string.Empty;

            bool isFree;
            // The value is read before the branches, but the origin header row below discards it.
            var boundaryConditionValue = GetBcValue(out isFree);

            // The origin header row, with no component, shows no value of its own; its X, Y and Z
            // child rows carry the editable coordinates.
            if (vectorDir == BcNodeComponent.NotApplicable && subNodeType == BcProperty.Origin)
            {
                linkLabel = string.Empty;
                htmlString = string.Empty;
            }
            else if (!HasTimeDataDataDefinition)
            {
                // The chosen format string takes the link URL as argument 0 and the formatted
                // value as argument 1.
                linkLabel = MinimalHelper.Instance.IsMinimalSr ? minimalLinkLabelFormatString : linkLabelFormatString;
                // Formatting goes through the value info for this condition type and sub-node
                // kind, in the current units.
                string value = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, subNodeType).Format(boundaryConditionValue, Units);
                htmlString = string.Format(linkLabel, linkLabelUrl, value);
            }

            // The cell is added even when its text is empty, and the edit cell is created only
            // after it.
            var displayValue = new Cell(htmlString);

            Cells.Add(displayValue);

            CreateEditCell();
        }

        /// <summary>
        /// For Value and Magnitude it reads the force vector: no component gives the magnitude, and
        /// X, Y or Z gives that part. For a force of (3, 4, 0), the whole row shows 5 and the Y row
        /// shows 4. For Origin, X, Y and Z read the origin coordinates. isFree is always set to
        /// false.
        /// </summary>
        protected override double GetBcValue(out bool isFree)
        {
            isFree = false;
            double boundaryConditionValue = double.NaN;
            switch (property)
            {
                case BcProperty.Value:
                case BcProperty.Magnitude:
                    Vector force = subject.VectorValue;
                    switch (nodeComponent)
                    {
                        case BcNodeComponent.NotApplicable:
                            boundaryConditionValue = force.Magnitude;
                            break;
                        case BcNodeComponent.X:
                            boundaryConditionValue = force.X;
                            break;
                        case BcNodeComponent.Y:
                            boundaryConditionValue = force.Y;
                            break;
                        case BcNodeComponent.Z:
                            boundaryConditionValue = force.Z;
                            break;
                        default:
                            boundaryConditionValue = subject.VectorValue.Magnitude;
                            break;
                    }
                    break;
                case BcProperty.Origin:
                    var remoteForce = subject as IRemoteForceCondition;
                    // A subject that is not a remote force condition leaves the result at NaN.
                    if (remoteForce == null)
                        break;

                    Point3D remoteForceOrigin = remoteForce.Origin;
                    switch(nodeComponent)
                    {
                        case BcNodeComponent.NotApplicable:
                            // The origin header row reports the force magnitude here, although
                            // CreateNode shows no value for that row.
                            boundaryConditionValue = remoteForce.VectorValue.Magnitude;
                            break;
                        case BcNodeComponent.X:
                            boundaryConditionValue = remoteForceOrigin.X;
                            break;
                        case BcNodeComponent.Y:
                            boundaryConditionValue = remoteForceOrigin.Y;
                            break;
                        case BcNodeComponent.Z:
                            boundaryConditionValue = remoteForceOrigin.Z;
                            break;
                        default:
                            boundaryConditionValue = subject.VectorValue.Magnitude;
                            break;
                    }
                    break;
                default:
                    boundaryConditionValue = subject.VectorValue.Magnitude;
                    break;
            }
            return boundaryConditionValue;
        }

        /// <summary>
        /// Builds the replacement vector for an edited component and keeps the other two. Editing Y
        /// to 10 on (3, 4, 0) gives (3, 10, 0). With no component, EditVectorMagnitude derives the
        /// vector for the new magnitude. Any other component returns Vector.NaN.
        /// </summary>
        protected override Vector GetNewVector(double doubleValue)
        {
            Vector newForce = Vector.NaN;
            switch (nodeComponent)
            {
                case BcNodeComponent.NotApplicable:
                    newForce = newForce = ModifyBoundaryConditionVectorValueCommand.EditVectorMagnitude(Subject, doubleValue);
                    break;
                case BcNodeComponent.X:
                    newForce = new Vector(doubleValue, Subject.VectorValue.Y, Subject.VectorValue.Z);
                    break;
                case BcNodeComponent.Y:
                    newForce = new Vector(Subject.VectorValue.X, doubleValue, Subject.VectorValue.Z);
                    break;
                case BcNodeComponent.Z:
                    newForce = new Vector(Subject.VectorValue.X, Subject.VectorValue.Y, doubleValue);
                    break;
            }
            return newForce;
        }

        /// <summary>
        /// Parses the text with the value info for this condition type and property; text that
        /// fails to parse returns false. hyperlinkName is not used. The method returns true only
        /// when the command it runs reports success.
        /// </summary>
        public override bool TrySetValue(string hyperlinkName, string value)
        {
            var valueInfo = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property);
            IUnits units = Units;
            object parsedValue;
            if (valueInfo.TryParse(value, units, out parsedValue))
            {
                // The unboxing cast expects the parsed value to be a double.
                double doubleValue = (double)parsedValue;
                switch (property)
                {
                    case BcProperty.Value:
                    case BcProperty.Magnitude:
                        Vector newValue = GetNewVector(doubleValue);
                        // The command takes a one-element collection holding this condition and
                        // the whole new vector.
                        if (ModifyBoundaryConditionVectorValueCommand.Execute(CollectionHelper.Create(Subject), newValue))
                        {
                            return true;
                        }
                        break;
                    case BcProperty.Origin:
                        var remoteForce = Subject as IRemoteForceCondition;
                        // The origin change runs inside a modify command captioned with the
                        // modify-value resource. Only the edited coordinate is replaced; the other
                        // two are read back from the current origin.
                        if (remoteForce != null && SpecialResultsModifyCommand.Execute(() =>
                        {
                            switch (nodeComponent)
                            {
                                case BcNodeComponent.X:
                                    remoteForce.SetOrigin(new Point3D(doubleValue, remoteForce.Origin.Y, remoteForce.Origin.Z), true);
                                    break;
                                case BcNodeComponent.Y:
                                    remoteForce.SetOrigin(new Point3D(remoteForce.Origin.X, doubleValue, remoteForce.Origin.Z), true);
                                    break;
                                case BcNodeComponent.Z:
                                    remoteForce.SetOrigin(new Point3D(remoteForce.Origin.X, remoteForce.Origin.Y, doubleValue), true);
                                    break;
                            }

                            // The undo action is registered after the origin is set, inside the
                            // same command.
                            SrEditUndoAction.AddUndoAction(remoteForce);
                        }, Properties.Resources.SrBcNodeModifyValue))
                        {
                            return true;
                        }
                        break;
                }
            }
            return false;
        }

        protected override System.Drawing.Image GetImage()
        {
            // Origin rows show the failed icon only when the origin is kept updated and its
            // reference is no longer alive. Other rows fail when the condition has no reference.
            if (property == BcProperty.Origin)
            {
                var remoteCondition = subject as IRemoteForceCondition;
                return (!remoteCondition.KeepOriginUpdated || NominalHelper.IsAlive(remoteCondition.OriginReference)) ? Properties.ImageResources.BcForce16 : FailedBcForce16;
            }
            return (!subject.HasNoReference) ? Properties.ImageResources.BcForce16 : FailedBcForce16;
        }

        /// <summary>
        /// Rows with a component use the fixed X, Y and Z labels. The row without one is titled
        /// Origin for the origin, or else takes the condition's own label. Any other component
        /// falls back to the subject's caption name, or an empty string.
        /// </summary>
        public override string GetLabel()
        {
            switch (nodeComponent)
            {
                case BcNodeComponent.NotApplicable:
                    if (property == BcProperty.Origin)
                    {
                        return Properties.Resources.SrBcNodeOrigin;
                    }
                    else
                    {
                        return GetBcLabel(subject);
                    }
                case BcNodeComponent.X:
                    return Properties.Resources.SrBcNodeX;
                case BcNodeComponent.Y:
                    return Properties.Resources.SrBcNodeY;
                case BcNodeComponent.Z:
                    return Properties.Resources.SrBcNodeZ;
                default:
                    {
                        string name = CaptionHelper.GetName(Subject, true);
                        return !string.IsNullOrEmpty(name) ? name : string.Empty;
                    }
            }
        }
    }

    /// <summary>
    /// Node for a mass condition. Its main value is the scalar Value rather than a vector, and it
    /// has an origin with the same coordinate rows as the remote force node.
    /// </summary>
    internal class MassBoundaryConditionNode : BoundaryConditionNode
    {
        public MassBoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcNodeComponent vectorDir = BcNodeComponent.NotApplicable, BcProperty subNodeType = BcProperty.Value)
            : base(boundaryCondition, vectorDir, subNodeType)
        {
        }

        /// <summary>
        /// Follows the same steps as the remote force node: the origin header row stays empty, and
        /// time data suppresses the inline value link.
        /// </summary>
        protected override void CreateNode(BcNodeComponent vectorDir, BcProperty subNodeType)
        {
            Text = GetLabel();
            Image = GetImage();
            SetupHandlers();
            if (subject.IsNoValueBC)
                return;

            string htmlString = string.Empty;
            bool isFree;
            var boundaryConditionValue = GetBcValue(out isFree);

            if (vectorDir == BcNodeComponent.NotApplicable && subNodeType == BcProperty.Origin)
            {
                linkLabel = string.Empty;
                htmlString = string.Empty;
            }
            else if (!HasTimeDataDataDefinition)
            {
                linkLabel = MinimalHelper.Instance.IsMinimalSr ? minimalLinkLabelFormatString : linkLabelFormatString;
                string value = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, subNodeType).Format(boundaryConditionValue, Units);
                htmlString = string.Format(linkLabel, linkLabelUrl, value);
            }

            var displayValue = new Cell(htmlString);

            Cells.Add(displayValue);

            CreateEditCell();
        }

        /// <summary>
        /// Origin coordinates use the base validator; the mass value itself is checked by
        /// MassValueValidator.
        /// </summary>
        public override Func<string, string> GetValidator()
        {
            if (property == BcProperty.Origin)
                return base.GetValidator();
            return Validators.MassValueValidator;
        }

        /// <summary>
        /// Value returns the condition's scalar value. For Origin, X, Y and Z return the origin
        /// coordinates, and the header row returns the scalar value. A subject that is not a mass
        /// condition leaves NaN. Every other property falls back to the scalar value.
        /// </summary>
        protected override double GetBcValue(out bool isFree)
        {
            isFree = false;
            double boundaryConditionValue = double.NaN;
            switch (property)
            {
                case BcProperty.Value:
                    boundaryConditionValue = subject.Value;
                    break;
                case BcProperty.Origin:
                    var massCondition = subject as IMassCondition;
                    if (massCondition == null)
                        break;

                    Point3D massConditionOrigin = massCondition.Origin;
                    switch (nodeComponent)
                    {
                        case BcNodeComponent.NotApplicable:
                            boundaryConditionValue = subject.Value;
                            break;
                        case BcNodeComponent.X:
                            boundaryConditionValue = massConditionOrigin.X;
                            break;
                        case BcNodeComponent.Y:
                            boundaryConditionValue = massConditionOrigin.Y;
                            break;
                        case BcNodeComponent.Z:
                            boundaryConditionValue = massConditionOrigin.Z;
                            break;
                        default:
                            boundaryConditionValue = subject.Value;
                            break;
                    }
                    break;
                default:
                    boundaryConditionValue = subject.Value;
                    break;
            }
            return boundaryConditionValue;
        }

        public override bool TrySetValue(string hyperlinkName, string value)
        {
            var valueInfo = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property);
            IUnits units = Units;
            object parsedValue;
            if (valueInfo.TryParse(value, units, out parsedValue))
            {
                double doubleValue = (double)parsedValue;
                switch (property)
                {
                    case BcProperty.Value:
                    case BcProperty.Magnitude:
                        // Value and Magnitude edits go to the value command together with the
                        // edited property, so no vector is built.
                        if (ModifyBoundaryConditionValueCommand.Execute(CollectionHelper.Create(Subject), doubleValue, property))
                        {
                            return true;
                        }
                        break;
                    case BcProperty.Origin:
                        var mass = Subject as IMassCondition;
                        // Only the edited origin coordinate changes, inside a modify command that
                        // also registers an undo action.
                        if (mass != null && SpecialResultsModifyCommand.Execute(() =>
                        {
                            switch (nodeComponent)
                            {
                                case BcNodeComponent.X:
                                    mass.SetOrigin(new Point3D(doubleValue, mass.Origin.Y, mass.Origin.Z), true);
                                    break;
                                case BcNodeComponent.Y:
                                    mass.SetOrigin(new Point3D(mass.Origin.X, doubleValue, mass.Origin.Z), true);
                                    break;
                                case BcNodeComponent.Z:
                                    mass.SetOrigin(new Point3D(mass.Origin.X, mass.Origin.Y, doubleValue), true);
                                    break;
                            }

                            SrEditUndoAction.AddUndoAction(mass);
                        }, Properties.Resources.SrBcNodeModifyValue))
                        {
                            return true;
                        }
                        break;
                }
            }
            return false;
        }

        protected override System.Drawing.Image GetImage()
        {
            // The icon rule matches the remote force node: origin rows depend on the origin
            // reference, and other rows depend on the condition's reference.
            if (property == BcProperty.Origin)
            {
                var mass = subject as IMassCondition;
                return ((!mass.KeepOriginUpdated || NominalHelper.IsAlive(mass.OriginReference)) ? Properties.ImageResources.BcMass16 : FailedBcMass16);
            }
            return ((!subject.HasNoReference) ? Properties.ImageResources.BcMass16 : FailedBcMass16);
        }

        /// <summary>
        /// The labels follow the same scheme as the remote force node.
        /// </summary>
        public override string GetLabel()
        {
            switch (nodeComponent)
            {
                case BcNodeComponent.NotApplicable:
                    if (property == BcProperty.Origin)
                    {
                        return Properties.Resources.SrBcNodeOrigin;
                    }
                    else
                    {
                        return GetBcLabel(subject);
                    }
                case BcNodeComponent.X:
                    return Properties.Resources.SrBcNodeX;
                case BcNodeComponent.Y:
                    return Properties.Resources.SrBcNodeY;
                case BcNodeComponent.Z:
                    return Properties.Resources.SrBcNodeZ;
                default:
                    {
                        string name = CaptionHelper.GetName(Subject, true);
                        return !string.IsNullOrEmpty(name) ? name : string.Empty;
                    }
            }
        }
    }

    #endregion
}
