// Stand-in for Fyber (FyberPlugin, video ads): not the vendor's code. No ad is ever available.
namespace FyberPlugin
{
    // The game only imports the namespace.
    public static class Fyber { }
}
