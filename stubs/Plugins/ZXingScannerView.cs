// Stand-in for ZXing.Net.Mobile.Forms: a scanner view without a camera; the device's "scan TEXT" command makes
// the visible scanner read TEXT. ZXing.Result itself comes from the served ZXing.Net.
using Xamarin.Forms;
using ZXing;

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public event ScanResultDelegate OnScanResult;

        public bool IsTorchOn { get; private set; }

        public void ToggleTorch() => IsTorchOn = !IsTorchOn;

        public void Read(string text) => OnScanResult?.Invoke(new Result(text, null, null, BarcodeFormat.QR_CODE));
    }
}
