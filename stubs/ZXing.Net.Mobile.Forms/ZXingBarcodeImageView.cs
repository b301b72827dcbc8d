// Stand-in of ZXing.Net.Mobile.Forms, which is not served here: the barcode view that the app's
// XAML names. The served ZXing.Net encodes the value; the view then shows the code as text, one
// pair of characters a module, so that the text screen draws it.
using System.Text;
using Xamarin.Forms;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : ContentView
    {
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: Update);
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), null, propertyChanged: Update);
        public static readonly BindableProperty BarcodeOptionsProperty = BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), null, propertyChanged: Update);

        public BarcodeFormat BarcodeFormat
        {
            get => (BarcodeFormat)GetValue(BarcodeFormatProperty);
            set => SetValue(BarcodeFormatProperty, value);
        }

        public string BarcodeValue
        {
            get => (string)GetValue(BarcodeValueProperty);
            set => SetValue(BarcodeValueProperty, value);
        }

        public EncodingOptions BarcodeOptions
        {
            get => (EncodingOptions)GetValue(BarcodeOptionsProperty);
            set => SetValue(BarcodeOptionsProperty, value);
        }

        static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ZXingBarcodeImageView)bindable;
            if (string.IsNullOrEmpty(view.BarcodeValue))
            {
                view.Content = null;
                return;
            }
            var writer = new ZXing.Mobile.BarcodeWriter { Format = view.BarcodeFormat };
            if (view.BarcodeOptions != null)
                foreach (var hint in view.BarcodeOptions.Hints)
                    if (hint.Key != EncodeHintType.WIDTH && hint.Key != EncodeHintType.HEIGHT)
                        writer.Options.Hints[hint.Key] = hint.Value;
            view.Content = new Label { Text = writer.Write(view.BarcodeValue) };
        }
    }
}

namespace ZXing.Mobile
{
    /// <summary>Writes a barcode at its own size, one module a pixel, as text.</summary>
    public class BarcodeWriter : BarcodeWriter<string>
    {
        public BarcodeWriter()
        {
            Renderer = new TextRenderer();
            Options = new EncodingOptions();
        }
    }

    /// <summary>Dark modules are "##", light ones two spaces, one row of modules a line.</summary>
    public class TextRenderer : IBarcodeRenderer<string>
    {
        public string Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

        public string Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var text = new StringBuilder();
            for (var y = 0; y < matrix.Height; y++)
            {
                for (var x = 0; x < matrix.Width; x++)
                    text.Append(matrix[x, y] ? "##" : "  ");
                text.Append('\n');
            }
            return text.ToString().TrimEnd('\n');
        }
    }
}
