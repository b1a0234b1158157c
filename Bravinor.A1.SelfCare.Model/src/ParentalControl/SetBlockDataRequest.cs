/*
 * Turns data blocking on or off, with a NotMaster code; ToString appends BlockData to the base
 * text.
 */
using System.ComponentModel.DataAnnotations;


namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class SetBlockDataRequest : RequestBase
    {
        public const string NotMaster = "NotMaster";

        public bool BlockData { get; set; }

        public override string ToString() => $"{base.ToString()}, BlockData '{BlockData}'";
    }
}
