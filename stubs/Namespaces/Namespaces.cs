// Namespaces that the game's files only import (engine ads and networking, the standard assets'
// utilities): each holds one empty internal class so that it exists.
namespace UnityEngine.Advertisements
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEngine.Networking
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityStandardAssets.Utility
{
    internal static class NamespacePlaceholder
    {
    }
}
