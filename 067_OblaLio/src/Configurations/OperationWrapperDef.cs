/*
 * Holds the persistent state of an operation wrapper: the operation, the stored parameter values,
 * the target monikers and an optional user interface helper moniker. Each setter returns early
 * when the new value is the same. Otherwise it calls Backup before assigning, so Backup runs once
 * per real change while the old value is still in place. Serialization writes the four fields by
 * name and names OperationWrapperDef_v1 as the type that reads them back.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Configurations
{
    [Serializable]
    internal partial class OperationWrapperDef :
      Definition,
      IOperationWrapperDef,
      IDefinition,
      ICloneable,
      ISerializable
    {
        private IOperation operation;
        private object[] parameterValues;
        private IMoniker<IEvaluation>[] targets;
        private IMoniker<IEvaluation> userInterfaceHelper;

        public OperationWrapperDef(IDefinition parent, IOperation operation, IMoniker<IEvaluation>[] targets, IList<object> parameterValues)
            : base(parent)
        {
            this.operation = operation;
            this.targets = targets;
            // The values are copied into a new array, so later changes to the caller's list do not
            // reach the definition; a null list makes ToArray throw ArgumentNullException.
            this.parameterValues = System.Linq.Enumerable.ToArray(parameterValues);
        }

        public OperationWrapperDef(OperationWrapperDef other)
            : base(other)
        {
            this.operation = other.operation;
            // The arrays are cloned shallowly, so the copy can change its own entries without
            // touching this one; the operation and helper objects are shared.
            this.targets = other.targets == null ? null : (IMoniker<IEvaluation>[])other.targets.Clone();
            this.parameterValues = (object[])other.parameterValues.Clone();
            this.userInterfaceHelper = other.userInterfaceHelper;
        }

        public override IDefinition Clone()
        {
            return (IDefinition)new OperationWrapperDef(this);
        }

        public IMoniker<IEvaluation> UserInterfaceHelper
        {
            get
            {
                return this.userInterfaceHelper;
            }
            set
            {
                if (this.userInterfaceHelper == value)
                    return;
                this.Backup();
                this.userInterfaceHelper = value;
            }
        }

        public new IOperationWrapper GetEvaluation(IEvalContext context)
        {
            return (IOperationWrapper)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return (IEvaluation)new OperationWrapper(context, (IDefinition)this);
        }

        public object GetParameterValue(int index)
        {
            return this.parameterValues[index];
        }

        public void SetParameterValue(int index, object value)
        {
            // This is a reference comparison: a boxed 5 set over another boxed 5 counts as a
            // change and calls Backup.
            if (value == this.parameterValues[index])
            {
                return;
            }
            this.Backup();
            this.parameterValues[index] = value;
        }

        public ICollection<IMoniker<IEvaluation>> Targets
        {
            get
            {
                // Callers get a read-only view of the stored array, or null when none is stored.
                return this.targets == null ? null : (ICollection<IMoniker<IEvaluation>>)ListHelper.AsReadOnly<IMoniker<IEvaluation>>((IList<IMoniker<IEvaluation>>)this.targets);
            }
            set
            {
                // An equal collection leaves both the definition and the backup untouched.
                if (CollectionHelper.Equals<IMoniker<IEvaluation>>((ICollection<IMoniker<IEvaluation>>)this.targets, value))
                    return;
                this.Backup();
                this.targets = CollectionHelper.ToArray<IMoniker<IEvaluation>>(value);
            }
        }

        public IOperation Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                if (this.operation == value)
                    return;
                this.Backup();
                this.operation = value;
            }
        }

        /// <summary>
        /// Used by the proxy: the fields stay unset until SetObjectData copies them in.
        /// </summary>
        public OperationWrapperDef(OblaLio.Serialization.IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(operation), (object)this.operation);
            info.AddValue(nameof(parameterValues), (object)this.parameterValues);
            info.AddValue(nameof(targets), (object)this.targets);
            info.AddValue(nameof(userInterfaceHelper), (object)this.userInterfaceHelper);
            // Names the proxy type, so deserialization builds an OperationWrapperDef_v1, which
            // reads the same four names.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.OperationWrapperDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.OperationWrapperDef_v1 data)
        {
            this.operation = data.operation;
            this.parameterValues = data.parameterValues;
            this.targets = data.targets;
            this.userInterfaceHelper = data.userInterfaceHelper;
        }
    }
}
