/*
 * Spawns one pickup at a time ahead of the player car in an endless timed loop. Awake makes one
 * hidden copy of each recognized prefab. Start schedules the player lookup at 3 seconds and the
 * first spawn at 10. Each spawn method moves its single copy 70 units ahead of the player,
 * activates it and schedules the next randomSpawner call. Because each kind has only one copy, a
 * repeat spawn relocates the same object rather than adding another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class upgradeSpawner : MonoBehaviour
{

    /// <summary>
    /// Prefabs here are matched by exact name in Awake. Entries with other names are ignored, and a
    /// kind with no match keeps whatever object was assigned in the inspector.
    /// </summary>
    public List<GameObject> upgrades_list = new List<GameObject>();
    public int posx;
    public GameObject fire;
    public GameObject health;
    public GameObject ammo;
    public GameObject shield;
    public GameObject turbo;
    public GameObject PlayerCar;
    public Transform spawnLoc1;
    public Transform spawnloc2;
    public Transform spawnloc3;
    public Transform spawnloc4;
    /// <summary>
    /// Height at which every pickup is placed.
    /// </summary>
    public float y=1f;
    private float loc1;
    private float loc2;
    private float loc3;
    private float loc4;
    private float loc;


    void Awake()
    {


        // The instantiated copies replace the prefab references in these fields and start
        // inactive. A duplicate name leaves the last copy in the field.
        for (int i = 0; i < upgrades_list.Count; i++)
        {

            if (upgrades_list[i].name == "fire upgrade")
            {
                fire = Instantiate(upgrades_list[i]);
                fire.SetActive(false);
            }
            if (upgrades_list[i].name == "health upgrade")
            {
                health = Instantiate(upgrades_list[i]);
                health.SetActive(false);
            }
            if (upgrades_list[i].name == "shield upgrade")
            {
                shield = Instantiate(upgrades_list[i]);
                shield.SetActive(false);
            }
            if (upgrades_list[i].name == "ammo upgrade")
            {
                ammo = Instantiate(upgrades_list[i]);
                ammo.SetActive(false);
            }
            if (upgrades_list[i].name == "turbo upgrade")
            {
                turbo = Instantiate(upgrades_list[i]);
                turbo.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // The player is looked up 7 seconds before the first spawn, since every spawn method reads
        // PlayerCar's z position.
        Invoke("findObject",3f);
        Invoke("randomSpawner", 10f);
        // Caches the x coordinates of the four spawn points when Start runs.
        loc1 = spawnLoc1.position.x;
        loc2 = spawnloc2.position.x;
        loc3 = spawnloc3.position.x;
        loc4 = spawnloc4.position.x;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void findObject()
    {
        PlayerCar = GameObject.FindWithTag("Player");
    }
    void randomSpawner()
    {

        // Range with int arguments excludes the upper bound, so this picks 1 to 6. Fire owns cases
        // 1 and 5, giving it 2 chances in 6 against 1 in 6 for each other kind. Fire spawns at
        // once, the others after a 1 second delay.
        switch (UnityEngine.Random.Range(1, 7))
        {
            case 1: print("fire spawned");fireSpawn(); break;
            case 2: print("ammo spawned");Invoke("ammoSpawn",1f); break;
            case 3: print("healthSpawn");Invoke("healthSpawn", 1f); break;
            case 4: print("shieldSpawn"); Invoke("shieldSpawn", 1f); break;
            case 5: print("fire spawned");fireSpawn(); break;
            case 6: print("turbo spawned");Invoke("turboSpawn", 1f); break;


        }
    }
    void fireSpawn()
    {
        float z = 70;
        // x comes from -6 to 5 because the upper bound is excluded, and the pickup goes 70 units
        // past the player's current z.
        posx = UnityEngine.Random.Range(-6, 6);
        loc = posx;
        // Cases 1 and 2 schedule the next spawn after 6 seconds and cases 3 and 4 after 10, so
        // fire gaps are 6 or 10 seconds with equal odds.
        switch(UnityEngine.Random.Range(1, 5))
        {
            case 1: fire.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); fire.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 2: fire.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); fire.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 3: fire.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); fire.SetActive(true);Invoke("randomSpawner",10f); break;
            case 4: fire.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); fire.SetActive(true); Invoke("randomSpawner", 10f); break;


        }
    }
    void healthSpawn()
    {
        float z = 70;
        posx = UnityEngine.Random.Range(-6, 6);
        loc = posx;
        // All four cases are alike, so a health spawn always schedules the next one after 6
        // seconds. Counting the 1 second delay, that is 7 seconds after randomSpawner picked it.
        switch (UnityEngine.Random.Range(1, 5))
        {
            case 1: health.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); health.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 2: health.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); health.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 3: health.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); health.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 4: health.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); health.SetActive(true); Invoke("randomSpawner", 6f); break;


        }
    }
    void shieldSpawn()
    {
        float z = 70;
        posx = UnityEngine.Random.Range(-6, 6);
        loc = posx;
        // Only case 1 waits 6 seconds and the other three wait 10, so after a shield the next
        // spawn is 10 seconds away three times in four.
        switch (UnityEngine.Random.Range(1, 5))
        {
            case 1: shield.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); shield.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 2: shield.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); shield.SetActive(true); Invoke("randomSpawner", 10f); break;
            case 3: shield.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); shield.SetActive(true); Invoke("randomSpawner", 10f); break;
            case 4: shield.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); shield.SetActive(true); Invoke("randomSpawner", 10f); break;


        }
    }
    void ammoSpawn()
    {
        float z = 70;
        posx =UnityEngine.Random.Range(-6, 6);
        loc = posx;
        // Uses the same fixed 6 second wait as health.
        switch (UnityEngine.Random.Range(1, 5))
        {
            case 1: ammo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); ammo.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 2: ammo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); ammo.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 3: ammo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); ammo.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 4: ammo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); ammo.SetActive(true); Invoke("randomSpawner", 6f); break;


        }
    }
    void turboSpawn()
    {
        float z = 70;
        posx = UnityEngine.Random.Range(-6, 6);
        loc = posx;
        // Uses the same fixed 6 second wait as health and ammo.
        switch (UnityEngine.Random.Range(1, 5))
        {
            case 1: turbo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); turbo.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 2: turbo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); turbo.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 3: turbo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); turbo.SetActive(true); Invoke("randomSpawner", 6f); break;
            case 4: turbo.transform.position = new Vector3(loc, y, PlayerCar.transform.position.z + z); turbo.SetActive(true); Invoke("randomSpawner", 6f); break;


        }
    }
}
