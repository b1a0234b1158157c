/*
 * Lead for a Kombo offer: contact first and last name, email, phone, a comment and a source, on
 * top of the base request.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class StoreKomboLeadsRequest : RequestBase
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string ContactPhoneNumber { get; set; }
        public string Comment { get; set; }
        public string Source { get; set; }

        public override string ToString()
        {
            // Null fields show as empty quotes, because string concatenation treats null as empty.
            return base.ToString() + " FirstName: '" + FirstName + "', LastName: '" + LastName + "', Email: '" + Email + "' ContactPhoneNumber: '" + ContactPhoneNumber + "' Comment: '" + Comment +"' Source: '"+Source+"'";
        }
    }
    }
