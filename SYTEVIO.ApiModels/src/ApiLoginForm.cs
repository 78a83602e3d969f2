namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// The login sent to the server, with the factory and the app's version.
    /// </summary>
    public class ApiLoginForm
    {
        private int _Factory_Id;
        public int Factory_Id { get => _Factory_Id; set => _Factory_Id = value; }
        private string _Username;
        public string Username { get => _Username; set => _Username = value; }
        private string _Password;
        public string Password { get => _Password; set => _Password = value; }
        private int _Version;
        public int Version { get => _Version; set => _Version = value; }
    }
}
