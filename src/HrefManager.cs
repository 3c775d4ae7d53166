/*
 * Opens a web address when a link in the TextPic on the same GameObject is clicked. The clicked
 * link name is matched against the serialized name and URL pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI.Extensions;
[System.Serializable]
public class HyperLinkDetails
{
    public string hyperlinkName;
    public string hyperlinkURL;
}

public class HrefManager : MonoBehaviour
{
    public List<HyperLinkDetails> hyperLinkDetails = new List<HyperLinkDetails>();
    // Added on each enable, as OnDisable removes it.
    void OnEnable()
    {
        gameObject.GetComponent<TextPic>().onHrefClick.AddListener(OnHrefClick);
    }
    private void OnDisable()
    {
        gameObject.GetComponent<TextPic>().onHrefClick.RemoveListener(OnHrefClick);
    }
    void OnHrefClick(string hrefName)
    {
        Debug.Log("Click on the " + hrefName);
        // Only the first entry whose name equals the clicked name exactly is opened. A name with
        // no entry is only logged.
        for (int i = 0; i < hyperLinkDetails.Count; i++)
        {
            if (hyperLinkDetails[i].hyperlinkName == hrefName)
            {
                Application.OpenURL(hyperLinkDetails[i].hyperlinkURL);
                break;
            }
        }
    }
}
