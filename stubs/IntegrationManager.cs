// Stand-in for the ad integration (AdMob, Chartboost, Unity Ads), which is not rebuilt: each call
// prints one line naming itself and shows nothing.
using UnityEngine;

public class IntegrationManager : MonoBehaviour
{
    public void DisplayScreen(string screen)
    {
        print("Ads: DisplayScreen " + screen);
    }

    public void Show_Admob_Banner()
    {
        print("Ads: Show_Admob_Banner");
    }

    public void Hide_Admob_Banner()
    {
        print("Ads: Hide_Admob_Banner");
    }

    public void Show_Admob_Interstitial()
    {
        print("Ads: Show_Admob_Interstitial");
    }

    public void Show_Chartboost_Interstitial()
    {
        print("Ads: Show_Chartboost_Interstitial");
    }

    public void Show_Unity_Interstitial()
    {
        print("Ads: Show_Unity_Interstitial");
    }

    public void SpecialAdsCalling()
    {
        print("Ads: SpecialAdsCalling");
    }
}
