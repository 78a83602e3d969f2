/*
 * Lets a user take a photo for one ticket and upload it. The host sets the ticket through the
 * write-only property, which also becomes the binding context. The photo button opens the camera,
 * keeps the file path and shows a preview. The send button later reads that file and uploads it
 * with the ticket's Id, then shows a translated result alert. A ticket must be set and a photo
 * taken before send does anything, and the back button leaves by popping the modal stack.
 */
namespace MobileTMS.Pages.Coldstore
{
	using System;
	using System.IO;
	using Acr.UserDialogs;
	using MobileTMS.Services;
	using Plugin.Media;
	using Plugin.Media.Abstractions;
	using SYTEVIO.Api;
	using SYTEVIO.ApiModels;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mobile" +
			"/Pages/Coldstore/ColdstorePhotoPage.xaml")]
	public class ColdstorePhotoPage : global::Xamarin.Forms.ContentPage
	{
		/// <summary>
		/// Read only for its Id when sending, so it must be set before a photo is sent.
		/// </summary>
		private ApiTicketSmall ticket;
		/// <summary>
		/// Null until the first photo. Each new photo replaces it, so only the latest one is
		/// uploaded.
		/// </summary>
		private string photoPath;

		/// <summary>
		/// Write-only. There is no getter, so callers can set the ticket but cannot read it back
		/// through this property.
		/// </summary>
		public ApiTicketSmall ApiTicketSmall
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ticket = value;
				// Setting the binding context lets the XAML bindings show the ticket's fields.
				BindingContext = value;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ColdstorePhotoPage()
		{
			// Loading the XAML comes first because the runtime setup step may rely on named
			// elements it creates.
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		#pragma warning disable 1591, 0612, 0618
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnAppearing()
		{
			// Calls the base so the Appearing event is still raised for anyone subscribed.
			base.OnAppearing();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void photo_Clicked(object sender, global::System.EventArgs e)
		{
			this.showCamera();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void send_Clicked(object sender, global::System.EventArgs e)
		{
			this.SendPhoto();
		}
		
		/// <summary>
		/// As async void, the click handler returns at the first await, and the preview updates
		/// once the camera returns.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private async void showCamera()
		{
			MediaFile photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Directory = "Tickets" });
			photoPath = photo.Path;
			this.FindByName<Image>("preview").Source = ImageSource.FromFile(photoPath);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private async void SendPhoto()
		{
			// Nothing is sent before a photo is taken.
			if (photoPath == null)
				return;
			// The file is read whole at send time, so it must still exist at photoPath.
			bool sent = await TicketService.UploadSignature(File.ReadAllBytes(photoPath), ticket.Id);
			await UserDialogs.Instance.AlertAsync(I18N.Translate(sent ? "photoSent" : "photoFailed"), I18N.Translate("photoTitle"), "OK");
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void backButton_Pressed(object sender, global::System.EventArgs e)
		{
			// The page is expected to be shown modally, because this call pops the modal stack and
			// not the normal navigation stack.
			this.Navigation.PopModalAsync();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MobileTMS.Pages.Coldstore.ColdstorePhotoPage));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
		}
		#pragma warning restore 1591, 0612, 0618
	}
}
