/*
 * Holds two flags, Success and IsLandscape. Each is a plain read-write property over its own
 * private field, with no checks or change notification, and both start as false.
 */
namespace MobileTMS.Interfaces
{
    public class RotationResult
    {
        public bool Success
        {
            get
            {
                return _Success;
            }
            set
            {
                _Success = value;
            }
        }

        public bool IsLandscape
        {
            get
            {
                return _IsLandscape;
            }
            set
            {
                _IsLandscape = value;
            }
        }

        private bool _IsLandscape;
        private bool _Success;
    }



}
