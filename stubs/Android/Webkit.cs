// Stand-in for Android.Webkit of the Android platform. It renders and fetches nothing: the
// WebView keeps the HTML it is given as what it shows.
using Android.OS;
using Android.Views;

namespace Android.Webkit;

public class WebView : View
{
    public string Html { get; private set; }
    public WebSettings Settings { get; } = new WebSettings();

    public void LoadData(string data, string mimeType, string encoding) => Html = data;

    public void SetWebViewClient(WebViewClient client) { }

    public void SetInitialScale(int scaleInPercent) { }

    public void SaveState(Bundle outState) => outState.PutString("android:webview", Html);

    public void RestoreState(Bundle inState) => Html = inState.GetString("android:webview");
}

public class WebViewClient { }

public class WebSettings
{
    bool supportZoom;

    public bool BuiltInZoomControls { get; set; }
    public bool DisplayZoomControls { get; set; } = true;
    public bool UseWideViewPort { get; set; }
    public bool JavaScriptEnabled { get; set; }

    public void SetSupportZoom(bool support) => supportZoom = support;

    public bool SupportZoom() => supportZoom;
}
