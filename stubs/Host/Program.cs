// Stand-in for the phone: starts the app, prints the page shown, and keeps the app's timers running until
// its input ends. Each input line taps what the user names on the shown page: a button, a label with a tap
// recognizer or a list row by its text, "tick N" ticks or unticks the Nth check box, "type N TEXT" types TEXT
// into the Nth text field (entry or editor), "pick N ITEM"
// picks ITEM in the Nth picker, "menu" opens the flyout menu, "back" presses Back.
using System;
using System.Linq;
using System.Threading;
using Xamarin.Forms;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Phone.RealTimers = true;
            Phone.Start();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var text = line.Trim();
                    Phone.MainQueue.Add(() => Do(text));
                }
                Phone.MainQueue.CompleteAdding();
            }) { IsBackground = true }.Start();
            foreach (var action in Phone.MainQueue.GetConsumingEnumerable())
                action();
        }

        static void Do(string text)
        {
            var before = Phone.ShownPage;
            if (text == "menu" && Phone.App.MainPage is FlyoutPage flyout)
                flyout.IsPresented = true;
            else if (text == "back")
                Phone.Back();
            else if (text.StartsWith("tick ") && int.TryParse(text.Substring(5), out var number))
                Phone.Elements(Phone.ShownPage).OfType<CheckBox>().ElementAt(number - 1).IsChecked ^= true;
            else if (text.StartsWith("type ") && text.Split(' ', 3) is var typed && typed.Length == 3 && int.TryParse(typed[1], out var entry))
                Phone.Elements(Phone.ShownPage).OfType<InputView>().ElementAt(entry - 1).Text = typed[2];
            else if (text.StartsWith("pick ") && text.Split(' ', 3) is var picked && picked.Length == 3 && int.TryParse(picked[1], out var picker))
            {
                var shown = Phone.Elements(Phone.ShownPage).OfType<Picker>().ElementAt(picker - 1);
                shown.SelectedIndex = shown.Items.IndexOf(picked[2]);
            }
            else if (Phone.Find<Button>(text) is Button button)
                Phone.Tap(button);
            else if (Phone.Elements(Phone.ShownPage).OfType<Label>().FirstOrDefault(l => l.Text == text && l.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) is Label label)
                Phone.Tap(label);
            else
            {
                var list = Phone.Elements(Phone.ShownPage).OfType<ListView>().FirstOrDefault(l => Phone.Rows(l).Contains(text));
                if (list == null)
                    Console.WriteLine("NOTHING " + text);
                else
                    Phone.TapRow(list, Phone.Rows(list).IndexOf(text));
            }
            if (Phone.ShownPage == before)
                Phone.Print();
        }
    }
}
