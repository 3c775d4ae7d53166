/*
 * Keeps chapter and weapon ScriptableObject assets across sessions. On enable it overwrites each
 * listed asset from its save file, and on disable it writes every listed asset back out. Each file
 * holds the asset's JsonUtility JSON, stored as one BinaryFormatter-serialized string. Files are
 * named persistentDataPath/{persisterName}_{i}.pso, where i is the asset's position in its list.
 * One instance survives scene loads, and a later copy removes itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class PersistableSO : MonoBehaviour
{
    #region Variables

    [Header("Meta")]
    public string chapterPersisterName;
    public string weaponPersisterName;

    [Header("Scriptable Objects")]
    public List<ChaptersScriptable> chapterDataToPrsistant;
    public List<WeaponScriptable> weaponDataToPresitsant;

    private static PersistableSO instance;
    public static PersistableSO Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    // Save files only ever hold a single string; any other type is refused.
    sealed class StringOnlyBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Throwing here makes Deserialize fail for any file whose payload needs a type
            // resolved.
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    #endregion

    #region Start And Enable

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            // Destroy is deferred to the end of the frame, so a duplicate still runs OnEnable now,
            // and OnDisable when it goes.
            Destroy(gameObject);
        }
    }

    protected void OnEnable()
    {
        // Chapter data read operation
        for (int i = 0; i < chapterDataToPrsistant.Count; i++)
        {
            // A missing file leaves the asset with the values it already has, such as those
            // authored in the editor.
            if (File.Exists(Application.persistentDataPath + string.Format("/{0}_{1}.pso", chapterPersisterName, i)))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                FileStream chapters = File.Open(Application.persistentDataPath + string.Format("/{0}_{1}.pso", chapterPersisterName, i), FileMode.Open);
                // FromJsonOverwrite writes onto the existing asset in place, so references to it
                // stay valid and fields absent from the JSON keep their current values.
                JsonUtility.FromJsonOverwrite((string)bf.Deserialize(chapters), chapterDataToPrsistant[i]);
                chapters.Close();
            }
        }

        // Weapon data read operation
        for (int i = 0; i < weaponDataToPresitsant.Count; i++)
        {
            if (File.Exists(Application.persistentDataPath + string.Format("/{0}_{1}.pso", weaponPersisterName, i)))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new StringOnlyBinder();
                FileStream weapons = File.Open(Application.persistentDataPath + string.Format("/{0}_{1}.pso", weaponPersisterName, i), FileMode.Open);
                JsonUtility.FromJsonOverwrite((string)bf.Deserialize(weapons), weaponDataToPresitsant[i]);
                weapons.Close();
            }
        }

    }

	#endregion

	#region Updating Data

	/// <summary>
	/// Runs whenever the component is disabled, including on destruction. It writes every listed
	/// asset, even one that did not change.
	/// </summary>
	protected void OnDisable()
    {
        // Write operation for chapter data
        for (int i = 0; i < chapterDataToPrsistant.Count; i++)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // File.Create replaces any earlier file of the same name.
            FileStream chapters = File.Create(Application.persistentDataPath + string.Format("/{0}_{1}.pso", chapterPersisterName, i));

            string json = JsonUtility.ToJson(chapterDataToPrsistant[i]);
            bf.Serialize(chapters, json);
            chapters.Close();
        }

        // write operation for weapon data
        for (int i = 0; i < weaponDataToPresitsant.Count; i++)
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream weapons = File.Create(Application.persistentDataPath + string.Format("/{0}_{1}.pso",weaponPersisterName, i));

            string json = JsonUtility.ToJson(weaponDataToPresitsant[i]);
            bf.Serialize(weapons, json);
            weapons.Close();
        }
    }

    #endregion
}
