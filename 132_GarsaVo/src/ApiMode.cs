/*
 * Names the environments a request may target: none chosen, live or test.
 */
namespace GarsaVo
{
    public enum ApiMode
    {
        Unset,
        Live,
        Test
    }
}
