using System;
using System.Collections.Generic;
using com.joymeng.PaymentSdkV2;
using com.lt.simpleimage;
using Xunit;
using AdSdk = com.ltad.core.Adunion4Unity;

// The scripts and stand-ins hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Adunion4UnityTests
{
    /// <summary>
    /// Every test gets this same instance, so whatever state it keeps carries from one test into
    /// the next, in whatever order xUnit runs them.
    /// </summary>
    private readonly Adunion4Unity mAds = Adunion4Unity.Instance;

    /// <summary>
    /// Newest entry of the ad SDK log; this throws if nothing has been logged yet.
    /// </summary>
    private static string LastAdCall()
    {
        return AdSdk.Calls[AdSdk.Calls.Count - 1];
    }

    [Fact]
    public void StartInitsSdksAndRegistersCallbacks()
    {
        // This test calls nothing, so it passes only if these calls were made by the time mAds was
        // initialised; other tests keep appending to the logs, hence Contains.
        Assert.Contains("init(activity)", AdSdk.Calls);
        Assert.Contains("setHandleName(activity, AdVedioCallBack)", AdSdk.Calls);
        Assert.Contains("onCreate(activity)", PaymentJoy.Calls);
        Assert.Contains("setHandleName(PayCallback)", PaymentJoy.Calls);
        Assert.Equal("AdVedioCallBack", AdVedioCallBack.Instance.gameObject.name);
        Assert.Equal("PayCallback", AdPayCallback.Instance.gameObject.name);
    }

    [Fact]
    public void AdsReachTheAdSdk()
    {
        mAds.ShowBanner("1");
        Assert.Equal("showAd(activity, 1)", LastAdCall());
        mAds.CloseBanner();
        Assert.Equal("closeBannerAd(activity)", LastAdCall());
        mAds.ShowFullScreenAd("3");
        Assert.Equal("showAd(activity, 3)", LastAdCall());
        mAds.MoreGame();
        Assert.Equal("linkTo(activity, moregame)", LastAdCall());
        mAds.ExitGame();
        Assert.Equal("showExitDialog(activity, Are you sure exit game?)", LastAdCall());
    }

    [Fact]
    public void VideoWatchedThroughRewardsOnce()
    {
        List<bool> rewards = new List<bool>();
        // Two watched-through endings must leave a single true, so the callback is expected to be
        // dropped after its first delivery; code "0" then adds nothing, not even false.
        AdVedioCallBack.Instance.SetCallback(rewards.Add);
        mAds.ShowVideoAd("5");
        Assert.Equal("showAd(activity, 5)", LastAdCall());
        AdSdk.EndVideo("1");
        AdSdk.EndVideo("1");
        Assert.Equal(new List<bool> { true }, rewards);

        AdVedioCallBack.Instance.SetCallback(rewards.Add);
        AdSdk.EndVideo("0");
        Assert.Single(rewards);
    }

    [Fact]
    public void MaskShownOnceAndHiddenOnce()
    {
        // Hiding first gives a known start whatever earlier tests did, and the counts taken after
        // it measure only the calls below.
        mAds.CloseMaskLogo();
        int shown = SimpleView.Calls.FindAll(call => call == "Show(window)").Count;
        int hidden = SimpleView.Calls.FindAll(call => call == "Hide(window)").Count;
        mAds.ShowMaskLogo();
        mAds.ShowMaskLogo();
        Assert.Equal(shown + 1, SimpleView.Calls.FindAll(call => call == "Show(window)").Count);
        mAds.CloseMaskLogo();
        mAds.CloseMaskLogo();
        Assert.Equal(hidden + 1, SimpleView.Calls.FindAll(call => call == "Hide(window)").Count);
    }

    [Theory]
    [InlineData("com.zalnoro.sniper3d.softcurrencypack2", "doCharge(1, com.zalnoro.sniper3d.softcurrencypack2)")]
    [InlineData("com.zalnoro.sniper3d.hardcurrencypack3", "doCharge(8, com.zalnoro.sniper3d.hardcurrencypack3)")]
    [InlineData("com.zalnoro.sniper3d.endgamepack", "doCharge(14, com.zalnoro.sniper3d.endgamepack)")]
    [InlineData("com.zalnoro.sniper3d.weeklysubscription5", "offerCharge(15, com.zalnoro.sniper3d.weeklysubscription5)")]
    public void PayBySkuSendsItsPayId(string sku, string charge)
    {
        // Set explicitly because the flag is static and another test may have left it true.
        PaymentJoy.AnswerPaid = false;
        mAds.Pay(sku);
        // The weekly subscription goes through offerCharge and the other skus through doCharge,
        // each with its own pay id.
        Assert.Equal(charge, PaymentJoy.Calls[PaymentJoy.Calls.Count - 1]);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PaidAnswerCallsBackOnce(bool paid)
    {
        List<bool> results = new List<bool>();
        int consumed = 0;
        PaymentJoy.AnswerPaid = paid;
        AdPayCallback.Instance.SetCallback(results.Add);
        AdPayCallback.Instance.SetCallback1(() => consumed++);
        mAds.Pay("com.zalnoro.sniper3d.starterpack");
        // The second Pay must not call back again: paid gives one true and one call of the second
        // callback, unpaid gives neither, not even a false.
        mAds.Pay("com.zalnoro.sniper3d.starterpack");
        Assert.Equal(paid ? new List<bool> { true } : new List<bool>(), results);
        Assert.Equal(paid ? 1 : 0, consumed);
    }

    [Theory]
    [InlineData("com.zalnoro.sniper3d.weeklysubscription5", 7, 0, 0)]
    [InlineData("com.zalnoro.sniper3d.monthlysubscription5", 0, 1, 0)]
    [InlineData("com.zalnoro.sniper3d.yearlysubscription5", 0, 0, 1)]
    public void SubscriptionPaidGivesExpiry(string sku, int days, int months, int years)
    {
        string gotSku = null;
        DateTime expiry = DateTime.MinValue;
        PaymentJoy.AnswerPaid = true;
        AdPayCallback.Instance.SetCallback2((name, time) => { gotSku = name; expiry = time; });
        // The expiry must fall between these two clocks shifted by the period; for the weekly sku
        // that is before plus 7 days to after plus 7 days.
        DateTime before = DateTime.UtcNow;
        mAds.Pay(sku);
        DateTime after = DateTime.UtcNow;
        Assert.Equal(sku, gotSku);
        Assert.InRange(expiry, before.AddDays(days).AddMonths(months).AddYears(years), after.AddDays(days).AddMonths(months).AddYears(years));
    }

    [Fact]
    public void CheckSubscriptionHandsOnItsCallback()
    {
        string gotSku = null;
        PaymentJoy.AnswerPaid = true;
        mAds.CheckSubscription("com.zalnoro.sniper3d.monthlysubscription5", (name, time) => gotSku = name);
        mAds.Pay("com.zalnoro.sniper3d.monthlysubscription5");
        Assert.Equal("com.zalnoro.sniper3d.monthlysubscription5", gotSku);
    }

    [Fact]
    public void PriceOfKnownSkuAndNoneForUnknown()
    {
        Assert.Equal("$10.99", mAds.GetPrice("com.zalnoro.sniper3d.midgamepack"));
        // An unknown sku gives an empty string, not null.
        Assert.Equal("", mAds.GetPrice("com.zalnoro.sniper3d.unknown"));
    }

    [Fact]
    public void UiAdsPushAndPopTheirScreens()
    {
        mAds.OnClickAd("ButtonStart");
        Assert.Equal("showAd(activity, 22)", LastAdCall());
        mAds.OnPressAd("ButtonPackages");
        Assert.Equal("showAd(activity, 12)", LastAdCall());
        mAds.OnClickAd("ButtonMoreCurrenciesBg");
        Assert.Equal("showAd(activity, 16)", LastAdCall());
        mAds.GoBackAd("Home");
        Assert.Equal("showAd(activity, 17)", LastAdCall());
        // The same GoBackAd("Home") gave 17 above and now gives 13, so the position depends on the
        // screens opened before it.
        mAds.GoBackAd("Home");
        Assert.Equal("showAd(activity, 13)", LastAdCall());

        mAds.OnPressAd("ButtonMissions");
        mAds.OnClickAd("ButtonStart");
        int calls = AdSdk.Calls.Count;
        mAds.GoBackAd("Home");
        // Going back after these two calls must send no ad, so the log length stays unchanged.
        Assert.Equal(calls, AdSdk.Calls.Count);
    }
}
