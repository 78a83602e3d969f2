namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// The customer a ride is driven for.
    /// </summary>
    public class ApiCustomer
    {
        private string _Name;
        public string Name { get => _Name; set => _Name = value; }
    }
}
