// Stand-in for LitJsonCPS, the JSON library that the SDK data classes name in a using: only the
// namespace, since none of its types is used. A namespace needs one type to exist.
namespace LitJsonCPS
{
    internal static class Namespace
    {
    }
}
