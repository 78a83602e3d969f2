/*
 * Models a ride with its identifiers, vehicle, contact, charter and fleet details, a list of
 * actions, customer, start and end locations, stage, route and source. Several values are
 * write-only and surface only through derived getters: Name joins the three name parts, and
 * FirstCity and LastCity pick entries from the '#'-separated cities string. Those getters read the
 * backing fields directly, so they reflect whatever was last assigned.
 */
using System;
using System.Collections.Generic;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A ride with its stops; the values the app shows can be read, the others are write-only.
    /// </summary>
    public class ApiRide
    {
        private int _Id;
        public int Id { get => _Id; set => _Id = value; }
        private bool _IsDone;
        public bool IsDone { set => _IsDone = value; }
        private string _CarLicense;
        public string CarLicense { set => _CarLicense = value; }
        private string _Number;
        public string Number { get => _Number; set => _Number = value; }
        private string _Cities;
        public string Cities { set => _Cities = value; }

        private string _CountryCode;
        public string CountryCode { set => _CountryCode = value; }
        private string _FirstName;
        public string FirstName { set => _FirstName = value; }
        private bool _IsCharter;
        public bool IsCharter { set => _IsCharter = value; }
        private string _CharterName;
        public string CharterName { set => _CharterName = value; }
        private string _MiddleName;
        public string MiddleName { set => _MiddleName = value; }
        private string _LastName;
        public string LastName { set => _LastName = value; }
        /// <summary>
        /// Joins the parts with single spaces whatever their content, so a null middle name leaves
        /// two spaces, e.g. "Ann" + null + "Lee" gives "Ann  Lee".
        /// </summary>
        public string Name { get => _FirstName + " " + _MiddleName + " " + _LastName; }
        private string _Telephone;
        public string Telephone { set => _Telephone = value; }
        private string _TempComp1;
        public string TempComp1 { set => _TempComp1 = value; }
        private string _TempComp2;
        public string TempComp2 { set => _TempComp2 = value; }
        private DateTime _StartRide;
        public DateTime StartRide { set => _StartRide = value; }
        private bool _UsingFleet;
        public bool UsingFleet { set => _UsingFleet = value; }

        /// <summary>
        /// Returns the text before the first '#', or the whole string when there is none, e.g.
        /// "Paris#Lyon#" gives "Paris"; Cities must be assigned first, since Split on a null field
        /// throws.
        /// </summary>
        public string FirstCity { get => _Cities.Split('#')[0]; }
        public string LastCity
        {
            get
            {
                // A trailing '#' leaves an empty last element, e.g. "Paris#Lyon#" splits into
                // "Paris", "Lyon" and "", so the one before it is returned; "Paris#Lyon" gives
                // "Lyon" the same way.
                string[] cities = _Cities.Split('#');
                // The length check stops indexing before the start: "" splits into one empty
                // element, which is returned as is.
                if (cities.Length > 1 && cities[cities.Length-1]=="")
                    return cities[cities.Length - 2];
                return cities[cities.Length - 1];
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so adding to it changes this ride's actions.
        /// </summary>
        private List<ApiRideAction> _Actions;

        public List<ApiRideAction> Actions { get => _Actions; set => _Actions = value; }

        private ApiCustomer _Customer;
        public ApiCustomer Customer { get => _Customer; set => _Customer = value; }
        private ApiLocation _StartLocation;
        public ApiLocation StartLocation { get => _StartLocation; set => _StartLocation = value; }
        private ApiLocation _EndLocation;
        public ApiLocation EndLocation { get => _EndLocation; set => _EndLocation = value; }
        private ApiStage _Stage;
        public ApiStage Stage { get => _Stage; set => _Stage = value; }
        private ApiRoute _Route;
        public ApiRoute Route { get => _Route; set => _Route = value; }
        private RideSource _Source;
        public RideSource Source { get => _Source; set => _Source = value; }
        private bool _ActionCully;
        public bool ActionCully { get => _ActionCully; set => _ActionCully = value; }
        private string _Subject;
        public string Subject { get => _Subject; set => _Subject = value; }
        private string _Date_Comment;
        public string Date_Comment { get => _Date_Comment; set => _Date_Comment = value; }
        private DateTime _ExpectedDepature;
        public DateTime ExpectedDepature { get => _ExpectedDepature; set => _ExpectedDepature = value; }
        private TimeSpan _ExpectedDuration;
        public TimeSpan ExpectedDuration { get => _ExpectedDuration; set => _ExpectedDuration = value; }
        private string _RideDetailName;
        public string RideDetailName { get => _RideDetailName; set => _RideDetailName = value; }
    }
    }
