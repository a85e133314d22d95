// Stand-in for Android.Resource of the Android platform: the two simple spinner layouts.
namespace Android;

public class Resource
{
    public class Layout
    {
        public const int SimpleSpinnerItem = 17367048;
        public const int SimpleSpinnerDropDownItem = 17367049;
    }
}
