// Stand-in for Google Mobile Ads (Android.Gms.Ads): the banner keeps the request it is given
// and shows no ad.
using Android.Views;

namespace Android.Gms.Ads;

public class AdView : View
{
    public AdRequest Request { get; private set; }

    public void LoadAd(AdRequest request) => Request = request;
}

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build() => new AdRequest();
    }
}
