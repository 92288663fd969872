using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// SDKManager, the sound pools and the engine stand-in are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// An HTTP responder on 127.0.0.1 that is also the proxy of every WWW, so the game's own host names
/// reach it. It serves Files by host and path; any other path answers 404.
/// </summary>
sealed class Responder : IDisposable
{
    public readonly Dictionary<string, string> Files = new Dictionary<string, string>();
    public readonly List<string> Requests = new List<string>();
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public Responder()
    {
        listener.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream);
                Uri url = new Uri((await reader.ReadLineAsync()).Split(' ')[1]);
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                lock (Requests) Requests.Add(url.ToString());
                string body;
                bool found = Files.TryGetValue(url.Host + url.AbsolutePath, out body);
                byte[] content = Encoding.UTF8.GetBytes(body ?? "");
                await stream.WriteAsync(Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                    + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n"));
                await stream.WriteAsync(content);
            }
        }
    }

    public int Count(string start)
    {
        lock (Requests) return Requests.FindAll(r => r.StartsWith(start)).Count;
    }

    public void Dispose()
    {
        listener.Stop();
        HttpClient.DefaultProxy = new WebProxy();
    }
}

static class Frames
{
    public const float Time = 0.1f;

    // Runs frames of a fixed frame time until done, failing after 20 s of real time.
    public static void RunUntil(Func<bool> done)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 20, "timed out");
            HostLoop.RunFrame(Time);
            Thread.Sleep(1);
        }
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += Time)
            HostLoop.RunFrame(Time);
    }
}

/// <summary>
/// Puts back the static fields of the given types as they were when first asked.
/// </summary>
static class Statics
{
    static readonly Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();

    public static void Reset(params Type[] types)
    {
        foreach (Type type in types)
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.IsLiteral || f.IsInitOnly)
                    continue;
                if (saved.ContainsKey(f))
                    f.SetValue(null, saved[f]);
                else
                    saved[f] = f.GetValue(null);
            }
        }
    }
}
