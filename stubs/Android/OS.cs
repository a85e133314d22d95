// Stand-in for Android.OS.Bundle of the Android platform: the saved state of an activity.
namespace Android.OS;

public class Bundle
{
    readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public void PutInt(string key, int value) => values[key] = value;

    public int GetInt(string key) => (int)values[key];

    public void PutString(string key, string value) => values[key] = value;

    public string GetString(string key) => (string)values[key];
}
