// Stand-in for the Unity engine: the application, time, stored preferences, logging and web
// requests. Not Unity's code; only what the game's scripts call. It prints what it does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The scene loads at the start of the next frame; names match without regard to case.</summary>
        public static void LoadLevel(string name)
        {
            Host.pendingScene = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Host.HasQuit = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Host.Step * timeScale;
    }

    /// <summary>Kept in memory for the run; an unset key reads 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) ? (string)value : "";
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Console.WriteLine("PlayerPrefs " + key + " = " + value);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// An HTTP GET through HttpClient, which honours the http_proxy setting. A coroutine that
    /// yields it resumes once it has finished; text is the body, or "" when the request failed,
    /// and error then says why (it is null otherwise).
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        internal readonly Task<string> request;
        public string error;

        public WWW(string url)
        {
            request = Get(url);
        }

        async Task<string> Get(string url)
        {
            try
            {
                return await client.GetStringAsync(url);
            }
            catch (Exception e)
            {
                error = e.Message;
                return "";
            }
        }

        public string text => request.Result;
    }
}
