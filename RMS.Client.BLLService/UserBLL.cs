/*
 * Changes a user's enabled flag by fetching the user by id, setting Enabled and sending the whole
 * record back.
 */
using RMS.Client.WcfManager;
using RMS.Server.Dto;

namespace RMS.Client.BLLService
{
    public class UserBLL
    {
        WcfManage wcfManage = WcfManage.InitWcfManage();

        public void SetUserEnabled(long id, bool IsEnabled)
        {
            UserDto info = this.wcfManage.FindUserById(id);
            // An unknown id is skipped without an error.
            if (info != null)
            {
                info.Enabled = IsEnabled;
                this.wcfManage.UpdateUser(info);
            }
        }
    }
}
