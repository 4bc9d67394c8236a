using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAdsFlow : MonoBehaviour
{
    
    private  BannerView bannerView;
    public static BannerAdsFlow bannerAdsFlow = null;


    void Start()
    {
        if (bannerAdsFlow == null)
        {
            //if not, set instance to this
            bannerAdsFlow = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (bannerAdsFlow != this)
        {
            //Then destroy this. This enforces our singleton pattern.
            Destroy(gameObject);
            return;
        }


        RequestBanner();
     }




    
    private void RequestBanner()
    {
        #if UNITY_ANDROID
        string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
        #elif UNITY_IPHONE
        string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
        #else
        string adUnitId = "unexpected_platform";
        #endif

        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        

        if (EstadoJuego.estadoJuego.ShowAds)
        {
            // Load the banner with the request.
            bannerView.LoadAd(createAdRequest());
        }

    }

    // Returns an ad request with the test devices.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .AddTestDevice("TEST_DEVICE_ID_3")
            .Build();
    }

    public void ShowBanner()
    {

        Debug.Log("SHOW ADS  bannerView.LoadAd(createAdRequest()):" + EstadoJuego.estadoJuego.ShowAds.ToString());

        if (EstadoJuego.estadoJuego.ShowAds)
        {
            // Load the banner with the request.
            bannerView.LoadAd(createAdRequest());
            bannerView.Show();
        }
    }

    public void HideBanner()
    {
        Debug.Log("HideBanner");
        bannerView.Hide();
    }

    
    
}
