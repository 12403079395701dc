/*
 * Holds the settings that map one model variable to an output tag, as ten string properties tagged
 * with Display names and orders from 1 to 10.
 */
using PriraRix.Utility;
using System;
using System.Windows.Forms;

namespace PriraRix
{
    class OutputTagModel
    {
        [Display(Name = "Variable Name", Order = 1)]
        public string VariableName { get; set; }

        /// <summary>
        /// Shown as "Units in model" and kept apart from AOLUnits, which is shown as plain "Units",
        /// and from TagUnits, so all three units are stored separately.
        /// </summary>
        [Display(Name = "Units in model", Order = 2)]
        public string AUUnits { get; set; }

        [Display(Name = "Units", Order = 3)]
        public string AOLUnits { get; set; }

        [Display(Name = "Tag Name", Order = 4)]
        public string TagName { get; set; }

        [Display(Name = "Description", Order = 5)]
        public string TagDescription { get; set; }

        [Display(Name = "Physical Type", Order = 6)]
        public string TagPhysicalType { get; set; }

        [Display(Name = "Tag Units", Order = 7)]
        public string TagUnits { get; set; }

        /// <summary>
        /// A string rather than a bool, so it holds whatever text the row carries.
        /// </summary>
        [Display(Name = "Output to IMS", Order = 8)]
        public string OutputtoIMS { get; set; }

        [Display(Name = "CIMIO device", Order = 9)]
        public string CIMIODevice { get; set; }

        [Display(Name = "CIMIO Source", Order = 10)]
        public string CIMIOSource { get; set; }
        
    }
}
