namespace MobileTMS.Interfaces
{
    public class RotationResult
    {
        public bool Success
        {
            set
            {
                _Success = value;
            }
        }

        public bool IsLandscape
        {
            set
            {
                _IsLandscape = value;
            }
        }

        private bool _IsLandscape;
        private bool _Success;
    }



}
