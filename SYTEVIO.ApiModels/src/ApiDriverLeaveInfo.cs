/*
 * Carries the leave figures that API.GetLeaveInfo reads from the server, with each property backed
 * by its own private field.
 */
namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A driver's leave balance; Available tells whether new leave may be requested.
    /// </summary>
    public class ApiDriverLeaveInfo
    {
        private bool _Available;
        public bool Available { get => _Available; set => _Available = value; }
        /// <summary>
        /// The amounts are decimal, so fractional values keep their exact base-ten value rather
        /// than a binary approximation.
        /// </summary>
        private decimal _Remaining;
        public decimal Remaining { get => _Remaining; set => _Remaining = value; }
        private decimal _Recovery;
        public decimal Recovery { get => _Recovery; set => _Recovery = value; }
        private decimal _Overdue;
        public decimal Overdue { get => _Overdue; set => _Overdue = value; }
        private decimal _UsedThisYear;
        public decimal UsedThisYear { get => _UsedThisYear; set => _UsedThisYear = value; }
    }
}
