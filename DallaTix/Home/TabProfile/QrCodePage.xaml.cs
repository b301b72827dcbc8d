/*
 * Supplies the bindable values for a page that shows the logged-in user's QR code, sized from the
 * screen width.
 */
using DallaTix.Languages;
using DallaTix.User;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;
using Xamarin.Essentials;

namespace DallaTix.Home.TabProfile
{
    public partial class QrCodePage : BaseContentPage
    {
        public int QrSide
        {
            // Pixel width divided by density gives device-independent units, then 64 is
            // subtracted; for example, 1080 px at density 3 gives 360 - 64 = 296.
            get { return (int)((DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density) - 64); }
        }

        public string Barcode
        {
            get { return LoggedUser.Instance.QrCode; }
        }

        public EncodingOptions Options
        {
            get { return new EncodingOptions() { Height = QrSide, Width = QrSide }; }
        }

        public QrCodePage()
        {
            InitializeComponent();
        }
    }
}
