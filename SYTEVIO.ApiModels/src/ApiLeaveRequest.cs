using System;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A driver's request for leave from one date to another.
    /// </summary>
    public class ApiLeaveRequest
    {
        private DateTime _DateOfRequest;
        public DateTime DateOfRequest { get => _DateOfRequest; set => _DateOfRequest = value; }
        private DateTime _FromDate;
        public DateTime FromDate { get => _FromDate; set => _FromDate = value; }
        private DateTime _ToDate;
        public DateTime ToDate { get => _ToDate; set => _ToDate = value; }
    }
}
