namespace MobileTMS
{
    /// <summary>
    /// Platform camera light: switches the torch on or off.
    /// </summary>
    public interface IPhotoHandler
    {
        void ToggleFlash();
    }
}
