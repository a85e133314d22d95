// Stand-in for Android.Widget of the Android platform: buttons, spinners over an array
// adapter, and toasts, which print to the console.
using System.Collections;
using Android.App;
using Android.Views;

namespace Android.Widget;

public class Button : View
{
    public string Text { get; set; }
}

public class Spinner : View
{
    ArrayAdapter adapter;

    // As on Android, the position is -1 until an adapter with entries is set, then its first.
    public ArrayAdapter Adapter
    {
        get => adapter;
        set
        {
            adapter = value;
            SelectedItemPosition = value.Count > 0 ? 0 : -1;
        }
    }
    public int SelectedItemPosition { get; private set; } = -1;

    public event EventHandler ItemSelected;

    // As on Android, choosing the entry already chosen raises no ItemSelected.
    public void SetSelection(int position)
    {
        if (position != SelectedItemPosition)
        {
            SelectedItemPosition = position;
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }
    }
}

public class ArrayAdapter
{
    readonly IList objects;

    public ArrayAdapter(Activity context, int textViewResourceId, IList objects) => this.objects = objects;

    public int Count => objects.Count;

    public object GetItem(int position) => objects[position];

    public void SetDropDownViewResource(int resource) { }
}

public enum ToastLength
{
    Short
}

public class Toast
{
    string text;

    public static string LastText { get; private set; }

    public static Toast MakeText(Activity context, string text, ToastLength duration) => new Toast { text = text };

    public void Show() => Console.WriteLine("Toast: " + (LastText = text));
}
