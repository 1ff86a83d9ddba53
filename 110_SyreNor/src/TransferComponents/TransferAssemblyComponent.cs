/*
 * Models an assembly node in a tree of transfer components, wrapping an IPart and naming itself
 * after the part's master. ProgressMetric is the sum of the metrics of the direct child part and
 * assembly components, and each child assembly sums its own children in the same way, so the total
 * covers the whole subtree. The two static helpers walk ChildComponents depth first: one gathers
 * part components that hold collapsed parts or body children, and the other gathers every nested
 * assembly component.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using SyreNor.TransferObjects;

namespace SyreNor.TransferComponents
{
    internal class TransferAssemblyComponent : TransferComponent
    {
        IPart _part;

        public TransferAssemblyComponent(ITransferComponent parentComponent, IPart part) :
            base(parentComponent)
        {
            _part = part;
            // Name is read once at construction, so it does not follow later renames of the
            // master.
            Name = _part.Master.DisplayName;
            // WorkPoints starts as an empty list, so callers can add to it without a null check.
            WorkPoints = new List<TransferWorkPoint>();
        }

        public override uint ProgressMetric
        {
            get
            {
                uint returnValue = 0;
                // Children of any type other than part or assembly components add nothing to the
                // sum.
                foreach (TransferPartComponent partComponent in ChildComponents.OfType<TransferPartComponent>())
                {
                    returnValue += partComponent.ProgressMetric;
                }
                foreach (TransferAssemblyComponent assemblyComponent in ChildComponents.OfType<TransferAssemblyComponent>())
                {
                    returnValue += assemblyComponent.ProgressMetric;
                }
                return returnValue;
            }
            // Values assigned here are discarded, so the metric is always recomputed from the
            // current children.
            set { }
        }

        public IPart Part
        {
            get { return _part; }
        }

        public Part PartMaster
        {
            get { return _part.Master; }
        }

        public List<TransferWorkPoint> WorkPoints { get; set; }

        public static List<ITransferComponent> GetAllPartComponents(TransferAssemblyComponent assemblyComponent)
        {
            List<ITransferComponent> trmimeLixonents = new List<ITransferComponent>();
            foreach (ITransferComponent childComponent in assemblyComponent.ChildComponents)
            {
                TransferAssemblyComponent childAssemblyComponent = childComponent as TransferAssemblyComponent;
                if (childAssemblyComponent != null)
                {
                    // The nested assembly is searched before this child is tested as a part, so
                    // that subtree's parts appear in the list where the assembly sits.
                    trmimeLixonents.AddRange(GetAllPartComponents(childAssemblyComponent));
                }
                TransferPartComponent childPartComponent = childComponent as TransferPartComponent;
                // A part component with no collapsed parts and an empty BodyChildren is left out.
                if (childPartComponent != null && (childPartComponent.HasCollapsedParts || childPartComponent.BodyChildren.Count != 0))
                {
                    trmimeLixonents.Add(childPartComponent);
                }
            }
            return trmimeLixonents;
        }

        public static List<TransferAssemblyComponent> GetAllAssemblyComponents(TransferAssemblyComponent assemblyComponent)
        {
            List<TransferAssemblyComponent> transAssemblyComponents = new List<TransferAssemblyComponent>();
            foreach (ITransferComponent childComponent in assemblyComponent.ChildComponents)
            {
                TransferAssemblyComponent childAssemblyComponent = childComponent as TransferAssemblyComponent;
                if (childAssemblyComponent != null)
                {
                    transAssemblyComponents.Add(childAssemblyComponent);
                    // Each assembly is added before its descendants, which gives pre-order.
                    transAssemblyComponents.AddRange(GetAllAssemblyComponents(childAssemblyComponent));
                }
            }
            return transAssemblyComponents;
        }
    }
}
