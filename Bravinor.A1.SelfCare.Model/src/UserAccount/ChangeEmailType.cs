namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    /// <summary>
    /// Numbers follow declaration order; append new targets rather than inserting between existing
    /// ones.
    /// </summary>
    public enum ChangeEmailType
    {
        BillEmail,
        SubscriberEmail,
        UserEmail,

        /// <summary>
        /// Other names for the three targets; each shares the value of the one it names.
        /// </summary>
        BillEmailAddress = BillEmail,
        SubscriberEmailAddress = SubscriberEmail,
        UserEmailAddress = UserEmail,
        Invoice = BillEmail,
        Subscriber = SubscriberEmail,
        User = UserEmail
    }
}
