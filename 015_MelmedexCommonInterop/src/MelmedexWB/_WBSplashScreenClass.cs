namespace Melmedex.Common.Interop.MelmedexWB {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common;
    using Melmedex.Common.Interop.MelmedexWB;
    
    
    /// <summary>
    /// The class _WBSplashScreenClass.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("2797eb73-2451-481c-bc3d-765b5a34d45f")]
    [ComImportAttribute()]
    public class _WBSplashScreenClass : IWBSplashScreen {
        
        /// <summary>
        /// Provides direct access to member NeedToShow
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern bool NeedToShow {
            // NeedToShow has a getter and a setter under the same DispId 1, so it can be read and
            // written as one property.
            [DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // The bool is marshalled with the default interop rules for bool, since no MarshalAs
            // attribute overrides them.
            [DispIdAttribute(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Provides access to the member Create
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Create() ;
        
        /// <summary>
        /// Provides access to the member Destroy
        /// </summary>
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Destroy() ;
        
        /// <summary>
        /// Provides access to the member Hide
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Hide() ;
        
        /// <summary>
        /// Provides access to the member Show
        /// </summary>
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Show() ;
        
        /// <summary>
        /// Provides access to the member IsCreated
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool IsCreated() ;
    }
}
