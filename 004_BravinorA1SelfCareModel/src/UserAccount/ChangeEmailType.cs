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
        UserEmail
    }
}
