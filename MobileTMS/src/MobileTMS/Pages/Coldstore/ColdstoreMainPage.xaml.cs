/*
 * Drives a page that works with a case reference. The user can look up the unit behind the
 * reference, take a photo and upload it under that reference, or scan a barcode whose text is used
 * as the reference. Button handlers pop the navigation stack, switch the app back to its login
 * page, or route into showCamera, which takes the photo, sends its bytes and shows a translated
 * result. The barcode button makes the scanner grid visible, and the overlay's flash button is
 * wired to the scanner torch after the markup loads.
 */
namespace MobileTMS.Pages.Coldstore
{
	using System;
	using System.IO;
	using Acr.UserDialogs;
	using Plugin.Media;
	using Plugin.Media.Abstractions;
	using SYTEVIO.Api;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using Zalvalia.Mobile.Controls;
	using Zalvalia.Mobile.Pages.Coldstore;
	using Zalvalia.Mobile.Services.Coldstore;
	using ZXing.Net.Mobile.Forms;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mo" +
			"bile/Pages/Coldstore/ColdstoreMainPage.xaml")]
	public class ColdstoreMainPage : global::Xamarin.Forms.ContentPage
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ColdstoreMainPage()
		{
			// The markup must load before __InitComponentRuntime, because that method looks up the
			// overlay and the scanner view by name to wire the flash button.
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		#pragma warning disable 1591, 0612, 0618
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnAppearing()
		{
			base.OnAppearing();
		}
		
		/// <summary>
		/// The pop is not awaited, so the handler returns before the navigation finishes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void back_Clicked(object sender, global::System.EventArgs e)
		{
			this.Navigation.PopAsync();
		}
		
		/// <summary>
		/// Casts the current application to its concrete App type to reach SetLoginPage. What
		/// happens to this page's navigation stack is decided in that method.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void logoff_Clicked(object sender, global::System.EventArgs e)
		{
			((Zalvalia.Mobile.App)Application.Current).SetLoginPage();
		}
		
		/// <summary>
		/// Whatever is typed in the reference entry, including empty text, becomes the upload key
		/// without any check.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void photo_Clicked(object sender, global::System.EventArgs e)
		{
			this.showCamera(this.FindByName<Entry>("reference").Text);
		}
		
		/// <summary>
		/// This only reveals the scanner grid. Scanning results arrive in OnBarcodeScanned, and no
		/// code here hides the grid again.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void photobarcode_Clicked(object sender, global::System.EventArgs e)
		{
			this.FindByName<Grid>("scanner").IsVisible = true;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private async void showCamera(string reference)
		{
			// The photo of the case goes to the server under the case's SSCC.
			MediaFile photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Directory = "Coldstore" });
			// ReadAllBytes loads the whole image into memory before it is sent. The boolean result
			// then picks between the success and failure messages in the next line.
			bool sent = await new ArticleService().PostImageInbound(File.ReadAllBytes(photo.Path), reference);
			await UserDialogs.Instance.AlertAsync(I18N.Translate(sent ? "photoSent" : "photoFailed"), I18N.Translate("photoTitle"), "OK");
		}
		
		/// <summary>
		/// Looks up the unit for the typed reference. A null result means the reference is unknown,
		/// so the user gets an alert and no page is opened.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private async void ssccInfo_Clicked(object sender, global::System.EventArgs e)
		{
			var unit = await new SSCCService().GetLocationUnit(this.FindByName<Entry>("reference").Text);
			if (unit == null)
			{
				await UserDialogs.Instance.AlertAsync(I18N.Translate("unknownSscc"), "SSCC", "OK");
				return;
			}
			// The found unit is handed to the next page through its SelectedItem property before
			// the push.
			await this.Navigation.PushAsync(new SSCCPage { SelectedItem = unit });
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MobileTMS.Pages.Coldstore.ColdstoreMainPage));
		}

		/// <summary>
		/// Forwards to back_Clicked, so this handler navigates back exactly as the button does.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnBackRequested(object sender, global::System.EventArgs e)
		{
			this.back_Clicked(sender, e);
		}
		
		/// <summary>
		/// Forwards to logoff_Clicked. The Button-typed sender fits that handler's object
		/// parameter.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnLogoffRequested(global::Xamarin.Forms.Button sender, global::System.EventArgs e)
		{
			this.logoff_Clicked(sender, e);
		}
		
		/// <summary>
		/// The scanned text bypasses the reference entry and goes straight to showCamera. For
		/// example, a scanned label reading 123 uploads the photo under 123, whatever the entry
		/// holds.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnBarcodeScanned(global::ZXing.Result result)
		{
			this.showCamera(result.Text);
		}
		
		/// <summary>
		/// Forwards to photo_Clicked, which takes the reference from the entry rather than from a
		/// scan.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPhotoRequested(object sender, global::System.EventArgs e)
		{
			this.photo_Clicked(sender, e);
		}
		
		/// <summary>
		/// Runs after the markup has loaded, so the overlay and the scanner view can be found by
		/// name. The lambda subscribes through the overlay's custom FlashClicked accessor.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
			// The overlay's flash button switches the scanner's torch.
			this.FindByName<AIQROverlay>("overlay").FlashClicked += (sender, e) => this.FindByName<ZXingScannerView>("scannerView").ToggleTorch();
		}
		
		#pragma warning restore 1591, 0612, 0618
	}
}
