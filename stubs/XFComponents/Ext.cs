// Working replacement for XFComponents.Ext: only the page, list, icon button and icon that PelvoTix uses.
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XFComponents.Ext
{
    public class ContentPageExt : ContentPage { }

    public class ListView : Xamarin.Forms.ListView
    {
        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(nameof(ItemTappedCommand), typeof(ICommand), typeof(ListView));

        public ListView() => ItemTapped += (sender, e) => ItemTappedCommand?.Execute(e.Item);

        public ICommand ItemTappedCommand { get => (ICommand)GetValue(ItemTappedCommandProperty); set => SetValue(ItemTappedCommandProperty, value); }
    }

    public class IconButton : Image
    {
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(IconButton));
        public static readonly BindableProperty TappedCommandParametersProperty = BindableProperty.Create(nameof(TappedCommandParameters), typeof(object), typeof(IconButton));

        public IconButton() => GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => TappedCommand?.Execute(TappedCommandParameters)) });

        public ICommand TappedCommand { get => (ICommand)GetValue(TappedCommandProperty); set => SetValue(TappedCommandProperty, value); }
        public object TappedCommandParameters { get => GetValue(TappedCommandParametersProperty); set => SetValue(TappedCommandParametersProperty, value); }
    }

    public enum Icon { Delete }

    public class IconExtension : IMarkupExtension
    {
        public Icon Icon { get; set; }
        public Color Color { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) => new FontImageSource { Glyph = Icon.ToString(), Color = Color };
    }
}
