/*
 * Builds the game scene in code: two managers, the tiger, one animal prefab per kind, rows of
 * spawn points, a terrain, a sample agent and the UI, with each script's references set by hand
 * and the rest filled by Wire. Load registers Build under the scene's name, so
 * SceneManager.LoadScene clears every object not kept and then runs Build. Adding a component to a
 * scene object runs its Awake at once, before Build assigns its fields, so scripts find those
 * references only from Start on, which the first frame calls. The animal prefabs are outside the
 * scene, so their Awake runs only when Instantiate copies them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

/// <summary>
/// The game scene "TigerScene 2" as the engine's scene file lays it out, with each script's
/// references wired. The start and the tests load it through Load.
/// </summary>
public class TigerScene
{
    /// <summary>
    /// The key under which Build is registered and the name LoadScene is given; both must match.
    /// </summary>
    public const string Name = "TigerScene 2";

    /// <summary>
    /// Registers the builder with the scene manager and loads the scene.
    /// </summary>
    public static void Load()
    {
        // The indexer overwrites any earlier entry, so calling Load again rebuilds the scene after
        // LoadScene has destroyed the objects that are not kept.
        SceneManager.Builders[Name] = Build;
        SceneManager.LoadScene(Name);
    }

    public static void Build()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("AdsManager").AddComponent<AdsManager>();

        // (100, 0, 100) is the centre of the 200 by 200 terrain set below.
        var tiger = new GameObject("Tiger") { tag = "Player" };
        tiger.transform.position = new Vector3(100, 0, 100);
        var player = tiger.AddComponent<PlayerManager>();
        // The chained assignment gives TigerDamager and PlayerManager the same Animator.
        tiger.AddComponent<TigerDamager>().TigerAnimator = player.TigerAnimator = tiger.AddComponent<Animator>();
        tiger.AddComponent<Collider>();
        player.TigerAudioSource = tiger.AddComponent<AudioSource>();
        player.AttackAudioClip = new AudioClip { name = "AttackAudioClip" };
        var mesh = tiger.AddComponent<SkinnedMeshRenderer>();

        var objectives = new GameObject("ObjectiveManager").AddComponent<ObjectiveManager>();
        var spawner = objectives.AnimalSpawnScript = new GameObject("AnimalSpawnManager").AddComponent<AnimalSpawnManager>();
        // One prefab per AnimalTypes value, in enum order, so the index equals the enum value;
        // Crocodile is the eleventh value, hence index 10 on the next line.
        spawner.AnimalPrefabs = Enum.GetValues<AnimalManager.AnimalTypes>().Select(Animal).ToArray();
        spawner.CrocodilePrefab = spawner.AnimalPrefabs[10];
        // With Points, this gives 30 objects along z = 20 at x = 10, 16, …, 184; the crocodile row
        // holds 7 points at x 10 to 46, and the near-player row holds 11 points at x 10 to 70.
        spawner.SpawnPoints = Points("SpawnPoint", 30, 20);
        spawner.CrocoSpawnPoints = Points("CrocoSpawnPoint", 7, 40);
        spawner.NearPlayerPts = Points("NearPlayerPt", 11, 90);

        var terrain = new GameObject("Terrain_Final").AddComponent<Terrain>();
        terrain.terrainData.size = new Vector3(200, 20, 200);
        // Rows run along z and columns along x, so only the far corner (200, 200) rises, to 1 × 20
        // = 20 units; the other three corners stay at 0.
        terrain.terrainData.heights = new float[,] { { 0, 0 }, { 0, 1 } };
        new GameObject("TargetSample").transform.position = new Vector3(120, 0, 120);

        var sample = new GameObject("SampleAgent").AddComponent<SampleAgentScript>();
        sample.agent = sample.gameObject.AddComponent<NavMeshAgent>();
        // A single waypoint, at (10, 0, 60).
        sample.waypoint = Points("Waypoint", 1, 60)[0].transform;

        // Chained assignments, read right to left, hand one InGameUIManager to both the objectives
        // and the player; the next line does the same with MeterManager.
        var ui = objectives.InGameUIScript = player.InGameUIScript = new GameObject("InGameUIManager").AddComponent<InGameUIManager>();
        var meters = ui.MtrManagerScript = player.MeterManagerScript = new GameObject("MeterManager").AddComponent<MeterManager>();
        meters.PlayerManagerScript = player;
        ui.ObjManagerScript = objectives;
        ui.PlayerMesh = mesh;
        // Ten skins, TigerSkin0 to TigerSkin9, so a skin index from 0 to 9 is in range.
        ui.TigerSkinMats = Enumerable.Range(0, 10).Select(i => new Material { name = "TigerSkin" + i }).ToArray();
        // Only this scene is registered in Builders here, so loading "MainMenu" leaves only the
        // kept objects.
        ui.GameSceneName = "MainMenu";
        // Wire comes after the hand-set references because it fills only fields that are still
        // null; fields already assigned, such as ui.MtrManagerScript, are left as they are.
        Wire(objectives);
        Wire(ui);
        Wire(meters);
        // ControlsPanel and ObjBtn exist only because Wire(ui) created them as inactive objects,
        // so these lines must follow it; these two start active.
        ui.ControlsPanel.SetActive(true);
        ui.ObjBtn.SetActive(true);

        new GameObject("EatBox") { tag = "EatBox" }.AddComponent<Collider>();
    }

    /// <summary>
    /// An animal prefab, named after its kind and tagged "Finish", with its blood effect as a part.
    /// </summary>
    static GameObject Animal(AnimalManager.AnimalTypes kind)
    {
        // Both are prefabs outside the scene, named for example "Bear" and "BearBlood"; because
        // the blood is not in the scene, Instantiate copies it together with the animal and points
        // the copy's ParticleSystemObj at that copy.
        GameObject animal = Engine.Prefab(kind.ToString()), blood = Engine.Prefab(kind + "Blood");
        animal.tag = "Finish";
        blood.SetActive(false);
        var manager = animal.AddComponent<AnimalManager>();
        manager.AnimalTyp = kind;
        animal.AddComponent<ReferenceScript>().AnimalMangerScript = manager;
        animal.AddComponent<Damager>().AnimalManagerScript = manager;
        animal.AddComponent<AnimalMove>();
        animal.AddComponent<BloodEffectScript>().ParticleSystemObj = blood;
        animal.AddComponent<RefAnimal>();
        animal.AddComponent<Animator>();
        animal.AddComponent<Collider>();
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<AlignScript>();
        return animal;
    }

    /// <summary>
    /// The i-th point sits at x = 10 + 6i on the given z line; every point in a row has the same
    /// name.
    /// </summary>
    static GameObject[] Points(string name, int count, float z) => Enumerable.Range(0, count).Select(i =>
    {
        var point = new GameObject(name);
        point.transform.position = new Vector3(10 + 6 * i, 0, z);
        return point;
    }).ToArray();

    /// <summary>
    /// Gives each empty engine field of a script an object named after the field: a text, image,
    /// bar, sound source, sprite or clip, or an inactive panel.
    /// </summary>
    static void Wire(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
            if (field.GetValue(script) == null && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
            {
                // A GameObject field gets a new inactive object, and a component field gets a new
                // object carrying that component. Any other engine type, such as a sprite or clip,
                // is created directly. The name is filled in only when it is still null, so a new
                // component is named after the field too.
                object made;
                if (field.FieldType == typeof(GameObject))
                {
                    var panel = new GameObject(field.Name);
                    panel.SetActive(false);
                    made = panel;
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    made = new GameObject(field.Name).AddComponent(field.FieldType);
                else
                    made = Activator.CreateInstance(field.FieldType);
                ((UnityEngine.Object)made).name ??= field.Name;
                field.SetValue(script, made);
            }
    }
}
