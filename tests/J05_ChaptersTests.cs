/*
 * Seeds the first chapter's data in memory after the menu loads, then checks the heist chapter
 * screen. Only unlocked stages and achieved objective stars show. The stage road fills from below
 * 1 to 1 over two seconds and marks itself as played. Chapter objective sliders take their target
 * and progress. A stage button opens a card with the stage name, chapter and first objective.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J05_ChaptersTests : GameTest
    {
        [Fact]
        public void J05_Chapters()
        {
            Load("MainMenuScene");
            ChaptersScriptable chapter = Find<ChaptersManager>("Chapter1").chapterData;
            // Stage 1's first objective is achieved and the chapter objective sits at 20 of 50, so
            // exactly one star shows and the slider reads 20.
            chapter.chapterStages[0].stageObjectives[0].objectiveAchieved = true;
            chapter.chapterObjectives[0].objectiveProgress = 20;

            // Only unlocked stages show; their path fills once, over 2 s.
            Do("tap StartButton");
            Assert.True(Shown("Chapter1Stage1Button"));
            Assert.False(Shown("Chapter1Stage2Button"));
            Assert.True(Shown("Chapter1Stage1Objective1Star"));
            Assert.False(Shown("Chapter1Stage1Objective2Star"));
            Assert.True(Find<Image>("Chapter1Stage1Road").fillAmount < 1);
            Host.RunSeconds(2);
            Assert.Equal(1, Find<Image>("Chapter1Stage1Road").fillAmount);
            Assert.True(chapter.chapterStages[0].isStageAnimatinPlayed);

            // Chapter objective sliders: name, target, progress.
            Do("tap ChapterButton");
            Assert.Equal("Kill 50 enemies", Find<Text>("ChapterObjective1Label").text);
            Assert.Equal(50, Find<Slider>("ChapterObjective1Slider").maxValue);
            Assert.Equal(20, Find<Slider>("ChapterObjective1Slider").value);

            // A stage tap opens its card.
            Do("tap StoryButton");
            Do("tap Chapter1Stage1Button");
            Assert.True(Shown("HeistStagePanel"));
            Assert.Equal("Lobby", Find<Text>("StageNameText").text);
            Assert.Equal("Chapter 1", Find<Text>("StageChapterNoText").text);
            Assert.Equal("Complete the stage", Find<Text>("StageObjective1Text").text);
        }
    }
}
