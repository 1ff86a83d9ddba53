/*
 * Tool proxy that reactivates the selection tool. Create wraps a definition made from the stored
 * selection's definition and an action, then evaluates it in the selection's context; the
 * resulting proxy reads its action and lock order from that definition. Execute switches the given
 * window to the selection tool, and AdditionalAffectedObjects reports the offset partners of
 * selected faces when the action is SetFaceOffset.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Linq;
    using OblaLio.Collections;
    using OblaLio.UserInterface;

    /// <summary>
    /// Implementation of <see cref="ISelectionToolProxy"/>
    /// </summary>
    class SelectionToolProxy : ToolProxy, ISelectionToolProxy
    {
        public static ISelectionToolProxy Create(IStoredSelection parent, SelectionToolProxyAction action)
        {
            ISelectionToolProxyDef def = new SelectionToolProxyDef(parent.Definition, action);
            // The proxy is the evaluation of the definition in the parent's context, not
            // constructed directly.
            return def.GetEvaluation(parent.Context);
        }

        public override IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
        {
            // The transform is not used: the copy only gets the same action under the new parent.
            return Create(newParent, this.Action);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionToolProxy"/> class. 
        /// </summary>
        protected internal SelectionToolProxy(IEvalContext context, ISelectionToolProxyDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// return its definition
        /// </summary>
        public new ISelectionToolProxyDef Definition
        {
            get { return (ISelectionToolProxyDef)base.Definition; }
        }

        /// <summary>
        /// return its ToolType. SelectionTool
        /// </summary>
        public override Type ToolType
        {
            get { return typeof(SelectionTool); }
        }

        /// <summary>
        /// Activate the selection tool in the given window
        /// </summary>
        /// <param name="windowObj">current active window</param>
        public override void Execute(object windowObj)
        {
            IInteractionWindow window = windowObj as IInteractionWindow;
            // Any argument that is not an IInteractionWindow is ignored.
            if (window != null)
            {
                if (ApplicationHelper.Instance.IsDisco)
                {
                    SelectionToolHelper.SetSelectTool(window);
                }
                else
                {
                    // Otherwise a SetToolCommand installs a new Normal-mode SelectionTool, named
                    // with ToolType.Name, which is SelectionTool.
                    OblaLio.Commands.SetToolCommand.Execute(window, new SelectionTool(window, SelectionToolMode.Normal), this.ToolType.Name);
                }
            }
        }

        #region ISelectionToolProxy Members

        /// <summary>
        /// get Action
        /// </summary>
        public SelectionToolProxyAction Action
        {
            get { return this.Definition.Action; }
        }

        /// <summary>
        /// ToolProxyType.SelectionTool
        /// </summary>
        public override ToolProxyType ToolProxyType
        {
            get { return ToolProxyType.SelectionTool; }
        }

        /// <summary>
        /// Reads and writes go straight to the definition, so the proxy keeps no list of its own.
        /// </summary>
        public System.Collections.Generic.List<Collections.Pair<ExtensibleEnum<LockableDimensionType>, bool>> LockOrder
        {
            get
            {
                return this.Definition.LockOrder;
            }
            set
            {
                this.Definition.LockOrder = value;
            }
        }
        #endregion

        /// <summary>
        /// Set selection tool lock order
        /// </summary>
        /// <param name="lockOrder">
        /// specify lock order with specified dimension locks for selection tool.
        /// e.g. [Larger|Choice|Smaller|Undefined]
        /// </param>
        public static void SetLockOrder(ISelectionToolProxy toolProxy, LockOrder lockOrder)
        {
            if (toolProxy != null)
            {
                // The pairs of lockOrder.Order are copied into a new list, so the proxy does not
                // hold the LockOrder's own collection; a null proxy is ignored.
                var lockOrderList = new System.Collections.Generic.List<Collections.Pair<ExtensibleEnum<LockableDimensionType>, bool>>();
                foreach (var pair in lockOrder.Order)
                {
                    lockOrderList.Add(pair);
                }

                toolProxy.LockOrder = lockOrderList;
            }
        }

        public override System.Collections.Generic.ICollection<IEvaluation> AdditionalAffectedObjects(IStoredSelection storedSelection)
        {
            if (this.Action == SelectionToolProxyAction.SetFaceOffset)
            {
                LazyList<IEvaluation> additionalAffected = new LazyList<IEvaluation>();

                // For each nominal face that survived in the primary selection, the face on the
                // other side of its offset relationship is added. Faces with no relationship, or
                // with no other face, add nothing.
                foreach (INominalFace face in storedSelection.PrimarySelectionSurvivors.OfType<INominalFace>())
                {
                    IOffsetRelationship offsetRelationship = OffsetRelationshipHelper.FindRelationship(face, null);
                    if (offsetRelationship != null)
                    {
                        INominalFace otherFace = offsetRelationship.GetOtherFace(face);
                        if (otherFace != null)
                        {
                            additionalAffected.Add(otherFace);
                        }
                    }
                }

                // Example: if survivor face A is offset from face B, the list holds B.
                return additionalAffected.List;
            }

            // Every other action reports no extra objects.
            return EmptyCollection<IEvaluation>.Default;

        }
    }
}
