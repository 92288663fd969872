/*
 * Exercises the SDK manager's static settings, its config download and its green-server switch
 * against the local responder, recording each callback as its result and code joined by a space.
 * Each test first puts the static fields of SDKManager and its helper types back to their values
 * from the first reset, so settings from one test never reach the next. Load chains Init with the
 * shipped config.ini, init, an optional served XML and LoadUrlXml, then steps 0.1 s frames until
 * the callback has fired. Network-driven tests always pump frames until a callback or a request
 * shows up before asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using assetloader;
using object_c;
using sdk;
using sdk.local;
using UnityEngine;
using Xunit;

public class SDKManagerTests : IDisposable
{
    const string XmlUrl = "update-server.example/VERSION_CAKE/version_test/SDKManager.xml";
    const string ConfigUrl = "config-server.example/index/loginConfig";
    /// <summary>
    /// The login URL the green-server cases expect in SDKManager.LoginUrl.
    /// </summary>
    const string GreenLogin = "http://green-server.example/index/loginByOpenid";

    readonly Responder server = new Responder();
    readonly SDKManager manager = SDKManager.getInstance();
    /// <summary>
    /// Filled by loadCallback with entries such as "True 0" or "False 3".
    /// </summary>
    readonly List<string> calls = new List<string>();

    public SDKManagerTests()
    {
        // Skips const and readonly fields; every other static field is restored to the value saved
        // on its first reset, so the state before the first test becomes the baseline for all of
        // them.
        Statics.Reset(typeof(SDKManager), typeof(ClientDefine), typeof(AssetLoaderMgr), typeof(JARUtilTools), typeof(ObjectCInterface), typeof(LocalSDKInterface));
        manager.loadCallback = (result, code) => calls.Add(result + " " + code);
    }

    public void Dispose()
    {
        server.Dispose();
        // LoadUrlXmlAppliesTheServedConfig turns Unity logging off, so it is switched back on for
        // later tests.
        Debug.unityLogger.logEnabled = true;
    }

    static PellaViaGame_INIParser Ini(string text)
    {
        // A fresh temporary file per call, so ini texts from different tests never share a path.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return new PellaViaGame_INIParser(path);
    }

    // The config.ini that ships with the game.
    static PellaViaGame_INIParser Shipped()
    {
        return new PellaViaGame_INIParser(Path.Combine(AppContext.BaseDirectory, "config.ini"));
    }

    // Init with the shipped settings, init, then LoadUrlXml until it calls back.
    void Load(string xml)
    {
        SDKManager.Init(Shipped());
        manager.init();
        // With null the XML path stays unserved and the responder answers it with 404.
        if (xml != null)
            server.Files[XmlUrl] = xml;
        manager.LoadUrlXml();
        // Fails the test if no callback arrives within 20 s of real time.
        Frames.RunUntil(() => calls.Count > 0);
    }

    static string GreenTime(DateTime t)
    {
        // Braces are doubled for string.Format; the minute is written as a quoted string while the
        // other parts are bare numbers.
        return string.Format("{{\"y\":{0},\"m\":{1},\"d\":{2},\"h\":{3},\"min\":\"{4}\",\"s\":{5}}}", t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
    }

    [Fact]
    public void InitReadsTheShippedSettingsAndNamesTheUpdateUrlsAfterThePlatform()
    {
        // Channel values are set to show that the version_test platform ignores them and keeps its
        // own settings.
        JARUtilTools.Channel_Name = "channel_a";
        JARUtilTools.CSJ_QID = "77";
        SDKManager.Init(Shipped());

        Assert.Equal("version_test", SDKManager.CurSDK);
        Assert.Equal(1, SDKManager.Q_ID);
        Assert.Equal("TaFang_Test", SDKManager.APKName);
        Assert.False(SDKManager.bAppStore);
        // All three update URLs are built from the platform name version_test under VERSION_CAKE.
        Assert.Equal("http://" + XmlUrl, SDKManager.url_paths);
        Assert.Equal("http://update-server.example/VERSION_CAKE/version_test/version.xml", SDKManager.VersionXMLUrl);
        Assert.Equal("http://update-server.example/VERSION_CAKE/version_test/", SDKManager.CacheDownloadUrl);
    }

    [Fact]
    public void InitOfAnyOtherPlatformTakesTheChannelValuesAndTheOfficialUrls()
    {
        JARUtilTools.Channel_Name = "channel_a";
        JARUtilTools.CSJ_QID = "77";
        JARUtilTools.Channel_XmlFile = "channel.xml";
        // Here the channel name and CSJ_QID 77 override the ini's platform and qid=5, the
        // non-numeric sqid leaves S_QID at 0, and the URLs use version_official plus the channel's
        // XML file name.
        SDKManager.Init(Ini("; settings\n[platform]\nname = version_xy\n\n[version_xy]\nqid=5\nsqid=six\nappstore=true\n"));

        Assert.Equal("channel_a", SDKManager.CurSDK);
        Assert.Equal(77, SDKManager.Q_ID);
        Assert.Equal(0, SDKManager.S_QID);
        Assert.Equal("BuYu_Official", SDKManager.APKName);
        Assert.True(SDKManager.bAppStore);
        Assert.Equal("http://update-server.example/VERSION_CAKE/version_official/channel.xml", SDKManager.url_paths);
        Assert.Equal("http://update-server.example/VERSION_CAKE/version_official/", SDKManager.LuaXiaZaiURL);
    }

    [Fact]
    public void InitMakesTheLocalSdkTheCommonInterfaceOnce()
    {
        manager.init();
        ISDKCommonInterfce common = manager.CommonSDKInterface;
        // A second init must neither replace nor re-create the interface the first one made.
        manager.init();

        Assert.True(Assert.IsType<LocalSDKInterface>(common).bInited);
        Assert.Same(common, manager.CommonSDKInterface);
    }

    [Fact]
    public void LoadUrlXmlAppliesTheServedConfig()
    {
        // Logging is turned off so the assertion below can show that ShowLog=1 turns it on again.
        Debug.unityLogger.logEnabled = false;
        Load("<SDKManager><SDK SDKName=\"version_default\">"
            + "<item name=\"LoginServer\" url=\"login.example:81\"/>"
            + "<item name=\"NoticeStrUrl\" url=\"http://%LoginServer%/notice?a=1&amp;b=2\"/>"
            + "<item name=\"PackageDownloadUrl\" url=\"http://pkg.example/\"/>"
            + "<item name=\"VersionXMLUrl\" url=\"http://update-server.example/v.xml\"/>"
            + "<item name=\"Q_ID\" url=\"9\"/><item name=\"ShowLog\" url=\"1\"/><item name=\"LoginType\" url=\"3\"/>"
            + "</SDK></SDKManager>");

        Assert.Equal(new[] { "True 0" }, calls);
        // Exactly one request, with a query string starting "?p=" after the XML path.
        Assert.StartsWith("http://" + XmlUrl + "?p=", Assert.Single(server.Requests));
        Assert.Equal("login.example:81", ClientDefine.LOGIN_SERVER_IP);
        // %LoginServer% is replaced by the served LoginServer; with no LoginUrl item, LoginUrl and
        // FastLoginURL take the loginByOpenid path on that server.
        Assert.Equal("http://login.example:81/index/loginByOpenid", SDKManager.LoginUrl);
        Assert.Equal("http://login.example:81/index/loginByOpenid", SDKManager.FastLoginURL);
        Assert.Equal("http://login.example:81/notice?a=1&b=2", SDKManager.NoticeStrUrl);
        // The served download URL is a directory, so the APKName and ".apk" are appended to it.
        Assert.Equal("http://pkg.example/TaFang_Test.apk", SDKManager.PackageDownloadUrl);
        Assert.Equal("http://update-server.example/v.xml", AssetLoaderMgr.VersionXMLUrl);
        Assert.Equal(9, SDKManager.Q_ID);
        Assert.True(Debug.unityLogger.logEnabled);
        Assert.Equal(3, ClientDefine._LoginType);
    }

    [Theory]
    [InlineData(null, "False 2")]
    [InlineData("", "False 3")]
    [InlineData("<SDKManager><SDK>", "False 4")]
    [InlineData("<SDKManager><SDK SDKName=\"version_other\"/></SDKManager>", "False 5")]
    public void LoadUrlXmlCallsBackWhatWentWrong(string xml, string call)
    {
        // Codes by case: no file answers 404 and gives 2 after four requests in all, an empty body
        // gives 3, XML that fails to parse gives 4, and XML without a version_default section
        // gives 5; the last three make one request each.
        Load(xml);

        Assert.Equal(new[] { call }, calls);
        Assert.Equal(xml == null ? 4 : 1, server.Count("http://" + XmlUrl));
    }

    [Fact]
    public void VersionCodeAndChannelSectionsComeAfterTheDefault()
    {
        JARUtilTools.CSJ_QID = "77";
        Load("<SDKManager>"
            + "<SDK SDKName=\"version_default\"><item name=\"LoginServer\" url=\"default.example\"/>"
            + "<item name=\"LoginUrl\" url=\"http://%LoginServer%/default\"/><item name=\"NoticeStrUrl\" url=\"http://%LoginServer%/default\"/>"
            + "<item name=\"ChongZhiUrl\" url=\"http://%LoginServer%/default\"/></SDK>"
            + "<SDK SDKName=\"version_default" + ClientDefine.VERSION_CODE + "\"><item name=\"NoticeStrUrl\" url=\"http://%LoginServer%/code\"/>"
            + "<item name=\"ChongZhiUrl\" url=\"http://%LoginServer%/code\"/></SDK>"
            + "<SDK SDKName=\"version_default" + (ClientDefine.VERSION_CODE + 1) + "\"><item name=\"LoginUrl\" url=\"http://other.example/\"/></SDK>"
            + "<SDK SDKName=\"77\"><item name=\"LoginServer\" url=\"channel.example\"/>"
            + "<item name=\"ChongZhiUrl\" url=\"http://%LoginServer%/channel\"/><item name=\"PackageDownloadUrl\" url=\"http://pkg.example/a.apk\"/></SDK>"
            + "</SDKManager>");

        Assert.Equal(new[] { "True 0" }, calls);
        Assert.Equal("channel.example", ClientDefine.LOGIN_SERVER_IP);
        Assert.Equal("http://channel.example/default", SDKManager.LoginUrl);
        Assert.Equal("http://channel.example/code", SDKManager.NoticeStrUrl);
        Assert.Equal("http://channel.example/channel", SDKManager.ChongZhiUrl);
        Assert.Equal("http://pkg.example/a.apk", SDKManager.PackageDownloadUrl);
    }

    [Fact]
    public void AnAppStoreGreenTimeAheadGoesGreenWithoutADownload()
    {
        // An App Store build on the version_test platform, so the green time is consulted before
        // any download.
        SDKManager.Init(Ini("[platform]\nname=version_test\n[version_test]\nappstore=true\n"));
        manager.init();
        // A green time one day ahead answers "True 10" at once, without frames or a request.
        ObjectCInterface.greenTime = GreenTime(DateTime.Now.AddDays(1));
        manager.LoadUrlXml();

        Assert.Equal(new[] { "True 10" }, calls);
        Assert.Equal(GreenLogin, SDKManager.LoginUrl);
        Assert.True(SDKManager.bGreenBag);
        Assert.Empty(server.Requests);

        // A green time that has passed downloads the config.
        calls.Clear();
        // A green time one day back falls through to the normal XML download and answers "True 0".
        ObjectCInterface.greenTime = GreenTime(DateTime.Now.AddDays(-1));
        server.Files[XmlUrl] = "<SDKManager><SDK SDKName=\"version_default\"><item name=\"LoginServer\" url=\"x.example\"/></SDK></SDKManager>";
        manager.LoadUrlXml();
        Frames.RunUntil(() => calls.Count > 0);
        Assert.Equal(new[] { "True 0" }, calls);
    }

    [Theory]
    [InlineData("1", "True 10")]
    [InlineData("0", "True 0")]
    [InlineData("", "False 3")]
    [InlineData(null, "False 2")]
    public void IsNeedGoToGreenServerFollowsTheConfigServer(string answer, string call)
    {
        // A null answer leaves the config URL unserved, so the responder returns 404.
        if (answer != null)
            server.Files[ConfigUrl] = answer;
        // "1" switches LoginUrl to the green login and calls back "True 10", "0" gives "True 0",
        // an empty body "False 3", and a 404 "False 2" after four requests in all.
        manager.IsNeedGoToGreenServer();
        Frames.RunUntil(() => calls.Count > 0);

        Assert.Equal(new[] { call }, calls);
        Assert.Equal(answer == "1", SDKManager.LoginUrl == GreenLogin);
        Assert.Equal(answer == null ? 4 : 1, server.Count("http://" + ConfigUrl));
    }

    [Fact]
    public void GetSaveUrlPutsInTheLoginServerOrTheTaiJiDunAddress()
    {
        ClientDefine.LOGIN_SERVER_IP = "login.example";
        Assert.False(SDKManager.IsTaiJiDunLoginServer());
        // With an ordinary server the placeholder becomes LOGIN_SERVER_IP, and a URL without the
        // placeholder comes back unchanged.
        Assert.Equal("http://login.example/a", SDKManager.GetSaveUrl("http://%LoginServer%/a"));
        Assert.Equal("http://plain.example/a", SDKManager.GetSaveUrl("http://plain.example/a"));

        // This server name marks a TaiJiDun login server, whose placeholder becomes the
        // LocalSDKInterface ip and port joined by a colon.
        ClientDefine.LOGIN_SERVER_IP = "www_game_com";
        LocalSDKInterface._taijidun_login_ip = "shield.example";
        LocalSDKInterface._taijidun_login_port = 7000;
        Assert.True(SDKManager.IsTaiJiDunLoginServer());
        Assert.Equal("http://shield.example:7000/a", SDKManager.GetSaveUrl("http://%LoginServer%/a"));
    }

    [Fact]
    public void StatisticsSendOneRequest()
    {
        manager.StartCoroutine(manager.send2LocalStatisticServerUDID("http://stat.example/udid?id=1"));
        Frames.RunUntil(() => server.Count("http://stat.example/udid?id=1") == 1);
        // One more frame after the first request shows that no second request follows.
        Frames.Run(1);

        Assert.Single(server.Requests);
    }

    [Fact]
    public void ToCheckVersionStartsNoLoadWhenNoSdkWaits()
    {
        // A GameObject named VersionCheck is in the scene while neither call finds an SDK waiting,
        // so one frame later no load has called back and nothing was requested.
        GameObject check = new GameObject("VersionCheck");
        SDKManager.ToCheckVersion();
        SDKManager.RequestTaiJiDunLoginIpPort();
        Frames.Run(1);
        UnityEngine.Object.Destroy(check);

        Assert.Empty(calls);
        Assert.Empty(server.Requests);
    }
}
