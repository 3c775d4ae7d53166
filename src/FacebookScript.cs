using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Facebook sign-in and link sharing for the main menu's share button. Each call initialises the
/// SDK first when needed and goes on once it is ready.
/// </summary>
public class FacebookScript : MonoBehaviour
{
    /// <summary>
    /// Asks for the public profile unless the player is already logged in.
    /// </summary>
    public static void FacebookLogIn()
    {
        WhenInitialized(() =>
        {
            if (!FB.IsLoggedIn)
            {
                FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result => Report("login", result));
            }
        });
    }

    /// <summary>
    /// Shares the link; an empty or malformed url shares nothing.
    /// </summary>
    public static void FacebookShare(string url)
    {
        Uri link;
        if (!Uri.TryCreate(url, UriKind.Absolute, out link))
        {
            Debug.Log("Facebook share: not a link: " + url);
            return;
        }
        WhenInitialized(() => FB.ShareLink(link, "", "", null, result => Report("share", result)));
    }

    static void WhenInitialized(Action action)
    {
        if (FB.IsInitialized)
        {
            action();
            return;
        }
        FB.Init(() =>
        {
            if (FB.IsInitialized)
            {
                action();
            }
            else
            {
                Debug.Log("Facebook could not be initialised");
            }
        });
    }

    /// <summary>
    /// Logs how a log-in or share request ended.
    /// </summary>
    static void Report(string request, IResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Facebook " + request + " cancelled");
        }
        else if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Facebook " + request + " failed: " + result.Error);
        }
        else
        {
            Debug.Log("Facebook " + request + " done");
        }
    }
}
