/*
 * Types out a Text component's content one character at a time. Awake stores and clears the text,
 * then the coroutine waits startWait and appends one character every typingWait seconds, so 8
 * characters at 0.125 take one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;


public class Typer : MonoBehaviour
{
    Text txt;
    string story;
    public float startWait = 1f;
    public float typingWait = 0.125f;

    void Awake()
    {
        txt = GetComponent<Text>();
        story = txt.text;
        txt.text = string.Empty;
        // Started by name, so the coroutine method must keep the name PlayText.
        StartCoroutine("PlayText");
    }

    IEnumerator PlayText()
    {
        yield return new WaitForSeconds(startWait);
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(typingWait);
        }
    }
}
