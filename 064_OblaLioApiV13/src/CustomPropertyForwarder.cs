using OblaLio.Api.V13.Internal;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Marshalled by reference so a remote editor can set the value and close the editor through
    /// the host context.
    /// </summary>
    internal class PropertyEditorContext : MarshalByRefObject, IPropertyEditorContext
    {
        readonly OblaLio.ICustomPropertyEditorContext context;

        public PropertyEditorContext(OblaLio.ICustomPropertyEditorContext context)
        {
            this.context = context;
        }
        public string Value
        {
            get { return context.Value; }
            set { context.Value = value; }
        }
        public void CloseEditor()
        {
            context.CloseEditor();
        }
    }

    /// <summary>
    /// Exposes an add-in PropertyDisplay to the host as a custom property.
    /// </summary>
    internal class CustomPropertyForwarder : OblaLio.ICustomProperty
    {
        readonly PropertyDisplay display;

        public CustomPropertyForwarder(PropertyDisplay display)
        {
            Api.KeepAlive(display, true);
            this.display = display;
        }
        public string Category
        {
            get { return display.Category; }
        }
        public string Name
        {
            get { return display.Name; }
        }
        public bool IsReadOnly
        {
            // Read-only unless the display implements a setter.
            get { return !(display is IHasPropertySetter); }
        }
        public System.Collections.Generic.ICollection<string> ValidValues
        {
            get
            {
                SimplePropertyDisplay simpleDisplay = display as SimplePropertyDisplay;
                return simpleDisplay == null ? null : simpleDisplay.AllowableValues;
            }
        }

        /// <summary>
        /// Assumes every display implements IHasPropertyGetter; one that does not throws on the
        /// cast.
        /// </summary>
        public string GetValue(OblaLio.IEvaluation obj)
        {
            return ((IHasPropertyGetter)display).GetValue(DocObjectGeneral.Wrap(obj));
        }

        public bool SetValue(OblaLio.IEvaluation obj, string value)
        {
            IHasPropertySetter setter = display as IHasPropertySetter;
            if (setter == null)
            {
                return false;
            }
            else
            {
                // Runs the setter inside a temporary write block so the add-in can change the
                // document.
                return Command.Result(() => setter.SetValue(DocObjectGeneral.Wrap(obj), value));
            }
        }


        public bool HasEditor
        {
            get { return display is AdvancedPropertyDisplay; }
        }

        public Control GetEditorControl(OblaLio.ICustomPropertyEditorContext context)
        {
            // Only valid when HasEditor is true; any other display throws on this cast.
            IAdvancedPropertyDisplay maybeRemoted = (IAdvancedPropertyDisplay)display;
            PropertyEditorContext newContext = new PropertyEditorContext(context);

            //check to see if the control need to be remoted or can be run locally
            bool isRemote = System.Runtime.Remoting.RemotingServices.IsTransparentProxy(display);

            if (isRemote == false)
            {
                return maybeRemoted.GetLocalControl(newContext);
            }

            Internal.NativeHandle nativeHandle = maybeRemoted.GetRemoteControl(newContext);
            if (nativeHandle == null)
                return null;

            System.AddIn.Contract.INativeHandleContract contract = nativeHandle.Contract;
            // Holds a lifetime token so the remote handle stays valid while the host shows the
            // control.
            int token = contract.AcquireLifetimeToken();

            Control control = nativeHandle.ToControl();

            // On dispose, releases the token before asking the add-in to dispose its own control.
            control.Disposed += (a, b) =>
            {
                contract.RevokeLifetimeToken(token);
                maybeRemoted.Delete();
            };

            return control;
        }
    }
}
