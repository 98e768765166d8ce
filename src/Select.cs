using UnityEngine;

/// <summary>
/// A dinosaur in the main menu: tapping it picks the species that Character.Create spawns.
/// </summary>
public class Select : MonoBehaviour {
    public static string nameCharacter;

    void OnMouseDown()
    {
        nameCharacter = name;
        Application.LoadLevel("Puzzle");
    }
}
