/*
 * Keeps the last player awakened as Instance and, at start, activates only the first weapon,
 * deactivates the others and initialises it.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance;

    public Weapon[] weapons;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SetWeapon(0);
    }

    public void SetWeapon(int index)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].gameObject.SetActive(i == index);
        }

        weapons[index].InitWeapon();
    }
}
