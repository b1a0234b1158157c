/*
 * Declares async read, delete, add and update of periodical notifications, taking either a
 * RequestBase or a ChangePeriodicalNotificationRequest.
 */
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.PeriodicalNotifcations;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi.Interfaces
{
    public interface IPeriodicalNotifications
    {
        #region GetPeriodicalNotificationsAsync

        Task<PeriodicalNotification> GetPeriodicalNotificationsAsync(Model.RequestBase request);

        #endregion

        #region DeletePeriodicalNotificationsAsync

        Task DeletePeriodicalNotificationsAsync(Model.RequestBase request);

        #endregion

        #region AddPeriodicalNotificationsAsync

        /// <summary>
        /// Add and update take the same ChangePeriodicalNotificationRequest; the method chosen
        /// decides which change is made.
        /// </summary>
        Task AddPeriodicalNotificationsAsync(ChangePeriodicalNotificationRequest request);

        #endregion

        #region UpdatePeriodicalNotificationsAsync

        Task UpdatePeriodicalNotificationsAsync(ChangePeriodicalNotificationRequest request);

        #endregion
    }
}
