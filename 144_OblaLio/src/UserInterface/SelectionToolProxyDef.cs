/*
 * Defines a serializable tool-proxy definition that holds an action and an ordered list of
 * lock-dimension and flag pairs, and creates SelectionToolProxy evaluations. The list can be built
 * directly, copied element by element by the copy constructor used in Clone, or rebuilt from a
 * SelectionToolProxyDef_v1 proxy. GetObjectData writes the base data and the action, adds the lock
 * order as an array only when the list has entries, and names the _v1 proxy as the type to read
 * through. During reading, the proxy-based constructor leaves the fields at their defaults until
 * SetObjectData copies the action, and it also copies the pairs when the proxy holds an array. Any
 * unrecognised stored action is read as None.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [Serializable]
    class SelectionToolProxyDef : ToolProxyDef, ISelectionToolProxyDef
    {
        ExtensibleEnum<SelectionToolProxyAction> action;
        
        /// <summary>
        /// The field initializer makes the list start empty for every constructor, including the
        /// deserialization one.
        /// </summary>
        [XmlCustomList(typeof(Pair<ExtensibleEnum<LockableDimensionType>, bool>))]
        List<Pair<ExtensibleEnum<LockableDimensionType>, bool>> lockOrderList = new List<Pair<ExtensibleEnum<LockableDimensionType>, bool>>();
        
        /// <summary>
        /// A proxy that holds only its action: no anchor, end or derived value.
        /// </summary>
        public SelectionToolProxyDef(IStoredSelectionDef parent, SelectionToolProxyAction action)
            : base(parent, null, null, null, null, null)
        {
            this.action = action;
        }

        /// <summary>
        /// Pairs are added to this object's own list, so adding to or removing from one
        /// definition's list leaves the other's unchanged.
        /// </summary>
        protected SelectionToolProxyDef(SelectionToolProxyDef other)
            : base(other)
        {
            action = other.action;
            this.lockOrderList.Clear();
            foreach(Pair<ExtensibleEnum<LockableDimensionType>, bool> order in other.lockOrderList)
            {
                this.lockOrderList.Add(order);
            }
        }

        /// <summary>
        /// The action and the empty list stay as they are until the proxy calls SetObjectData.
        /// </summary>
        protected internal SelectionToolProxyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }


        public new ISelectionToolProxy GetEvaluation(IEvalContext context)
        {
            return (ISelectionToolProxy)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SelectionToolProxy(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SelectionToolProxyDef(this);
        }


       public SelectionToolProxyAction Action
        {
            get { return this.action.HasUnknownValue ? SelectionToolProxyAction.None : this.action.Value; }
        }

       /// <summary>
       /// The getter returns the live list, so callers change this definition directly; the setter
       /// swaps in the caller's list.
       /// </summary>
       public List<Pair<ExtensibleEnum<LockableDimensionType>, bool>> LockOrder
       {
           get { return this.lockOrderList; }
           set { this.lockOrderList = value; }
       }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("action", action);
            // An empty list writes no entry at all.
            if (this.lockOrderList.Count > 0)
                info.AddValue("lockOrder", this.lockOrderList.ToArray());
            DeserializationProxy.SetType(info, typeof(SelectionToolProxyDef_v1));
        }
        /// <summary>
        /// With no stored array the existing list is kept; otherwise it is cleared and refilled in
        /// the stored order.
        /// </summary>
        internal void SetObjectData(SelectionToolProxyDef_v1 data)
        {
            action = data.action;
            if (data.lockOrder != null)
            {
                this.lockOrderList.Clear();
                foreach (Pair<ExtensibleEnum<LockableDimensionType>, bool> order in data.lockOrder)
                {
                    this.lockOrderList.Add(order);
                }
            }
        }
    }
}
