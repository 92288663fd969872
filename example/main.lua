-- Reads and sets sdk.SDKManager members from Lua.
local M = sdk.SDKManager
print("Lua: CurSDK", M.CurSDK, "Q_ID", M.Q_ID, "S_QID", M.S_QID)
print("Lua: LoginUrl", M.LoginUrl)
M.Q_ID = 1001
M.LoginType = 2
print("Lua: Q_ID is now", M.Q_ID, "LoginType", M.LoginType)
print("Lua: GetSaveUrl", M.GetSaveUrl("http://%LoginServer%/game/getRisk"))
print("Lua: isAppStoreVersion", M.isAppStoreVersion(), "IsTaiJiDunLoginServer", M.IsTaiJiDunLoginServer())
print("Lua: CommonSDKInterface", M.CommonSDKInterface)
-- A mistake gives a Lua error with the C# message.
print("Lua: Q_ID = 1.5 ->", pcall(function() M.Q_ID = 1.5 end))
