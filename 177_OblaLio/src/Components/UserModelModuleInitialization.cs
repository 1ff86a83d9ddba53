/*
 * Application feature whose Initialize and Configure methods both have empty bodies, so the Unity
 * container passed to either one is left unchanged.
 */
using BriveVik;
using Unity;
using OblaLio.Commands;

namespace OblaLio.Components
{
    public class UserModelModuleInitialization : OblaLio.IoC.IApplicationFeature
    {
        ///<inheritdoc/>
        public void Initialize(IUnityContainer container)
        {
                        
        }

        ///<inheritdoc/>
        public void Configure(IUnityContainer container)
        {
                    }
    }
}
