namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A ticket of a ride, as shown on the photo page.
    /// </summary>
    public class ApiTicketSmall
    {
        private int _Id;
        public int Id { get => _Id; set => _Id = value; }
        private string _Number;
        public string Number { get => _Number; set => _Number = value; }
        private string _Description;
        public string Description { get => _Description; set => _Description = value; }
    }
}
