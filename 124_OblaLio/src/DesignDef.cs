/*
 * Root definition of a design. It creates Design evaluations, hands out sequential integer ids
 * from a counter, and keeps the root part up to date as children are added, removed, reordered or
 * adopted. The root part is the first IPartDef child. When that role moves to another part, the
 * parts are told through OnBecomingRootPart and OnCeasingToBeRootPart. The id counter is copied by
 * the copy constructor, written under "nextId" during serialization, and restored from a
 * DesignDef_v3 record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Modeler;
using System.Security.Permissions;

namespace OblaLio
{
    /// <summary>
    /// A DesignDef is the root of the definition tree for an evaluated model. A DesignDef represents the translation
    /// between a Model and an Evaluation ( <see cref="IDesign"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Large API")]
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Backup")]
    [Serializable]
    [Lightweight]
    [XmlType("Design")]
    public class DesignDef : Definition, IDesignDef, ISerializable
    {
        protected IDesignDef IDesignDef
        {
            get { return this; }
        }
        #region Ivars

        /// <summary>
        /// Next id to hand out; starts at 1, so a new design generates 1, 2, 3 and so on.
        /// </summary>
        protected int nextId = 1;

        #endregion

        public DesignDef(IDocument doc, DocSection section)
            : base(doc, section)
        {}

        protected DesignDef(DesignDef other)
            : base(other)
        {
            // The clone continues from the same counter as its source rather than restarting at 1.
            nextId = other.nextId;
        }

        #region IDesignDef members

        IDesign IDesignDef.GetEvaluation(IEvalContext context)
        {
            return (IDesign)base.GetEvaluation(context);
        }

        int IDesignDef.GenerateId()
        {
            // Backup runs before the counter changes, so the prior counter value is saved first.
            Backup();
            // The current value is returned and then incremented; with nextId at 5 this returns 5
            // and leaves 6.
            return nextId++;
        }

        #endregion IDesignDef members

        #region IDefinition members

        public override IDefinition Clone()
        {
            return new DesignDef(this);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Design(context, this);
        }

        #endregion IDefinition members

        /// <summary>
        /// The root part definition.
        /// </summary>
        public IPartDef RootPart
        {
            get { return GetFirstChild<IPartDef>(); }
        }

        protected override void ChildAdded(IDefinition child)
        {
            base.ChildAdded(child);

            // This matches only when the new child is now the first part child; adding a part
            // after an existing one changes nothing.
            if (child == RootPart)
            {
                ((PartDef)RootPart).OnBecomingRootPart();
            }
        }

        protected override void ChildRemoved(IDefinition child, int originalIndex)
        {
            base.ChildRemoved(child, originalIndex);

            // The root-part check is wrapped in a callback handed to
            // Definition.HandleDeleteCompleted instead of running directly here.
            Definition.HandleDeleteCompleted(() =>
            {
                var part = child as IPartDef;
                if (part != null)
                {
                    IPartDef firstAvailablePart = null;
                    // Walks ChildIds in order to find the first remaining child that resolves to
                    // an IPartDef.
                    for (int i = 0; i < ChildIds.Count; i++)
                    {
                        firstAvailablePart = Document.GetDefinition(ChildIds[i]) as IPartDef;
                        if (firstAvailablePart != null)
                        {
                            break;
                        }
                    }

                    // The removed part was root only if no remaining part sits before its old
                    // index. With parts [A, B], removing A at index 0 leaves B at index 0, which
                    // is >= 0, so A ceases and B becomes root. Removing B at index 1 finds A at 0
                    // < 1, so nothing changes.
                    if (firstAvailablePart == null || ChildIds.IndexOf(firstAvailablePart.Id) >= originalIndex)
                    {
                        ((PartDef)part).OnCeasingToBeRootPart();

                        if (firstAvailablePart != null)
                        {
                            ((PartDef)firstAvailablePart).OnBecomingRootPart();
                        }
                    }
                }
            });
        }

        protected override void ChildrenReordered(IList<ObjectId> oldOrder)
        {
            base.ChildrenReordered(oldOrder);

            // The first part of the new order is compared with the first part of the old order to
            // decide whether the root changed.
            var children = GetChildren<IPartDef>();

            var oldOrderParts = new List<IPartDef>();
            foreach (var orderID in oldOrder)
            {
                // Ids that no longer resolve to a part are skipped, so oldOrderParts holds only
                // part definitions.
                var part = Document.GetDefinition(orderID) as IPartDef;
                if (part != null)
                    oldOrderParts.Add(part);
            }

            // This indexes [0] of both lists, so it only runs when there is at least one part
            // child both before and after the reorder.
            if (children.Any() && oldOrderParts.Count > 0 && oldOrderParts[0] != children[0])
            {
                ((PartDef)oldOrderParts[0]).OnCeasingToBeRootPart();
                ((PartDef)children[0]).OnBecomingRootPart();
            }
        }

        protected override void ChildrenAdopted(IDefinition other, IEnumerable<ObjectId> adoptedChildren)
        {
            base.ChildrenAdopted(other, adoptedChildren);

            // RootPart is read after base.ChildrenAdopted has run.
            var oldRoot = RootPart;
            // The adopted ids are resolved through the source definition's document, and only the
            // first adopted part is considered.
            var adoptedPart = adoptedChildren.Select(child => other.Document.GetDefinition(child)).OfType<IPartDef>().FirstOrDefault();
            if (adoptedPart != oldRoot && adoptedPart != null)
            {
                ((PartDef)adoptedPart).OnCeasingToBeRootPart();
            }
        }

        #region Serialization

        protected internal DesignDef(IDeserializationProxy proxy)
            : base(proxy)
        {}

        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("nextId", nextId);
            // DesignDef_v3 is named as the type to rebuild from, and SetObjectData reads nextId
            // back from it.
            DeserializationProxy.SetType(info, typeof(DesignDef_v3));
        }

        /// <summary>
        /// Restoring the counter lets GenerateId continue after the highest id already handed out
        /// before saving.
        /// </summary>
        internal void SetObjectData(DesignDef_v3 data)
        {
            nextId = data.nextId;
        }

        #endregion Serialization
    }
}
