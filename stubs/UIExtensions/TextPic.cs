// Stand-in for the UI Extensions TextPic component (text with inline links): keeps its text; a link
// tap is its onHrefClick event raised with the link's name (the host or a test invokes it).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class TextPic : Text
    {
        [Serializable]
        public class HrefClickEvent : UnityEvent<string>
        {
        }

        public HrefClickEvent onHrefClick = new HrefClickEvent();
    }
}
