// Stand-in for Android.Util of the Android platform: a display's metrics.
namespace Android.Util;

public class DisplayMetrics
{
    public int WidthPixels { get; set; }
    public float ScaledDensity { get; set; }
}
