/*
 * Checks the story chapter screen on a fresh save and then on an edited one. The test changes
 * GameDataManager's chapter data in memory, writes it to the database and reloads after
 * Host.Reset, so the locks and objective rows are rebuilt from storage. It then pages between
 * chapters with the buttons and by scroll value, and opens a stage card to check its texts and
 * objective headings.
 */
using LorneVex;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J21_StoryTests : GameTest
    {
        [Fact]
        public void J21_Story()
        {
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Assert.Equal("Chapter 1", Find<Text>("StoryChapterNoText").text);
            Assert.Equal("Downtown", Find<Text>("StoryChapterNameText").text);
            // On a fresh save, stage 2 of chapter 1 is locked: its button cannot be pressed and
            // the lock icon shows instead of the open one.
            Assert.False(Find<Button>("C1Stage2Button").interactable);
            Assert.True(Shown("C1Stage2Lock") && !Shown("C1Stage2Open"));

            // A saved game: chapter progress, stage 2 and chapter 2 unlocked.
            LorneVex.Chapter first = GameDataManager.instance.GetChapterByID(1);
            // Progress 4 in the first objective gives "6 to go" and a 0.4 bar, so its target is
            // 10: 10 − 4 = 6 and 4 / 10 = 0.4.
            first.chapterObjectives[0].objectiveProgress = 4;
            first.chapterObjectives[1].objectiveProgress = 5;
            first.chapterStages[1].stageUnlocked = true;
            GameDataManager.instance.UnlockChapterFirstStage(2);
            // The data is written before Host.Reset, so the reloaded menu reads it back from the
            // database rather than from memory.
            GameDataManager.instance.UpdateChaptersDataToDatabase();
            Host.Reset();
            Load("MainMenuScene");
            Do("tap StoryModeButton");
            Assert.True(Find<Button>("C1Stage2Button").interactable);
            Assert.True(Shown("C1Stage2Open") && !Shown("C1Stage2Lock"));
            // Half a second is run so the objective rows have their text and bars filled before
            // they are read.
            Host.RunSeconds(0.5f);
            ChapterObjectiveLoader[] rows = Find("ChaptersPanel").GetComponentsInChildren<ChapterObjectiveLoader>();
            Assert.Equal(3, rows.Length);
            Assert.Equal("6 to go", rows[0].objectiveProgressText.text);
            Assert.Equal(0.4f, rows[0].objectiveProgressBar.fillAmount, 3);
            Assert.False(rows[1].objectiveProgressText.enabled);

            // Next chapter: its stages and objectives; Next hides on the last chapter.
            Do("tap NextChapterButton");
            Assert.Equal("Harbour", Find<Text>("StoryChapterNameText").text);
            Assert.True(Shown("Chapter2Stages") && !Shown("Chapter1Stages"));
            // Chapter 2 is the last chapter, so Next hides and Prev shows.
            Assert.True(Shown("PrevChapterButton") && !Shown("NextChapterButton"));
            Assert.Equal(3, Find("ChapterObjectives").transform.childCount);
            Assert.True(Find<Button>("C2Stage1Button").interactable);
            // Unlocking chapter 2 opens only its first stage.
            Assert.False(Find<Button>("C2Stage2Button").interactable);

            // The stage card of the stage tapped.
            Do("tap C2Stage1Button");
            Assert.True(Shown("StagePanel") && !Shown("ChaptersPanel"));
            Assert.Equal("Chapter 2", Find<Text>("StageCardChapterText").text);
            Assert.Equal("Docks", Find<Text>("StageCardNameText").text);
            Assert.Equal("1", Find<TextMeshProUGUI>("StageCardNoText").text);
            StageObjectiveLoader[] objectives = Find("StageObjectives").GetComponentsInChildren<StageObjectiveLoader>();
            Assert.Equal(new[] { "Minigun kills", "Rocket kills" }, System.Array.ConvertAll(objectives, o => o.objectiveHeadingText.text));

            // Escape returns to the chapters, still on chapter 2, so Prev goes back to chapter 1,
            // where Prev hides as the first chapter.
            Do("key Escape");
            Do("tap PrevChapterButton");
            Assert.Equal("Downtown", Find<Text>("StoryChapterNameText").text);
            Assert.False(Shown("PrevChapterButton"));

            // Scrolling crosses chapters at the midpoint only.
            StoryManager story = Find<StoryManager>("ChaptersPanel");
            // With two chapters the boundary is the midpoint 0.5: a horizontal value of 0.6 shows
            // chapter 2, and 0.4 returns to chapter 1.
            story.ScrollViewValue(new Vector2(0.6f, 0));
            Assert.Equal("Harbour", Find<Text>("StoryChapterNameText").text);
            story.ScrollViewValue(new Vector2(0.4f, 0));
            Assert.Equal("Downtown", Find<Text>("StoryChapterNameText").text);
            Assert.Empty(Host.Errors);
        }
    }
}
