/*
 * Weapon entries live in WeaponDatabase, and shallow copies of them go into Inventory. The
 * on-screen GUI picks one of these copies by Id, and SetWeapon equips it by spawning its prefab
 * and storing the prefab's WeaponScript for Shot. Start must run first: it sets the static
 * Instance that GetWeaponClone reads, and it numbers the database.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class Weapon
{
    public GameObject Prefab;
    public string Name = "TestWeaponName";
    [HideInInspector]
    public int Id = -1;
    public int Power = 10;

    public Weapon() { }

    /// <summary>
    /// MemberwiseClone is shallow, so every copy shares the same Prefab reference.
    /// </summary>
    public Weapon Clone() => MemberwiseClone() as Weapon;
}

public class WeaponManager : MonoBehaviour
{
    public static WeaponManager Instance;

    public List<Weapon> WeaponDatabase = new List<Weapon>();

    public List<Weapon> Inventory = new List<Weapon>();

    public Weapon CurWeapon;

    private GameObject _curWeaponObject;

    public Transform WeaponSpawnPoint;

    public int Power = 10;

    public WeaponScript WeaponScript;

    private void Start()
    {
        Instance = this;

        //set id in database
        for (int i = 0; i < WeaponDatabase.Count; i++)
            WeaponDatabase[i].Id = i;

        AddWeapon(0);
        AddWeapon(1);
        AddWeapon(2);

        SetWeapon(0);
    }

    public void AddWeapon(int id)
    {
        //instatnce of Database, clone for diffrent wepons of one type, add to Inventory
        Inventory.Add(
                GetWeaponClone(id).Clone()
            );

        Debug.Log("WeaponManager - add item id: " + id);
    }

    public void SetWeapon(int id)
    {
        Debug.Log("set item id: " + id);

        foreach (var item in Inventory)
        {
            // Copies keep their database Id, so when two inventory entries share an Id, the first
            // one in the list is equipped.
            if (id != item.Id)
                continue;

            if (CurWeapon != null && _curWeaponObject)
                Destroy(_curWeaponObject);

            CurWeapon = item;


            // Without a prefab, _curWeaponObject still points at the object destroyed above. The
            // Prefab test at 143 runs first and skips reading it.
            if (CurWeapon.Prefab)
                _curWeaponObject = InstantiateWeapon(CurWeapon.Prefab, this.transform);
            else
                Debug.LogError("Mesh setzten!!!");


            if (CurWeapon.Prefab && _curWeaponObject.GetComponent<WeaponScript>())
                WeaponScript = _curWeaponObject.GetComponent<WeaponScript>();
            else
            {
                WeaponScript = null;
                Debug.LogError("WeaponScript an das go setzten!!!");
            }

            return;
        }

        Debug.LogError("item doesn´t exist in Inventory! id: " + id);
    }

    private void Shot()
    {
        // WeaponScript is null whenever the equipped prefab has no WeaponScript component.
        if (WeaponScript)
            WeaponScript.Action();
        else
            Debug.LogError("WeaponScript setzten!!!");
    }

    #region Get, parenting,...

    /// <summary>
    /// Parenting happens after instantiation, so the world position is kept. The scale is applied
    /// afterwards and is relative to the parent; for example, 0.5 gives half the parent's scale.
    /// </summary>
    public GameObject InstantiateWeapon(GameObject weaponGo, Transform target, bool par, float scale)
    {
        var go = InstantiateWeapon(weaponGo, target);
        if(par)
            go.transform.parent = target;
        go.transform.localScale = new Vector3(scale, scale, scale); 
        return go;
    }

    public GameObject InstantiateWeapon(GameObject weaponGo, Transform target, bool par)
    {
        var go = InstantiateWeapon(weaponGo, target);
        if(par)
            go.transform.parent = target;
        return go;
    }

    /// <summary>
    /// The copy is placed at this manager's position and rotation, and target is not used.
    /// </summary>
    public GameObject InstantiateWeapon(GameObject weaponGo, Transform target)
    {
        return Instantiate(weaponGo, this.transform.position, this.transform.rotation);
    }

    public Weapon GetWeaponClone(int id)
    {
        var dbtem = Instance.WeaponDatabase.FirstOrDefault(item => id == item.Id);

        if (dbtem != null)
            return dbtem.Clone();

        return new Weapon().Clone();
    }

    public Weapon GetWeaponClone(string nName)
    {
        var dbtem = Instance.WeaponDatabase.FirstOrDefault(item => nName == item.Name);

        if (dbtem != null)
            return dbtem.Clone();

        return new Weapon().Clone();
    }


    private void OnGUI()
    {
        GUILayout.BeginArea(new Rect(10, 10, 1000, 1000));

        if (GUILayout.Button("Shot"))
            Shot();

        GUILayout.Space(25);

        for (int i = 0; i < Inventory.Count; i++)
        {
            if (GUILayout.Button(Inventory[i].Name, GUILayout.Height(35), GUILayout.Width(120)))
                SetWeapon(Inventory[i].Id);
        }

        // The label shows the manager's Power plus the equipped weapon's Power; with the defaults
        // this is 10 + 10 = 20.
        GUILayout.Label((Power + CurWeapon.Power).ToString());

        GUILayout.EndArea();
    }

    #endregion
}
