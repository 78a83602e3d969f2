namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// The weekdays a ride is scheduled on; there are no rides on Sunday.
    /// </summary>
    public class ApiDayOfWeek
    {
        private bool _Monday;
        public bool Monday { get => _Monday; set => _Monday = value; }
        private bool _Tuesday;
        public bool Tuesday { get => _Tuesday; set => _Tuesday = value; }
        private bool _Wednesday;
        public bool Wednesday { get => _Wednesday; set => _Wednesday = value; }
        private bool _Thursday;
        public bool Thursday { get => _Thursday; set => _Thursday = value; }
        private bool _Friday;
        public bool Friday { get => _Friday; set => _Friday = value; }
        private bool _Saturday;
        public bool Saturday { get => _Saturday; set => _Saturday = value; }
    }
}
