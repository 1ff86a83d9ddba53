/*
 * Mini toolbar for editing an asymmetric chamfer during a pull, with boxes for the left and right
 * setbacks and their angles. Two flags pick the visible pair: both setbacks in distance-distance
 * mode, otherwise one setback with its angle on the side chosen by showLeftAngle. On load it
 * registers itself on the pull tool's fillet handle and on close it detaches again. GetValues
 * parses the visible boxes, derives the missing setback from the angle, validates the result and
 * writes both setbacks out. For faces that are not two-sided chamfers it only reports whether the
 * other setback handle should take over.
 */
using System;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Tools;

namespace OblaLio
{
    internal class PullAsymChamferMiniToolbar : BasePullMiniToolbar
    {
        readonly IInteractionTool tool;
        /// <summary>
        /// Remembers the handle registered in OnLoad so OnClosed can detach it even if the tool now
        /// returns a different FilletHandle.
        /// </summary>
        PullFilletHandle cachedToolHandle = null;
        readonly ComboBoxItem leftComboBoxItem;
        readonly ComboBoxItem rightComboBoxItem;
        readonly ComboBoxItem leftAngleComboBoxItem;
        readonly ComboBoxItem rightAngleComboBoxItem;

        bool distanceDistanceMode;
        bool showLeftAngle;

        /// <summary>
        /// One row with the two setbacks and their angles; each box is bound to the pull tool's
        /// EditOffset command, which commits the typed value through GetValues. Which side's angle
        /// is shown follows isFirstLeft.
        /// </summary>
        public PullAsymChamferMiniToolbar(IInteractionTool tool, bool distanceDistanceMode, string leftDistance, string rightDistance, string leftAngle, string rightAngle, bool isFirstLeft)
        {
            this.tool = tool;
            this.distanceDistanceMode = distanceDistanceMode;
            this.showLeftAngle = isFirstLeft;

            // Boxes are added left setback, left angle, right setback, right angle;
            // ReShowComboBoxes must run after all four fields are assigned because it reads each
            // of them.
            var row = ItemContainer.AddContainer(eOrientation.Horizontal);
            leftComboBoxItem = AddValueBox(row, "LeftSetback", leftDistance);
            leftAngleComboBoxItem = AddValueBox(row, "LeftAngle", leftAngle);
            rightComboBoxItem = AddValueBox(row, "RightSetback", rightDistance);
            rightAngleComboBoxItem = AddValueBox(row, "RightAngle", rightAngle);
            ReShowComboBoxes();

            AddCommonButtonRow();
        }

        static ComboBoxItem AddValueBox(DynamicItemContainer row, string name, string text)
        {
            // Each box is given a distinct name, which GetValues compares with senderName to tell
            // which box fired.
            ComboBoxItem item = row.AddComboBox("EditOffset", text);
            item.Name = name;
            item.ComboBoxEx.Name = name;
            return item;
        }

        public bool DistanceDistanceMode
        {
            get { return distanceDistanceMode; }
            set
            {
                // Visibility is recomputed only when the value actually changes.
                if (distanceDistanceMode != value)
                {
                    distanceDistanceMode = value;
                    ReShowComboBoxes();
                }
            }
        }

        public bool ShowLeftAngle
        {
            get { return showLeftAngle; }
            set
            {
                if (showLeftAngle != value)
                {
                    showLeftAngle = value;
                    ReShowComboBoxes();
                }
            }
        }

        void ReShowComboBoxes()
        {
            // Exactly two boxes are visible in every case: both setbacks in distance-distance
            // mode, otherwise the setback and angle of the left side when showLeftAngle is true,
            // or of the right side when it is false.
            leftComboBoxItem.Visible = distanceDistanceMode || showLeftAngle;
            rightComboBoxItem.Visible = distanceDistanceMode || !showLeftAngle;
            leftAngleComboBoxItem.Visible = !distanceDistanceMode && showLeftAngle;
            rightAngleComboBoxItem.Visible = !distanceDistanceMode && !showLeftAngle;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Registration happens only when the tool is a PullTool that has a fillet handle.
            if (tool == null) 
                return;
            var toolHandle = ToolHandle;
            if (toolHandle == null) 
                return;

            toolHandle.MiniToolbar = this;
            cachedToolHandle = toolHandle;
        }

        PullFilletHandle ToolHandle
        {
            get
            {
                var pullTool = tool as PullTool;
                if (pullTool != null)
                    return pullTool.FilletHandle;
                else
                    return null;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (tool == null) 
                return;

            // Both the cached handle and the tool's current handle are cleared, so neither keeps a
            // reference to this closed toolbar.
            if (cachedToolHandle != null)
            {
                cachedToolHandle.MiniToolbar = null;
                cachedToolHandle = null;
            }

            var toolHandle = ToolHandle;
            if (toolHandle == null) 
                return;

            toolHandle.MiniToolbar = null;
        }

        string LeftText
        {
            get { return leftComboBoxItem.Text; }
        }
        string RightText
        {
            get { return rightComboBoxItem.Text; }
        }

        string LeftAngleText
        {
            get { return leftAngleComboBoxItem.Text; }
        }
        string RightAngleText
        {
            get { return rightAngleComboBoxItem.Text; }
        }

        public static double ComputeAngleSetback(ILine thisLine, ILine otherLine)
        {
            // Measures the angle between this line's direction and the vector from this line's
            // origin to the other line's origin.
            return AngleHelper.GetAngle(thisLine.Direction, (otherLine.Origin - thisLine.Origin).Direction);
        }

        // this uses the sine rule for triangles, and the fact that the angles for a triangle sum to Pi (180 deg)
        public static double ComputeOtherDistanceSetback(ILine thisLine, ILine otherLine, double thisSetback, double thisAngleSetback)
        {
            // For example, directions at π/2 and a given angle of π/4 leave π/4 for the other
            // angle, so a setback of 5 yields 5.
            var angle = AngleHelper.GetAngle(thisLine.Direction, otherLine.Direction);
            var otherAngleSetback = Math.PI - angle - thisAngleSetback;
            return thisSetback * Math.Sin(thisAngleSetback) / Math.Sin(otherAngleSetback);
        }

        public static bool ValidateSetbackValues(double leftSetback, double rightSetback, IChamferInfo info)
        {
            // Negative or invalid setbacks are rejected before any comparison.
            if (Accuracy.LengthIsNegative(leftSetback))
                return false;
            if(!Accuracy.ValidDoubleValue(leftSetback))
                return false;
            if (Accuracy.LengthIsNegative(rightSetback))
                return false;
            if (!Accuracy.ValidDoubleValue(rightSetback))
                return false;

            // Near-zero values are snapped to 0 for the comparison only; the caller's values are
            // unchanged because doubles are passed by value.
            if (Accuracy.LengthIsZero(leftSetback))
                leftSetback = 0;
            if (Accuracy.LengthIsZero(rightSetback))
                rightSetback = 0;

            // Rejects input that matches the current effective setbacks, so a false result also
            // means there is nothing to change.
            if (Accuracy.EqualLengths(leftSetback, info.EffectiveLeftSetback) && Accuracy.EqualLengths(rightSetback, info.EffectiveRightSetback))
                return false;

            return true;
        }

        public bool GetValues(string senderName, IHasUnits units, double[] values, INominalFace filletFace, out bool multiValues, out bool switch2OtherSetBackHandle)
        {
            multiValues = false;
            switch2OtherSetBackHandle = false;

            IChamferInfo info;
            Chamfer3DHelper.ChamferInformation chamferInfo;

            // fillet is not a standard chamfer
            if (!Chamfer3DHelper.TryGetRefPoints(Occurrence.GetMaster(filletFace), out info, out chamferInfo, Chamfer3DHelper.CheckChamferOption.OnlyTwoSidedChamfers))
            {
                // Angle boxes cannot drive a face that is not a two-sided chamfer, so such input
                // is refused.
                if (senderName == leftAngleComboBoxItem.Name || senderName == rightAngleComboBoxItem.Name)
                    return false;
                // Editing the setback of the side not currently chosen asks the caller to switch
                // to the other setback handle.
                if ( (senderName == leftComboBoxItem.Name && !showLeftAngle) || (senderName == rightComboBoxItem.Name && showLeftAngle))
                    switch2OtherSetBackHandle = true;
                
                // only one side distance can be changed to modify this fillet in the drag operation
                // angle cannot be changed 
                return true;
            }

            // directly calculate and return				
            double leftSetback = 0, rightSetback = 0;

            // Distance-distance mode reads both setbacks directly and needs no reference lines.
            if (DistanceDistanceMode)
            {
                if (!Length.Parse(LeftText, units, out leftSetback))
                    return false;
                if (!Length.Parse(RightText, units, out rightSetback))
                    return false;
            }
            // angle is given as input
            else if (showLeftAngle)
            {
                if (!Length.Parse(LeftText, units, out leftSetback))
                    return false;
                double angle;
                // the angle should be between 0 and Pi
                if (!Angle.Parse(LeftAngleText, out angle) || !Accuracy.AngleIsPositive(angle) || (!Accuracy.AngleIsPositive(Math.PI - angle)))
                    return false;
                // The right setback follows from the left setback and angle through the sine rule
                // applied to the chamfer's reference lines.
                rightSetback = ComputeOtherDistanceSetback(chamferInfo.LeftRefLine, chamferInfo.RightRefLine, leftSetback, angle);
            }
            else
            {
                if (!Length.Parse(RightText, units, out rightSetback))
                    return false;
                double angle;
                // the angle should be between 0 and Pi
                if (!Angle.Parse(RightAngleText, out angle) || !Accuracy.AngleIsPositive(angle) || (!Accuracy.AngleIsPositive(Math.PI - angle)))
                    return false;
                // Mirrors the left case with the reference lines swapped, so the right setback and
                // angle produce the left setback.
                leftSetback = ComputeOtherDistanceSetback(chamferInfo.RightRefLine, chamferInfo.LeftRefLine, rightSetback, angle);
            }

            if (!ValidateSetbackValues(leftSetback, rightSetback, info))
                return false;

            // Values are written only after validation; the caller's array must hold at least two
            // entries, left first and right second.
            multiValues = true;
            values[0] = leftSetback;
            values[1] = rightSetback;
            return true;
        }
    }
}
