// The heist level's actors, as prefabs the HeistManager instantiates (player, enemies, civilians,
// hostages) and Foxman, and the level parts they use (covers, doors). Each holds the components and
// the inspector values its scripts read.
using DG.Tweening;
using LorneVex;
using UnityEngine;
using UnityEngine.AI;

namespace Example
{
    public static class HeistActors
    {
        // The player: health, character controller, main camera (weapons go under it), death camera,
        // off-screen indicator, and the weapon manager with the ten weapon prefabs.
        public static GameObject Player()
        {
            GameObject root = new GameObject("Player");
            root.tag = "Player";
            root.layer = LayerMask.NameToLayer("Player");
            root.AddComponent<CharacterController>();
            root.AddComponent<AudioSource>();
            PlayerHealthScript health = root.AddComponent<PlayerHealthScript>();

            GameObject mainCamera = Build.Node("MainCamera", root.transform, new Vector3(0f, 1.6f, 0f));
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
            mainCamera.AddComponent<CameraShake>();
            mainCamera.AddComponent<EZCameraShake.CameraShaker>();
            GameObject animationCamera = Build.Node("AnimationCamera", root.transform, new Vector3(0f, 3f, -3f));
            animationCamera.AddComponent<Camera>();
            animationCamera.SetActive(false);

            health.playerHealth = 500f;
            health.Armor = 300f;
            health.mainCamera = mainCamera;
            health.animationCamera = animationCamera;
            health.playerDead = Build.Prefab(new GameObject("PlayerDead"));
            health.hitClip = Build.Clip("PlayerHit");
            health.deathClip = Build.Clip("PlayerDeath");
            health.properties = new CameraShake.Properties { duration = 0.3f };

            Build.Node("OffScreenIndicator", root.transform, Vector3.zero).AddComponent<Greyman.OffScreenIndicator>();

            root.AddComponent<WeaponManager>().weaponPrefabs = Weapons();
            return Build.Prefab(root);
        }

        // Nine guns with their data (HeistWeapon0..8), then the grenade (prefab 9, no gun data).
        // The arms hold the kit's own shooting settings until WeaponLevelLoader applies the data.
        static GameObject[] Weapons()
        {
            GameObject casing = Build.Prefab(new GameObject("Casing"));
            GameObject[] weapons = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                WeaponScriptable data = i < 9 ? Build.Asset<WeaponScriptable>("HeistWeapon" + i) : null;
                GameObject weapon = new GameObject(data != null ? data.weaponName : "Grenade");
                ArmControllerScript arms = weapon.AddComponent<ArmControllerScript>();
                arms.currentAmmo = 30;
                arms.ShootSettings = new ArmControllerScript.shootSettings
                {
                    automaticFire = i == 2 || i >= 4 && i <= 7,
                    useShotgunSpread = i == 3,
                    fireRate = 0.1f,
                    ammo = 30,
                    bulletDamage = 10
                };
                arms.Prefabs = new ArmControllerScript.prefabs { casingPrefab = casing.transform };
                WeaponLevelLoader loader = weapon.AddComponent<WeaponLevelLoader>();
                loader.weaponID = i;
                loader.weaponData = data;
                loader.weaponPosition = new Vector3(0.2f, -0.25f, 0.4f);
                loader.canReload = data != null;
                loader.canAim = data != null;
                loader.gunAddonToEnable = new GameObject[0];
                weapons[i] = Build.Prefab(weapon);
            }
            return weapons;
        }

        // HeistManager.enemyPrefabs: 0 and 1 police (drawn above 30 s left), 2 SWAT (30 s and less,
        // and every spawn in chapter 1), 3 the SWAT that comes down from the top and lands as a 2.
        // 3 lands where its downward ray finds a collider tagged "Concrete" less than 1.5 below
        // (bodies keep their velocity here but do not move): each top spawn point needs one.
        public static GameObject[] Enemies()
        {
            GameObject swat = Enemy("Swat", true, 150f);
            GameObject fromTop = new GameObject("SwatFromTop");
            fromTop.AddComponent<Rigidbody>().useGravity = false;
            fromTop.AddComponent<Animator>();
            AIFromTop top = fromTop.AddComponent<AIFromTop>();
            top.realSwat = swat;
            top.speed = 2f;
            return new GameObject[] { Enemy("Police", false, 100f), Enemy("PoliceHeavy", false, 130f), swat, Build.Prefab(fromTop) };
        }

        // An enemy: main capsule, ragdoll parts (collider and rigidbody each), gun with muzzle
        // flash, shoot origin and line, world health bar. Needs a Camera.main, an off-screen
        // indicator and HeistManager.instance when it is spawned, and covers in the level.
        static GameObject Enemy(string name, bool isSwat, float health)
        {
            GameObject root = new GameObject(name);
            root.tag = "Enemy";
            root.AddComponent<CapsuleCollider>();
            EnemyStateBehaviour enemy = root.AddComponent<EnemyStateBehaviour>();
            NavMeshAgent agent = root.GetComponent<NavMeshAgent>();
            agent.speed = 3.5f;
            agent.stoppingDistance = 8f;
            foreach (string part in new[] { "Hips", "Spine", "Head" })
            {
                GameObject bone = Build.Node(part, root.transform, new Vector3(0f, part == "Hips" ? 1f : part == "Spine" ? 1.3f : 1.7f, -0.1f));
                bone.AddComponent<CapsuleCollider>().radius = 0.15f;
                bone.AddComponent<Rigidbody>();
            }

            GameObject gun = Build.Node("Gun", root.transform, new Vector3(0f, 1.3f, 0.4f));
            GameObject origin = Build.Node("ShootOrigin", gun.transform, new Vector3(0f, 0.2f, 0.2f));
            GameObject flash = Build.Node("MuzzleFlash", origin.transform, Vector3.zero);
            flash.AddComponent<ParticleSystem>();
            flash.SetActive(false);
            enemy.shootParticles = Build.Node("ShootParticles", origin.transform, Vector3.zero).AddComponent<ParticleSystem>();
            enemy.gunSpecs = new EnemyStateBehaviour.EnemyGunSpecs
            {
                gunName = isSwat ? "Rifle" : "Pistol",
                fireRate = 1f,
                clipSize = 10,
                damgePerHit = 10f,
                range = 30f,
                muzzleFlash = flash,
                fireClip = Build.Clip(name + "Fire"),
                shootOrigin = origin.transform,
                gunLineRenderer = gun.AddComponent<LineRenderer>(),
                gunObject = gun
            };

            enemy.health = health;
            enemy.isSwat = isSwat;
            enemy.healthSlider = Build.Slider("HealthBar", root.transform);
            enemy.healthSlider.transform.localPosition = new Vector3(0f, 2.2f, 0f);
            return Build.Prefab(root);
        }

        // Civilians run along the level's run waypoints when "RunCivilianListener" fires.
        public static GameObject[] Civilians()
        {
            return new GameObject[] { Person("Civilian", 0, true), Person("Civilian", 1, true) };
        }

        // Building employees: they stay where they are until the player holds them hostage.
        public static GameObject[] Hostages()
        {
            return new GameObject[] { Person("Employee", 0, false), Person("Employee", 1, false) };
        }

        static GameObject Person(string name, int variant, bool runs)
        {
            GameObject root = new GameObject(name + variant);
            root.AddComponent<CapsuleCollider>();
            CivilianAI ai = root.AddComponent<CivilianAI>();
            ai.isCivilian = runs;
            ai.audioClips = new AudioClip[] { Build.Clip("Scream" + variant) };
            NavMeshAgent agent = root.GetComponent<NavMeshAgent>();
            agent.speed = 4f;
            agent.stoppingDistance = 0.5f;
            return Build.Prefab(root);
        }

        // Foxman runs along wayPointList on "FoxManListener": whoever places a copy sets the list
        // (the level's points, the last one named "Destination").
        public static GameObject Foxman()
        {
            GameObject root = new GameObject("Foxman");
            root.AddComponent<CapsuleCollider>();
            root.AddComponent<Rigidbody>().isKinematic = true;
            root.AddComponent<Animator>();
            NavMeshAgent agent = root.AddComponent<NavMeshAgent>();
            agent.speed = 5f;
            agent.stoppingDistance = 0.5f;
            root.AddComponent<FoxmanAIController>().wayPointList = new Transform[0];
            return Build.Prefab(root);
        }

        // A cover point for the enemies (tag "Cover", collider beside the CoverScript); they stand
        // at its coverTransform, one metre behind it.
        public static CoverScript Cover(Transform parent, Vector3 position)
        {
            GameObject go = Build.Node("Cover", parent, Vector3.zero);
            go.transform.position = position;
            go.tag = "Cover";
            go.AddComponent<CapsuleCollider>().isTrigger = true;
            CoverScript cover = go.AddComponent<CoverScript>();
            cover.coverTransform = Build.Node("CoverPoint", go.transform, new Vector3(0f, 0f, -1f)).transform;
            cover.coverId = 1;
            return cover;
        }

        // A door (tag "Door"): its Animator opens for the player (DoorTriggerScript); the wing's
        // tween id "1" swings it for Foxman; child 0 is the marker the player's entry hides.
        public static GameObject Door(string name, Transform parent, Vector3 position)
        {
            GameObject door = Build.Node(name, parent, Vector3.zero);
            door.transform.position = position;
            door.tag = "Door";
            door.AddComponent<CapsuleCollider>().isTrigger = true;
            door.AddComponent<Animator>();
            door.AddComponent<DoorTriggerScript>();
            Build.Node("DoorMarker", door.transform, new Vector3(0f, 2.5f, 0f));
            DOTweenAnimation swing = Build.Node("DoorWing", door.transform, Vector3.zero).AddComponent<DOTweenAnimation>();
            swing.id = "1";
            swing.animationType = DOTweenAnimation.AnimationType.LocalRotate;
            swing.endValueV3 = new Vector3(0f, 90f, 0f);
            swing.duration = 1f;
            swing.autoPlay = false;
            return door;
        }
    }
}
