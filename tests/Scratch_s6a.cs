using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class Scratch_s6a : GameTest
    {
        [Fact]
        public void Scratch_Survival()
        {
            ChaptersManager.chapterIndex = 0;
            ChaptersManager.stageindex = 0;
            Load("GamePlayScene");
            Do("wait 2"); Do("tap InformationPanel");
            Do("touch Safe");
            for (int i = 0; i < 14; i++)
            {
                Do("wait 10");
                if (Shown("InformationPanel")) { Do("wait 2"); Do("tap InformationPanel"); }
                PlayerHealthScript p = GameObject.FindWithTag("Player").GetComponent<PlayerHealthScript>();
                System.Console.WriteLine("DBG t=" + (i + 1) * 10 + " hp=" + p.playerHealth + " armor=" + p.Armor + " enemies=" + HeistManager.instance.enemiesList.Count + " time=" + Find<Text>("TimeText").text + " failed=" + Shown("LevelFailedDialog"));
            }
        }
    }
}
