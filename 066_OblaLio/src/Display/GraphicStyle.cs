/*
 * Carries per-primitive display settings and turns them into attribute objects. GraphicStyle holds
 * nullable settings, where null means "not specified". Its GraphicAttributes getter builds a new
 * list on each read, adding one attribute object per specified setting. The three internal filter
 * classes each pair a stored boolean Value with one SelectionType flag. IsSatisfied tests a
 * selection state against that flag, and Write copies the value back onto the matching
 * GraphicStyle property.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    [Serializable]
    internal class IsPreselection : StyleFilter
    {
        private IsPreselection()
        {
        }

        public IsPreselection(bool value) : base(value)
        {
        }

        public override void Write(GraphicStyle style)
        {
            style.IsPreselection = Value;
        }

        public override bool IsSatisfied(SelectionType selectionType)
        {
            // The filter passes when the flag's presence equals Value. For example, a state of
            // Highlight|Primary satisfies IsPreselection(true) and fails IsPreselection(false),
            // while a state with no Highlight bit satisfies only IsPreselection(false).
            return ((selectionType & SelectionType.Highlight) == SelectionType.Highlight) == Value;
        }
    }

    [Serializable]
    internal class IsPrimarySelection : StyleFilter
    {
        private IsPrimarySelection()
        {
        }

        public IsPrimarySelection(bool value) : base(value)
        {
        }

        public override void Write(GraphicStyle style)
        {
            style.IsPrimarySelection = Value;
        }

        public override bool IsSatisfied(SelectionType selectionType)
        {
            // Same rule applied to the Primary bit: IsPrimarySelection(false) matches every state
            // that lacks Primary, whichever other flags are set.
            return ((selectionType & SelectionType.Primary) == SelectionType.Primary) == Value;
        }
    }

    [Serializable]
    internal class IsSecondarySelection : StyleFilter
    {
        private IsSecondarySelection()
        {
        }

        public IsSecondarySelection(bool value) : base(value)
        {
        }

        public override void Write(GraphicStyle style)
        {
            style.IsSecondarySelection = Value;
        }

        public override bool IsSatisfied(SelectionType selectionType)
        {
            // Same rule applied to the Secondary bit.
            return ((selectionType & SelectionType.Secondary) == SelectionType.Secondary) == Value;
        }
    }

    /// <summary>
    /// Every nullable property left null is omitted from GraphicAttributes, so it contributes
    /// nothing rather than forcing a default.
    /// </summary>
    public class GraphicStyle
    {
        public ShowWhenCondition ShowWhen { get; set; }
        public bool? IsPreselection { get; set; }
        public bool? IsPrimarySelection { get; set; }
        public bool? IsSecondarySelection { get; set; }
        public bool? IsPixelSpace { get; set; }
        public bool? IsFlatOn { get; set; }
        public bool? IsVisible { get; set; }
        public bool? IsSelectable { get; set; }
        public Color? LineColor { get; set; }
        public Color? TextColor { get; set; }
        public Color? FillColor { get; set; }
        public float? LineWidth { get; set; }
        public bool? EnableDepthBuffer { get; set; }
        public bool? EnableCulling { get; set; }

        /// <summary>
        /// Attributes are added in a fixed order that does not follow the property declarations.
        /// For example, with only LineColor and IsVisible set, the result holds IsVisible followed
        /// by LineColor. Each read allocates new attribute objects.
        /// </summary>
        internal ICollection<GraphicAttribute> GraphicAttributes
        {
            get
            {
                LazyList<GraphicAttribute> list = new LazyList<GraphicAttribute>();
                if (IsPixelSpace.HasValue)
                    list.Add(new IsPixelSpace(IsPixelSpace.Value));
                if (IsFlatOn.HasValue)
                    list.Add(new IsFlatOn(IsFlatOn.Value));
                // ShowWhen is not nullable, so the value Always stands for "unset" and produces no
                // attribute.
                if (ShowWhen != ShowWhenCondition.Always)
                    list.Add(new ShowWhen(ShowWhen));
                if (IsPreselection.HasValue)
                    list.Add(new IsPreselection(IsPreselection.Value));
                if (IsPrimarySelection.HasValue)
                    list.Add(new IsPrimarySelection(IsPrimarySelection.Value));
                if (IsSecondarySelection.HasValue)
                    list.Add(new IsSecondarySelection(IsSecondarySelection.Value));
                if (IsVisible.HasValue)
                    list.Add(new IsVisible(IsVisible.Value));
                if (IsSelectable.HasValue)
                    list.Add(new IsSelectable(IsSelectable.Value));
                if (LineColor.HasValue)
                    list.Add(new LineColor(LineColor.Value));
                if (TextColor.HasValue)
                    list.Add(new TextColor(TextColor.Value));
                if (FillColor.HasValue)
                    list.Add(new FillColor(FillColor.Value));
                if (LineWidth.HasValue)
                    list.Add(new LineWidth(LineWidth.Value));
                if (EnableDepthBuffer.HasValue)
                    list.Add(new EnableDepthBuffer(EnableDepthBuffer.Value));
                if (EnableCulling.HasValue)
                    list.Add(new EnableCulling(EnableCulling.Value));
                return list.List;
            }
        }
    }
}
