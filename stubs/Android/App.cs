// Stand-in for Android.App of the Android platform: the activity, its attribute, and the
// Instrumentation through which the host drives the lifecycle.
using System.Xml.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App;

public class ActivityAttribute : Attribute
{
    public string Label { get; set; }
    public bool MainLauncher { get; set; }
    public string Icon { get; set; }
    public string Theme { get; set; }
    public bool Immersive { get; set; }
}

public class Activity
{
    readonly List<View> views = new List<View>();

    public IReadOnlyList<View> Views => views;
    public Window Window { get; } = new Window();
    public WindowManager WindowManager { get; } = new WindowManager();
    public bool IsFinishing { get; private set; }

    protected internal virtual void OnCreate(Bundle savedInstanceState) { }

    protected internal virtual void OnResume() { }

    // As on Android, each spinner's choice is kept and given back after OnCreate.
    protected internal virtual void OnSaveInstanceState(Bundle outState)
    {
        foreach (var spinner in views.OfType<Spinner>())
        {
            outState.PutInt("android:spinner" + spinner.Id, spinner.SelectedItemPosition);
        }
    }

    protected internal virtual void OnRestoreInstanceState(Bundle savedInstanceState)
    {
        foreach (var spinner in views.OfType<Spinner>())
        {
            spinner.SetSelection(savedInstanceState.GetInt("android:spinner" + spinner.Id));
        }
    }

    public virtual void OnBackPressed() => Finish();

    public void Finish() => IsFinishing = true;

    /// <summary>
    /// The action runs at once on the calling thread here; Android does that only when called on
    /// the UI thread and otherwise queues the action.
    /// </summary>
    public void RunOnUiThread(Action action) => action();

    // Opens Resources/layout/NAME.axml, NAME being the layoutResID's field in the app's
    // Resource.Layout, and makes a view for each element that has an android:id.
    public void SetContentView(int layoutResID)
    {
        var resource = GetType().Assembly.GetTypes().Where(t => t.DeclaringType?.Name == "Resource").ToList();
        var layout = resource.Single(t => t.Name == "Layout").GetFields().Single(f => (int)f.GetValue(null) == layoutResID);
        var ids = resource.Single(t => t.Name == "Id");
        XNamespace android = "http://schemas.android.com/apk/res/android";
        var path = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", layout.Name + ".axml");
        foreach (var element in XDocument.Load(path).Descendants().Where(e => e.Attribute(android + "id") != null))
        {
            var type = typeof(View).Assembly.GetTypes().Single(t => t.Name == element.Name.LocalName.Split('.').Last());
            var view = (View)Activator.CreateInstance(type);
            view.Name = element.Attribute(android + "id").Value.Replace("@+id/", "");
            view.Id = (int)ids.GetField(view.Name).GetValue(null);
            (view as Button)?.Text = (string)element.Attribute(android + "text");
            views.Add(view);
        }
    }

    public T FindViewById<T>(int id) where T : View => (T)views.FirstOrDefault(v => v.Id == id);
}

public class Instrumentation
{
    /// <summary>
    /// Creation here also restores the saved state right after OnCreate; on Android, the
    /// Instrumentation restores it through a separate call after OnStart, which this stub never
    /// makes.
    /// </summary>
    public void CallActivityOnCreate(Activity activity, Bundle icicle)
    {
        activity.OnCreate(icicle);
        if (icicle != null)
        {
            activity.OnRestoreInstanceState(icicle);
        }
    }

    public void CallActivityOnResume(Activity activity) => activity.OnResume();

    public void CallActivityOnSaveInstanceState(Activity activity, Bundle outState) => activity.OnSaveInstanceState(outState);
}
