// The start: does the host's part that the Unity engine would (the frame loop, the Lua state) and
// sets the game's classes going.
// Usage: Example <config.ini> <main.lua> [sound ...]
using System;
using System.Threading;
using KeraLua;
using sdk;
using sound;
using UnityEngine;

class Program
{
    /// <summary>
    /// Each frame advances host time by 0.02 s and sleeps 20 ms, so one second of frame time is 50
    /// frames.
    /// </summary>
    const float FrameTime = 0.02f;

    static void Main(string[] args)
    {
        SDKManager.Init(new PellaViaGame_INIParser(args[0]));
        SDKManager manager = SDKManager.getInstance();
        manager.init();
        bool done = false;
        // The callback sets done, which RunFramesUntil polls; the frames it runs drive the
        // coroutines that do the loading.
        manager.loadCallback = (result, code) => { Console.WriteLine("loadCallback: " + result + ", " + code); done = true; };
        manager.LoadUrlXml();
        RunFramesUntil(() => done);
        PrintUrls();
        // Reset so the next wait ends only when loadCallback runs again.
        done = false;
        manager.IsNeedGoToGreenServer();
        RunFramesUntil(() => done);
        PrintUrls();

        using (Lua lua = new Lua())
        {
            Lua_sdk_SDKManager.reg(lua.Handle);
            // DoFile returns true on failure, with the message on top of the stack.
            if (lua.DoFile(args[1]))
                Console.WriteLine("Lua error: " + lua.ToString(-1));
        }

        GameObject go = new GameObject("Sound");
        PellaViaGame_SoundEffect effect = go.AddComponent<PellaViaGame_SoundEffect>();
        // Arguments from index 2 on are the sounds to play.
        for (int i = 2; i < args.Length; i++)
            effect.Play(args[i], 1, 0);
        // Idle: no source has played for half a second.
        float quiet = 0;
        // quiet returns to 0 on any frame where a source plays, and otherwise grows by 0.02, so
        // about 25 silent frames in a row end the wait.
        RunFramesUntil(() => (quiet = Array.Exists(go.GetComponents<AudioSource>(), s => s.isPlaying) ? 0 : quiet + FrameTime) >= 0.5f);
        Console.WriteLine("sources in the pool: " + go.GetComponents<AudioSource>().Length);
    }

    static void RunFramesUntil(Func<bool> done)
    {
        while (!done())
        {
            HostLoop.RunFrame(FrameTime);
            // The sleep keeps wall time near frame time, so HTTP downloads behind a WWW have real
            // time to finish.
            Thread.Sleep((int)(FrameTime * 1000));
        }
    }

    static void PrintUrls()
    {
        Console.WriteLine("LoginServer: " + ClientDefine.LOGIN_SERVER_IP);
        Console.WriteLine("LoginUrl: " + SDKManager.LoginUrl);
        Console.WriteLine("NoticeStrUrl: " + SDKManager.NoticeStrUrl);
        Console.WriteLine("ChongZhiUrl: " + SDKManager.ChongZhiUrl);
        Console.WriteLine("PackageDownloadUrl: " + SDKManager.PackageDownloadUrl);
    }
}
