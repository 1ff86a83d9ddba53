/*
 * Base for view models of type T that are kept in a static table keyed by instance id, with one
 * table for each closed type T. GetInstance returns the view model stored under an id, or null if
 * there is none, and Dispose removes the instance's id.
 */
using System.Collections.Generic;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels
{
    internal class InstancedViewModel<T> : BaseViewModel, IInstancedViewModel<T> where T : class, IBaseViewModel
    {
       private static int InstanceCounter = 0;
       private static readonly System.Collections.Generic.Dictionary<int, T> Instances = new System.Collections.Generic.Dictionary<int, T>();

       public int InstanceId
       {
           get; 
           private set;
       }

       public static T GetInstance(int id)
       {
            T viewModel;
            Instances.TryGetValue(id, out viewModel);
            return viewModel;
       }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            Instances.Remove(InstanceId);
        }
    }
}
