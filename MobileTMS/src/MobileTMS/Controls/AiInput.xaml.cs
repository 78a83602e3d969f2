/*
 * Shows a question with one answer control, either a free-text entry or a picker of fixed choices,
 * and reports the answer through a single callback. Callers set the title and an optional starting
 * value, and for choice questions an item list, which hides the entry and shows the picker. The
 * entry reports its text when editing completes or focus leaves, and the picker reports its
 * selected item when it changes. All three paths feed the same Edited action.
 */
namespace MobileTMS.Controls
{
	using System;
	using System.Collections.Generic;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jdoe/Projects/Zalvalia BV/zalvalia-tms/Zalvalia.Mobile/Zalvalia.Mo" +
			"bile/Controls/AiInput.xaml")]
	public class AiInput : global::Xamarin.Forms.ContentView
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
		/// This only fills the entry. Edited is not called, so a preset value is not reported until
		/// the user completes editing or leaves the field.
		/// </summary>
		public string QuestionValue
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Entry>("input").Text = value;
			}
		}
		
		/// <summary>
		/// Affects only the text entry; the picker stays enabled either way.
		/// </summary>
		public bool InputIsEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Entry>("input").IsEnabled = value;
			}
		}
		
		public List<string> PickerItemSource
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// With items to pick from, the picker takes the place of the text entry.
				this.FindByName<Picker>("picker").ItemsSource = value;
				// Visibility does not depend on the list's contents, so even null or an empty list
				// shows the picker and hides the entry. None of the setters shown switch the entry
				// back.
				this.FindByName<Picker>("picker").IsVisible = true;
				this.FindByName<Entry>("input").IsVisible = false;
			}
		}
		
		/// <summary>
		/// An index into the list given to PickerItemSource, so that list should be set first. For
		/// example, with three items, 2 selects the last item and -1 clears the selection.
		/// </summary>
		public int PickerItemSourceSelected
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.FindByName<Picker>("picker").SelectedIndex = value;
			}
		}
		
		/// <summary>
		/// A single callback shared by all three input handlers. It stays null until Edited is set,
		/// and while it is null the handlers skip the call.
		/// </summary>
		private Action<string> edited;

		/// <summary>
		/// Assignment replaces any earlier callback instead of adding to it as an event would, so
		/// only the last action set is ever called.
		/// </summary>
		public Action<string> Edited
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				edited = value;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AiInput()
		{
			this.InitializeComponent();
			this.__InitComponentRuntime();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static AiInput()
		{
		}
		
		#pragma warning disable 1591, 0612, 0618
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MobileTMS.Controls.AiInput));
		}

		/// <summary>
		/// Completed and Unfocused both send the entry's text, so pressing return and then leaving
		/// the field can report the same text twice. The callback must cope with repeats.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnInputCompleted(object sender, global::System.EventArgs e)
		{
			edited?.Invoke(this.FindByName<Entry>("input").Text);
		}
		
		/// <summary>
		/// Sends the text even if it did not change since the last report.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnInputUnfocused(object sender, global::Xamarin.Forms.FocusEventArgs e)
		{
			edited?.Invoke(this.FindByName<Entry>("input").Text);
		}
		
		/// <summary>
		/// SelectedItem is cast to string, which works because PickerItemSource accepts only a
		/// List&lt;string&gt;. When nothing is selected the item is null, and null is passed to the
		/// callback.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPickerChanged(object sender, global::System.EventArgs e)
		{
			edited?.Invoke((string)this.FindByName<Picker>("picker").SelectedItem);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void __InitComponentRuntime()
		{
		}
		#pragma warning restore 1591, 0612, 0618
	}
}
