// Not a stand-in itself: forgets the state kept by the plug-in stand-ins (Soomla, Google Play Games,
// Social, Unity Ads), for the engine to call when the app starts anew (Engine.Reset).
namespace UnityEngine
{
    internal static class PluginsReset
    {
        internal static void Reset()
        {
            Soomla.Store.StoreEvents.Reset();
            Soomla.Store.SoomlaStore.Reset();
            Soomla.Store.StoreInventory.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            Social.Active = null;
            Advertisements.Advertisement.Reset();
        }
    }
}
