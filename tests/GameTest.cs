// Base of the tests: a fresh data folder and engine state, the example's scenes, and the
// player's lines (tap, key, touch, wait) as the example takes them.
using System;
using System.IO;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class GameTest : IDisposable
    {
        protected readonly string dataPath;

        protected GameTest()
        {
            Host.Reset();
            ForgetSingletons();
            dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataPath);
            Host.DataPath = dataPath;
            Scenes.Register();
        }

        public virtual void Dispose()
        {
            Host.Reset();
            try { Directory.Delete(dataPath, true); } catch (IOException) { }
        }

        // As a fresh start of the program: the game's static references to objects of an earlier
        // run (its singletons' instances) are gone.
        static void ForgetSingletons()
        {
            foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters) continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!field.IsInitOnly && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
                }
            }
        }

        // The heist player's save file (DataManager's).
        protected string PlayerFile
        {
            get { return Path.Combine(dataPath, Application.identifier + ".txt"); }
        }

        // That file as the game reads it.
        protected PlayerData Saved()
        {
            return JsonUtility.FromJson<PlayerData>(File.ReadAllText(PlayerFile));
        }

        // Closes the heist level's information panel showing this text, once it takes taps (2 s).
        protected void Dismiss(string text)
        {
            Assert.Equal(text, Find<UnityEngine.UI.Text>("InformationText").text);
            Do("wait 2");
            Do("tap InformationPanel");
            Assert.False(Shown("InformationPanel"));
        }

        // The LorneVex menu's first stage, then two weapons for it, as a player taps them.
        protected void ChooseStageAndWeapons()
        {
            Do("tap StoryModeButton");
            Do("tap C1Stage1Button");
            Do("tap ChooseWeaponsButton");
            Do("tap Gatling Gun");
            Do("tap Assault Rifle");
        }

        protected void Load(string scene)
        {
            Host.LoadScene(scene);
            Host.RunFrames(2);
        }

        // One line of the example's input; fails the test when it can't be carried out.
        protected void Do(string line)
        {
            Assert.True(Program.Run(line), "could not: " + line);
        }

        protected static GameObject Find(string name)
        {
            GameObject go = Example.Screen.Find(name);
            Assert.True(go != null, "no object " + name);
            return go;
        }

        protected static T Find<T>(string name) where T : Component
        {
            return Find(name).GetComponent<T>();
        }

        protected static string Text(string name)
        {
            return Find<TMPro.TextMeshProUGUI>(name).text;
        }

        // What the game prints to the console while the action runs (links opened, billing asked).
        protected static string Printed(Action action)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        protected static bool Shown(string name)
        {
            GameObject go = Example.Screen.Find(name);
            return go != null && go.activeInHierarchy;
        }
    }
}
