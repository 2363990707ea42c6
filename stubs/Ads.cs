// Stand-in for the ad plug-in (MmediaAd): there are no ads here, so hiding the banner only says so.
using System;

public class MmediaAd
{
    static readonly MmediaAd instance = new MmediaAd ();
    public bool bannerHidden;

    public static MmediaAd Instance () { return instance; }

    public void HideBannerAd ()
    {
        bannerHidden = true;
        Console.WriteLine ("Ad: banner hidden");
    }
}
