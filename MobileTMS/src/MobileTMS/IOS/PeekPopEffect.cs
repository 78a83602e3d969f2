using System;
using Xamarin.Forms;

[assembly: Dependency(typeof(MobileTMS.IOS.PeekPopEffect))]

namespace MobileTMS.IOS
{
    /// <summary>
    /// Opens the page whose type the pressed element carries as its CommandParameter.
    /// </summary>
    public class PeekPopEffect : Effects.ForceTouch.IPeekPopEffect
    {
        public void ShowPopup(object sender)
        {
            var page = (Page)Activator.CreateInstance((Type)((ImageButton)sender).CommandParameter);
            Application.Current.MainPage.Navigation.PushAsync(page);
        }
    }
}
