// Replacement for SLua, the Lua binding library that the game's generated bindings (Lua_*.cs) are
// written for: only the members that they call, doing the work on a real Lua 5.4 state through KeraLua.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}

namespace SLua
{
    using LuaInterface;

    [AttributeUsage(AttributeTargets.Class)]
    public class CustomExLuaClass : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class DoNotToLua : Attribute
    {
    }

    public class LuaObject
    {
        // A binding returns true and its values, or false and a message; the wrapper raises that
        // message as a Lua error from Lua code, so no longjmp crosses managed frames.
        const string WrapChunk = @"local f = ...
local function check(ok, ...)
  if not ok then error((...), 0) end
  return ...
end
return function(...) return check(f(...)) end";

        // Properties are read and written through the type table's metatable; calling the table
        // constructs. The table then becomes the global that the type's full name gives.
        const string RegisterChunk = @"local name, t, props, new = ...
setmetatable(t, {
  __index = function(self, k) local p = props[k] if p then return p[1](self) end end,
  __newindex = function(self, k, v)
    local p = props[k]
    if not p then rawset(self, k, v) elseif p[2] then p[2](self, v) else error(k .. ' is read-only', 2) end
  end,
  __call = function(self, ...) return new(...) end })
local g = _G
for part, dot in name:gmatch('([^.]+)(%.?)') do
  if dot == '' then g[part] = t else g[part] = g[part] or {} g = g[part] end
end";

        // Lua keeps only pointers to these delegates, so they must live as long as the process.
        static readonly List<LuaFunction> functions = new List<LuaFunction>();
        static readonly LuaFunction objectToString = ObjectToString;
        static readonly LuaFunction objectCollect = ObjectCollect;

        // Leaves the type's name, its table and a table of its properties on the stack for
        // addMember and createTypeMetatable.
        public static void getTypeTable(IntPtr l, string t)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.PushString(t);
            lua.NewTable();
            lua.NewTable();
        }

        // The function goes into the type table under the C# method's name less its _s ending.
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            Lua lua = Lua.FromIntPtr(l);
            pushFunction(lua, func);
            lua.SetField(-3, func.Method.Name.EndsWith("_s") ? func.Method.Name.Substring(0, func.Method.Name.Length - 2) : func.Method.Name);
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.NewTable();
            pushFunction(lua, get);
            lua.RawSetInteger(-2, 1);
            if (set != null)
            {
                pushFunction(lua, set);
                lua.RawSetInteger(-2, 2);
            }
            lua.SetField(-2, name);
        }

        // No table of the base type is registered here, so a lookup ends at this type's table.
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.LoadString(RegisterChunk);
            lua.Insert(-4);
            pushFunction(lua, con);
            lua.Call(4, 0);
        }

        static void pushFunction(Lua lua, LuaCSFunction func)
        {
            LuaFunction function = func.Invoke;
            functions.Add(function);
            lua.LoadString(WrapChunk);
            lua.PushCFunction(function);
            lua.Call(1, 1);
        }

        public static int error(IntPtr l, Exception e)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.PushBoolean(false);
            lua.PushString(e.Message);
            return 2;
        }

        public static bool checkType(IntPtr l, int p, out int v)
        {
            Lua lua = Lua.FromIntPtr(l);
            long? n = lua.Type(p) == LuaType.Number ? lua.ToIntegerX(p) : null;
            if (n == null)
                throw new ArgumentException(string.Format("integer expected at {0}, got {1} {2}", p, lua.TypeName(lua.Type(p)), lua.ToString(p, false)));
            v = checked((int)n.Value);
            return true;
        }

        // nil gives null; a number is taken as its text, as Lua does.
        public static bool checkType(IntPtr l, int p, out string v)
        {
            Lua lua = Lua.FromIntPtr(l);
            v = null;
            if (lua.IsNil(p))
                return true;
            if (!lua.IsStringOrNumber(p))
                throw new ArgumentException(string.Format("string expected at {0}, got {1}", p, lua.TypeName(lua.Type(p))));
            v = lua.ToString(p, false);
            return true;
        }

        public static void pushValue(IntPtr l, bool b)
        {
            Lua.FromIntPtr(l).PushBoolean(b);
        }

        public static void pushValue(IntPtr l, int i)
        {
            Lua.FromIntPtr(l).PushInteger(i);
        }

        public static void pushValue(IntPtr l, string s)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (s == null)
                lua.PushNil();
            else
                lua.PushString(s);
        }

        public static void pushValue(IntPtr l, UnityEngine.Object o)
        {
            pushValue(l, (object)o);
        }

        // Any other object goes to Lua as a userdata that holds it until Lua collects the userdata.
        public static void pushValue(IntPtr l, object o)
        {
            Lua lua = Lua.FromIntPtr(l);
            if (o == null)
            {
                lua.PushNil();
                return;
            }
            Marshal.WriteIntPtr(lua.NewUserData(IntPtr.Size), GCHandle.ToIntPtr(GCHandle.Alloc(o)));
            if (lua.NewMetaTable("SLua.Object"))
            {
                lua.PushCFunction(objectToString);
                lua.SetField(-2, "__tostring");
                lua.PushCFunction(objectCollect);
                lua.SetField(-2, "__gc");
            }
            lua.SetMetaTable(-2);
        }

        static GCHandle handleOf(Lua lua)
        {
            return GCHandle.FromIntPtr(Marshal.ReadIntPtr(lua.ToUserData(1)));
        }

        static int ObjectToString(IntPtr l)
        {
            Lua lua = Lua.FromIntPtr(l);
            lua.PushString(handleOf(lua).Target.ToString());
            return 1;
        }

        static int ObjectCollect(IntPtr l)
        {
            handleOf(Lua.FromIntPtr(l)).Free();
            return 0;
        }
    }
}
