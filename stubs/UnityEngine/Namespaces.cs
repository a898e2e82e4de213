// Stand-in for Unity namespaces that src/ names in a using directive but takes nothing from.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Advertisements
{
}

namespace UnityEngine.SocialPlatforms
{
}
