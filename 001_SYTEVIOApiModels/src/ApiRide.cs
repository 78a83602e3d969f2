using System;
using System.Collections.Generic;

namespace SYTEVIO.ApiModels
{
    /// <summary>
    /// A ride with its stops; most values are write-only, and only the derived name and cities can
    /// be read.
    /// </summary>
    public class ApiRide
    {
        private int _Id;
        public int Id { set => _Id = value; }
        private bool _IsDone;
        public bool IsDone { set => _IsDone = value; }
        private string _CarLicense;
        public string CarLicense { set => _CarLicense = value; }
        private string _Number;
        public string Number { set => _Number = value; }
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
        /// Joins with single spaces, so a null or empty middle name leaves two spaces, e.g. "Jan
        /// Smit".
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
        /// Throws if no cities were set, since a null string cannot be split.
        /// </summary>
        public string FirstCity { get => _Cities.Split('#')[0]; }
        /// <summary>
        /// Cities holds '#'-separated names and may end with '#', as in "A#B#" giving "B".
        /// </summary>
        public string LastCity
        {
            get
            {
                string[] Orders = _Cities.Split('#');
                // A trailing '#' leaves an empty last element, so the one before it is taken; "A#"
                // gives "A" and "#" gives "".
                if (Orders.Length > 1 && Orders[Orders.Length-1]=="")
                    return Orders[Orders.Length - 2];
                return Orders[Orders.Length - 1];
            }
        }

        private List<ApiRideAction> _Actions;

        public List<ApiRideAction> Actions { set => _Actions = value; }
    }
    }
