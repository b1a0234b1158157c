namespace Bravinor.A1.SelfCare.Model.Bills
{
    /// <summary>
    /// HTML or CSV variant of a bill or its specification.
    /// </summary>
    public class DocumentResponseModel
    {
    }
}
