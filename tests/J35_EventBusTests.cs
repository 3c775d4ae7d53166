using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    public class J35_EventBusTests : GameTest
    {
        [Fact]
        public void J35_EventBuses()
        {
            // String events through the scene's EventManager.
            Load("MainMenuScene");
            int first = 0, second = 0;
            UnityAction a = () => first++;
            UnityAction b = () => second++;
            EventManager.StartListening("Ping", a);
            EventManager.StartListening("Ping", b);
            EventManager.TriggerEvent("Ping");
            EventManager.StopListening("Ping", a);
            EventManager.TriggerEvent("Ping");
            EventManager.TriggerEvent("Nobody");
            Assert.Equal(1, first);
            Assert.Equal(2, second);

            // Typed events: a listener added twice runs twice; a removal takes one copy off.
            int calls = 0, died = 0;
            System.Action count = () => calls++;
            System.Action<int> death = v => died = v;
            EventHandler.OnStart.AddListener(count);
            EventHandler.OnStart.AddListener(count);
            EventHandler.OnDeath.AddListener(death);
            EventHandler.OnStart.Send();
            EventHandler.OnStart.RemoveListener(count);
            EventHandler.OnStart.Send();
            EventHandler.OnDeath.Send(7);
            EventHandler.OnStart.RemoveListener(count);
            EventHandler.OnDeath.RemoveListener(death);
            EventHandler.OnStart.Send();
            Assert.Equal(3, calls);
            Assert.Equal(7, died);

            // Prefs: the score adds, the unlocked count only grows; a new instance reads the file.
            PrefsHandler prefs = PrefsHandler.GetInstance();
            prefs.CURRENT_PLAYING_STAGE = 3;
            prefs.PLAYER_CURRENT_SCORE = 50;
            prefs.PLAYER_CURRENT_SCORE = 20;
            prefs.UNLOCKED_LEVELS_COUNT = 5;
            prefs.UNLOCKED_LEVELS_COUNT = 3;
            Host.Reset();
            PrefsHandler fresh = new PrefsHandler();
            Assert.Equal(3, fresh.CURRENT_PLAYING_STAGE);
            Assert.Equal(70, fresh.PLAYER_CURRENT_SCORE);
            Assert.Equal(5, fresh.UNLOCKED_LEVELS_COUNT);

            // No EventManager in the scene: an error is logged.
            Assert.Null(EventManager.Instance);
            Assert.Contains(Host.Errors, e => e.Contains("Eventmanager"));
        }
    }
}
