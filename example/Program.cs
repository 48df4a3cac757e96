// Plays the game's part: calls the scripts as the game does, on the stand-ins in stubs/.
using UnityEngine;

Adunion4Unity ads = Adunion4Unity.Instance;
AdVedioCallBack.Instance.SetCallback(watched => Debug.Log("+++ Example video watched: " + watched));
AdPayCallback.Instance.SetCallback(paid => Debug.Log("+++ Example paid: " + paid));

ads.ShowBanner("1");
ads.CloseBanner();
ads.ShowFullScreenAd("3");
ads.ShowVideoAd("5");
// This plays the SDK's side: code "1" reports the video just shown as watched through.
com.ltad.core.Adunion4Unity.EndVideo("1");
ads.MoreGame();
ads.ExitGame();
ads.ShowMaskLogo();
ads.CloseMaskLogo();
Debug.Log("+++ Example price: " + ads.GetPrice("com.zalnoro.sniper3d.starterpack"));
ads.Pay("com.zalnoro.sniper3d.starterpack");
ads.OnPressAd("ButtonPackages");
ads.OnClickAd("ButtonMoreCurrenciesBg");
ads.GoBackAd("Home");
