namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// The token can be read back; the name can only be assigned.
    /// </summary>
    public class ApiAuthenticationResult
    {
        private string _Token;
        public string Token { get => _Token; set => _Token = value; }
        private string _Name;
        public string Name { set => _Name = value; }
    }
}
