/*
 * XAML markup extension that turns its Source text, settable as element content, into an image
 * loaded from this assembly's embedded resources.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PelvoTix.Renders
{
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) =>
            ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
    }
}
