namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// Groups of bill type ids, named after their members: O214O215O216O217O218 are the types with
    /// an SMS due-date reminder, O216O218 the ones sent by e-mail. Used as converter parameters and
    /// with Contains.
    /// </summary>
    public static class BillTypeEnum
    {
        public static readonly string[] O214O215O216O217O218 = { "O214", "O215", "O216", "O217", "O218" };

        public static readonly string[] O216O218 = { "O216", "O218" };
    }
}
