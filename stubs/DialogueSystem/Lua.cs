// Stand-in for the Dialogue System's Lua class: one shared MoonSharp environment with the tables Variable and Item.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using MoonSharp.Interpreter;
using UnityEngine;

namespace Language.Lua
{
    public static class Lua
    {
        internal static readonly Script Environment = NewEnvironment();

        static Script NewEnvironment()
        {
            // MoonSharp takes the UnityEngine stand-in for Unity, looks for Unity's assets and prints an error: keep it off the output.
            TextWriter output = Console.Out;
            Console.SetOut(TextWriter.Null);
            RuntimeHelpers.RunClassConstructor(typeof(Script).TypeHandle);
            Console.SetOut(output);
            Script script = new Script();
            script.Globals["Variable"] = new Table(script);
            script.Globals["Item"] = new Table(script);
            script.Options.DebugPrint = text => Debug.Log(text);
            return script;
        }

        /// <summary>The game names the result both Lua.Result and, under using PixelCrushers.DialogueSystem.Lua, Result.</summary>
        public class Result : PixelCrushers.DialogueSystem.Lua.Result
        {
            public Result(LuaValue value) : base(value) { }
        }

        /// <summary>Runs Lua code and returns what it returns; an error is logged and gives nil, as the Dialogue System does.</summary>
        public static Result Run(string luaCode)
        {
            if (string.IsNullOrEmpty(luaCode)) return new Result(LuaValue.From(DynValue.Nil));
            try
            {
                return new Result(LuaValue.From(Environment.DoString(luaCode)));
            }
            catch (InterpreterException e)
            {
                Debug.LogError("Dialogue System: Lua code '" + luaCode + "' threw exception '" + e.DecoratedMessage + "'");
                return new Result(LuaValue.From(DynValue.Nil));
            }
        }

        /// <summary>Makes the method callable from Lua as functionName(args...).</summary>
        public static void RegisterFunction(string functionName, object target, MethodInfo method)
        {
            ParameterInfo[] parameters = method.GetParameters();
            Environment.Globals[functionName] = DynValue.NewCallback((context, args) =>
            {
                object[] values = new object[parameters.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = args[i].ToObject(parameters[i].ParameterType);
                }
                return DynValue.FromObject(Environment, method.Invoke(target, values));
            });
        }
    }
}
