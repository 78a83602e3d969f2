namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A start or end location of a ride: its name, short code and the text shown for it.
    /// </summary>
    public class ApiLocation
    {
        private string _Name;
        public string Name { get => _Name; set => _Name = value; }
        private string _Code;
        public string Code { get => _Code; set => _Code = value; }
        private string _Display;
        public string Display { get => _Display; set => _Display = value; }
    }
}
