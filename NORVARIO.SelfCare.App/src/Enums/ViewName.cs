namespace NORVARIO.SelfCare.App.Enums
{
    /// <summary>
    /// Names of pages, as registered for navigation.
    /// </summary>
    public static class ViewName
    {
        public const string HomeMasterDetail = "HomeMasterDetail";
    }
}
