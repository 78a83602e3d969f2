/*
 * Contract for rotating the image at a file path, returning a RotationResult.
 */
namespace MobileTMS.Interfaces
{
    public interface IImageRotationService
    {
        RotationResult Rotate(string path);
    }
}
