// Stand-in for Google Play (GooglePlay.Core): not the vendor's code. The game only imports the namespace.
namespace GooglePlay.Core
{
    public static class PlayServices
    {
        // No Google Play services on this machine.
        public static bool IsAvailable => false;
    }
}
