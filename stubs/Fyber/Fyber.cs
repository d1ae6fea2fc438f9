// Stand-in for Fyber (FyberPlugin, video ads): not the vendor's code. No ad is ever available.
namespace FyberPlugin
{
    public static class Fyber
    {
        // The game only imports the namespace; nothing here ever offers an ad.
        public static bool IsAdAvailable => false;
    }
}
