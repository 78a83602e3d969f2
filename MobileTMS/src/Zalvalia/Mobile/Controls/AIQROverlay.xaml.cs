/*
 * Provides an overlay view with top and bottom captions and back and flash buttons, and turns the
 * two button clicks into events of its own. Each event stores its subscribers in a private
 * delegate field through explicit add and remove accessors. The button handlers raise the events
 * with the overlay, not the button, as sender. The captions are write-only and are placed into
 * named labels once the markup has loaded.
 */
namespace Zalvalia.Mobile.Controls
{
	using System;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mo" +
			"bile/Controls/AIQROverlay.xaml")]
	public class AIQROverlay : global::Xamarin.Forms.ContentView
	{
		/// <summary>
		/// Backing delegate for BackClicked. It is null until a handler is added and goes back to
		/// null once every handler has been removed.
		/// </summary>
		private System.EventHandler backClicked;
		/// <summary>
		/// Backing delegate for FlashClicked. It is kept apart from backClicked so that each button
		/// reaches only its own subscribers.
		/// </summary>
		private System.EventHandler flashClicked;

		/// <summary>
		/// Custom add and remove accessors decide where subscribers are stored. Only the back
		/// button raises the event.
		/// </summary>
		public event System.EventHandler BackClicked
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				backClicked += value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				backClicked -= value;
			}
		}
		
		/// <summary>
		/// Follows the same pattern as BackClicked. The coldstore page subscribes here to toggle
		/// the scanner torch.
		/// </summary>
		public event System.EventHandler FlashClicked
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				flashClicked += value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				flashClicked -= value;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AIQROverlay()
		{
			// The markup loads first so that the caption setters can find topText and bottomText.
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		/// <summary>
		/// Write-only: the caption can be set but not read back.
		/// </summary>
		public string TopText
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Label>("topText").Text = value;
			}
		}
		
		/// <summary>
		/// Write-only like TopText, and it targets the label named bottomText.
		/// </summary>
		public string BottomText
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Label>("bottomText").Text = value;
			}
		}

		/// <summary>
		/// Passes this overlay as sender, so subscribers see the overlay rather than the tapped
		/// button. The ?. operator reads the field once and skips the call when nobody has
		/// subscribed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void backButton_Clicked(object sender, global::System.EventArgs e)
		{
			backClicked?.Invoke(this, e);
		}
		
		/// <summary>
		/// Mirrors backButton_Clicked for the flash button, raising only FlashClicked.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void flashButton_Clicked(object sender, global::System.EventArgs e)
		{
			flashClicked?.Invoke(this, e);
		}
		
		#pragma warning disable 1591, 0612, 0618
		/// <summary>
		/// Builds the view tree from the XAML resource tied to this type and attaches it to this
		/// instance.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Zalvalia.Mobile.Controls.AIQROverlay));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
		}
		#pragma warning restore 1591, 0612, 0618
	}
}
