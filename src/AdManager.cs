using AdNetwork;
using UnityEngine;

/// <summary>
/// Shows the banner and the interstitial between games, unless ad removal was bought ("noAds" is
/// "Purchased").
/// </summary>
public class AdManager : MonoBehaviour
{
    private BannerView banner = new BannerView();
    private InterstitialAd interstitial = new InterstitialAd();

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetString("noAds") != "Purchased")
        {
            banner.Show();
        }
    }
    public void RequestInterstitial()
    {
        Global.isInterstitialReqSent = true;
        interstitial.Load(() => Global.isInterstitialLoaded = true);
    }
    /// <summary>
    /// Clears both flags afterwards, so that dethrest requests the next one.
    /// </summary>
    public void ShowInterstitial()
    {
        if (Global.isInterstitialLoaded && PlayerPrefs.GetString("noAds") != "Purchased")
        {
            interstitial.Show();
        }
        Global.isInterstitialLoaded = false;
        Global.isInterstitialReqSent = false;
    }
    public void BannerHide()
    {
        banner.Hide();
    }
}
