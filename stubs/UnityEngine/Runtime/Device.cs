// Stand-in for Unity's TouchScreenKeyboard and the UnityEngine.SocialPlatforms namespace: plain values, no keyboard or platform service: not Unity's code.
namespace UnityEngine
{
    public static class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The game only names this namespace in a `using` line.
    public interface ILocalUser { }
}
