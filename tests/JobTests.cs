/*
 * Tests drive the launcher activity through a Phone with the typed commands a user would give,
 * then read the views back by their resource ids. They check the page shown, both spinners and the
 * two paging buttons. Each check of a shown page goes through AssertShows, which ties the image
 * path in the WebView's HTML to the spinner positions and to whether the buttons are enabled.
 */
using Android.Gms.Ads;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using DorviRa;
using Xunit;

public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so each test starts from a freshly
    /// launched activity showing today's first page.
    /// </summary>
    readonly Phone phone = new Phone();

    T View<T>(int id) where T : View => phone.Activity.FindViewById<T>(id);

    string Html => View<WebView>(Resource.Id.webView1).Html;

    /// <summary>
    /// The path is the year, then the abbreviated month, day and two-digit year in the current
    /// culture, then BigPage and the page number. It ends with a quote, so it must close a quoted
    /// value in the HTML.
    /// </summary>
    static string Image(int daysBack, int page)
    {
        var day = DateTime.Today.AddDays(-daysBack);
        return "/" + day.ToString("yyyy") + "/" + day.ToString("MMMddyy") + "/BigPage" + page + ".jpg\"";
    }

    /// <summary>
    /// Pages count from 1 but spinner1 counts from 0, while spinner2's position is the number of
    /// days back. button2 is checked as the previous button and button1 as the next button.
    /// </summary>
    void AssertShows(int daysBack, int page, bool prevEnabled, bool nextEnabled)
    {
        Assert.Contains(Image(daysBack, page), Html);
        Assert.Equal(page - 1, View<Spinner>(Resource.Id.spinner1).SelectedItemPosition);
        Assert.Equal(daysBack, View<Spinner>(Resource.Id.spinner2).SelectedItemPosition);
        Assert.Equal(prevEnabled, View<Button>(Resource.Id.button2).Enabled);
        Assert.Equal(nextEnabled, View<Button>(Resource.Id.button1).Enabled);
    }

    [Fact]
    public void LaunchShowsTodaysFirstPageFullScreen()
    {
        AssertShows(0, 1, false, true);
        var pages = View<Spinner>(Resource.Id.spinner1).Adapter;
        Assert.Equal(Enumerable.Range(1, 26).Select(n => "Page " + n), Enumerable.Range(0, pages.Count).Select(pages.GetItem));
        var dates = View<Spinner>(Resource.Id.spinner2).Adapter;
        Assert.Equal(31, dates.Count);
        Assert.StartsWith("Today " + DateTime.Today.ToString("dd MMM yyyy"), (string)dates.GetItem(0));
        Assert.StartsWith("Yesterday " + DateTime.Today.AddDays(-1).ToString("dd MMM yyyy"), (string)dates.GetItem(1));
        var metrics = new DisplayMetrics();
        phone.Activity.WindowManager.DefaultDisplay.GetMetrics(metrics);
        Assert.Contains("name=\"viewport\" content=\"width=" + metrics.WidthPixels + ",", Html);
        var web = View<WebView>(Resource.Id.webView1);
        // SystemUiVisibility is typed StatusBarVisibility but holds SystemUiFlags bits, hence the
        // cast.
        Assert.Equal(SystemUiFlags.HideNavigation | SystemUiFlags.ImmersiveSticky, (SystemUiFlags)web.SystemUiVisibility);
        Assert.True(phone.Activity.Window.Flags.HasFlag(WindowManagerFlags.Fullscreen));
        Assert.True(web.Settings.BuiltInZoomControls && !web.Settings.DisplayZoomControls && web.Settings.SupportZoom());
        Assert.True(web.Settings.UseWideViewPort && web.Settings.JavaScriptEnabled);
        Assert.NotNull(View<AdView>(Resource.Id.adView1).Request);
    }

    [Fact]
    public void NextAndPrevTurnPagesAndStopAtTheEnds()
    {
        phone.Do("tap button1");
        AssertShows(0, 2, true, true);
        phone.Do("tap button2");
        AssertShows(0, 1, false, true);
        // Select takes a 1-based entry, so this shows page 25, and one more next reaches the last
        // page, 26, where next is disabled.
        phone.Do("select spinner1 25");
        phone.Do("tap button1");
        AssertShows(0, 26, true, false);
    }

    [Fact]
    public void PageSpinnerShowsTheChosenPage()
    {
        phone.Do("select spinner1 7");
        AssertShows(0, 7, true, true);
    }

    [Fact]
    public void DateSpinnerKeepsTheChosenPage()
    {
        phone.Do("select spinner1 5");
        phone.Do("select spinner2 3");
        AssertShows(2, 5, true, true);
    }

    [Fact]
    public void TapAndTouchReleaseHideTheNavigationBarAndOtherTouchesReachTheWebView()
    {
        var web = View<WebView>(Resource.Id.webView1);
        web.SystemUiVisibility = StatusBarVisibility.Visible;
        // LastTouch changes only in OnTouchEvent, so a move must reach the WebView's own handling
        // without hiding the navigation bar.
        phone.Do("touch webView1 move");
        Assert.Equal(StatusBarVisibility.Visible, web.SystemUiVisibility);
        Assert.Equal(MotionEventActions.Move, web.LastTouch.Action);
        phone.Do("tap webView1");
        Assert.NotEqual(StatusBarVisibility.Visible, web.SystemUiVisibility);
        web.SystemUiVisibility = StatusBarVisibility.Visible;
        phone.Do("touch webView1 up");
        Assert.NotEqual(StatusBarVisibility.Visible, web.SystemUiVisibility);
        Assert.Equal(MotionEventActions.Up, web.LastTouch.Action);
    }

    [Fact]
    public void RotationKeepsPageDateAndChoices()
    {
        phone.Do("rotate");
        AssertShows(0, 1, false, true);
        phone.Do("select spinner2 3");
        phone.Do("select spinner1 26");
        phone.Do("rotate");
        AssertShows(2, 26, true, false);
    }

    [Fact]
    public void BackEndsTheApp()
    {
        phone.Do("back");
        Assert.True(phone.Activity.IsFinishing);
    }

    [Fact]
    public void LoadPaperClampsThePageNumber()
    {
        var activity = (MainActivity)phone.Activity;
        // 99 is clamped to the last page, 26, and 0 to the first.
        activity.LoadPaper(99);
        AssertShows(0, 26, true, false);
        activity.LoadPaper(0);
        AssertShows(0, 1, false, true);
    }

    [Fact]
    public void LoadPaperShowsAToastWhenLoadingThrows()
    {
        // This activity never went through OnCreate, so loading fails; the test expects a toast
        // instead of an exception.
        new MainActivity().LoadPaper(1);
        Assert.StartsWith("Error while loading the page.", Toast.LastText);
    }
}
