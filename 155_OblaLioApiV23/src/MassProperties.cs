using OblaLio.Geometry;
using OblaLio.Collections;

#if InternalAPI
using OblaLio.Api.V23.Geometry;
#endif


namespace OblaLio.Api.V23
{
	/// <summary>
	/// Contains mass, volume, and center of gravity info about a part.<p />
    /// Mass properties require a material density.
	/// </summary>
    public class MassProperties : Base
    {
        internal MassProperties(OblaLio.MassProperties.Properties subject) : base(subject) {}

        #region Base<OblaLio.MassProperties> Members
        OblaLio.MassProperties.Properties RawSubject { get { return (OblaLio.MassProperties.Properties)base.RawSubject; } }
        OblaLio.MassProperties.Properties Subject { get { return Unwrap("this", this); } }

        internal static MassProperties Wrap(OblaLio.MassProperties.Properties subject)
        {
            return (MassProperties)Base.CreateWrapper(subject);
        }
        internal static System.Collections.Generic.ICollection<MassProperties> Wrap(System.Collections.Generic.ICollection<OblaLio.MassProperties.Properties> subjects)
        {
            return subjects.ToArray(Wrap);
        }
        internal static System.Collections.Generic.IList<MassProperties> Wrap(System.Collections.Generic.IList<OblaLio.MassProperties.Properties> subjects)
        {
            return subjects.ToArray(Wrap);
        }
        internal static OblaLio.MassProperties.Properties Unwrap(string argName, MassProperties wrapper)
        {
            if (wrapper == null)
                return null;
            return wrapper.RawSubject;
        }
        internal static System.Collections.Generic.ICollection<OblaLio.MassProperties.Properties> Unwrap(string argName, System.Collections.Generic.ICollection<MassProperties> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        [Extension(typeof(OblaLio.MassProperties.Properties))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new MassProperties((OblaLio.MassProperties.Properties)subject);
            }
        }
        internal static System.Collections.Generic.IList<OblaLio.MassProperties.Properties> Unwrap(string argName, System.Collections.Generic.IList<MassProperties> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }
        #endregion

		/// <summary>
		/// Gets the mass properties' center of gravity and principle axes.  
		/// </summary>
		/// <value>The origin is the center of gravity.  The underlying geometry is 
        /// not guaranteed to align to (or even be orthogonal relative to) these axes.  
        /// If necessary, use <see cref="GetInertiaTensor"/> to easily find the 
        /// principle moments of inertia for an arbitrary origin and set of axes.</value>
		public OblaLio.Api.V23.Geometry.Frame PrincipleAxes
		{
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Geometry.Frame.Wrap(Subject.Frame)); }
		}

        /// <summary>
        /// Gets the mass of the part
        /// </summary>
        /// <value>The mass in kilograms.</value>
        public double Mass
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Amount); }
        }

        /// <summary>
        /// Gets a the relative accuracy for the estimation of the mass properties.
        /// </summary>
        /// <value>The relative accuracy of the result.  Lower is better.  A typical 
        /// value for this might be 0.0001.</value>
        public double RelativeAccuracy
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.RelAccy); }
        }

		/// <summary>
		/// Gets the inertia tensor of the mass distribution relative to the
		/// given frame.
		/// </summary>
		/// <param name="frame">The frame.</param>
		/// <returns>The inertia tensor.</returns>
        public double[,] GetInertiaTensor(Geometry.Frame frame)
		{
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.GetInertiaTensor(Geometry.Frame.Unwrap("frame", frame)));
		}

		/// <overloads>
		/// <summary>
		/// Gets the moment of inertia about an axis.
		/// </summary>
		/// <remarks>
		/// The moment is a sum of the inertial terms that represents the rotational resistance to 
		/// angular acceleration. The scalar moments of inertia use the following notation:<br/>
		/// I<sub>xx</sub> is the integral of (y<sup>2</sup> + z<sup>2</sup>) dm<br/>
		/// I<sub>yy</sub> is the integral of (x<sup>2</sup> + z<sup>2</sup>) dm<br/>
		/// I<sub>zz</sub> is the integral of (x<sup>2</sup> + y<sup>2</sup>) dm<br/>
		/// I<sub>xy</sub> is -1 * the integral of (x * y) dm<br/>
		/// I<sub>yz</sub> is -1 * the integral of (y * z) dm<br/>
		/// I<sub>xz</sub> is -1 * the integral of (x * z) dm<br />
        /// The inertia tensor is then a 3x3 matrix of scalars of the form:<br/>
        /// <code>
        /// [ Ixx Ixy Ixz ]
        /// [ Ixy Iyy Iyz ]
        /// [ Ixz Iyz Izz ]
        /// </code>
		/// </remarks>
		/// </overloads>
		/// 
		/// <param name="axis">A line about which to take the moment.</param>
		/// 
		/// <returns>Moment of inertia about the axis</returns>
        public double GetMoment (Geometry.Line axis)
		{
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.MomentAboutAxis(Geometry.Line.Unwrap("axis", axis)));
		}

        /// <summary>
        /// Gets the scaled mass properties.  The CofG and principle axes will be unchanged.
        /// </summary>
        /// <param name="props">The mass properties to be scaled.</param>
        /// <param name="density">The density to scale by.</param>
        /// <returns>The scaled mass properties.</returns>
        public static MassProperties operator *(double density, MassProperties props)
        {
            return props.Scale(density);
        }

        /// <summary>
        /// Gets the scaled mass properties.  The CofG and principle axes will be unchanged.
        /// </summary>
        /// <param name="props">The mass properties to be scaled.</param>
        /// <param name="density">The density to scale by.</param>
        /// <returns>The scaled mass properties.</returns>
        public static MassProperties operator *(MassProperties props, double density)
        {
            return props.Scale(density);
        }

        MassProperties Scale(double density)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MassProperties.Wrap(density * this.Subject));
        }

        /// <summary>
        /// Combines the mass properties
        /// </summary>
        /// <param name="propsA">One of the properties.</param>
        /// <param name="propsB">One of the properties.</param>
        /// <returns>The combined mass properties.</returns>
        public static MassProperties operator +(MassProperties propsA, MassProperties propsB)
        {
            if (propsA == null)
                return propsB;
            if (propsB == null)
                return propsA;
            return propsA.Add(propsB);
        }

        MassProperties Add(MassProperties other)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => MassProperties.Wrap(this.Subject + MassProperties.Unwrap("other", other)));
        }
	}
}
