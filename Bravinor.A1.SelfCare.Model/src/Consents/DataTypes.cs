namespace Bravinor.A1.SelfCare.Model.Consents
{
    /// <summary>
    /// Data type of a consent attribute; serialised by name.
    /// </summary>
    public enum DataTypes
    {
    }
}
