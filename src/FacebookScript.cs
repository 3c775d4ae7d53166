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
                FB.LogInWithReadPermissions(new List<string> { "public_profile" }, OnLogIn);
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
        WhenInitialized(() => FB.ShareLink(link, "", "", null, OnShare));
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

    static void OnLogIn(ILoginResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Facebook login cancelled");
        }
        else if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Facebook login failed: " + result.Error);
        }
        else
        {
            Debug.Log("Facebook login done");
        }
    }

    static void OnShare(IShareResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Facebook share cancelled");
        }
        else if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Facebook share failed: " + result.Error);
        }
        else
        {
            Debug.Log("Facebook share done");
        }
    }
}
