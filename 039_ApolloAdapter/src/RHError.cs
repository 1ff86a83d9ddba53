/*
 * Result codes returned by IApolloGraphics.Initialize. NoError is zero and the default, and the
 * other members name the initialization step that failed, or Unknown.
 */
namespace ApolloAdapter
{
    public enum RHError
    {
        NoError = 0,
        OpenGlInitialization,
        BadCudaVersion,
        CudaInitialization,
        GraphicsSceneInitialization,
        PostInitialization,
        Grid,
        RaycasterInitialization,
        SolverFactoryInitialization,
        Unknown
    }
}
