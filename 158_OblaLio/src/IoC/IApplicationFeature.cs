using Unity;

namespace OblaLio.IoC
{
	/// <summary>
	/// A feature of the application that registers and initializes its services in a dependency injection container.
	/// </summary>
	public interface IApplicationFeature
	{
		/// <summary>
		/// Registers the services of the feature.
		/// </summary>
		/// <param name="container">The container to register with.</param>
		void Configure(IUnityContainer container);

		/// <summary>
		/// Initializes the feature once the services are registered.
		/// </summary>
		/// <param name="container">The container holding the registered services.</param>
		void Initialize(IUnityContainer container);
	}
}
