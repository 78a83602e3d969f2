namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// Only setters are exposed, so the token and name can be assigned here but not read back
    /// through this type.
    /// </summary>
    public class ApiAuthenticationResult
    {
        private string _Token;
        public string Token { set => _Token = value; }
        private string _Name;
        public string Name { set => _Name = value; }
    }
}
