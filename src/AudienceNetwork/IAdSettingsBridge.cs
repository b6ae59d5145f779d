/*
 * Contract that an ad-settings bridge implements, from registering test devices to reading back a
 * bidder token.
 */
namespace AudienceNetwork
{
    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);

        void setUrlPrefix(string urlPrefix);

        void setIsChildDirected(bool childDirected);

        string getBidderToken();
    }
}
