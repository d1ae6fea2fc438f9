// Stand-in for Google Play (GooglePlay.Core): not the vendor's code. The game only imports the namespace.
namespace GooglePlay.Core
{
    // No Google Play services on this machine.
    public static class PlayServices { }
}
