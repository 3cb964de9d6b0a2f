using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Com.Zebra.Rfid.Api3;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the app as the example does, against the stand-in server with fresh data and a fresh
/// device store, and drives it with the example's commands.
/// </summary>
public abstract class AppHost
{
    static StandInServer server;
    protected static readonly List<string> Log = new List<string>();
    protected const string URL = "http://127.0.0.1:5091/";

    protected AppHost()
    {
        if (server == null)
        {
            server = new StandInServer(URL, Path.Combine(AppContext.BaseDirectory, "data.json"));
            Platform.Print = line => { lock (Log) Log.Add(line); };
        }
        server.Reset();
        Environment.SetEnvironmentVariable("PREFERENCES_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
        StandIn.Trigger(false);
        StandIn.ClearField();
        Start();
    }

    protected static void Start()
    {
        lock (Log) Log.Clear();
        Program.Boot(URL);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Do(command);
    }

    protected static T OnMain<T>(Func<T> read)
    {
        T value = default;
        Program.Platform.Invoke(() => value = read());
        return value;
    }

    protected static Page Top => OnMain(() => Program.Platform.Top);

    protected static T ViewModel<T>() => OnMain(() => (T)Program.Platform.Top.BindingContext);

    protected static void Until(Func<bool> condition, string what = "condition")
    {
        for (var end = DateTime.Now.AddSeconds(10); DateTime.Now < end; Thread.Sleep(50))
            if (OnMain(condition)) return;
        Assert.Fail("Timed out waiting for " + what + "; log:\n" + string.Join("\n", Logged()));
    }

    protected static string[] Logged() { lock (Log) return Log.ToArray(); }

    protected static void UntilLogged(string text) => Until(() => Logged().Any(l => l.Contains(text)), text);

    protected static void Login(string user = "alice", string password = "alice123")
    {
        Do("type Username " + user, "type Password " + password, "tap Login");
        Until(() => Program.Platform.Top is RenvoRia.Views.HomePage, "HomePage");
    }

    /// <summary>Reads the tags into the page that holds the reader: the field, then a trigger press.</summary>
    protected static void Read(params (string epc, short rssi)[] tags)
    {
        foreach (var tag in tags) StandIn.PutTag(tag.epc, tag.rssi);
        StandIn.Trigger(true);
        StandIn.Trigger(false);
        StandIn.ClearField();
    }

    // SGTIN-96 tags (company prefix 9312345, partition 5) of the GTINs in the stand-in data.
    protected const string Tag12a = "303638616400004000000001", Tag12b = "303638616400004000000002",
        Tag29 = "303638616400008000000001", Tag36 = "30363861640000C000000001", Tag50 = "303638616400014000000001";
}
