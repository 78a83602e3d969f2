/*
 * Holds a question label and a text entry, both declared in XAML, and exposes write-only
 * properties that push a title and a value into them by element name. Values only go into the
 * view; this class offers no way to read back what the user typed.
 */
namespace MobileTMS.Controls
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mo" +
			"bile/Controls/AiDecimalInput.xaml")]
	public class AiDecimalInput : global::Xamarin.Forms.ContentView
	{
		public string QuestionTitle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Label>("title").Text = value;
			}
		}
		
		/// <summary>
		/// The value arrives as a string and is put into the entry named value unchanged. No
		/// decimal parsing, rounding or formatting happens here, so any text the caller passes is
		/// shown as is.
		/// </summary>
		public string QuestionValue
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Entry>("value").Text = value;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AiDecimalInput()
		{
			// Must run before any property setter is used, because FindByName finds nothing until
			// the markup is loaded.
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static AiDecimalInput()
		{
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
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MobileTMS.Controls.AiDecimalInput));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
		}
		#pragma warning restore 1591, 0612, 0618
	}
}
