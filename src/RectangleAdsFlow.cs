using UnityEngine;
using GoogleMobileAds.Api;

public class RectangleAdsFlow : MonoBehaviour
{
    
    private  BannerView bannerRectangleView;
    public static RectangleAdsFlow rectangleAdsFlow = null;


    void Start()
    {
        if (rectangleAdsFlow == null)
        {
            //if not, set instance to this
            rectangleAdsFlow = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (rectangleAdsFlow != this)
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
        string adUnitId = "INSERT_ANDROID_RECTANGLE_AD_UNIT_ID_HERE";
        #elif UNITY_IPHONE
        string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
        #else
        string adUnitId = "unexpected_platform";
        #endif

        // Create a medium rectangle banner at the bottom of the screen.
        bannerRectangleView = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.Bottom);
        
    }

    // Returns an ad request with the test devices.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            
            .Build();
    }

    public void ShowRectangleBanner()
    {
            
        // Load the banner with the request.
        bannerRectangleView.LoadAd(createAdRequest());
        bannerRectangleView.Show();
    }

    public void HideRectangleBanner()
    {
        bannerRectangleView.Hide();
    }
    
    
}
