using UnityEngine;

/// <summary>
/// One side of a race: its car and the weapons that it fires.
/// </summary>
[System.Serializable]
public class GameplayModel
{
    public GameObject Car;

    public void ThrowBomb()
    {
        PlaceWeapon("Bomb");
        Debug.Log("Bomb thrown by " + Car.name);
    }

    public void LaunchRocket()
    {
        PlaceWeapon("Rocket");
        Debug.Log("Rocket launched by " + Car.name);
    }

    private void PlaceWeapon(string weaponName)
    {
        var weapon = new GameObject(weaponName);
        weapon.transform.position = Car.transform.position;
        weapon.transform.eulerAngles = Car.transform.eulerAngles;
    }
}
