// Stand-in for the Unity engine: the namespaces that the scripts name, with nothing in them that they use.
namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement { }
