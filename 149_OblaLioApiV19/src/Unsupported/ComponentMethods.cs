using OblaLio.Api.V19.Geometry;
using Geom=OblaLio.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.Api.V19.Unsupported
{
    ///<summary>Utilites for dealing with <see cref="IComponent"/>s.</summary>
    public class ComponentMethods
    {
        /// <summary>
        /// Created lazily by Static and reused for every later call.
        /// </summary>
        private static UnsupportedComponentMethodsStatic factory;
        private static UnsupportedComponentMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedComponentMethodsStatic>()); }
        }


        /// <summary>
        /// Sets the sticky property of a component.
        /// </summary>
        /// <param name="comp">Component</param>
        /// <param name="isLocked">The value to set</param>
        /// <remarks>
        /// When locked, components can't be edited by single-step journals or user actions - it must be unlocked first. 
        /// </remarks>
        public static void SetComponentSticky(IComponent comp, bool isLocked)
        {
            // The flag is set on the master definition, so every occurrence of that component
            // shares it.
            Static.SetComponentSticky(comp, isLocked);
        }


        /// <summary>
        /// Gets the sticky property off a component.
        /// </summary>
        /// <param name="comp">Component</param>
        /// <remarks>
        /// When locked, components can't be edited by single-step journals or user actions - it must be unlocked first. 
        /// </remarks>
        public static bool IsComponentSticky(IComponent comp)
        {
            return Static.IsComponentSticky(comp);
        }

    }

}
