using System;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// One stage of a ride's route; DateTime.MinValue marks a time that was never set.
    /// </summary>
    public class ApiStage
    {
        private DateTime _Eta;
        public DateTime Eta { get => _Eta; set => _Eta = value; }
        private DateTime _PlannedDateTime;
        public DateTime PlannedDateTime { get => _PlannedDateTime; set => _PlannedDateTime = value; }
        private string _Number;
        public string Number { get => _Number; set => _Number = value; }
        private ApiStageType _Type;
        public ApiStageType Type { get => _Type; set => _Type = value; }
        private bool _Replaced;
        public bool Replaced { get => _Replaced; set => _Replaced = value; }
        private string _Place;
        public string Place { get => _Place; set => _Place = value; }
        private bool _IsPartner;
        public bool IsPartner { get => _IsPartner; set => _IsPartner = value; }
    }

    /// <summary>
    /// The type of a stage or ride action; Color is "AARRGGBB", alpha first.
    /// </summary>
    public class ApiStageType
    {
        private string _Description;
        public string Description { get => _Description; set => _Description = value; }
        private string _Color;
        public string Color { get => _Color; set => _Color = value; }
        private string _Shorthand;
        public string Shorthand { get => _Shorthand; set => _Shorthand = value; }
    }
}
