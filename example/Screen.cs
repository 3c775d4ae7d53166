// What the player sees and does: finds objects by name, taps buttons, walks the player into
// triggers, and prints the active panels with their texts.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Screen
    {
        public static GameObject Find(string name)
        {
            return Host.AllObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name)
                ?? Host.AllObjects().FirstOrDefault(go => go.name == name);
        }

        // A player's tap: the active, interactable button so named, or else the one that shows
        // that text (rows made from a prefab share their names: "tap Sniper" taps its card).
        public static bool Tap(string name)
        {
            Button button = Host.AllObjects()
                .Where(go => go.activeInHierarchy && go.name == name)
                .Select(go => go.GetComponent<Button>())
                .FirstOrDefault(b => b != null && b.enabled && b.interactable)
                ?? Host.AllObjects()
                .Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<Button>())
                .FirstOrDefault(b => b != null && b.enabled && b.interactable && Shows(b.gameObject, name));
            if (button == null) return false;
            // A handler's exception is logged, as the engine logs it, and the run goes on.
            try
            {
                button.onClick.Invoke();
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
            return true;
        }

        // The player walks into the object so named: the trigger messages the physics would send.
        public static bool Touch(string name)
        {
            GameObject target = GameObject.Find(name);
            GameObject player = GameObject.FindWithTag("Player");
            if (target == null || player == null) return false;
            Collider playerCollider = player.GetComponent<Collider>();
            Collider targetCollider = target.GetComponent<Collider>();
            if (playerCollider != null) target.SendMessage("OnTriggerEnter", playerCollider, SendMessageOptions.DontRequireReceiver);
            if (targetCollider != null) player.SendMessage("OnTriggerEnter", targetCollider, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        static bool Shows(GameObject go, string text)
        {
            return go.GetComponentsInChildren<Text>().Any(t => t.text == text)
                || go.GetComponentsInChildren<TextMeshProUGUI>().Any(t => t.text == text);
        }

        static string Texts(GameObject go)
        {
            List<string> texts = new List<string>();
            foreach (Text t in go.GetComponentsInChildren<Text>()) if (!string.IsNullOrEmpty(t.text)) texts.Add(t.text);
            foreach (TextMeshProUGUI t in go.GetComponentsInChildren<TextMeshProUGUI>()) if (!string.IsNullOrEmpty(t.text)) texts.Add(t.text);
            return string.Join(" | ", texts.Select(s => s.Replace("\n", " ")));
        }

        // Every active object whose name says it is a panel, screen or dialog, with its texts.
        public static void Print(TextWriter output)
        {
            output.WriteLine("-- screen (" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ") --");
            foreach (GameObject go in Host.AllObjects().Where(g => g.activeInHierarchy && IsPanel(g.name)))
            {
                output.WriteLine("[" + go.name + "] " + Texts(go));
            }
        }

        static bool IsPanel(string name)
        {
            return name.EndsWith("Panel") || name.EndsWith("Screen") || name.EndsWith("Dialog") || name.EndsWith("Popup");
        }
    }
}
