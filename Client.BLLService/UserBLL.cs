/*
 * Changes a user's enabled flag through the service.
 */
using Client.WcfManager;
using Server.Dto;

namespace Client.BLLService
{
    public class UserBLL
    {
        private WcfManage wcfManage = WcfManage.InitWcfManage();

        public void SetUserEnabled(long id, bool IsEnabled)
        {
            UserDto user = wcfManage.FindUserById(id);
            // An unknown id leaves nothing changed; otherwise the whole fetched record is sent
            // back.
            if (user != null)
            {
                user.Enabled = IsEnabled;
                wcfManage.UpdateUser(user);
            }
        }
    }
}
