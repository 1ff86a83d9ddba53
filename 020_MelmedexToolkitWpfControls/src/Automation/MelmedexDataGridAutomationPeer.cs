using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Table;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexDataGrid" /> types to UI automation.
    /// </summary>
    public class MelmedexDataGridAutomationPeer : FrameworkElementAutomationPeer
    {
        #region Fields (2)

        /// <summary>
        /// Most overrides below forward to this stock grid peer, so the wrapper reports the same
        /// name, bounds, patterns and focus state as a plain DataGrid would.
        /// </summary>
        private DataGridAutomationPeer _internal;
        /// <summary>
        /// Kept so the child lookup can read the grid's items, grouping state and container
        /// generator.
        /// </summary>
        private MelmedexDataGrid _owner;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexDataGridAutomationPeer" /> class.
        /// </summary>
        public MelmedexDataGridAutomationPeer(MelmedexDataGrid owner) : base(owner)
        {
            _owner = owner;
            // Created once per wrapper and reused, so the item peers built in GetChildrenCore all
            // share one parent peer.
            _internal = new DataGridAutomationPeer(owner);
        }

        #endregion Constructors

        #region Methods (22)

        // Protected Methods (20) 

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetChildren" />.
        /// </summary>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            // ItemsHost is non-public, so it is read by reflection; if the property cannot be
            // found the check below is skipped and children are listed as usual.
            PropertyInfo info = typeof(MelmedexDataGrid).GetProperty("ItemsHost", BindingFlags.Instance | BindingFlags.NonPublic);

            if (info != null)
            {
                // The host panel is null until the template has been applied, and the condition
                // below tests for that.
                Panel itemsHost = (Panel)info.GetValue(_owner);
                // Only when this pattern identifier exists is it worth checking whether the
                // panel's children line up with the items.
                bool isAutomationIdentifierAvailable = ItemContainerPatternIdentifiers.Pattern != null;

                // The check runs only for an ungrouped grid with at least one item; grouped or
                // empty grids go straight to the normal child listing.
                if ((!_owner.IsGrouping && _owner.Items.Count > 0) && isAutomationIdentifierAvailable && itemsHost != null)
                {
                    // True when the panel holds any entry that is neither a visual element nor
                    // UnsetValue, meaning its contents are not item containers.
                    bool isHostGenerated = itemsHost
                        .Children
                        .Cast<object>()
                        .Any(i => !(i is DependencyObject) && !(i == DependencyProperty.UnsetValue));

                    bool isNotWorking;

                    // Otherwise each element child must map back to a data item; one container the
                    // generator no longer recognises marks the panel as out of step.
                    if (!isHostGenerated)
                        isNotWorking = itemsHost
                            .Children
                            .Cast<object>()
                            .Any(i => i as DependencyObject != null && _owner.ItemContainerGenerator.ItemFromContainer(i as DependencyObject) == DependencyProperty.UnsetValue);
                    else
                        isNotWorking = true;

                    // While the panel and items disagree, an empty child list is returned rather
                    // than peers built from stale containers.
                    if (isNotWorking)
                        return new List<AutomationPeer>();
                }
            }

            List<AutomationPeer> specialPeers = new List<AutomationPeer>();
            // The stock grid peer yields row peers plus other parts such as headers; only the row
            // peers are swapped out below.
            List<AutomationPeer> internalPeers = _internal.GetChildren();

            // A null result from the stock peer leaves the list empty instead of throwing.
            if (internalPeers != null)
            {
                foreach (AutomationPeer peer in internalPeers)
                {
                    // Each row peer is rebuilt around the same data item, with the stock grid peer
                    // as its parent, so rows list their own cells; all other peers keep their
                    // place and order.
                    if (peer is DataGridItemAutomationPeer)
                        specialPeers.Add(new MelmedexDataGridItemAutomationPeer(((DataGridItemAutomationPeer)peer).Item, _internal));
                    else
                        specialPeers.Add(peer);
                }
            }

            return specialPeers;
        }

        /// <summary>
        /// When overridden in a derived class, is called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAcceleratorKey" />.
        /// </summary>
        /// <returns>
        /// The accelerator key.
        /// </returns>
        protected override string GetAcceleratorKeyCore()
        {
            return _internal.GetAcceleratorKey();
        }

        /// <summary>
        /// Gets the string that describes the functionality of the control that is associated with the
        /// automation peer. Called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAutomationControlType" />.
        /// </summary>
        /// <returns>
        /// The control type.
        /// </returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return _internal.GetAutomationControlType();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAccessKey" />.
        /// </summary>
        /// <returns>
        /// The access key for the element this automation peer is associated with.
        /// </returns>
        protected override string GetAccessKeyCore()
        {
            return _internal.GetAccessKey();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetAutomationId" />.
        /// </summary>
        /// <returns>
        /// The specified string.
        /// </returns>
        protected override string GetAutomationIdCore()
        {
            return _internal.GetAutomationId();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetBoundingRectangle" />.
        /// </summary>
        /// <returns>
        /// A System.Windows.Rect that contains the coordinates of the element. Optionally, if the
        /// element is not both a System.Windows.Interop.HwndSource and a System.Windows.Window, this
        /// method may instead return <see cref="P:System.Windows.Rect.Empty" /> to force the rectangle
        /// to track with the element that is providing non-client area for the element.
        /// </returns>
        protected override Rect GetBoundingRectangleCore()
        {
            return _internal.GetBoundingRectangle();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetClassName" />.
        /// </summary>
        /// <returns>
        /// A string that contains the control name.
        /// </returns>
        protected override string GetClassNameCore()
        {
            return _internal.GetClassName();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetClickablePoint" />.
        /// </summary>
        /// <returns>
        /// A System.Windows.Point on the element that allows a click. The point values are
        /// (<see cref="F:System.Double.NaN" />, <see cref="F:System.Double.NaN" />) if the element is
        /// not both a System.Windows.Interop.HwndSource and a System.Windows.Window.
        /// </returns>
        protected override Point GetClickablePointCore()
        {
            return _internal.GetClickablePoint();
        }

        /// <summary>
        /// Returns a hash code for this System.Object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hash and equality both go to the stock peer, so the two stay consistent with each
            // other.
            return _internal.GetHashCode();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetHelpText" />.
        /// </summary>
        /// <returns>
        /// The string that contains the help text.
        /// </returns>
        protected override string GetHelpTextCore()
        {
            return _internal.GetHelpText();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetItemStatus" />.
        /// </summary>
        /// <returns>
        /// A string that contains the status.
        /// </returns>
        protected override string GetItemStatusCore()
        {
            return _internal.GetItemStatus();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetItemType" />.
        /// </summary>
        /// <returns>
        /// A string that contains the specified value.
        /// </returns>
        protected override string GetItemTypeCore()
        {
            return _internal.GetItemType();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetLabeledBy" />.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> for the element that is
        /// targeted to this element.
        /// </returns>
        protected override AutomationPeer GetLabeledByCore()
        {
            return _internal.GetLabeledBy();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetLiveSetting" />.
        /// </summary>
        /// <returns>
        /// The live setting.
        /// </returns>
        protected override AutomationLiveSetting GetLiveSettingCore()
        {
            return _internal.GetLiveSetting();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetLocalizedControlType" />.
        /// </summary>
        /// <returns>
        /// The type of the control.
        /// </returns>
        protected override string GetLocalizedControlTypeCore()
        {
            return _internal.GetLocalizedControlType();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetName" />.
        /// </summary>
        /// <returns>
        /// A string that contains the label.
        /// </returns>
        protected override string GetNameCore()
        {
            return _internal.GetName();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetOrientation" />.
        /// </summary>
        /// <returns>
        /// The orientation of the element.
        /// </returns>
        protected override AutomationOrientation GetOrientationCore()
        {
            return _internal.GetOrientation();
        }

        /// <summary>
        /// Gets the control pattern that is associated with the specified
        /// <see cref="T:System.Windows.Automation.Peers.PatternInterface" />.
        /// Called by the <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetPattern" /> methods.
        /// </summary>
        /// <param name="patternInterface">
        /// A value from the enumeration.
        /// </param>
        /// <returns>
        /// The object that supports the specified pattern, or null if unsupported.
        /// </returns>
        public override object GetPattern(PatternInterface patternInterface)
        {
            return _internal.GetPattern(patternInterface);
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.GetPeerFromPoint" />.
        /// </summary>
        /// <param name="point">
        /// The point to check.
        /// </param>
        /// <returns>
        /// The <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> for this
        /// <see cref="T:System.Windows.UIElement" />.
        /// </returns>
        protected override AutomationPeer GetPeerFromPointCore(Point point)
        {
            return _internal.GetPeerFromPoint(point);
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.HasKeyboardFocus" />.
        /// </summary>
        /// <returns>
        /// Whether the element is currently the keyboard focus. Peers that return false or throw
        /// exceptions should filter their wrapping object from the accessibility tree. If the element
        /// to be accessibility-filtered has children that are valid for accessibility, those children
        /// should instead by promoted as siblings, or alternately any native provider that might
        /// provide comparable behavior to the common language runtime (CLR) automation base should
        /// return null.
        /// </returns>
        protected override bool HasKeyboardFocusCore()
        {
            return _internal.HasKeyboardFocus();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="O:System.Windows.Automation.Peers.ContentElementAutomationPeer.IsContentElement" />
        /// . This getter is similar to
        /// <see cref="O:System.Windows.Automation.Peers.AutomationPeer.IsControlElementCore" /> in that
        /// it returns false if the element is not a logical content element and therefore under
        /// control view is "invisible" to a client; the element should probably be a
        /// JustDrawingContent element but that is not enforced.
        /// </summary>
        /// <returns>
        /// Whether the element is a control in the content tree.
        /// </returns>
        protected override bool IsContentElementCore()
        {
            return _internal.IsContentElement();
        }

        /// <summary>
        /// When overridden in a derived class, is called by
        /// <see cref="M:System.Windows.Automation.Peers.AutomationPeer.IsControlElement" />.
        /// </summary>
        /// <returns>
        /// A boolean that contains the value that is returned by
        /// <see cref="P:System.Windows.Automation.Peers.AutomationPeer.IsContentElement" />, if the
        /// base implementation returns true.
        /// </returns>
        protected override bool IsControlElementCore()
        {
            // This returns the control-element flag from the stock peer.
            return _internal.IsControlElement();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.IsEnabled" />.
        /// </summary>
        /// <returns>
        /// If true, indicates that the element is enabled. A value of false indicates that the element
        /// is not enabled. Some Windows Presentation Foundation (WPF) elements do not explicitly
        /// support being disabled; in that case, the underlying peer class returns true even if the
        /// framework element is disabled.
        /// </returns>
        protected override bool IsEnabledCore()
        {
            return _internal.IsEnabled();
        }

        /// <summary>
        /// Called by <see cref="M:System.Windows.Automation.Peers.AutomationPeer.IsKeyboardFocusable" />.
        /// </summary>
        /// <returns>
        /// If true, indicates that the UI element that is associated with this
        /// <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> can accept keyboard focus.
        /// Peers that return false or throw exceptions should filter their wrapping object from the
        /// accessibility tree. If the element to be accessibility-filtered has children that are valid
        /// for accessibility, those children should instead by promoted as siblings, or alternately any
        /// native provider that might provide comparable behavior to the common language runtime (CLR)
        /// automation base should return null.
        /// </returns>
        protected override bool IsKeyboardFocusableCore()
        {
            return _internal.IsKeyboardFocusable();
        }

        /// <summary>
        /// When overridden in a derived class, gets a value that indicates whether the object that is
        /// associated with this automation peer is off-screen.
        /// </summary>
        /// <returns>
        /// True if the object is off-screen; otherwise, false. Optionally, can also return
        /// non-display status or other criteria that is important for accessibility, such as
        /// non-focusable.
        /// </returns>
        protected override bool IsOffscreenCore()
        {
            return _internal.IsOffscreen();
        }

        /// <summary>
        /// Possibly returns whether the element is a password box. Can special-case behaviors such as
        /// hide text that is hidden visually just because it is a password.
        /// </summary>
        /// <returns>
        /// If true, the element hides user input; otherwise, false.
        /// </returns>
        protected override bool IsPasswordCore()
        {
            return _internal.IsPassword();
        }

        /// <summary>
        /// Returns whether the element is required. This is more relevant to forms than many UI
        /// contexts. Frameworks or tools that do not define the concept of required, or who do not have
        /// the information naturally available should return false for the default case, instead of
        /// throwing an exception.
        /// </summary>
        /// <returns>
        /// Whether the element is required.
        /// </returns>
        protected override bool IsRequiredForFormCore()
        {
            return _internal.IsRequiredForForm();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A peer equals itself; otherwise equality is decided by the stock peer.
            return ReferenceEquals(this, obj) || _internal.Equals(obj);
        }

        /// <summary>
        /// Visual containers that can take keyboard focus and are providing access to child items or
        /// non-visual items can implement this on their AutomationPeer.
        /// </summary>
        protected override void SetFocusCore()
        {
            _internal.SetFocus();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return _internal.ToString();
        }

        #endregion Methods
    }
}
