/*
 * Shows one page image of a daily paper in a WebView, for a date and page the user picks with two
 * spinners or the next and previous buttons. Each of these routes ends in LoadPaper, which clamps
 * the page number, enables or disables the buttons, and loads a small HTML page that wraps the
 * image address from getUrl. The shared todayDate field supplies that address's date part. The
 * page spinner needs its adapter before any page loads, so OnCreate fills it first. The navigation
 * bar is hidden again on touch, click, resume and spinner selection.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.Webkit;
using Android.Gms.Ads;
using System;
using System.Collections;
using System.Threading.Tasks;

namespace DorviRa
{
    [Activity(Label = "Daily E-Paper", MainLauncher = true, Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar.Fullscreen", Immersive = true)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// initialise date formats
        /// </summary>
        string yearFormat = "yyyy";
        string pathSeparator = "/";
        /// <summary>
        /// Together with yearFormat and pathSeparator, this builds the date part of the address: a
        /// four-digit year folder, then the abbreviated month, two-digit day and two-digit year.
        /// </summary>
        string dayFormat = "MMMddyy";
		/// <summary>
		/// getUrl reads this field. OnCreate writes it, and so does each date selection.
		/// </summary>
		string todayDate = "";

        /// <summary>
        /// The number of entries in this spinner's adapter is the highest page that LoadPaper and
        /// the buttons allow.
        /// </summary>
        Spinner spage;
        Spinner sdate;

		WebView webView;
        AdView mAdView1;

        Button buttonNext;
        Button buttonPrev;

        /// <summary>
        /// Joins todayDate and the page number into the image address. For page 3 the address ends
        /// in BigPage3.jpg.
        /// </summary>
        public string getUrl(int _pageNo)
        {
            return "http://www.assamtribune.com//da/" + todayDate + "/BigPage" + _pageNo + ".jpg";
        }

        public void LoadPaper(int _pageNo)
        {
            try
            {
                // Clamps to the range 1 to Count. With 26 pages, 27 becomes 26 and Next is
                // disabled. 0 becomes 1 and Previous is disabled. If Count is 0, the first check
                // sets 0 and the second lifts it to 1.
                if (_pageNo >= spage.Adapter.Count)
                {
                    _pageNo = spage.Adapter.Count;
                    buttonNext.Enabled = false;
                }
                else {
                    buttonNext.Enabled = true;
                }
                if (_pageNo <= 1)
                {
                    _pageNo = 1;
                    buttonPrev.Enabled = false;
                }
                else
                {
                    buttonPrev.Enabled = true;
                }

                var url = getUrl(_pageNo);

				DisplayMetrics metrics = new DisplayMetrics();
				WindowManager.DefaultDisplay.GetMetrics(metrics);
                // The viewport width is the screen width in pixels, and the initial scale is the
                // scaled density with two decimals, so a density of 2 gives "2.00". The image
                // fills the width, and if it fails to load, onerror swaps in a fallback image.
                var html = "<html><head><title>Example</title><meta name=\"viewport\" " +
				"content=\"width=" + metrics.WidthPixels + ", initial-scale=" + metrics.ScaledDensity.ToString("0.00") + " \" /></head>" +
				"<body style='margin:0px;padding:0px'><center><img style='margin:0px;padding:0px' width=\"100%\" src=\"" + url + "\" onerror=\"this.src='https://my.npu.edu/Images/page_not_found.jpg';\"/></center></body></html>";
                webView.LoadData(html, "text/html", null);

                // Keeps the spinner in step with the page shown. Changing the selection raises the
                // page spinner's ItemSelected handler, which calls LoadPaper again with the same
                // page number.
                if (_pageNo <= spage.Adapter.Count) spage.SetSelection(_pageNo-1);
                
            }
            catch
            {
                // Any exception in the steps above, such as reading Count before the page spinner
                // has an adapter, ends in a short toast instead of a crash.
                RunOnUiThread(() => Toast.MakeText(this, "Error while loading the page. May be today's paper not published yet.", ToastLength.Short).Show());
            }
        }

        public async Task<bool> hasPage(int _pageno)
        {
            var returnval = true;
            await Task.Delay(1);

            return returnval;
        }
        public bool hasPage2(int _pageno)
        {
            return true;
        }

        public void LoadSpinnerPage()
        {
            ArrayList items = new ArrayList();
            var i = 1;

            // Adds "Page 1" to "Page 26" and stops at the first page that hasPage2 reports
            // missing. Because hasPage2 returns true, all 26 labels are added.
            for (i = 1; i <= 26; i++)
            {
                if (i > 0)
                {
                    var isPageFound = hasPage2(i);
                    if (isPageFound) items.Add("Page " + i);
                    else
                    {
                        break;
                    }
                }
                else
                {
                    items.Add("Page " + i);
                }
            }


            if (items.Count == 0)
            {
                RunOnUiThread(() => Toast.MakeText(this, " Error while loading the page. May be paper not published yet. ", ToastLength.Short).Show());

            }

            var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, items);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spage.Adapter = adapter;

            spage.ItemSelected += (e, t) =>
            {
                // SelectedItemPosition counts from zero, so position 0 is page 1.
                var pageNo = 1 + spage.SelectedItemPosition;

                LoadPaper(pageNo);
                HideNavOnMe();
            };
        }

        public void LoadSpinnerDate()
        {
            ArrayList items = new ArrayList();
            var i = 1;

            // Adds 31 entries, from today back to 30 days ago. Each entry's position equals the
            // number of days subtracted, and the date handler relies on this.
            for (i = 0; i <= 30; i++)
			{
				switch(i)
				{
					case 0:
						items.Add("Today " + DateTime.Today.AddDays(-i).ToString("dd MMM yyyy ddddd"));
						break;
					case 1:
						items.Add("Yesterday " + DateTime.Today.AddDays(-i).ToString("dd MMM yyyy ddddd"));
						break;
					default:
						items.Add(DateTime.Today.AddDays(-i).ToString("dd MMM yyyy ddddd"));
						break;
				}
            }

            var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, items);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            sdate.Adapter = adapter;

            sdate.ItemSelected += (e, t) =>
            {
                // Reads the page spinner, so changing the date keeps the current page number.
                var pageNo = 1 + spage.SelectedItemPosition;
                // Turns the selected position back into a date. Position 2 gives the day before
                // yesterday, formatted as year folder, separator, then month, day and year.
                todayDate = DateTime.Today.AddDays(-sdate.SelectedItemPosition).ToString(yearFormat) + pathSeparator + DateTime.Today.AddDays(-sdate.SelectedItemPosition).ToString(dayFormat);
                try
                {
                    LoadPaper(pageNo);
                }
                catch { }
                HideNavOnMe();
            };
        }

        /// <summary>
        /// Looks up every view first, because the later steps use them. LoadSpinnerPage runs before
        /// the buttons, LoadSpinnerDate and LoadPaper, since all of these read spage.Adapter.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);

            mAdView1 = FindViewById<AdView>(Resource.Id.adView1);

            webView = FindViewById<WebView>(Resource.Id.webView1);
            buttonNext = FindViewById<Button>(Resource.Id.button1);
            buttonPrev = FindViewById<Button>(Resource.Id.button2);

            sdate = FindViewById<Spinner>(Resource.Id.spinner2);
            spage = FindViewById<Spinner>(Resource.Id.spinner1);
            // Sets the date to today before any page load, because the date spinner has no adapter
            // yet and its position is -1.
            todayDate = DateTime.Today.ToString(yearFormat) + pathSeparator + DateTime.Today.ToString(dayFormat);


            ///Spinner
            LoadSpinnerPage();

            AdRequest adRequest1 = new AdRequest.Builder().Build();
            mAdView1.LoadAd(adRequest1);




            Window.AddFlags(Android.Views.WindowManagerFlags.Fullscreen);
            // A plain WebViewClient keeps links inside this WebView. The zoom settings allow pinch
            // zoom with no on-screen zoom buttons.
            webView.SetWebViewClient(new WebViewClient());
            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.DisplayZoomControls = false;
            webView.Settings.SetSupportZoom(true);
            webView.Settings.UseWideViewPort = true;
            webView.Settings.JavaScriptEnabled = true;
            webView.SetInitialScale(1);
            HideNavOnMe();
            webView.Click += (e, t) =>
            {
                HideNavOnMe();
            };
            webView.Touch += OnWebViewTouch;


            buttonPrev.Enabled = false;
            buttonNext.Click += (e, t) =>
            {
                // Steps forward from the page spinner's position and clamps at Count. On page 25
                // of 26, position 24 becomes page 25, then 26, which equals Count, so Next is
                // disabled and page 26 loads.
                var pageNo = 1 + spage.SelectedItemPosition;

                pageNo++;
                if (pageNo >= spage.Adapter.Count)
                {
                    pageNo = spage.Adapter.Count;
                    buttonNext.Enabled = false;
                }
                buttonPrev.Enabled = true;
                LoadPaper(pageNo);

            };
            buttonPrev.Click += (e, t) =>
            {
                // Steps back and stops at 1. On page 2, position 1 becomes page 2, then 1, so
                // Previous is disabled and page 1 loads.
                var pageNo = 1 + spage.SelectedItemPosition;

                pageNo--;
                if (pageNo <= 1)
                {
                    pageNo = 1;
                    buttonPrev.Enabled = false;
                }
                buttonNext.Enabled = true;
                LoadPaper(pageNo);

            };

            LoadSpinnerDate();


            // After a restart, the saved WebView state is restored instead of loading page 1.
            // todayDate has still been reset to today above.
            if (bundle != null)
            {
                webView.RestoreState(bundle);

            }
            else
            {
                LoadPaper(1);
            }

        }
        //Bundling/unbundling the state of the webview 
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Stores the WebView's state in the bundle that OnCreate passes to RestoreState.
            webView.SaveState(outState);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            HideNavOnMe();
        }
        //----------------------------------------------------------
        // Hide the Android navigation bars on a few events
        //----------------------------------------------------------


        public void HideNavOnMe()
        {
            try
            {
                // The flags are cast to StatusBarVisibility because the property has that type.
                // Any exception is ignored, so hiding the bar never stops the caller.
                webView.SystemUiVisibility = (Android.Views.StatusBarVisibility)(Android.Views.SystemUiFlags.HideNavigation | Android.Views.SystemUiFlags.ImmersiveSticky);
            }
            catch { }
        }

        public void OnWebViewTouch(object sender, Android.Views.View.TouchEventArgs e)
        {
            // Touch release re-hides the navigation bar; every touch action, release included, is
            // passed to the WebView by hand so taps, zoom and scrolling keep working while this
            // handler is attached.
            if (e.Event.Action == MotionEventActions.Up)
                HideNavOnMe();
            ((WebView)sender).OnTouchEvent(e.Event);

        }


        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

    }

}
