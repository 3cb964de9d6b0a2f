// Starts the app on the stand-in platform, pointed at the stand-in server (first argument, else
// RENVORIA_URL, else http://127.0.0.1:5080/), and drives it from standard input as a user would,
// one command a line, until standard input closes:
//   show                      the page's labels, fields, buttons and list rows
//   type FIELD [TEXT]         types into the field with that placeholder (no text: empties it)
//   tap TEXT [@ ROW]          taps the button or label with that text (within the row holding ROW)
//   pick PICKER ITEM          picks ITEM in the picker with that title or name
//   slide VALUE               moves the slider
//   scan BARCODE              the scanner types BARCODE and Return into the hidden barcode entry
//   tag EPC RSSI | notags     puts a tag into the reader's field | empties the field
//   trigger | release         presses | releases the handheld trigger
//   back                      the device's back button
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Com.Zebra.Rfid.Api3;
using RenvoRia.Service;
using Xamarin.Forms;

public static class Program
{
    public static Platform Platform;

    public static void Main(string[] args)
    {
        Boot(args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("RENVORIA_URL") ?? "http://127.0.0.1:5080/");
        for (string line; (line = Console.ReadLine()) != null; Thread.Sleep(300))
            if (line.Trim().Length > 0) Do(line.Trim());
    }

    public static void Boot(string url)
    {
        ServiceConfiguration.URL = url;
        ServiceConfiguration.SAPURL = url + "sap/ZA_RFID_IF004_CC";
        Platform = Platform ?? new Platform();
        Platform.Start();
    }

    /// <summary>Runs one command; what it looks for is waited for up to five seconds.</summary>
    public static void Do(string line)
    {
        var words = line.Split(' ');
        string rest = string.Join(" ", words.Skip(1)), arg = words.ElementAtOrDefault(1), tail = string.Join(" ", words.Skip(2));
        switch (words[0])
        {
            case "tag": StandIn.PutTag(arg, short.Parse(tail)); return;
            case "notags": StandIn.ClearField(); return;
            case "trigger": StandIn.Trigger(true); return;
            case "release": StandIn.Trigger(false); return;
        }
        for (int tries = 50; tries > 0; tries--, Thread.Sleep(100))
        {
            bool done = false;
            Platform.Invoke(() => done = Run(words[0], rest, arg, tail));
            if (done) return;
        }
        Platform.Print("NOT FOUND: " + line);
    }

    static bool Run(string command, string rest, string arg, string tail)
    {
        var top = Platform.Top;
        var all = Walk(top, null).ToList();
        switch (command)
        {
            case "show":
                foreach (var row in all.GroupBy(x => x.row))
                {
                    var texts = row.Select(x => Shown(x.element)).Where(t => !string.IsNullOrEmpty(t));
                    if (row.Key == null) texts.ToList().ForEach(Platform.Print);
                    else Platform.Print("  - " + (row.Key.BackgroundColor == Color.Red ? "RED " : "") + string.Join(" | ", texts));
                }
                return true;
            case "type":
                var input = all.Select(x => x.element).OfType<InputView>().FirstOrDefault(i => (i as Entry)?.Placeholder == arg || (i as SearchBar)?.Placeholder == arg);
                if (input != null) input.Text = tail;
                return input != null;
            case "tap":
                var parts = rest.Split(" @ ");
                var target = all.FirstOrDefault(x => TextOf(x.element) == parts[0] && (parts.Length == 1 || all.Any(y => y.row != null && y.row == x.row && TextOf(y.element) == parts[1])));
                if (target.element is Button button) { button.SendClicked(); return true; }
                for (var e = target.element; e != null; e = e.Parent)
                    if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap) { tap.SendTapped(view); return true; }
                return false;
            case "pick":
                var picker = all.Select(x => x.element).OfType<Picker>().FirstOrDefault(p => (p.Title == arg || top.FindByName(arg) == p) && p.Items.Contains(tail));
                if (picker != null) picker.SelectedIndex = picker.Items.IndexOf(tail);
                return picker != null;
            case "slide":
                var slider = all.Select(x => x.element).OfType<Slider>().FirstOrDefault();
                if (slider != null) slider.Value = double.Parse(rest);
                return slider != null;
            case "scan":
                var entry = top.FindByName<Entry>("bentry");
                if (entry == null) return false;
                entry.Text = rest;
                entry.SendCompleted();
                return true;
            case "back":
                if (top.Navigation.ModalStack.Count > 0) top.Navigation.PopModalAsync();
                else top.Navigation.PopAsync();
                return true;
        }
        Platform.Print("Unknown command: " + command);
        return true;
    }

    /// <summary>The visible elements of the page, and of each list's rows (made from its template).</summary>
    static IEnumerable<(Element element, View row)> Walk(Element element, View row)
    {
        if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity == 0)) yield break;
        yield return (element, row);
        if (element is ItemsView items && items.ItemsSource != null)
            foreach (var item in items.ItemsSource)
            {
                var view = (View)items.ItemTemplate.CreateContent();
                view.BindingContext = item;
                view.Parent = items;
                foreach (var x in Walk(view, view)) yield return x;
            }
        foreach (var child in ((IElementController)element).LogicalChildren)
            foreach (var x in Walk(child, row)) yield return x;
    }

    static string TextOf(Element element) => (element as Label)?.Text ?? (element as Button)?.Text;

    static string Shown(Element element) => element switch
    {
        Button b => "[" + b.Text + "]",
        Entry e => "<" + e.Placeholder + ": " + e.Text + ">",
        SearchBar s => "<" + s.Placeholder + ": " + s.Text + ">",
        Picker p => "<" + p.Title + ": " + (p.SelectedIndex < 0 ? "" : p.Items[p.SelectedIndex]) + " of " + string.Join(", ", p.Items) + ">",
        Slider s => "<slider: " + s.Value + ">",
        Image i => "(" + (i.Source as FileImageSource)?.File + ")",
        _ => TextOf(element)
    };
}
