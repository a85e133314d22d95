// Stand-in for Android.Views of the Android platform: views with their
// clicks and touches, the window, and a phone's display.
using Android.Util;

namespace Android.Views;

public class View
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool Enabled { get; set; } = true;
    public StatusBarVisibility SystemUiVisibility { get; set; }
    public MotionEvent LastTouch { get; private set; }

    public event EventHandler Click;
    public event EventHandler<TouchEventArgs> Touch;

    public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

    public bool DispatchTouchEvent(MotionEvent e)
    {
        if (Touch == null)
        {
            return OnTouchEvent(e);
        }
        Touch(this, new TouchEventArgs { Event = e });
        return true;
    }

    // The view takes the touch as its own, to scroll or zoom.
    public virtual bool OnTouchEvent(MotionEvent e)
    {
        LastTouch = e;
        return true;
    }

    public class TouchEventArgs : EventArgs
    {
        public MotionEvent Event { get; init; }
    }
}

public class MotionEvent
{
    public MotionEventActions Action { get; init; }
}

public enum MotionEventActions
{
    Down,
    Up,
    Move
}

[Flags]
public enum SystemUiFlags
{
    HideNavigation = 2,
    ImmersiveSticky = 4096
}

public enum StatusBarVisibility
{
    Visible
}

[Flags]
public enum WindowManagerFlags
{
    Fullscreen = 1024
}

public class Window
{
    public WindowManagerFlags Flags { get; private set; }

    public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
}

public class WindowManager
{
    public Display DefaultDisplay { get; } = new Display();
}

// A phone's display: 1080 pixels wide at a scaled density of 2.625.
public class Display
{
    public void GetMetrics(DisplayMetrics outMetrics)
    {
        outMetrics.WidthPixels = 1080;
        outMetrics.ScaledDensity = 2.625f;
    }
}
