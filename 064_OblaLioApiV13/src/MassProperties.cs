namespace OblaLio.Api.V13
{
    /// <summary>
    /// The mass properties of an object (IHasMassProperties.MassProperties): wraps the program's
    /// computed properties.
    /// </summary>
    public class MassProperties : Base
    {
        internal MassProperties(OblaLio.MassProperties.Properties subject) : base(subject) {}

        internal static MassProperties Wrap(OblaLio.MassProperties.Properties subject)
        {
            return (MassProperties)Base.CreateWrapper(subject);
        }

        [Extension(typeof(OblaLio.MassProperties.Properties))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new MassProperties((OblaLio.MassProperties.Properties)subject);
            }
        }
    }
}
