/*
 * Rewarded-video event callback types: the internal forms add an integer unique id, and the public
 * forms take no argument or an error string.
 */
namespace AudienceNetwork
{
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    
    public delegate void FBRewardedVideoAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
}
