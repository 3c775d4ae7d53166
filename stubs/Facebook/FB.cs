// Stand-in for the Facebook SDK (Facebook.Unity.FB): it initialises, but nobody ever logs in: a
// log-in or share request prints what was asked and answers cancelled.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    sealed class CancelledResult : ILoginResult, IShareResult
    {
        public string Error { get { return null; } }
        public bool Cancelled { get { return true; } }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            // The callback runs at once, before Init returns; the real SDK calls it once its own
            // initialisation completes.
            if (onInitComplete != null) onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null,
            FacebookDelegate<ILoginResult> callback = null)
        {
            Console.WriteLine("Facebook: log-in asked (" + (permissions == null ? "" : string.Join(", ", permissions)) + "); cancelled");
            if (callback != null) callback(new CancelledResult());
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "",
            Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Console.WriteLine("Facebook: share of " + contentURL + " asked; cancelled");
            if (callback != null) callback(new CancelledResult());
        }

        // Forgets the initialisation (the host's reset between runs).
        internal static void Reset()
        {
            IsInitialized = false;
        }
    }
}
