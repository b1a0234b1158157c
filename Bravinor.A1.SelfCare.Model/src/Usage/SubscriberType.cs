/*
 * Names three subscriber kinds, and PostpaidUnbilled is 0, the default value.
 */
namespace Bravinor.A1.SelfCare.Model.Usage
{    
    public enum SubscriberType
	{
		PostpaidUnbilled,
        PostpaidPreviousMonth, 
        Prepaid
	}
}
