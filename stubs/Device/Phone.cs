// The phone's part, and no more: it launches the app's launcher activity, shows its screen,
// and passes on typed taps, selections, touches, rotation and back.
using System.Reflection;
using Android.App;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

public class Phone
{
    readonly Instrumentation host = new Instrumentation();

    public Phone() => Launch(null);

    public Activity Activity { get; private set; }

    static void Main()
    {
        var phone = new Phone();
        Console.WriteLine(phone.Screen());
        string line;
        while (!phone.Activity.IsFinishing && (line = Console.ReadLine()) != null)
        {
            phone.Do(line);
            Console.WriteLine(phone.Screen());
        }
    }

    void Launch(Bundle savedInstanceState)
    {
        var type = Assembly.Load("DorviRa").GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        Activity = (Activity)Activator.CreateInstance(type);
        // No OnStart comes between create and resume here, unlike the lifecycle on Android.
        host.CallActivityOnCreate(Activity, savedInstanceState);
        host.CallActivityOnResume(Activity);
    }

    public void Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").Append("").ToArray();
        var view = Activity.Views.FirstOrDefault(v => v.Name == words[1]);
        switch (words[0])
        {
            case "tap" when view != null:
                if (view.Enabled)
                {
                    view.PerformClick();
                }
                break;
            case "select" when view is Spinner spinner && int.TryParse(words[2], out var n) && n >= 1 && n <= spinner.Adapter.Count:
                spinner.SetSelection(n - 1);
                break;
            case "touch" when view != null && Enum.TryParse<MotionEventActions>(words[2], true, out var action) && Enum.IsDefined(action):
                view.DispatchTouchEvent(new MotionEvent { Action = action });
                break;
            case "rotate":
                // Rotation saves the state and launches a new activity with it; unlike Android,
                // the old activity gets no pause, stop or destroy calls.
                var state = new Bundle();
                host.CallActivityOnSaveInstanceState(Activity, state);
                Launch(state);
                break;
            case "back":
                Activity.OnBackPressed();
                break;
            default:
                Console.WriteLine("commands: tap ID | select ID N | touch ID down|move|up | rotate | back");
                break;
        }
    }

    public string Screen() => Activity.IsFinishing ? "(the app has ended)" : string.Join("\n", Activity.Views.Select(view => view.Name + " " + view switch
    {
        Button button => button.Text + (button.Enabled ? "" : " (disabled)"),
        Spinner spinner => spinner.Adapter.GetItem(spinner.SelectedItemPosition) + " (" + (spinner.SelectedItemPosition + 1) + " of " + spinner.Adapter.Count + ")",
        WebView web => "navigation bar " + (web.SystemUiVisibility == StatusBarVisibility.Visible ? "shown: " : "hidden: ") + web.Html,
        AdView ad => ad.Request == null ? "no ad requested" : "ad requested",
        _ => ""
    }));
}
