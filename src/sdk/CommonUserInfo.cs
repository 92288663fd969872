/*
 * Groups seven string fields for a user, including uid, name, token, timestamp and sign, all set
 * to empty strings rather than null.
 */
using LitJson;
namespace sdk
{
    public class CommonUserInfo
    {
        public string rlt;
        public string uid;
        public string userName;
		public string token;
		public string timeStamp;
		public string msg;
		public string sign;


		public CommonUserInfo ()
		{
			rlt = "";
			uid = "";
			userName = "";
			token = "";
			timeStamp = "";
			msg = "";
			sign = "";
		}
    }
}
