/// <summary>
/// Exposes the static members of sdk.SDKManager, and one property of its singleton instance, to Lua
/// scripts through SLua. Every callback follows the same stack protocol: it reads its arguments
/// from the Lua stack, pushes true as a success flag, then pushes the result if there is one, and
/// returns how many values it pushed. Exceptions are caught and handed to LuaObject.error. reg
/// wires all the callbacks into the type table named "sdk.SDKManager" and then builds its
/// metatable, so it must run once on a Lua state before any script touches that type.
/// </summary>
public class Lua_sdk_SDKManager : SLua.LuaObject {
	/// <summary>
	/// Called when Lua constructs the type. It builds a fresh object with new instead of going
	/// through Utils.Singleton, so the object Lua gets here is a separate instance from the one
	/// get_CommonSDKInterface reads. It returns 2 for the success flag plus the object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(System.IntPtr l) {
		try {
			sdk.SDKManager o;
			o=new sdk.SDKManager();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			// The catch block keeps managed exceptions from unwinding through the native Lua call
			// frame. The count returned is whatever LuaObject.error reports after it converts the
			// exception for Lua.
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// The _s suffix marks a static method wrapper; no instance is read from the stack. The boolean
	/// result is the second value Lua receives, after the success flag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int isAppStoreVersion_s(System.IntPtr l) {
		try {
			System.Boolean o;
			o=sdk.SDKManager.isAppStoreVersion();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Wraps a void static call, so only the success flag is pushed and the count is 1. A Lua
	/// caller that expects a second return value gets nil.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int ToCheckVersion_s(System.IntPtr l) {
		try {
			sdk.SDKManager.ToCheckVersion();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Same shape as isAppStoreVersion_s: it pushes true, then the boolean from
	/// IsTaiJiDunLoginServer, and returns 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int IsTaiJiDunLoginServer_s(System.IntPtr l) {
		try {
			System.Boolean o;
			o=sdk.SDKManager.IsTaiJiDunLoginServer();
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Void wrapper like ToCheckVersion_s. Any result of the request is not returned through this
	/// call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int RequestTaiJiDunLoginIpPort_s(System.IntPtr l) {
		try {
			sdk.SDKManager.RequestTaiJiDunLoginIpPort();
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// The only wrapper that takes an argument. Lua passes one string and gets back the success
	/// flag and the string GetSaveUrl returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int GetSaveUrl_s(System.IntPtr l) {
		try {
			System.String a1;
			// The argument is read from stack slot 1, which matches a dot-syntax call such as
			// sdk.SDKManager.GetSaveUrl(x). Colon syntax would put the type table in slot 1 and
			// shift the string to slot 2.
			SLua.LuaObject.checkType(l,1,out a1);
			System.String o;
			o=sdk.SDKManager.GetSaveUrl(a1);
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,o);
			// The count 2 tells Lua to take the flag and the URL string as the two return values.
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Property getters push the flag and then the current static value, and return 2. Lua reading
	/// sdk.SDKManager.Q_ID sees the value, not the flag, through SLua's property dispatch.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Q_ID(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.Q_ID);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Property setters read the new value from stack slot 2 and convert it with checkType. For
	/// example, assigning 5 from Lua stores Int32 5 in Q_ID and returns 1 for the flag alone.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_Q_ID(System.IntPtr l) {
		try {
			System.Int32 v;
			// The target type fixes the conversion. Q_ID and S_QID are Int32, so a value that does
			// not convert raises an exception, the catch block reports it, and the field stays
			// unchanged.
			SLua.LuaObject.checkType(l,2,out v);
			// The assignment happens only after checkType succeeds, so a failed conversion never
			// leaves a partial write.
			sdk.SDKManager.Q_ID=v;
			SLua.LuaObject.pushValue(l,true);
			// Only the success flag goes back to Lua, because an assignment produces no result.
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Int32 getter, shaped like get_Q_ID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_S_QID(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.S_QID);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Int32 setter, shaped like set_Q_ID: slot 2 is converted to Int32 and then stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_S_QID(System.IntPtr l) {
		try {
			System.Int32 v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.S_QID=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// CurSDK is a string, so the getter pushes it unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CurSDK(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.CurSDK);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// The string setters from here on all read slot 2 as System.String. They differ only in which
	/// static field of sdk.SDKManager they assign.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_CurSDK(System.IntPtr l) {
		try {
			System.String v;
			// A value from Lua that cannot convert to a string makes checkType throw, and the
			// existing field value is kept.
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.CurSDK=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Getter for the LoginUrl string. Each URL property below follows this same get/set pair.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_LoginUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.LoginUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Stores the string from slot 2 into LoginUrl.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_LoginUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.LoginUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// AutoLoginUrl pair: push flag and value on read, convert slot 2 and assign on write.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AutoLoginUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.AutoLoginUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AutoLoginUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.AutoLoginUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// FastLoginURL is spelled with an upper-case URL. The Lua-visible name registered in reg
	/// matches that spelling exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_FastLoginURL(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.FastLoginURL);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_FastLoginURL(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.FastLoginURL=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// AccountLoginURL getter and setter, same pattern as the other string properties.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AccountLoginURL(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.AccountLoginURL);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AccountLoginURL(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.AccountLoginURL=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// AccountRegistURL pair. The name is kept as spelled, because reg registers this exact
	/// spelling for Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AccountRegistURL(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.AccountRegistURL);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AccountRegistURL(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.AccountRegistURL=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AccountBindURL(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.AccountBindURL);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AccountBindURL(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.AccountBindURL=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// SharePicURL getter: flag, then the string value, count 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_SharePicURL(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.SharePicURL);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_SharePicURL(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.SharePicURL=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// ChongZhiUrl pair, same string-property pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ChongZhiUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.ChongZhiUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ChongZhiUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.ChongZhiUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// NoticeStrUrl pair, same string-property pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_NoticeStrUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.NoticeStrUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_NoticeStrUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.NoticeStrUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// ADUrl pair, same string-property pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ADUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.ADUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ADUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.ADUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// RemoteConfigUrl pair, same string-property pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_RemoteConfigUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.RemoteConfigUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_RemoteConfigUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.RemoteConfigUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// AccountOneUrl and the following AccountTwoUrl are separate static fields, each with its own
	/// getter and setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AccountOneUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.AccountOneUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AccountOneUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.AccountOneUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AccountTwoUrl(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.AccountTwoUrl);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_AccountTwoUrl(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.AccountTwoUrl=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// RiskURL pair, same string-property pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_RiskURL(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.RiskURL);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_RiskURL(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.RiskURL=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// ShowLog is typed as a string rather than a boolean, so Lua reads back whatever text was
	/// stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ShowLog(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.ShowLog);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Because the slot is converted to System.String, assigning a Lua boolean here depends on
	/// checkType's string conversion rules rather than on any boolean handling in this wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_ShowLog(System.IntPtr l) {
		try {
			System.String v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.ShowLog=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// LoginType is the last Int32 property, read and written like Q_ID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_LoginType(System.IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,true);
			SLua.LuaObject.pushValue(l,sdk.SDKManager.LoginType);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Converts slot 2 to Int32 before storing it in LoginType.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int set_LoginType(System.IntPtr l) {
		try {
			System.Int32 v;
			SLua.LuaObject.checkType(l,2,out v);
			sdk.SDKManager.LoginType=v;
			SLua.LuaObject.pushValue(l,true);
			return 1;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// The only member read from an instance rather than from static state. The instance is
	/// resolved on every call, not cached.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CommonSDKInterface(System.IntPtr l) {
		try {
			// Looks up the shared instance through Utils.Singleton, so Lua sees the same
			// CommonSDKInterface no matter which object it holds.
			sdk.SDKManager self=Utils.Singleton<sdk.SDKManager>.getInstance();
			SLua.LuaObject.pushValue(l,true);
			// Whatever CommonSDKInterface holds is pushed as is, so if it is unset Lua gets that
			// empty value rather than an error.
			SLua.LuaObject.pushValue(l,self.CommonSDKInterface);
			return 2;
		}
		catch(System.Exception e) {
			return SLua.LuaObject.error(l,e);
		}
	}
	/// <summary>
	/// Registers every wrapper on the Lua state l. It must run before scripts use sdk.SDKManager,
	/// and the type-table step must come first because each addMember call adds to it.
	/// </summary>
	static public void reg(System.IntPtr l) {
		// Gets the table for "sdk.SDKManager", which the following addMember calls add to.
		SLua.LuaObject.getTypeTable(l,"sdk.SDKManager");
		// Methods are registered by delegate alone, without an explicit Lua name.
		SLua.LuaObject.addMember(l,isAppStoreVersion_s);
		SLua.LuaObject.addMember(l,ToCheckVersion_s);
		SLua.LuaObject.addMember(l,IsTaiJiDunLoginServer_s);
		SLua.LuaObject.addMember(l,RequestTaiJiDunLoginIpPort_s);
		SLua.LuaObject.addMember(l,GetSaveUrl_s);
		// Properties take an explicit Lua name, a getter and a setter. The false flag registers
		// them as static members, so they are reached on the type itself.
		SLua.LuaObject.addMember(l,"Q_ID",get_Q_ID,set_Q_ID,false);
		SLua.LuaObject.addMember(l,"S_QID",get_S_QID,set_S_QID,false);
		SLua.LuaObject.addMember(l,"CurSDK",get_CurSDK,set_CurSDK,false);
		SLua.LuaObject.addMember(l,"LoginUrl",get_LoginUrl,set_LoginUrl,false);
		SLua.LuaObject.addMember(l,"AutoLoginUrl",get_AutoLoginUrl,set_AutoLoginUrl,false);
		SLua.LuaObject.addMember(l,"FastLoginURL",get_FastLoginURL,set_FastLoginURL,false);
		SLua.LuaObject.addMember(l,"AccountLoginURL",get_AccountLoginURL,set_AccountLoginURL,false);
		SLua.LuaObject.addMember(l,"AccountRegistURL",get_AccountRegistURL,set_AccountRegistURL,false);
		SLua.LuaObject.addMember(l,"AccountBindURL",get_AccountBindURL,set_AccountBindURL,false);
		SLua.LuaObject.addMember(l,"SharePicURL",get_SharePicURL,set_SharePicURL,false);
		SLua.LuaObject.addMember(l,"ChongZhiUrl",get_ChongZhiUrl,set_ChongZhiUrl,false);
		SLua.LuaObject.addMember(l,"NoticeStrUrl",get_NoticeStrUrl,set_NoticeStrUrl,false);
		SLua.LuaObject.addMember(l,"ADUrl",get_ADUrl,set_ADUrl,false);
		SLua.LuaObject.addMember(l,"RemoteConfigUrl",get_RemoteConfigUrl,set_RemoteConfigUrl,false);
		SLua.LuaObject.addMember(l,"AccountOneUrl",get_AccountOneUrl,set_AccountOneUrl,false);
		SLua.LuaObject.addMember(l,"AccountTwoUrl",get_AccountTwoUrl,set_AccountTwoUrl,false);
		SLua.LuaObject.addMember(l,"RiskURL",get_RiskURL,set_RiskURL,false);
		SLua.LuaObject.addMember(l,"ShowLog",get_ShowLog,set_ShowLog,false);
		SLua.LuaObject.addMember(l,"LoginType",get_LoginType,set_LoginType,false);
		// A null setter makes CommonSDKInterface read-only from Lua, and it is registered as
		// static even though its getter reads the singleton instance.
		SLua.LuaObject.addMember(l,"CommonSDKInterface",get_CommonSDKInterface,null,false);
		// Built last, after every member is in place. It attaches the constructor and records
		// Utils.Singleton<sdk.SDKManager> as the base type, so members bound for that generic type
		// are reachable from this one.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(sdk.SDKManager),typeof(Utils.Singleton<sdk.SDKManager>));
	}
}
