/*
 * Lists login outcomes with explicit values zero to five, which keeps their serialized numbers
 * stable.
 */
using System;

namespace Server.Dto
{
    [Serializable]
    public enum UserLoginStatusDto
    {
      
        UnLogin = 0,
        UserNameError = 1,
        UserPasswordError = 2,
        UserLocked = 3,
        UserHaveLogin = 4,
        LoginSuccessful = 5
    }
}
