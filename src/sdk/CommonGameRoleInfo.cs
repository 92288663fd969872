/*
 * Groups eight string fields describing a game role: its server, name, ID, balance, VIP level,
 * level and party. The constructor sets each field to an empty string, so none starts out null.
 */
using LitJson;
namespace sdk
{
    public class CommonGameRoleInfo
    {
        public string serverName;
        public string serverID;
        public string gameRoleName;
        public string gameRoleID;
        public string gameRoleBalance;
        public string vipLevel;
        public string gameRoleLevel;
        public string partyName;

		public CommonGameRoleInfo ()
		{
			serverName = "";
			serverID = "";
			gameRoleName = "";
			gameRoleID = "";
			gameRoleBalance = "";
			vipLevel = "";
			gameRoleLevel = "";
			partyName = "";
		}
    }
}
