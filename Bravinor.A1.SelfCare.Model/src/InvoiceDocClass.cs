namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// Document class of an invoice (Payment.InvoiceDocumentClass).
    /// </summary>
    public enum InvoiceDocClass
    {
    }
}
