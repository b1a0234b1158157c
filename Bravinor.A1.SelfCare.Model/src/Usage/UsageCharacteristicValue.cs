/*
 * Describes one usage characteristic with its type, unit, source, spent and total volumes and
 * refresh time.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class UsageCharacteristicValue
    {
        public const string CallsInsideObratra = "CallsInsideObratra";

        public string CharacteristicType { get; set; }

        public string CharacteristicDescription { get; set; }

        public string CharacteristicUnit { get; set; }

        public string Source { get; set; }

        public double SpentVolume { get; set; }

        /// <summary>
        /// Shows no decimals and rounds to the nearest whole number: 12.6 shows as "13".
        /// </summary>
        public string SpentVolumeFormated 
        { 
            get 
            { 
                return String.Format("{0:0}", this.SpentVolume); 
            } 
        }

        public DateTime? RefreshTime { get; set; }

        public double TotalVolume { get; set; }
    }
}
