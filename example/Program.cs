// Does the BelveNex host's part for the Dissection plug-in:
//   list           the plug-in group, each action and its activities
//   describe FILE  each line of FILE is one AML step: its tagline and the AML its binder saves back
//   upgrade FILE VERSION  each line of FILE is one AML step saved by VERSION (e.g. 8.1.0): the AML its action upgrades it to
//   browse URL     opens Chromium on URL and prints what the browser steps read of the page
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BelveNex.Plugins;
using BelveNex.Plugins.Dissection;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;

public static class Program
{
    public static IEnumerable<ActionInfo> Actions =>
        typeof(DissectionInfo).Assembly.GetTypes()
            .Where(t => typeof(ActionInfo).IsAssignableFrom(t) && !t.IsAbstract)
            .Select(t => (ActionInfo)Activator.CreateInstance(t));

    public static int Main(string[] args)
    {
        switch (args.FirstOrDefault())
        {
            case "list":
                List();
                return 0;
            case "describe" when args.Length == 2:
                foreach (var line in File.ReadLines(args[1]).Where(l => l.Trim().Length > 0))
                {
                    try
                    {
                        var (tagline, saved) = Describe(line);
                        Console.WriteLine(tagline);
                        Console.WriteLine("  " + saved);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
                    }
                }
                return 0;
            case "upgrade" when args.Length == 3:
                var version = Version.Parse(args[2]);
                foreach (var line in File.ReadLines(args[1]).Where(l => l.Trim().Length > 0))
                {
                    try
                    {
                        Console.WriteLine(Upgrade(line.Trim(), version));
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
                    }
                }
                return 0;
            case "browse" when args.Length == 2:
                Browse(args[1]);
                return 0;
            default:
                Console.Error.WriteLine("usage: Dissection.Example list | describe FILE | upgrade FILE VERSION | browse URL");
                return 2;
        }
    }

    private static void List()
    {
        Console.WriteLine(new DissectionInfo().Group);
        foreach (var action in Actions)
        {
            var errors = new List<BelveNexException>();
            action.DeclareExceptions(errors);
            Console.WriteLine($"{action.Tag}: {action.Title} (default: {action.DefaultActivity.Name}, {errors.Count} errors)");
            foreach (var activity in action.Activities)
                Console.WriteLine($"  {activity.Id}: {activity.Title}");
        }
    }

    /// <summary>Upgrades one AML step saved by an older version, as the host does: its action's UpgradeAML, then UpgradeAML3.</summary>
    public static string Upgrade(string aml, Version version)
    {
        var action = FindAction(AmlParam.Parse(aml).Tag);
        var upgraded = action.UpgradeAML(aml, version.Major, version.Minor, Math.Max(version.Build, 0));
        return action.UpgradeAML3(upgraded, version);
    }

    private static ActionInfo FindAction(string tag) =>
        Actions.FirstOrDefault(a => string.Equals(a.Tag, tag, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("no action has the tag " + tag);

    /// <summary>Opens Chromium on the URL, prints the tab, URL, title and source length, opens a second tab, switches back and closes.</summary>
    private static void Browse(string url)
    {
        using (var browser = (SeleniumAdapter)SeleniumAdapter.Create(BrowserType.Chrome))
        using (var loaded = new ManualResetEventSlim())
        {
            browser.DocumentLoaded += sender => loaded.Set();
            browser.Open();
            browser.NavigateTo(url);
            if (!loaded.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("the page did not finish loading: " + url);

            var tab = browser.GetTabDetails();
            Console.WriteLine($"tab: {tab.TabId} title=\"{tab.Title}\" url={tab.URL} domain={tab.Domain}");
            Console.WriteLine("url: " + browser.CurrentUrl);
            Console.WriteLine("title: " + browser.InjectJavaScript("return document.title;"));
            Console.WriteLine("source: " + browser.Source.Length + " characters");

            browser.NewTab(string.Empty);
            Console.WriteLine($"new tab: {browser.GetTabDetails().TabId} ({browser.TabCount} tabs)");
            browser.SwitchTab(SwitchTabByEnum.Id, tab.TabId);
            Console.WriteLine("switched back: " + browser.GetTabDetails().TabId);
            browser.CloseWindow();
            Console.WriteLine("closed");
        }
    }

    /// <summary>Loads one AML step into its activity's binder, describes it and saves it back.</summary>
    public static (string Tagline, string Saved) Describe(string aml)
    {
        var step = AmlParam.Parse(aml);
        var action = FindAction(step.Tag);
        var activity = action.GetActivity(step.ActivityId)
            ?? throw new ArgumentException($"{action.Tag} has no activity \"{step.ActivityId}\"");
        var context = new HostContext(activity);
        var binder = (GenericBinder)Activator.CreateInstance(activity.BinderType);
        binder.Load(step, context);

        var args = new DescribeStepArgs(binder);
        activity.DescribeStep(args);

        var saved = new AmlParam(step.Tag, activity.Id);
        binder.Save(saved, context);
        return (args.Builder.ToString(), saved.ToString());
    }
}
