using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example as the player would, each time with saved settings of its own.</summary>
static class Play
{
    public static Host Start(bool mobile = false, string prefs = null)
    {
        PlayerPrefs.path = prefs ?? Path.GetTempFileName();
        return new Host(mobile);
    }

    /// <summary>Clicks Play and waits for the countdown's GO.</summary>
    public static Host Game(bool mobile = false)
    {
        var host = Start(mobile);
        host.Do("click Play");
        host.Do("wait 3.1");
        return host;
    }

    /// <summary>A field of a script, public or not.</summary>
    public static T Get<T>(object target, string field) => (T)Scenes.Field(target, field).GetValue(target);

    public static T Component<T>(string objectName) => GameObject.Find(objectName).GetComponent<T>();
}
