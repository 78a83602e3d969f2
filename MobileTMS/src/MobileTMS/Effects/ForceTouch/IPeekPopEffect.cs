namespace MobileTMS.Effects.ForceTouch
{
    /// <summary>
    /// Platform peek-pop: opens the page that the pressed element stands for.
    /// </summary>
    public interface IPeekPopEffect
    {
        void ShowPopup(object sender);
    }
}
