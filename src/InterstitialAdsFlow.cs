using UnityEngine;
using System;
using System.Collections;
using GoogleMobileAds.Api;

public class InterstitialAdsFlow : MonoBehaviour
{

    private InterstitialAd interstitial;
    private DateTime nextAdToShownTime;
    private bool isAdReady = false;
    private bool isAdFail = false;
    public bool interstitialOpen = false;
    private bool atLeastOneAd = false;
    private bool closingApp = false;



    public static InterstitialAdsFlow interstitialAdsFlow = null;


    void Awake()
    {
        if (interstitialAdsFlow == null)
        {
            //if not, set instance to this
            interstitialAdsFlow = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (interstitialAdsFlow != this)
        {
            //Then destroy this. This enforces our singleton pattern.
            Destroy(gameObject);
        }

    }

    void Start()
    {
        
        RequestInterstitial();

        SetNewAd();
     }


    void SetNewAd()
    {

      
        LoadAd();


        //Esperar 90 segundos y marcar que el anuncio esta listo.

        StartCoroutine(SetAdToActive());

    }

    IEnumerator SetAdToActive()
    {
        yield return new WaitForSeconds(90);
        // An ad still loading then is marked ready once it loads, unless the load fails.
        while (!interstitial.IsLoaded() && !isAdFail)
            yield return null;
        
        if (interstitial.IsLoaded())
        {
            
            isAdReady = true;
            interstitialOpen=false;
        }


    }

    public void ShowAd(bool closing)
    {
      
            closingApp =closing;
            
            
            Debug.Log("SHOW INTERSTITIAL  ShowInterstitial():" + EstadoJuego.estadoJuego.ShowAds.ToString());
            
            if (EstadoJuego.estadoJuego.ShowAds)
                {



                    //------------CUando se cierra la APP

                    if (closingApp)
                    {
                        if (!atLeastOneAd)
                        {

                            //Tengo uno para mostrar MOstrarlo y cuando se cierre cerrar la app
                            if (interstitial.IsLoaded())
                            {
                                ShowInterstitial();
                                //Cargar escena final
                                Application.LoadLevel("SeeYouScene");
                            }
                            else
                            {
                                //Cerrar la app
                                Application.Quit();
                            }

                        }
                        else
                        {

                            if (isAdReady)
                            {
                                ShowInterstitial();

                                //Cargar escena final
                                Application.LoadLevel("SeeYouScene");

                                
                              
                            }
                            else
                            {

                                //No tengo ninguna para mostrar cerrar la aplicación 
                                Application.Quit();
                               
                            }

                        }
                    }
                    else
                    {

                        //--------------------Tengo que mostrar uno pero que siga jugando

                        if (isAdReady)
                        {
                            ShowInterstitial();

                            
                        }
                        else if (isAdFail)
                        {
                            SetNewAd();
                        }

                    }
                }
                else
                {
                    //---------------HE desactivado la publi

                    if (closingApp)
                    {
                        Application.Quit();
                    }
                }

          
    }


    private void RequestInterstitial()
    {
       
        #if UNITY_ANDROID
        string adUnitId = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
        #elif UNITY_IPHONE
        string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
        #else
        string adUnitId = "unexpected_platform";
        #endif

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;


    }

    private void LoadAd()
    {


        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .AddTestDevice("TEST_DEVICE_ID_3")
            .Build();

        // Load an interstitial ad.
        interstitial.LoadAd(request);
    }

    private void ShowInterstitial()

    {
        Debug.Log("SHOW INTERSTITIAL  ShowInterstitial():" + EstadoJuego.estadoJuego.ShowAds.ToString());
        

        if (EstadoJuego.estadoJuego.ShowAds)
            {
                if (interstitial.IsLoaded())
                {

                    atLeastOneAd = true;
                    interstitial.Show();

                }
            }
        
    }

    //------------------- Callback de los eventos.

    //-------- LOAD
    public void HandleInterstitialLoaded(object sender, EventArgs args)
        {
            print("HandleInterstitialLoaded event received.");
            isAdFail = false;
        }

    // Called when an ad request failed to load.
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
          "HandleInterstitialFailedToLoad event received with message: "
          + args.Message);

        isAdFail = true;

        isAdReady = false;



    }

    //----------OPEN
    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        print("HandleInterstitialOpened event received");

        interstitialOpen = true;
        atLeastOneAd = true;
    }


    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    //---------CLOSE
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosed event received");

        if (closingApp)
        {
            Application.Quit();
        }
        else
        {
            isAdReady = false;
            SetNewAd();
        }
    }

    //---------LEFT:

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");

        if (closingApp)
        {
            Application.Quit();
        }
        else
        {
            isAdReady = false;
            SetNewAd();
        }

    }


}
