/*
 * Wraps the advertisement-campaign endpoints as async methods that each forward to one shared
 * WebApiClient and return what it yields; the verb and route for each call appear only in the
 * attribute on its method. Calls about a single campaign take the campaign id as a separate
 * argument. From it and the caller's subscriber fields they build a new
 * AdvertisementCampaignRequest whose CampaignId matches the {CampaignId} placeholder in the route.
 * The class holds no state besides the client passed to its constructor.
 */
using Bravinor.A1.SelfCare.Client.Attributes;
using Bravinor.A1.SelfCare.Client.WebApi.Interfaces;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.AdvertismentCampaigns;
using System.Threading.Tasks;

namespace Bravinor.A1.SelfCare.Client.WebApi;

public class AdvertisementCampaigns : IAdvertisementCampaigns
{
    private readonly WebApiClient client;

    public AdvertisementCampaigns(WebApiClient client)
    {
        this.client = client;
    }

    [Get("AdvertisementCampaigns")]
    public async Task<AdvertisementCampaignsResponse> ListAdvertisementCampaignsBySubscriberServiceAsync(AdvertisementCampaignsRequest request)
    {
        AdvertisementCampaignsResponse response = await client.SendAsync<AdvertisementCampaignsResponse>(request);
        return response;
    }


    [Get("AdvertisementCampaigns/Notifications")]
    public async Task<NotificationsResponse> ListNotificationsAsync(NotificationsRequest request)
    {
        NotificationsResponse response = await client.SendAsync<NotificationsResponse>(request);
        return response;
    }

    [Get("AdvertisementCampaigns/{CampaignId}")]
    public async Task<AdvertisementCampaignDetailed> GetAdvertisementCampaginAsync(long campaignId, Model.RequestBase request)
    {
        // Only Service, ServiceType, Ben and Ban are copied from request, so no other value on it
        // is sent. A null request throws NullReferenceException here, before any call is made. For
        // example, campaignId 42 produces a request whose CampaignId is 42, the value the route's
        // {CampaignId} names.
        var originalRequest = new AdvertisementCampaignRequest { Service = request.Service, ServiceType = request.ServiceType, Ben = request.Ben, Ban = request.Ban, CampaignId = campaignId };


        AdvertisementCampaignDetailed response = await client.SendAsync<AdvertisementCampaignDetailed>(originalRequest);
        return response;
    }

    [Post("AdvertisementCampaigns/PushNotificationMapping")]
    public async Task SetPushNotificationMappingAsync(SetPushNotificationMappingRequest request)
    {
        await client.SendAsync(request);
    }

    [Put("AdvertisementCampaigns/{CampaignId}/notifications/PushNotificationClicked")]
    public async Task SetPushNotificationToClickedAsync(long campaignId, Bravinor.A1.SelfCare.Model.RequestBase request)
    {
        // Same copy as in GetAdvertisementCampaginAsync; the awaited call gives no result, so this
        // method returns only a completion task.
        var originalRequest = new AdvertisementCampaignRequest { Service = request.Service, ServiceType = request.ServiceType, Ben = request.Ben, Ban = request.Ban, CampaignId = campaignId };
        await client.SendAsync(originalRequest);
    }

    [Put("AdvertisementCampaigns/{CampaignId}/Notifications/NotificationLinkClicked")]
    public async Task SetNotificationLinkToClicked(long campaignId, Model.RequestBase request)
    {
        var originalRequest = new AdvertisementCampaignRequest { Service = request.Service, ServiceType = request.ServiceType, Ben = request.Ben, Ban = request.Ban, CampaignId = campaignId };
        await client.SendAsync(originalRequest);
    }
}
