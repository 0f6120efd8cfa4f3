using System.Windows.Input;
using Xamarin.Forms;

namespace NewEurovisionLyrics.Behaviors
{
    /// <summary>
    /// Attached to a ListView, runs ItemTappedCommand with the tapped row's item.
    /// </summary>
    public static class ItemTappedCommandListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty =
            BindableProperty.CreateAttached("ItemTappedCommand", typeof(ICommand), typeof(ItemTappedCommandListView),
                null, propertyChanged: OnItemTappedCommandChanged);

        public static ICommand GetItemTappedCommand(BindableObject bindable) =>
            (ICommand)bindable.GetValue(ItemTappedCommandProperty);

        public static void SetItemTappedCommand(BindableObject bindable, ICommand value) =>
            bindable.SetValue(ItemTappedCommandProperty, value);

        static void OnItemTappedCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Attaching this to anything but a ListView throws InvalidCastException here.
            var listView = (ListView)bindable;
            // Removing before adding keeps a single subscription when the command is set again, so
            // one tap runs the command once.
            listView.ItemTapped -= OnItemTapped;
            listView.ItemTapped += OnItemTapped;
        }

        static void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The command is read at tap time; while it is null, a tap does nothing.
            GetItemTappedCommand((ListView)sender)?.Execute(e.Item);
        }
    }
}
