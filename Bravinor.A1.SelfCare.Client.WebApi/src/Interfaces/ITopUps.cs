namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    using System.IO;
    using System.Threading.Tasks;

    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.TopUps;

    /// <summary>
    /// The i top ups.
    /// </summary>
    public interface ITopUps
    {
        /// <summary>
        /// The get top ups async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<TopUpsModel> GetTopUpsAsync(TopUpsFilter request);

        /// <summary>
        /// The top up transfer async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<OrderResult> TopUpTransferAsync(TopUpTransferRequest request);

        /// <summary>
        /// The top up transfer validate async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task TopUpTransferValidateAsync(TopUpTransferRequest request);

        /// <summary>
        /// The top up voucher async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<OrderResult> TopUpVoucherAsync(TopUpVoucherRequest request);

        /// <summary>
        /// The top up voucher anonymous async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<OrderResult> TopUpVoucherAnonymousAsync(TopUpVoucherAnonymousRequest request);

        /// <summary>
        /// The top up voucher validate async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task TopUpVoucherValidateAsync(TopUpVoucherRequest request);

        /// <summary>
        /// The top up voucher validate anonymous async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task TopUpVoucherValidateAnonymousAsync(TopUpVoucherAnonymousRequest request);

        /// <summary>
        /// The create top up bill pdf async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<Stream> CreateTopUpBillPdfAsync(CreateTopUpBillPdfRequest request);

        /// <summary>
        /// The create top up bill pdf anonymous async.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<Stream> CreateTopUpBillPdfAnonymousAsync(CreateTopUpBillPdfAnonymousRequest request);

        /// <summary>
        /// The top up concurrent csv.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        Task<ConcurentCsvResponse> TopUpConcurrentCsv(ConcurrentCsvRequest request);
    }
}
