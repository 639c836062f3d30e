// Stand-in for the Dialogue System's Lua layer (Language.Lua, PixelCrushers.DialogueSystem.Lua, DialogueLua): hands Lua on to MoonSharp.
using System;
using System.Collections.Generic;
using System.Reflection;
using MoonSharp.Interpreter;

namespace Language.Lua
{
    public class LuaValue
    {
        internal DynValue value;

        internal LuaValue(DynValue value) { this.value = value ?? DynValue.Nil; }

        internal static LuaValue From(DynValue value)
        {
            return value != null && value.Type == DataType.Table ? new LuaTable(value) : new LuaValue(value);
        }

        public override string ToString() { return value.ToPrintString(); }
    }

    public class LuaTable : LuaValue
    {
        internal LuaTable(DynValue value) : base(value) { }

        public IEnumerable<LuaValue> Keys
        {
            get
            {
                List<LuaValue> keys = new List<LuaValue>();
                foreach (DynValue k in value.Table.Keys)
                    keys.Add(From(k));
                return keys;
            }
        }

        public LuaValue GetValue(LuaValue key) { return From(value.Table.Get(key.value)); }
    }

    // The Dialogue System's Lua class: one MoonSharp environment with the Variable and Item tables.
    public class Lua
    {
        public class Result : PixelCrushers.DialogueSystem.Lua.Result
        {
            public Result(LuaValue luaValue) : base(luaValue) { }
        }

        static Script environment;

        internal static Script Environment
        {
            get
            {
                if (environment == null)
                {
                    // MoonSharp takes the UnityEngine stand-in for Unity and prints its failed Unity script loader: keep that off the output.
                    System.IO.TextWriter output = Console.Out;
                    Console.SetOut(System.IO.TextWriter.Null);
                    try { environment = new Script(); }
                    finally { Console.SetOut(output); }
                    // The Dialogue System's Lua environment also has Location and Conversation
                    // tables. Only these three exist here, so a script that indexes one of the
                    // others raises a Lua error, which Run logs and turns into nil.
                    foreach (string name in new string[] { "Variable", "Item", "Actor" })
                        environment.Globals.Set(name, DynValue.NewTable(environment));
                }
                return environment;
            }
        }

        public static Result Run(string luaCode)
        {
            try
            {
                return new Result(LuaValue.From(Environment.DoString(luaCode)));
            }
            catch (InterpreterException e)
            {
                UnityEngine.Debug.LogWarning("Dialogue System: Lua code '" + luaCode + "' threw " + e.DecoratedMessage);
                return new Result(new LuaValue(DynValue.Nil));
            }
        }

        public static void RegisterFunction(string functionName, object target, MethodInfo method)
        {
            Environment.Globals.Set(functionName, DynValue.NewCallback((context, args) =>
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                    values[i] = args[i].ToObject(parameters[i].ParameterType);
                return ToDynValue(method.Invoke(target, values));
            }));
        }

        internal static DynValue ToDynValue(object value)
        {
            return value == null ? DynValue.Nil : DynValue.FromObject(Environment, value);
        }
    }
}

namespace PixelCrushers.DialogueSystem.Lua
{
    using Language.Lua;

    public class Result
    {
        public LuaValue luaValue;

        public Result(LuaValue luaValue) { this.luaValue = luaValue ?? new LuaValue(DynValue.Nil); }

        public bool IsTable { get { return luaValue is LuaTable; } }
        public bool AsBool { get { return luaValue.value.CastToBool(); } }
        public float AsFloat { get { return (float)(luaValue.value.CastToNumber() ?? 0); } }
        public int AsInt { get { return (int)AsFloat; } }
        public string AsString { get { return luaValue.value.IsNil() ? string.Empty : luaValue.ToString(); } }
        public LuaTableWrapper AsTable { get { return IsTable ? new LuaTableWrapper((LuaTable)luaValue) : null; } }
    }
}

namespace PixelCrushers.DialogueSystem
{
    using Language.Lua;

    public class LuaTableWrapper
    {
        public object luaTable;

        public LuaTableWrapper(LuaTable luaTable) { this.luaTable = luaTable; }

        LuaTable Table { get { return (LuaTable)luaTable; } }

        public IEnumerable<string> Keys
        {
            get
            {
                List<string> keys = new List<string>();
                foreach (LuaValue k in Table.Keys)
                    keys.Add(k.ToString());
                return keys;
            }
        }

        // A bool, a number (double), a string, a nested LuaTableWrapper, or null.
        public object this[string key]
        {
            get
            {
                LuaValue v = Table.GetValue(new LuaValue(DynValue.NewString(key)));
                if (v is LuaTable)
                    return new LuaTableWrapper((LuaTable)v);
                return v.value.IsNil() ? null : v.value.ToObject();
            }
        }
    }

    public static class DialogueLua
    {
        static Table GetTable(string name) { return Language.Lua.Lua.Environment.Globals.Get(name).Table; }

        public static void SetVariable(string variable, object value)
        {
            // The key is the variable name exactly as given. The Dialogue System's DialogueLua
            // first turns spaces and certain other characters into underscores, so names
            // containing them are stored under different keys here.
            GetTable("Variable").Set(variable, Language.Lua.Lua.ToDynValue(value));
        }

        public static Language.Lua.Lua.Result GetVariable(string variable)
        {
            return new Language.Lua.Lua.Result(LuaValue.From(GetTable("Variable").Get(variable)));
        }

        public static void SetItemField(string item, string field, object value)
        {
            Table items = GetTable("Item");
            DynValue record = items.Get(item);
            if (record.Type != DataType.Table)
            {
                record = DynValue.NewTable(Language.Lua.Lua.Environment);
                items.Set(item, record);
            }
            record.Table.Set(field, Language.Lua.Lua.ToDynValue(value));
        }

        public static Language.Lua.Lua.Result GetItemField(string item, string field)
        {
            DynValue record = GetTable("Item").Get(item);
            DynValue v = record.Type == DataType.Table ? record.Table.Get(field) : DynValue.Nil;
            return new Language.Lua.Lua.Result(LuaValue.From(v));
        }
    }
}
