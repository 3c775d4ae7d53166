using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J16_CiviliansTests : GameTest
    {
        [Fact]
        public void J16_Civilians()
        {
            Load("GamePlayScene");
            Do("wait 2.5");
            Do("tap InformationPanel");
            CivilianAI civilian = Object.FindObjectsOfType<CivilianAI>().First(c => c.isCivilian);
            CivilianAI employee = Object.FindObjectsOfType<CivilianAI>().First(c => !c.isCivilian);
            Vector3 civilianStart = civilian.transform.position, employeeStart = employee.transform.position;

            // The player goes in: the door opens for them, and the civilians run the waypoints.
            Do("touch Door");
            Assert.True(Find<Animator>("Door").GetBool("Open"));
            Do("wait 2.5");
            Do("tap InformationPanel");
            Do("wait 5");
            Assert.NotEqual(civilianStart, civilian.transform.position);
            Assert.Equal(employeeStart, employee.transform.position);

            // Held at gunpoint for the hostage bar's 3 s, the employee becomes a hostage.
            for (int i = 0; i < 100; i++)
            {
                employee.MakeCivilianHostage();
                Host.RunFrames(1);
            }
            Assert.Equal(1, employee.GetComponent<Animator>().GetInteger("HostageAnim"));
            Assert.False(Shown("HostageSlider"));

            // A shot civilian dies: counted, gone after 5 s.
            civilian.TakeDamage();
            Assert.Equal(1, GameManager.instance.civilianKilled);
            Do("wait 5");
            Assert.True(civilian == null);

            // Foxman, in the guided first run, runs the waypoints and opens the door he passes.
            FirstTimeUserExperienceScript.isFtue = false;
            Load("GamePlaySceneFTUE");
            Do("wait 3.5");
            Do("tap FtueStartButton");
            FoxmanAIController foxman = Find<FoxmanAIController>("Foxman");
            Vector3 foxmanStart = foxman.transform.position;
            Do("wait 1");
            Assert.NotEqual(foxmanStart, foxman.transform.position);
            GameObject door = Find("Door");
            foxman.SendMessage("OnTriggerEnter", door.GetComponent<Collider>());
            Do("wait 1.5");
            Assert.Equal(90f, door.GetComponentInChildren<DG.Tweening.DOTweenAnimation>().transform.localRotation.eulerAngles.y, 1);
            foxman.SendMessage("OnTriggerEnter", Find("Destination").GetComponent<Collider>());
            Do("wait 0.1");
            Assert.True(foxman == null);
            Assert.Empty(Host.Errors);
        }
    }
}
