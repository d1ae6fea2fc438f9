/*
 * Request payload whose constructor only sets the inherited Action to the asset-bundle request
 * type.
 */
namespace Com.Quavovel.Bowling.Api
{
    public class AssetBundleURL : Auth
    {
        public AssetBundleURL()
        {
            Action = RequestType.GET_BUNDLE.ToString();
        }
    }
}
