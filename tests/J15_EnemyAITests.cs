using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J15_EnemyAITests : GameTest
    {
        [Fact]
        public void J15_EnemyAI()
        {
            Random.InitState(15);
            Load("GamePlayScene");
            Do("wait 2.5");
            Do("tap InformationPanel");
            Do("touch Door");
            Do("wait 2.5");
            Do("tap InformationPanel");
            Do("touch Safe");
            HeistManager heist = HeistManager.instance;
            Assert.Equal(5, heist.enemiesList.Count);

            // They run in, look, and shoot the player through their ray.
            PlayerHealthScript player = Object.FindObjectOfType<PlayerHealthScript>();
            float lowest = player.Armor;
            for (int i = 0; i < 300; i++)
            {
                Host.RunFrames(1);
                lowest = Mathf.Min(lowest, player.Armor);
            }
            Assert.Contains(heist.enemiesList, e => e.currentState == e.attackState);
            Assert.True(lowest < 300);

            // Hits at 30 health or less send it to cover half the time; it takes the free cover.
            EnemyStateBehaviour enemy = heist.enemiesList.First(e => e.currentState != e.coverState);
            for (int i = 0; i < 20 && enemy.currentState != enemy.coverState; i++) enemy.ApplyDamage(i == 0 ? enemy.health - 25 : 1);
            CoverScript cover = enemy.covers.First(c => !c.hasEnemy);
            enemy.SendMessage("OnTriggerEnter", cover.GetComponent<Collider>());
            Assert.True(cover.hasEnemy);
            Assert.Equal(cover.coverTransform.position, enemy.transform.position);

            // Its animator's cover-shoot state turns it toward the player (the stand-in's animator
            // has no states, so the test enters it).
            SMBAICoverShoot coverShoot = ScriptableObject.CreateInstance<SMBAICoverShoot>();
            coverShoot.canRotateTowardPlayer = true;
            float Off() => Vector3.Angle(enemy.transform.forward, player.transform.position - enemy.transform.position);
            float off = Off();
            coverShoot.OnStateEnter(enemy.animator, new AnimatorStateInfo(), 1);
            Assert.True(Off() < off);

            // Killed: ragdoll, kill counted once (a shot body counts no more), body gone after 5 s.
            enemy.ApplyDamage(enemy.health);
            enemy.ApplyDamage(10);
            Assert.Equal(enemy.deathState, enemy.currentState);
            Assert.False(cover.hasEnemy);
            Assert.All(enemy.GetComponentsInChildren<Rigidbody>().Skip(1), r => Assert.False(r.isKinematic));
            Assert.Equal(1, GameManager.instance.totalKills);
            Do("wait 5");
            Assert.True(enemy == null);
            Assert.DoesNotContain(enemy, heist.enemiesList);

            // A SWAT sent from the top (HeistManager's top spawn) lands on the ledge below its point.
            Transform top = heist.currentLevel.enemiesInitPointsFromTop[0];
            GameObject rope = Object.Instantiate(heist.enemyPrefabs[3], top.position, top.rotation);
            Do("wait 0.1");
            Assert.True(rope == null);
            Assert.Contains(heist.enemiesList, e => e.isSwat && Vector3.Distance(e.transform.position, top.position) < 1);

            // The player's death stops the chase; a revive starts it again, and the player can be hurt.
            player.TakeDamage(100000);
            Assert.All(heist.enemiesList, e => Assert.Equal(e.runningState, e.currentState));
            Do("tap ReviveButton");
            Assert.All(heist.enemiesList, e => Assert.False(e.rb.isKinematic));
            player.TakeDamage(10);
            Assert.True(player.Armor < 200);

            // Sent to cover, it leaves for the attack when its 10 s run out, and heads no more for a cover.
            enemy = heist.enemiesList.First(e => e.currentState != e.coverState);
            for (int i = 0; i < 20 && enemy.currentState != enemy.coverState; i++) enemy.ApplyDamage(i == 0 ? enemy.health - 25 : 1);
            for (int i = 0; i < 2000 && enemy.currentState == enemy.coverState; i++) Host.RunFrames(1);
            Assert.True(enemy.currentState == enemy.attackState && !enemy.agent.isStopped);
            Assert.Empty(Host.Errors);
        }
    }
}
