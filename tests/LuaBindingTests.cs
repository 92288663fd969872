/*
 * Tests the Lua binding of SDKManager on a fresh KeraLua state for each test. Before each test,
 * Statics.Reset is called on SDKManager and ClientDefine, and the binding is registered. The tests
 * then run Lua chunks and check both what Lua sees and the C# statics. One test reads, writes and
 * calls the bound members. The other checks that a wrong argument type, or a write to a read-only
 * property, becomes a Lua error that leaves the statics unchanged, and that the state still runs
 * later chunks.
 */
using System;
using KeraLua;
using sdk;
using Xunit;

public class LuaBindingTests : IDisposable
{
    readonly Lua lua = new Lua();

    public LuaBindingTests()
    {
        Statics.Reset(typeof(SDKManager), typeof(ClientDefine));
        Lua_sdk_SDKManager.reg(lua.Handle);
    }

    public void Dispose()
    {
        lua.Dispose();
    }

    // Runs a chunk; gives its error message, or null.
    string Run(string chunk)
    {
        // DoString returns true on failure with the message on top of the stack; SetTop(0) empties
        // the stack so each chunk starts clean.
        string error = lua.DoString(chunk) ? lua.ToString(-1) : null;
        lua.SetTop(0);
        return error;
    }

    [Fact]
    public void LuaReadsAndSetsTheManagerAndCallsItsFunctions()
    {
        // Set before the chunk runs, so GetSaveUrl replaces %LoginServer% with login.example.
        ClientDefine.LOGIN_SERVER_IP = "login.example";
        SDKManager.getInstance().init();

        Assert.Null(Run(@"
            local M = sdk.SDKManager
            for _, k in ipairs({'Q_ID', 'S_QID', 'CurSDK', 'LoginUrl', 'AutoLoginUrl', 'FastLoginURL', 'AccountLoginURL',
                'AccountRegistURL', 'AccountBindURL', 'SharePicURL', 'ChongZhiUrl', 'NoticeStrUrl', 'ADUrl', 'RemoteConfigUrl',
                'AccountOneUrl', 'AccountTwoUrl', 'RiskURL', 'ShowLog', 'LoginType'}) do
                assert(M[k] ~= nil, k)
            end
            assert(M.CurSDK == 'version_official' and M.LoginType == -1)
            M.Q_ID = 7 M.S_QID = 8 M.CurSDK = 'version_test' M.LoginUrl = nil M.ShowLog = '1' M.LoginType = 2
            assert(M.Q_ID == 7 and M.LoginUrl == nil)
            assert(M.GetSaveUrl('http://%LoginServer%/x') == 'http://login.example/x')
            assert(M.isAppStoreVersion() == false and M.IsTaiJiDunLoginServer() == false)
            M.ToCheckVersion() M.RequestTaiJiDunLoginIpPort()
            assert(type(M()) == 'userdata')
            assert(tostring(M.CommonSDKInterface) == 'sdk.local.LocalSDKInterface')"));

        Assert.Equal(7, SDKManager.Q_ID);
        Assert.Equal(8, SDKManager.S_QID);
        Assert.Equal("version_test", SDKManager.CurSDK);
        Assert.Null(SDKManager.LoginUrl);
        Assert.Equal("1", SDKManager.ShowLog);
        Assert.Equal(2, SDKManager.LoginType);
    }

    [Theory]
    [InlineData("sdk.SDKManager.Q_ID = 1.5", "integer expected at 2")]
    [InlineData("sdk.SDKManager.ShowLog = true", "string expected at 2, got boolean")]
    [InlineData("sdk.SDKManager:GetSaveUrl('x')", "string expected at 1, got table")]
    [InlineData("sdk.SDKManager.CommonSDKInterface = 1", "CommonSDKInterface is read-only")]
    public void MistakesGiveALuaErrorWithTheMessageAndTheStateGoesOn(string chunk, string message)
    {
        Assert.Contains(message, Run(chunk));
        // Q_ID 0 and ShowLog "0" are the values after the reset, so these checks show that the
        // failed chunk wrote nothing.
        Assert.Equal(0, SDKManager.Q_ID);
        Assert.Equal("0", SDKManager.ShowLog);

        Assert.Null(Run("sdk.SDKManager.Q_ID = 3"));
        Assert.Equal(3, SDKManager.Q_ID);
    }
}
