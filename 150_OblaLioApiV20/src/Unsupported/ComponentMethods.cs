namespace OblaLio.Api.V20.Unsupported
{
    using ComponentGeneral = OblaLio.Api.V23.ComponentGeneral;
    using IComponent = OblaLio.Api.V23.IComponent;
    using SingleCall = OblaLio.Api.V23.SingleCall;

    /// <summary>
    /// <para>By using this class you acknowledge that you are accessing unsupported APIs. 
    /// Please be aware that the implementation of these APIs may be changed or the APIs may be removed in the 
    /// following releases of OblaLio.</para>
    /// 
    /// <para>This class contains a number of static methods that may be of interest to some add-ins, but are not 
    /// considered primary functionality. </para>
    /// </summary>
    public class ComponentMethods
    {
        static UnsupportedComponentMethodsStatic factory;
        /// <summary>
        /// Lazily created on first use and then cached; the null check is not synchronized.
        /// </summary>
        static UnsupportedComponentMethodsStatic Static => factory ?? (factory = SingleCall.Create<UnsupportedComponentMethodsStatic>());
        /// <summary>Sets a particular component's sticky behavior.</summary>
        public static void SetComponentSticky(IComponent comp, bool isLocked)
        {
            Static.SetComponentSticky(comp, isLocked);
        }
        /// <summary>Determines a particular components sticky behavior.</summary>
        public static bool IsComponentSticky(IComponent comp)
        {
            return Static.IsComponentSticky(comp);
        }
    }
    [Private]
    class UnsupportedComponentMethodsStatic : RemoteStatic
    {
        [Private]
        public void SetComponentSticky(IComponent comp, bool isLocked)
        {
            // The flag is set on the master component's definition, so every occurrence sharing
            // that definition sees the same value.
            ((OblaLio.ComponentDef)Occurrence.GetMaster<OblaLio.IComponent>(ComponentGeneral.Unwrap("comp", comp)).Definition).IsApiSticky = isLocked;
        }
        [Private]
        public bool IsComponentSticky(IComponent comp)
        {
            return ((OblaLio.ComponentDef)Occurrence.GetMaster<OblaLio.IComponent>(ComponentGeneral.Unwrap("comp", comp)).Definition).IsApiSticky;
        }
    }
}
