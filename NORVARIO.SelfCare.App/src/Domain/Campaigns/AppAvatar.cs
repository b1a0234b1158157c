/*
 * Groups a cached avatar image with its numeric id and avatar type in public fields.
 */
using Bravinor.A1.SelfCare.Model.Tribes;
using FFImageLoading.Forms;

namespace NORVARIO.SelfCare.App.Domain.Campaigns
{
    public class AppAvatar
    {
        public CachedImage Avatar;
        public int AvatarId;
        public AvatarType AvatarType;

    }
}
