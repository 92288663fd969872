/*
 * Works out the game's server and download URLs for the current channel and reports the result
 * through loadCallback. Init reads channel settings from an INI parser, lets non-empty
 * JARUtilTools channel values replace them, and fills the version-path templates once. LoadUrlXml
 * either switches straight to the _Green login URLs when isGreenTime holds, or starts GetUrlXml,
 * which downloads the channel XML with retries and passes its text to ParseUrlXML. ParseUrlXML
 * sets the login server, expands each %LoginServer% token through GetSaveUrl, applies XML
 * overrides in a fixed order, and copies the version URLs into AssetLoaderMgr. All URL state lives
 * in public static fields that other code reads directly.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using SimpleJSON;
using MonoXML;
using assetloader;
using object_c;
using sdk.local;
using Utils;

namespace sdk{
    /// <summary>
    /// Exposed to Lua through SLua. Members marked DoNotToLua are left out of the binding, so
    /// unmarked statics such as Q_ID, LoginUrl and ChongZhiUrl are the ones scripts can reach.
    /// </summary>
    [SLua.CustomExLuaClass]
    public class SDKManager : Singleton<SDKManager> {
		/// <summary>
		/// Set on the first Init call so that later calls return at once. Init rewrites the URL
		/// templates in place, so a second pass would find no {0} left to fill.
		/// </summary>
		[SLua.DoNotToLua]
		public static bool bInited = false;
		/// <summary>
		/// GetUrlXml checks this after each request and wait, and stops without firing loadCallback
		/// when it is true. Each GetUrlXml run resets it to false first, so it only has an effect
		/// if it is set while that run is still pending.
		/// </summary>
		[SLua.DoNotToLua]
		public static bool bUpdateServreTimedOut = false;
		/// <summary>
		/// Set just before ParseUrlXML runs, so it means the download returned a non-empty body,
		/// not that parsing succeeded. Each GetUrlXml run resets it to false.
		/// </summary>
		[SLua.DoNotToLua]
		public static bool bLoadSDKManagerSuccess = false;
		/// <summary>
		/// Read from the INI "appstore" key. isGreenTime only looks at the green time when this is
		/// true, reading it through isAppStoreVersion.
		/// </summary>
		[SLua.DoNotToLua]
        public static bool bAppStore = false;
        /// <summary>
        /// Becomes true when LoadUrlXml or DoseGoToGreenServer swaps the login URLs to their _Green
        /// forms. No code here sets it back to false.
        /// </summary>
        [SLua.DoNotToLua]
        public static bool bGreenBag = false;

		/// <summary>
		/// The errorCode values used here are: 0 for success; 10 for success after switching to the
		/// _Green login URLs; 1 to 3 for a missing, failed or empty response; 4 for XML that will
		/// not parse; and 5 when the XML has no version_default entry.
		/// </summary>
		[SLua.DoNotToLua]
		public delegate void delegateLoadComplete(bool result, int errorCode);
		[SLua.DoNotToLua]
		public delegateLoadComplete loadCallback; //加载SDK配置表完毕后的回调
        
        /// <summary>
        /// Q_ID starts from the INI "qid" key and can be replaced by JARUtilTools.CSJ_QID or by a
        /// "Q_ID" XML entry. If int.TryParse fails on either, the value becomes 0.
        /// </summary>
        public static int Q_ID = 0;
		public static int S_QID = 0;
		/// <summary>
		/// Only version_window, version_test and version_green keep their own server folder in
		/// Init. Every other value, including a channel name taken from JARUtilTools, is formatted
		/// into the version_official folder.
		/// </summary>
		public static string CurSDK = "version_official";
		[SLua.DoNotToLua]
		public static string APKName = "TaFang_Official";
        /// <summary>
        /// {0} is the server folder and {1} is the XML file name, both filled in by Init. GetUrlXml
        /// requests the result.
        /// </summary>
        [SLua.DoNotToLua]
        public static string url_paths = "http://update-server.example/VERSION_CAKE/{0}/{1}";
		[SLua.DoNotToLua]
		public static string LuaXiaZaiURL = "http://update-server.example/VERSION_CAKE/{0}/";
		[SLua.DoNotToLua]
		public static string VersionXMLUrl = "http://update-server.example/VERSION_CAKE/{0}/version.xml";
		[SLua.DoNotToLua]
		public static string VersionDownloadUrl = "http://update-server.example/VERSION_CAKE/{0}/";
		[SLua.DoNotToLua]
		public static string CacheDownloadUrl = "http://update-server.example/VERSION_CAKE/{0}/";
		/// <summary>
		/// Stays empty until the XML has a PackageDownloadUrl entry. If that entry has no ".apk",
		/// APKName plus ".apk" is appended to it.
		/// </summary>
		[SLua.DoNotToLua]
		public static string PackageDownloadUrl = "";
		[SLua.DoNotToLua]
		public static string PackageDownloadWeb = "";
			
        /// <summary>
        /// The _Green URLs are built once when the class initialises, from
        /// ClientDefine.LOGIN_SERVER_GREEN, and contain no placeholder. LoadUrlXml and
        /// DoseGoToGreenServer copy them over the matching public fields. The notice URL uses a
        /// different path from NoticeStrUrl.
        /// </summary>
        static string LoginUrl_Green = "http://" + ClientDefine.LOGIN_SERVER_GREEN + "/index/loginByOpenid";
        static string AutoLoginUrl_Green = "http://" + ClientDefine.LOGIN_SERVER_GREEN + "/index/loginByOpenid";
        static string FastLoginUrl_Green = "http://" + ClientDefine.LOGIN_SERVER_GREEN + "/index/loginByOpenid";
        static string AccountLoginUrl_Green = "http://" + ClientDefine.LOGIN_SERVER_GREEN + "/index/loginByOpenid";
        static string AccountRegistURL_Green = "http://" + ClientDefine.LOGIN_SERVER_GREEN + "/index/loginByOpenid";
        static string NoticeStrUrl_Green = "http://" + ClientDefine.LOGIN_SERVER_GREEN + "/GameAnnounce/getAdsKey/qid/";
		[SLua.DoNotToLua]
		public static string VideoReportUrl = "http://%LoginServer%/ads/otherAdsCallBack";
        /// <summary>
        /// Each %LoginServer% template cannot be used until ParseUrlXML passes it through
        /// GetSaveUrl, which puts the login host in place of the token.
        /// </summary>
        public static string LoginUrl = "http://%LoginServer%/index/loginByOpenid";
		public static string AutoLoginUrl = "http://%LoginServer%/index/loginByOpenid";
		public static string FastLoginURL = "http://%LoginServer%/index/loginByOpenid";
		[SLua.DoNotToLua]
		public static string SaveLastLoginServerURL = "http://%LoginServer%/userdata.php?uid=";
		public static string AccountLoginURL = "http://%LoginServer%/index/loginByOpenid";
		public static string AccountRegistURL = "http://%LoginServer%/user/register";
		public static string AccountBindURL = "http://%LoginServer%/index/bindWx";
		[SLua.DoNotToLua]
		public static string ResetPasswordURL = "http://%LoginServer%/index.php/user/forgetpwd";
		[SLua.DoNotToLua]
		public static string VerificationCodeURL = "http://%LoginServer%/user/getcode";
		[SLua.DoNotToLua]
		public static string ShareWebURL = "http://%LoginServer%/index/getShareUrl?from=1&char_id=";
		public static string SharePicURL = "http://%LoginServer%/index/getShareTypeUrl";
		[SLua.DoNotToLua]
		public static string FriendGroupInviteURL = "http://%LoginServer%/geturl/quan";
        public static string ChongZhiUrl = "http://%LoginServer%/pay/index";
		[SLua.DoNotToLua]
		public static string AudioUpUrl = "http://%LoginServer%/user/uploadaudio";
		[SLua.DoNotToLua]
		public static string AudioSaveUrl = "http://%LoginServer%/Uploads/audio";
		[SLua.DoNotToLua]
		public static string ChongZhiCallbackUrl = "";
		public static string NoticeStrUrl = "http://%LoginServer%/Index/getAnnounceList";
		[SLua.DoNotToLua]
		public static string ActivesListUrl = "http://%LoginServer%/GameAnnounce/actives";

		/// <summary>
		/// These flags guard initToolSDK and initCommonSDK so that each runs its body only once.
		/// </summary>
		[SLua.DoNotToLua]
		public static bool _toolSDKInited = false;
		[SLua.DoNotToLua]
		public static bool _commonSDKInited = false;

        /// <summary>
        /// ADUrl, RemoteConfigUrl, AccountOneUrl, AccountTwoUrl and RiskURL are expanded by
        /// GetSaveUrl in ParseUrlXML like the fields above.
        /// </summary>
        public static string ADUrl = "http://%LoginServer%/GameAnnounce/getAdsKey/qid/";
		public static string RemoteConfigUrl = "http://%LoginServer%/game/getGameConfigJson/";
        public static string AccountOneUrl = "http://%LoginServer%/click/adsCallback";
        public static string AccountTwoUrl = "http://%LoginServer%/click/areaClick";
        public static string RiskURL = "http://%LoginServer%/game/getRisk";

        /// <summary>
        /// Defaults to "NO" and is only replaced by an XML entry named GoToGreenServer.
        /// </summary>
        [SLua.DoNotToLua]
        public static string GoToGreenServer = "NO";

		/// <summary>
		/// Exactly "1" turns on UtilTools logging at the end of ParseUrlXML. Any other value leaves
		/// logging as it was.
		/// </summary>
		public static string ShowLog = "0";

		/// <summary>
		/// -1 means no LoginType entry was parsed. Any other value is copied into
		/// ClientDefine._LoginType once parsing ends.
		/// </summary>
		public static int LoginType = -1;

        
		[SLua.DoNotToLua]
		public static void Init(PellaViaGame_INIParser ini){
			if (bInited)
				return;
			bInited = true;
			
			// platform/name chooses the INI section. Every other key is then read from the section
			// named by CurSDK.
			CurSDK = ini.ReadValue("platform", "name", "version_official");
			Q_ID = ini.ReadValue(CurSDK, "qid", 0);
			S_QID = ini.ReadValue(CurSDK, "sqid", 0);
			APKName = ini.ReadValue(CurSDK, "apkname", "BuYu_Official");
			string xmlFile = ini.ReadValue(CurSDK, "xmlfile", "SDKManager.xml");
			bAppStore = ini.ReadValue(CurSDK, "appstore", false);
            
            // JARUtilTools channel values apply only outside the three local builds, and an empty
            // value keeps the INI one. CurSDK may become the channel name here, so the check below
            // tests the updated name.
            if(!CurSDK.Equals("version_window") && !CurSDK.Equals("version_test") && !CurSDK.Equals("version_green"))
            {
			    if (!string.IsNullOrEmpty(JARUtilTools.Channel_Name))
			    {
				    CurSDK = JARUtilTools.Channel_Name;
			    }
			    if (!string.IsNullOrEmpty(JARUtilTools.CSJ_QID))
			    {
				    // int.TryParse writes 0 when it fails, so a non-numeric channel value clears
				    // the INI qid instead of keeping it.
				    int.TryParse(JARUtilTools.CSJ_QID, out Q_ID);
			    }
			    if (!string.IsNullOrEmpty(JARUtilTools.Channel_SQID))
			    {
				    int.TryParse(JARUtilTools.Channel_SQID, out S_QID);
			    }
			    if (!string.IsNullOrEmpty(JARUtilTools.Channel_ApkName))
			    {
				    APKName = JARUtilTools.Channel_ApkName;
			    }
			    if (!string.IsNullOrEmpty(JARUtilTools.Channel_XmlFile))
			    {
				    xmlFile = JARUtilTools.Channel_XmlFile;
			    }
            }

            // For example, CurSDK "version_test" with xmlFile "SDKManager.xml" makes url_paths end
            // in "VERSION_CAKE/version_test/SDKManager.xml".
            if (CurSDK == "version_window" || CurSDK == "version_test" || CurSDK == "version_green")
            {
                url_paths = string.Format(url_paths, CurSDK, xmlFile);
                LuaXiaZaiURL = string.Format(LuaXiaZaiURL, CurSDK);
                VersionXMLUrl = string.Format(VersionXMLUrl, CurSDK);
                VersionDownloadUrl = string.Format(VersionDownloadUrl, CurSDK);
                CacheDownloadUrl = string.Format(CacheDownloadUrl, CurSDK);
            }
            else
            {
                // Any other name, such as a channel name "chan_a", still resolves to the
                // version_official folder. The XML file name is still the one chosen above.
                url_paths = string.Format(url_paths, "version_official", xmlFile);
                LuaXiaZaiURL = string.Format(LuaXiaZaiURL, "version_official");
                VersionXMLUrl = string.Format(VersionXMLUrl, "version_official");
                VersionDownloadUrl = string.Format(VersionDownloadUrl, "version_official");
                CacheDownloadUrl = string.Format(CacheDownloadUrl, "version_official");
            }
		}
		
		void Awake(){
			
        }
        /// <summary>
        /// Only applies to app-store builds. It reads a JSON time from the native ObjectCInterface
        /// call and returns true while the local clock is still before that moment.
        /// </summary>
        bool isGreenTime()
        {
            if (isAppStoreVersion())
            {
                string s = ObjectCInterface.octocsharp_GetGreenTime();
                // An empty string means no green time is set, so the normal XML download path is
                // taken.
                if (s.Length == 0)
                {
                    return false;
                }
                JSONObject json_obj = new JSONObject(s);
                Dictionary<string, string> ltime_dict = json_obj.ToDictionary();
                // A missing key throws KeyNotFoundException and a non-numeric value throws
                // FormatException. Neither is caught here, so both reach LoadUrlXml.
                DateTime greenTime = new DateTime(
                    int.Parse(ltime_dict["y"]),
                    int.Parse(ltime_dict["m"]),
                    int.Parse(ltime_dict["d"]),
                    int.Parse(ltime_dict["h"]),
                    int.Parse(ltime_dict["min"]),
                    int.Parse(ltime_dict["s"]));
                // For example, if the green time is 12:00:00 and the local time is 11:59:00,
                // offset is -60 and the method returns true. At 12:00:01 offset is 1 and it
                // returns false.
                double offset = (DateTime.Now - greenTime).TotalSeconds;
                Debug.Log("green time offset = " + offset.ToString());
                if (offset < 0)
                {
                    return true;
                }
            }
            return false;
        }

		//加载SDK配置表
		[SLua.DoNotToLua]
		public void LoadUrlXml(){
            Debug.Log("CurSDK-------------->" + CurSDK);
            if(isGreenTime())
            {
                // This branch skips the download. The AssetLoaderMgr URLs are the Init-formatted
                // ones, and the %LoginServer% fields other than the six replaced below stay
                // unexpanded.
                AssetLoaderMgr.VersionXMLUrl = VersionXMLUrl;
			    AssetLoaderMgr.VersionDownloadUrl = VersionDownloadUrl;
			    AssetLoaderMgr.CacheDownloadUrl = CacheDownloadUrl;

                LoginUrl = LoginUrl_Green;
                AutoLoginUrl = AutoLoginUrl_Green;
                FastLoginURL = FastLoginUrl_Green;
                AccountLoginURL = AccountLoginUrl_Green;
                AccountRegistURL = AccountRegistURL_Green;
                NoticeStrUrl = NoticeStrUrl_Green;

                bGreenBag = true;
                ExecuteLoadCallback(true, 10);
            }
            else
            {
			    // The coroutine is started by its name as a string, so renaming GetUrlXml breaks
			    // this call only at run time.
			    StartCoroutine("GetUrlXml");
            }
		}
		
		IEnumerator GetUrlXml(){
            
            bUpdateServreTimedOut = false;
            bLoadSDKManagerSuccess = false;
            // Appending the client time as p makes each attempt's URL different from the last.
            string url = url_paths + "?p=" + UtilTools.GetClientTime().ToString();
            WWW www = new WWW(url);
            yield return www;

            // If the flag was set while the request was pending, the coroutine stops without
            // firing loadCallback.
            if (bUpdateServreTimedOut)
            {
                www.Dispose();
                yield break;
            }

			// Up to three retries follow, each one second after a failure, for at most four
			// requests in total. The timeout flag is checked again after each wait.
			if (null != www.error){
                LogSys.LogError("Load SDKManager.xml Failed:  1  " + www.error);
                www.Dispose();

                yield return new WaitForSeconds(1);
                if (bUpdateServreTimedOut)
                    yield break;

                url = url_paths + "?p=" + UtilTools.GetClientTime().ToString();
                www = new WWW(url);

                yield return www;
			}

            if (null != www.error)
            {
                LogSys.LogError("Load SDKManager.xml Failed:  2  " + www.error);
                www.Dispose();

                yield return new WaitForSeconds(1);
                if (bUpdateServreTimedOut)
                    yield break;

                url = url_paths + "?p=" + UtilTools.GetClientTime().ToString();
                www = new WWW(url);
                LogSys.LogError("Load SDKManager.xml 3");
                yield return www;
            }

            
            if (null != www.error)
            {
                LogSys.LogError("Load SDKManager.xml Failed:  3  " + www.error);
                www.Dispose();

                yield return new WaitForSeconds(1);
                if (bUpdateServreTimedOut)
                    yield break;

                url = url_paths + "?p=" + UtilTools.GetClientTime().ToString();
                www = new WWW(url);
                LogSys.LogError("Load SDKManager.xml 4");
                yield return www;
            }

            // The final response decides the callback. The error and empty-body cases report codes
            // 2 and 3, and success defers the callback to ParseUrlXML.
            if (null == www)
            {
                ExecuteLoadCallback(false, 1);
                LogSys.LogError("Load SDKManager.xml Error:  1");
            }
            else if (null != www.error)
            {
                ExecuteLoadCallback(false, 2);
                LogSys.LogError("Load SDKManager.xml Error:  2  " + www.error);
            }
            else if (www.text.Length == 0)
            {
                ExecuteLoadCallback(false, 3);
                LogSys.LogError("Load SDKManager.xml Error:  3  " + www.error);
            }
            else
            {
                bLoadSDKManagerSuccess = true;
                ParseUrlXML(www.text);
            }

            // ParseUrlXML has already received the text string, so the request can be disposed
            // here.
            www.Dispose();
		}

        [SLua.DoNotToLua]
        public void IsNeedGoToGreenServer()
        {
            // Starts DoseGoToGreenServer by its name as a string, so that method name must not
            // change.
            StartCoroutine("DoseGoToGreenServer");
        }
        /// <summary>
        /// Asks a fixed config endpoint whether to switch logins to the _Green URLs. It makes up to
        /// four attempts one second apart and, unlike GetUrlXml, never checks
        /// bUpdateServreTimedOut.
        /// </summary>
        IEnumerator DoseGoToGreenServer()
        {
            string loginPath = "http://config-server.example/index/loginConfig";
            WWW www = new WWW(loginPath);

            yield return www;

            if (null != www.error)
            {
                LogSys.LogError("Load loginConfig Failed:  1  " + www.error);
                www.Dispose();

                yield return new WaitForSeconds(1);

                www = new WWW(loginPath);
                LogSys.LogError("Load loginConfig 2");
                yield return www;
            }

            if (null != www.error)
            {
                LogSys.LogError("Load loginConfig Failed:  2  " + www.error);
                www.Dispose();

                yield return new WaitForSeconds(1);

                www = new WWW(loginPath);
                LogSys.LogError("Load loginConfig 3");
                yield return www;
            }

            if (null != www.error)
            {
                LogSys.LogError("Load loginConfig Failed:  3  " + www.error);
                www.Dispose();

                yield return new WaitForSeconds(1);

                www = new WWW(loginPath);
                LogSys.LogError("Load loginConfig 4");
                yield return www;
            }

            if (null == www)
            {
                ExecuteLoadCallback(false, 1);
                LogSys.LogError("Load loginConfig Error:  1");
            }
            else if (null != www.error)
            {
                ExecuteLoadCallback(false, 2);
                LogSys.LogError("Load loginConfig Error:  2  " + www.error);
            }
            else if (www.text.Length == 0)
            {
                ExecuteLoadCallback(false, 3);
                LogSys.LogError("Load loginConfig Error:  3  " + www.error);
            }
            else if (www.text.Equals("1"))
            {
                LoginUrl = LoginUrl_Green;
                AutoLoginUrl = AutoLoginUrl_Green;
                FastLoginURL = FastLoginUrl_Green;
                AccountLoginURL = AccountLoginUrl_Green;
                AccountRegistURL = AccountRegistURL_Green;
                NoticeStrUrl = NoticeStrUrl_Green;

                bGreenBag = true;
                LogSys.LogError("green server:");
                ExecuteLoadCallback(true, 10);
            }
            else
            {
                ExecuteLoadCallback(true, 0);
            }

            www.Dispose();
        }

		//解析策划配置表
		void ParseUrlXML(string xmlFile){
            // A SmallXmlParserException from LoadXml reports code 4. Exceptions of any other type
            // are not caught here.
            SecurityParser securityParser = new SecurityParser();
			try
			{
                securityParser.LoadXml(xmlFile);
			}
			catch(SmallXmlParserException)
			{
				ExecuteLoadCallback(false, 4);
				return;
			}
            
			SecurityElement xml = securityParser.ToXml();
			
			string cur_sdk="";
            bool parse_xelement = false;
            // The login server is taken first from the version_default entry.
            foreach (SecurityElement item in xml.Children)
            {
                cur_sdk = item.Attribute("SDKName");
                if (!string.IsNullOrEmpty(cur_sdk) && cur_sdk.Equals("version_default"))
                {
			        ParseUrlXML_LoginServer(item);
                    break;
                }
            }

			// An entry whose SDKName equals JARUtilTools.CSJ_QID then overrides the login server.
			// When CSJ_QID is null or empty, no entry can match, because SDKName must also be
			// non-empty.
			foreach (SecurityElement item in xml.Children)
			{
				cur_sdk = item.Attribute("SDKName");
			    if (!string.IsNullOrEmpty(cur_sdk) && cur_sdk.Equals(JARUtilTools.CSJ_QID))
			    {
			        ParseUrlXML_LoginServer(item);
                    break;
			    }
			}

            SaveLastLoginServerURL = GetSaveUrl(SaveLastLoginServerURL);
            AccountLoginURL = GetSaveUrl(AccountLoginURL);
            AccountRegistURL = GetSaveUrl(AccountRegistURL);
            AccountBindURL = GetSaveUrl(AccountBindURL);
            ResetPasswordURL = GetSaveUrl(ResetPasswordURL);
            VerificationCodeURL = GetSaveUrl(VerificationCodeURL);
            ShareWebURL = GetSaveUrl(ShareWebURL);
            SharePicURL = GetSaveUrl(SharePicURL);
            FriendGroupInviteURL = GetSaveUrl(FriendGroupInviteURL);
            ChongZhiUrl = GetSaveUrl(ChongZhiUrl);
            NoticeStrUrl = GetSaveUrl(NoticeStrUrl);
            ActivesListUrl = GetSaveUrl(ActivesListUrl);
            VideoReportUrl = GetSaveUrl(VideoReportUrl);
            RemoteConfigUrl = GetSaveUrl(RemoteConfigUrl);
            AudioUpUrl = GetSaveUrl(AudioUpUrl);
            ADUrl = GetSaveUrl(ADUrl);
            AudioSaveUrl = GetSaveUrl(AudioSaveUrl);
            LoginUrl = GetSaveUrl(LoginUrl);
            AutoLoginUrl = GetSaveUrl(AutoLoginUrl);
            FastLoginURL = GetSaveUrl(FastLoginURL);
            AccountOneUrl = GetSaveUrl(AccountOneUrl);
            AccountTwoUrl = GetSaveUrl(AccountTwoUrl);
            RiskURL = GetSaveUrl(RiskURL);

			// Overrides are applied from least to most specific: version_default, then
			// version_default plus the version code, then the CSJ_QID entry, and later entries
			// overwrite earlier ones. Only a version_default entry marks the parse as successful.
			foreach (SecurityElement item in xml.Children){
				cur_sdk = item.Attribute("SDKName");
				if (!string.IsNullOrEmpty(cur_sdk) && cur_sdk.Equals("version_default")){
					ParseUrlXML_XElement(item);
                    parse_xelement = true;
					break;
				}
			}

            foreach (SecurityElement item in xml.Children){
				cur_sdk = item.Attribute("SDKName");
				// If getVersionCode returns 12, the entry looked for is "version_default12".
				// _commonSDKInterface must already exist, so initCommonSDK has to run before the
				// XML is parsed, or this line throws NullReferenceException.
				if (!string.IsNullOrEmpty(cur_sdk) && cur_sdk.Equals("version_default" + _commonSDKInterface.getVersionCode())){
					ParseUrlXML_XElement(item);
					break;
				}
			}

            foreach (SecurityElement item in xml.Children){
				cur_sdk = item.Attribute("SDKName");
                if (!string.IsNullOrEmpty(cur_sdk) && cur_sdk.Equals(JARUtilTools.CSJ_QID)){
					ParseUrlXML_XElement(item);
					break;
				}
			}

			// These values are copied only after all three override passes, so AssetLoaderMgr gets
			// the most specific version URLs.
			AssetLoaderMgr.VersionXMLUrl = VersionXMLUrl;
			AssetLoaderMgr.VersionDownloadUrl = VersionDownloadUrl;
			AssetLoaderMgr.CacheDownloadUrl = CacheDownloadUrl;
			
            // The callback fires before ShowLog and LoginType are applied below, so a callback
            // that reads ClientDefine._LoginType still sees the old value.
            if (parse_xelement)
            {
                ExecuteLoadCallback(true, 0);
            }
            else
            {
                ExecuteLoadCallback(false, 5);
            }

			if(ShowLog.Equals("1"))
			{
				UtilTools.SetLogSwitch(true);
			}

            if (LoginType != -1)
            {
                ClientDefine._LoginType = LoginType;
            }
        }

        /// <summary>
        /// Stores the url of the first child named LoginServer, as written, in
        /// ClientDefine.LOGIN_SERVER_IP. Any later children are not examined.
        /// </summary>
        void ParseUrlXML_LoginServer(SecurityElement item)
        {
            foreach (SecurityElement ele in item.Children)
            {
				string name = ele.Attribute("name");
				string url = ele.Attribute("url");
				if (!string.IsNullOrEmpty(name) && name=="LoginServer")
				{
					ClientDefine.LOGIN_SERVER_IP = url;
                    break;
				}
            }
        }
        
		/// <summary>
		/// Matches each child's name attribute against the known keys and ignores unknown names. A
		/// repeated name in the same entry overwrites the earlier value. Login-server URLs go
		/// through GetSaveUrl, while version, download, package and callback URLs are stored as
		/// written.
		/// </summary>
		void ParseUrlXML_XElement(SecurityElement item){
			foreach (SecurityElement ele in item.Children){
				string name = ele.Attribute("name");
				string url = ele.Attribute("url");
				if (!string.IsNullOrEmpty(name))
                {
                    //免登录
                    if (name == "FastLoginURL")
                    {
                        FastLoginURL = GetSaveUrl(url);
                    }
                    //通用保存数据库接口
                    else if (name == "SaveLastLoginServerURL")
                    {
                        SaveLastLoginServerURL = GetSaveUrl(url);
                    }
                    //正常登录
                    else if (name == "AccountLoginURL")
                    {
                        AccountLoginURL = GetSaveUrl(url);
                    }
                    //账号注册
                    else if (name == "AccountRegistURL")
                    {
                        AccountRegistURL = GetSaveUrl(url);
                    }
                    else if (name == "AccountBindURL")
                    {
                        AccountBindURL = GetSaveUrl(url);
                    }
                    //密码重置
                    else if (name == "ResetPasswordURL")
                    {
                        ResetPasswordURL = GetSaveUrl(url);
                    }
                    //验证码URL
                    else if (name == "VerificationCodeURL")
                    {
                        VerificationCodeURL = GetSaveUrl(url);
                    }
                    //lua热更新下载地址
                    else if (name == "LuaXiaZaiURL")
                    {
                        LuaXiaZaiURL = url;
                    }
                    //分享网页的URL
                    else if (name == "ShareWebURL")
                    {
                        ShareWebURL = GetSaveUrl(url);
                    }
                    //分享图片的URL
                    else if (name == "SharePicURL")
                    {
                        SharePicURL = GetSaveUrl(url);
                    }
                    //邀请好友网页URL
                    else if (name == "FriendGroupInviteURL")
                    {
                        FriendGroupInviteURL = GetSaveUrl(url);
                    }
                    //充值URL
                    else if (name == "ChongZhiUrl")
                    {
                        ChongZhiUrl = GetSaveUrl(url);
                    }
                    //公告URL
                    else if (name == "NoticeStrUrl")
                    {
                        NoticeStrUrl = GetSaveUrl(url);
                    }
                    // 活动URL
                    else if (name == "ActivesListUrl")
                    {
                        ActivesListUrl = GetSaveUrl(url);
                    }
                    //版本XML文件URl
                    else if (name == "VersionXMLUrl")
                    {
                        VersionXMLUrl = url;
                    }
                    //版本下载URL
                    else if (name == "VersionDownloadUrl")
                    {
                        VersionDownloadUrl = url;
                    }
                        //cache下载URL
                    else if (name == "CacheDownloadUrl")
                    {
                        CacheDownloadUrl = url;
                    }
                    //视频广告上报
                    else if (name == "VideoReportUrl")
                    {
                        VideoReportUrl = GetSaveUrl(url);
                    }
					//远程配置
                    else if (name == "RemoteConfigUrl")
                    {
                        RemoteConfigUrl = GetSaveUrl(url);
                    }
                    else if (name == "PackageDownloadUrl")
                    {
                        // For example, a url ending in "dl/" with APKName "TaFang_Official"
                        // becomes "dl/TaFang_Official.apk". A url that already contains ".apk" is
                        // kept as it is.
                        if (url.IndexOf(".apk") == -1)
                        {
                            PackageDownloadUrl = url + APKName + ".apk";
                        }
                        else
                        {
                            PackageDownloadUrl = url;
                        }
                    }
                    else if (name == "PackageDownloadWeb")
                    {
                        PackageDownloadWeb = url;
                    }
                    else if (name == "AudioUpUrl")
                    {
                        AudioUpUrl = GetSaveUrl(url);
                    }
                    else if (name == "ADUrl")
                    {
                        ADUrl = GetSaveUrl(url);
                    }
                    else if (name == "AudioSaveUrl")
                    {
                        AudioSaveUrl = GetSaveUrl(url);
                    }
                    else if (name == "ChongZhiCallbackUrl")
                    {
                        ChongZhiCallbackUrl = url;
                    }
                    else if (name == "Q_ID")
                    {
                        // A value that is not a number makes int.TryParse set Q_ID to 0. S_QID
                        // below behaves the same way.
                        int.TryParse(url,out Q_ID);
                    }
                    else if (name == "S_QID")
                    {
                        int.TryParse(url, out S_QID);
                    }
                    else if (name == "LoginUrl")
                    {
                        LoginUrl = GetSaveUrl(url);
                    }
                    else if (name == "AutoLoginUrl")
                    {
                        AutoLoginUrl = GetSaveUrl(url);
                    }
                    else if (name == "RecordUsefullAsset")
                    {
                        // Only the exact string "1" enables recording. Any other value, including
                        // a missing url, disables it.
                        AssetLoaderMgr.bRecordUsefullAsset = url == "1";
                    }
                    else if (name == "GoToGreenServer")
                    {
                        GoToGreenServer = url;
                    }
                    else if (name == "AccountOneUrl")
                    {
                        AccountOneUrl = GetSaveUrl(url);
                    }
                    else if (name == "AccountTwoUrl")
                    {
                        AccountTwoUrl = GetSaveUrl(url);
                    }
                    else if (name == "RiskURL")
                    {
                        RiskURL = GetSaveUrl(url);
                    }
					else if (name == "ShowLog")
					{
						ShowLog = url;
					}
					else if (name == "LoginType")
					{
						// A value that is not a number parses to 0, which differs from -1, so
						// ParseUrlXML still copies it into ClientDefine._LoginType.
						int.TryParse(url,out LoginType);
					}
                }
			}
            Debug.Log(" LoginUrl = " + LoginUrl);
		}
		
		
		/// <summary>
		/// Does nothing when loadCallback is null, so a result is lost if the callback is assigned
		/// after loading finishes.
		/// </summary>
		void ExecuteLoadCallback(bool res, int errorCode){
			if (null != loadCallback)
				loadCallback(res, errorCode);
		}


		/// <summary>
		/// Stays null until initCommonSDK has run.
		/// </summary>
		public ISDKCommonInterfce CommonSDKInterface {
			get { return _commonSDKInterface; }
		}

		private ISDKCommonInterfce _commonSDKInterface;
		
		[SLua.DoNotToLua]
		public void init(){
			//初始化游戏内的SDK接口函数
			initCommonSDK();
		}

	    [SLua.DoNotToLua]
		public void initToolSDK(){
			if (_toolSDKInited)
				return;
			
			_toolSDKInited = true;
		}
		
		[SLua.DoNotToLua]
		public void initCommonSDK(){
			if (_commonSDKInited)
				return;
			
            // The interface is handed this manager's GameObject. init is called once, and the flag
            // is set afterwards.
            _commonSDKInterface = new LocalSDKInterface(this.gameObject);
			if (null != _commonSDKInterface)
				_commonSDKInterface.init();
			
			_commonSDKInited = true;
		}



        [SLua.DoNotToLua]
        public IEnumerator send2LocalStatisticServerUDID(System.Object value)
        {
            WWW www = new WWW(value as string);
            yield return www;
            www.Dispose();
        }

        //应用商店版本
        public static bool isAppStoreVersion()
        {
            return bAppStore;
        }

		//是否需要等SDK初始化后上报版本
		[SLua.DoNotToLua]
		public static bool needWaitForSDKInitComplete_ToCheckVersion()
		{
			switch(ClientDefine.THIRD_PARTY_SDK)
			{
			default:
				return false;
			}
		}
		
		/// <summary>
		/// LoadUrlXml is called only when that check is true and a GameObject named "VersionCheck"
		/// exists.
		/// </summary>
		public static void ToCheckVersion(){
			
			if(needWaitForSDKInitComplete_ToCheckVersion() && GameObject.Find("VersionCheck")){
				Singleton<SDKManager>.getInstance().LoadUrlXml();
			}
		}

        public static bool IsTaiJiDunLoginServer()
        {
            // Both markers must appear. For example, "www_abc_com" returns true, while "www_abc"
            // returns false.
            if(ClientDefine.LOGIN_SERVER_IP.IndexOf("www_") > -1 && ClientDefine.LOGIN_SERVER_IP.IndexOf("_com") > -1)
            {
                return true;
            }

            return false;
        }

        public static void RequestTaiJiDunLoginIpPort()
        {
            
               
        }

        /// <summary>
        /// Replaces %LoginServer% with the TaiJiDun ip:port from LocalSDKInterface when
        /// IsTaiJiDunLoginServer holds, and with ClientDefine.LOGIN_SERVER_IP otherwise. sUrl must
        /// not be null.
        /// </summary>
        public static string GetSaveUrl(string sUrl)
        {
            if (sUrl.IndexOf("%LoginServer%") > -1)
            {
                if (IsTaiJiDunLoginServer())
                {
                    String loginURL = LocalSDKInterface._taijidun_login_ip + ":" + LocalSDKInterface._taijidun_login_port;
                    return sUrl.Replace("%LoginServer%", loginURL);
                }
                else
                {
                    return sUrl.Replace("%LoginServer%",ClientDefine.LOGIN_SERVER_IP);
                }
			}


            // A URL without the token is returned unchanged, so calling this again on an already
            // expanded URL is harmless.
            return sUrl;
        }
	}
}
