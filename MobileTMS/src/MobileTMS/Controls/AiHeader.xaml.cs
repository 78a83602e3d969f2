/*
 * Shows a page header whose title text, sync label visibility and background color are pushed in
 * by the hosting page through setters that look up named children in the loaded XAML. Tapping sync
 * walks up the parent chain to the enclosing page and replays its disappearing and appearing
 * events, so that page runs its appearing logic again. Tapping logout hands control to the
 * application's login page.
 */
namespace MobileTMS.Controls
{
	using System;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mo" +
			"bile/Controls/AiHeader.xaml")]
	public class AiHeader : global::Xamarin.Forms.ContentView
	{
		/// <summary>
		/// Header properties are write-only and can only be pushed in from the hosting page.
		/// </summary>
		public string TitleLabel
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Label>("title").Text = value;
			}
		}
		
		/// <summary>
		/// Toggles whether the sync control is shown. It does not start or stop a sync.
		/// </summary>
		public bool SyncVisible
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Label>("sync").IsVisible = value;
			}
		}
		
		public Xamarin.Forms.Color HeaderColor
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// The color goes on the inner layout named background, not on this ContentView, so
				// only that layout's area is painted.
				this.FindByName<StackLayout>("background").BackgroundColor = value;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AiHeader()
		{
			// The XAML must be loaded before runtime setup so that named children exist.
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static AiHeader()
		{
		}
		
		#pragma warning disable 1591, 0612, 0618
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MobileTMS.Controls.AiHeader));
		}

		/// <summary>
		/// Disappearing is sent before Appearing, so the page sees the same pair of events as when
		/// it is left and shown again.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSyncTapped(object s, global::System.EventArgs e)
		{
			// The hosting page loads again, as when it appears.
			Element page = this;
			// The header must sit inside a Page: if no ancestor is one, the walk reaches a null
			// Parent and the next step throws.
			while (!(page is Page))
				page = page.Parent;
			((IPageController)page).SendDisappearing();
			((IPageController)page).SendAppearing();
		}
		
		/// <summary>
		/// The cast assumes Application.Current is the app class that defines SetLoginPage, and any
		/// other application type throws here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnLogoutTapped(object s, global::System.EventArgs e)
		{
			((Zalvalia.Mobile.App)Application.Current).SetLoginPage();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
		}
		#pragma warning restore 1591, 0612, 0618
	}
}
