/*
 * Holds the lock order of three dimension types and a tool proxy that stores size control state on
 * a selection. LockOrder keeps the most recently set type first. SetLock moves a type to the front
 * and, given a tool proxy, writes the new order back through SelectionToolProxy.SetLockOrder.
 * GetLock reads the flag of the newest entry other than the type asked about. The proxy keeps its
 * action and lock order in its definition, builds new proxies by evaluating a fresh definition in
 * the parent's context, and launches AmiSizeControlTool on an interaction window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Security;
using System.Windows.Interop;
using System.Xml.Serialization;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Properties;
using Point = OblaLio.Geometry.Point3D;
using ToolProxyType = OblaLio.ToolProxyType;
using System.Windows.Forms;
using System.Windows;
using System.Linq.Expressions;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.UserInterface
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LockOrder
    {
        /// <summary>
        /// The constructors build three entries, with index 0 the most recent, and each entry pairs
        /// a type with its lock flag.
        /// </summary>
        public Pair<ExtensibleEnum<LockableDimensionType>, bool>[] Order;

        public LockOrder(LockOrder other)
        {
            Order = ArrayHelper.Copy(other.Order);
        }

        /// <summary>
        /// The three types in the order given (the first is the most recently set), each with its
        /// lock flag (unlocked unless given).
        /// </summary>
        public LockOrder(ExtensibleEnum<LockableDimensionType> first, ExtensibleEnum<LockableDimensionType> second, ExtensibleEnum<LockableDimensionType> third,
            bool firstLocked = false, bool secondLocked = false, bool thirdLocked = false)
        {
            Order = new[]
            {
                new Pair<ExtensibleEnum<LockableDimensionType>, bool>(first, firstLocked),
                new Pair<ExtensibleEnum<LockableDimensionType>, bool>(second, secondLocked),
                new Pair<ExtensibleEnum<LockableDimensionType>, bool>(third, thirdLocked)
            };
        }

        public void SetLock(LockableDimensionType type, bool islock, ISelectionToolProxy toolProxy)
        {
            for (; ; )
            {
                // The two swaps bubble the type to index 0 and keep the others in order: from A,
                // B, C, setting C gives A, C, B and then C, A, B. A type that is not in the array
                // replaces whatever was at index 0.
                if (Order[2].First == type)
                {
                    Variables.Swap(ref Order[2], ref Order[1]);
                }
                if (Order[1].First == type)
                {
                    Variables.Swap(ref Order[1], ref Order[0]);
                }

                Order[0] = new Pair<ExtensibleEnum<LockableDimensionType>, bool>(type, islock);
                if (toolProxy != null)
                {
                    SelectionToolProxy.SetLockOrder(toolProxy, this);
                }
                break;
            }
        }

        public bool GetLock(LockableDimensionType not)
        {
            for (; ; )
            {
                // Returns the newest flag that does not belong to the excluded type: with C, A, B
                // and not = C, the result is A's flag. The third entry decides only if the first
                // two both match, and a match there yields true.
                if (Order[0].First != not) { return Order[0].Second; }
                if (Order[1].First != not) { return Order[1].Second; }
                return Order[2].First == not || Order[2].Second;
            }
        }

    }

    /// <summary>
    /// A tool proxy that stores the state of the size control tool so that we can edit it and assign it to selection
    /// </summary>
    internal partial class AmiSizeControlToolProxy : ToolProxy, IAmiSizeControlToolProxy
    {

        public static IAmiSizeControlToolProxy Create(IStoredSelection parent, AmiSizeControlToolProxyAction action, IDerivedValue derivedValue)
        {
            // The new definition is built from the parent's definition and evaluated in the
            // parent's context, so the returned proxy belongs to that context.
            IAmiSizeControlToolProxyDef def = new AmiSizeControlToolProxyDef(parent.Definition, action, derivedValue);
            return def.GetEvaluation(parent.Context);
        }

        public override IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
        {
            for (; ; )
            {
                IDerivedValue derivedValue = this.DerivedValue;
                IDerivedObject obj = null;
                if (derivedValue != null)
                {
                    // The derived value is remapped from this proxy's context into the new
                    // parent's context, with evaluations looked up through the occurrence
                    // transform. With no derived value, obj stays null and the copy is created
                    // without one.
                    derivedValue.TryCreateRemappedCopy(base.Context, newParent.Context, transform.GetTransformedVersion<IEvaluation>, out obj);
                }
                // If the remapped object is not an IDerivedValue, the as-cast passes null.
                return Create(newParent, this.Action, obj as IDerivedValue);
            }
        }

        protected internal AmiSizeControlToolProxy(IEvalContext context, IAmiSizeControlToolProxyDef def) : base(context, def)
        {
        }

        public new IAmiSizeControlToolProxyDef Definition
        {
            get
            {
                return (IAmiSizeControlToolProxyDef)base.Definition;
            }
        }

        public override Type ToolType
        {
            get
            {
                return typeof(AmiSizeControlTool);
            }
        }

        public override void Execute(object windowObj)
        {
            IInteractionWindow interactionWindow = windowObj as IInteractionWindow;
            if (interactionWindow != null)
            {
                // Any other window object is ignored, and each call creates a fresh tool and sets
                // it under the tool type's name.
                OblaLio.Commands.SetToolCommand.Execute(interactionWindow, new AmiSizeControlTool(interactionWindow), this.ToolType.Name, SetToolOperation.New);
            }
        }


        [Serialize]
        public AmiSizeControlToolProxyAction Action
        {
            get { return Definition.Action; }
        }

        ///// <summary>
        ///// Overrides the default tool proxy type to avoid including the Size Control Tool in selection rules.
        ///// </summary>
        public override ToolProxyType ToolProxyType
        {
            get { return ToolProxyType.Other; }
        }

        public LockOrder Order
        {
            get { return Definition.Order; }
            // Both accessors go through the definition, and the proxy holds no lock order of its
            // own.
            set { Definition.Order = value; }
        }

        /// <summary>
        /// Returns a list of additional properties which are impacted by editing this selection.
        /// </summary>
        /// <param name="storedSelection">The named selection (This should be a Sel-Design object)</param>
        /// <returns>The additional properties.</returns>
        public override ICollection<IEvaluation> AdditionalAffectedObjects(IStoredSelection storedSelection)
        {
            // No other properties are reported as affected, whatever selection is passed.
            return EmptyCollection<IEvaluation>.Default;
        }
    }
}
