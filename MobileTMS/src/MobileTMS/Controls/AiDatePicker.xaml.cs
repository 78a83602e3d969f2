/*
 * Wraps a view loaded from its XAML markup and lets callers set the text of the label named title
 * inside it. The title goes into the view but cannot be read back through this class.
 */
namespace MobileTMS.Controls
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mo" +
			"bile/Controls/AiDatePicker.xaml")]
	public class AiDatePicker : global::Xamarin.Forms.ContentView
	{
		/// <summary>
		/// Write-only: there is no getter, so the title cannot be read back here. FindByName looks
		/// the label up by its XAML name on every set, and it finds it only after the constructor
		/// has loaded the markup.
		/// </summary>
		public string QuestionTitle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Label>("title").Text = value;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AiDatePicker()
		{
			// Loading the markup has to come first, because the named elements that the property
			// setters look up exist only after it.
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static AiDatePicker()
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
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MobileTMS.Controls.AiDatePicker));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
		}
		#pragma warning restore 1591, 0612, 0618
	}
}
